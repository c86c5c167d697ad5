using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Test shapefiles, made with Debian's shapelib tools and not with the code under test.
/// </summary>
static class Dati
{
    public static string Cartella()
    {
        string d = Path.Combine(Path.GetTempPath(), "obletec-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        Directory.CreateDirectory(d);
        return d;
    }

    public static string Esegui(string comando, string argomenti)
    {
        ProcessStartInfo p = new ProcessStartInfo(comando, argomenti) { UseShellExecute = false, RedirectStandardOutput = true };
        using (Process proc = Process.Start(p))
        {
            string output = proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            if (proc.ExitCode != 0) throw new Exception(comando + " " + argomenti + " ha fallito");
            return output;
        }
    }

    /// <summary>
    /// Makes dir/name.shp of the given type ("point", "arc", "polygon", "multipoint"), one
    /// shape per entry of shapes (shpadd's "x y ... + x y" form), with the dbfcreate fields
    /// and one record per entry of records (dbfadd's values).
    /// </summary>
    public static string Shape(string dir, string name, string type, string[] shapes, string fields, string[] records)
    {
        string file = Path.Combine(dir, name);
        Esegui("shpcreate", file + " " + type);
        foreach (string s in shapes) Esegui("shpadd", file + " " + s);
        Esegui("dbfcreate", file + ".dbf " + fields);
        foreach (string r in records) Esegui("dbfadd", file + ".dbf " + r);
        return file + ".shp";
    }

    /// <summary>Three polygons: squares at 10, 30 and 50 along x, with NOME and VALORE.</summary>
    public static string Quadrati(string dir, string name = "quadrati")
    {
        return Shape(dir, name, "polygon", new[] {
            "10 10 10 20 20 20 20 10 10 10",
            "30 10 30 20 40 20 40 10 30 10",
            "50 10 50 20 60 20 60 10 50 10" },
            "-s NOME 10 -n VALORE 8 2", new[] { "uno 5", "due 15", "tre 30" });
    }
}
