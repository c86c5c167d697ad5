using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;

namespace MyShapeLib
{
    /// <summary>
    /// The attribute store: one SQLite file in the program's folder, with a table for each
    /// loaded layer, rows in record order, and the shapefile each table came from.
    /// </summary>
    public class SQLite
    {
        const string nomeFile = "ertha_dati.sqlite";
        const string tabellaSorgenti = "ertha_sorgenti";

        private string percorso;

        public SQLite() : this(Application.StartupPath)
        {
        }

        public SQLite(string cartella)
        {
            percorso = Path.Combine(cartella, nomeFile);
        }

        private SqliteConnection Apri()
        {
            SqliteConnection conn = new SqliteConnection("Data Source=" + percorso + ";Version=3");
            conn.Open();
            return conn;
        }

        private static string Quota(string nome)
        {
            return "\"" + nome.Replace("\"", "\"\"") + "\"";
        }

        public DataTable requestData(string sql)
        {
            using (SqliteConnection conn = Apri())
            {
                DataTable dt = new DataTable();
                new SqliteDataAdapter(sql, conn).Fill(dt);
                return dt;
            }
        }

        public string[] returnFields(string tabella, bool conTipo)
        {
            DataTable info = requestData("PRAGMA table_info(" + Quota(tabella) + ")");
            string[] campi = new string[info.Rows.Count];
            for (int i = 0; i < campi.Length; i++)
            {
                campi[i] = conTipo ? info.Rows[i]["name"] + " " + info.Rows[i]["type"] : info.Rows[i]["name"].ToString();
            }
            return campi;
        }

        public DataTable returnTable(string tabella)
        {
            return requestData("SELECT * FROM " + Quota(tabella) + " ORDER BY rowid");
        }

        /// <summary>
        /// Copies the dBase table of file (a .shp or a .dbf) into the table nome, replacing any
        /// table of that name, and remembers the file for Save.
        /// </summary>
        public void importTable(string nome, string file)
        {
            DBaseTable dbf = new DBaseTable(file, FileAccess.Read);
            try
            {
                using (SqliteConnection conn = Apri())
                using (SqliteTransaction tx = conn.BeginTransaction())
                {
                    int numCampi = dbf.NumFields;
                    int[] tipi = new int[numCampi];
                    string colonne = "", valori = "";
                    for (int j = 0; j < numCampi; j++)
                    {
                        string campo;
                        tipi[j] = dbf.GetFieldType(j, out campo);
                        string tipo = tipi[j] == ShapeLibNative.FTInteger ? "INTEGER" : tipi[j] == ShapeLibNative.FTDouble ? "DOUBLE" : "TEXT";
                        colonne += (j > 0 ? ", " : "") + Quota(campo) + " " + tipo;
                        valori += (j > 0 ? ", " : "") + "@p" + j;
                    }
                    Esegui(conn, "DROP TABLE IF EXISTS " + Quota(nome));
                    Esegui(conn, "CREATE TABLE " + Quota(nome) + " (" + colonne + ")");
                    Esegui(conn, "CREATE TABLE IF NOT EXISTS " + tabellaSorgenti + " (nome TEXT PRIMARY KEY, file TEXT)");
                    SqliteCommand sorgente = new SqliteCommand("INSERT OR REPLACE INTO " + tabellaSorgenti + " VALUES (@nome, @file)", conn);
                    sorgente.Parameters.AddWithValue("@nome", nome);
                    sorgente.Parameters.AddWithValue("@file", file);
                    sorgente.ExecuteNonQuery();

                    SqliteCommand inserisci = new SqliteCommand("INSERT INTO " + Quota(nome) + " VALUES (" + valori + ")", conn);
                    for (int i = 0; i < dbf.NumRecord; i++)
                    {
                        inserisci.Parameters.Clear();
                        for (int j = 0; j < numCampi; j++)
                        {
                            object valore;
                            if (dbf.IsNull(i, j))
                                valore = DBNull.Value;
                            else if (tipi[j] == ShapeLibNative.FTInteger)
                                valore = (long)dbf.ReadDoubleAttribute(i, j);
                            else if (tipi[j] == ShapeLibNative.FTDouble)
                                valore = dbf.ReadDoubleAttribute(i, j);
                            else
                                valore = dbf.ReadStringAttribute(i, j).Trim();
                            inserisci.Parameters.AddWithValue("@p" + j, valore);
                        }
                        inserisci.ExecuteNonQuery();
                    }
                    tx.Commit();
                }
            }
            finally
            {
                dbf.Close();
            }
        }

        private static void Esegui(SqliteConnection conn, string sql)
        {
            new SqliteCommand(sql, conn).ExecuteNonQuery();
        }

        /// <summary>
        /// Writes cartella\nome.shp, .shx and .dbf with the records of tabella that match where,
        /// their shapes and the same dBase fields, read from the shapefile the table came from.
        /// </summary>
        public bool Save(string where, string tabella, string cartella, string nome)
        {
            List<int> record = new List<int>();
            string file;
            using (SqliteConnection conn = Apri())
            {
                SqliteCommand sorgente = new SqliteCommand("SELECT file FROM " + tabellaSorgenti + " WHERE nome = @nome", conn);
                sorgente.Parameters.AddWithValue("@nome", tabella);
                file = sorgente.ExecuteScalar() as string;
                using (SqliteDataReader r = new SqliteCommand("SELECT rowid - 1 FROM " + Quota(tabella) + " WHERE " + where + " ORDER BY rowid", conn).ExecuteReader())
                {
                    while (r.Read()) record.Add(Convert.ToInt32(r[0]));
                }
            }
            if (file == null) return false;

            string destinazione = Path.Combine(cartella, nome);
            ShapeFile shp = new ShapeFile(file);
            DBaseTable dbf = new DBaseTable(file, FileAccess.Read);
            IntPtr nuovoShp = ShapeLibNative.SHPCreate(destinazione + ".shp", (int)shp.Type);
            IntPtr nuovoDbf = ShapeLibNative.DBFCloneEmpty(dbf.handle, destinazione + ".dbf");
            bool ok = nuovoShp != IntPtr.Zero && nuovoDbf != IntPtr.Zero;
            for (int k = 0; ok && k < record.Count; k++)
            {
                IntPtr forma = ShapeLibNative.SHPReadObject(shp.handle, record[k]);
                ok = ShapeLibNative.SHPWriteObject(nuovoShp, -1, forma) >= 0
                    && ShapeLibNative.DBFWriteTuple(nuovoDbf, k, ShapeLibNative.DBFReadTuple(dbf.handle, record[k])) != 0;
                ShapeLibNative.SHPDestroyObject(forma);
            }
            shp.Close();
            dbf.Close();
            if (nuovoShp != IntPtr.Zero) ShapeLibNative.SHPClose(nuovoShp);
            if (nuovoDbf != IntPtr.Zero) ShapeLibNative.DBFClose(nuovoDbf);
            return ok;
        }
    }
}
