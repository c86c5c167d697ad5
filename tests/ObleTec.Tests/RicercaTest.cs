/*
 * Runs attribute searches on a shapefile layer through the query builder and the result form. It
 * checks highlighted rows and shapes, saving the selection as a new shapefile, and restoring
 * colours when the form closes. Ui.ConQuadrati provides the layer of three red squares; as the
 * asserts show, the third has NOME tre and VALORE 30. Cerca and Salva build dialog steps, and
 * Risultato fetches the single open result form. The last test writes a dBase file by hand and
 * imports it into the SQLite store to check how field types come back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ErthaBase.data;
using MyShapeLib;
using ObleTec;
using Xunit;

[Collection("ui")]
public class RicercaTest
{
    static FrmRisultatoQuery Risultato()
    {
        // The result form appears without blocking, so pending messages are processed before it is
        // looked up.
        Application.DoEvents();
        return Application.OpenForms.OfType<FrmRisultatoQuery>().Single();
    }

    /// <summary>Picks the layer in the query builder, types the query and presses Cerca.</summary>
    static Func<Form, bool> Cerca(string layer, string query)
    {
        return Ui.On<FrmCreazioneQuery>(q =>
        {
            Ui.Find<ListBox>(q, "listLayer").SelectedItem = layer;
            Ui.Call(q, "listLayer_Click", null, EventArgs.Empty);
            Ui.Find<TextBox>(q, "txtQuery").Text = query;
            // Presses btnRichiesta directly, without verifying the syntax first.
            Ui.Click(q, "btnRichiesta");
        });
    }

    static Func<Form, bool> Salva(string cartella, string nome)
    {
        return Ui.On<FrmSalvaShape>(s =>
        {
            Ui.Find<TextBox>(s, "txtDirectory").Text = cartella;
            Ui.Find<TextBox>(s, "txtNomeFile").Text = nome;
            Ui.Click(s, "btnSalva");
        });
    }

    [Fact]
    public void CercaEvidenziaFiltraSalvaERipristina()
    {
        MainFormUI main = Ui.ConQuadrati("CERCA");
        Ui.Dialogs(Cerca("CERCA", "VALORE > 15"));
        Ui.Toolbar(main, "tCostruttoreQuery");

        FrmRisultatoQuery r = Risultato();
        // Only the third row, VALORE 30, is above 15, so it and the third shape turn yellow.
        Assert.Equal(new[] { false, false, true }, r.grdRisultato.Rows.Cast<DataGridViewRow>().Where(x => !x.IsNewRow).Select(x => x.DefaultCellStyle.BackColor == Color.Yellow));
        Assert.Equal("Tuple trovate: 1", Ui.Find<Label>(r, "lblRowsFound").Text);
        Assert.Equal(Color.Yellow.ToArgb(), LayerManager.Istance[0].ShapeObjects[2].Colore.ToArgb());

        // Shows only the matching rows, leaving the single row tre in the grid.
        Ui.Find<Button>(r, "btnVediDatiFiltrati").PerformClick();
        Assert.Equal("tre", r.grdRisultato[0, 0].Value);
        Assert.Equal(1, r.grdRisultato.Rows.Cast<DataGridViewRow>().Count(x => !x.IsNewRow));

        string cartella = Dati.Cartella();
        // First save, into a new file: OK answers the success message.
        Ui.Dialogs(Salva(cartella, "scelti"), Ui.Reply(DialogResult.OK));
        Ui.Find<Button>(r, "btnSalva").PerformClick();
        // Second save under the same name: the overwrite prompt is answered No, the form reappears
        // and is submitted with no directory, the error is acknowledged, and the form is closed.
        Ui.Dialogs(Salva(cartella, "scelti"), Ui.Reply(DialogResult.No), Salva("", "scelti"), Ui.Reply(DialogResult.OK), Ui.On<FrmSalvaShape>(s => s.Close()));
        Ui.Find<Button>(r, "btnSalva").PerformClick();
        Assert.Equal(new[] { "Dati salvati correttamente", "Sovrascrivere scelti ?", "Nome file e Percorso non inserito" }, Ui.Messages);

        // shapelib's own tools read the file back: one polygon, the third square, with its record.
        string shp = Path.Combine(cartella, "scelti");
        string forme = Dati.Esegui("shpdump", shp);
        Assert.Contains("# of Shapes: 1", forme);
        // The bounds 50,10 and 60,20 are the corners of the third square.
        Assert.Contains("(50,10,0,0)", forme);
        Assert.Contains("(60,20,0,0)", forme);
        string tabella = Dati.Esegui("dbfdump", shp + ".dbf");
        Assert.Contains("NOME", tabella);
        Assert.Contains("tre", tabella);
        // The decimal field keeps two digits, 30.00.
        Assert.Contains("30.00", tabella);

        main.gestioneShapeFile.inserisciShape("SCELTI", shp + ".shp", Color.Blue, 255, 1);
        // Loading the saved file as another layer gives exactly one shape.
        Assert.Single(LayerManager.Istance[1].ShapeObjects);

        // Closing the result form asks a question; answered Yes, the highlight is removed and the
        // third square is red again.
        Ui.Dialogs(Ui.Reply(DialogResult.Yes));
        r.Close();
        Assert.Equal(Color.Red.ToArgb(), LayerManager.Istance[0].ShapeObjects[2].Colore.ToArgb());
        main.Dispose();
    }

    [Fact]
    public void IlTastoDiversoScriveUnaQueryCheSiVerificaESiCerca()
    {
        MainFormUI main = Ui.ConQuadrati("DIVERSO");
        Ui.Dialogs(Ui.On<FrmCreazioneQuery>(q =>
        {
            Ui.Find<ListBox>(q, "listLayer").SelectedItem = "DIVERSO";
            Ui.Call(q, "listLayer_Click", null, EventArgs.Empty);
            TextBox testo = Ui.Find<TextBox>(q, "txtQuery");
            testo.Text = "VALORE ";
            Ui.Find<Button>(q, "btnDiverso").PerformClick();
            testo.Text += "15";
            Ui.Click(q, "btnVerifica");
        }), Ui.Reply(DialogResult.OK), Ui.On<FrmCreazioneQuery>(q => Ui.Click(q, "btnRichiesta")));
        Ui.Toolbar(main, "tCostruttoreQuery");

        Assert.Equal("Sintassi della query corretta", Ui.Messages.Single());
        FrmRisultatoQuery r = Risultato();
        Assert.Equal("Tuple trovate: 2", Ui.Find<Label>(r, "lblRowsFound").Text);
        // Rows one and three are highlighted but not the VALORE 15 row, so the button must have
        // inserted a not-equal operator between VALORE and 15.
        Assert.Equal(new[] { true, false, true }, r.grdRisultato.Rows.Cast<DataGridViewRow>().Where(x => !x.IsNewRow).Select(x => x.DefaultCellStyle.BackColor == Color.Yellow));
        main.Dispose();
    }

    [Fact]
    public void UnaRicercaSenzaRisultatiNonEvidenziaNulla()
    {
        MainFormUI main = Ui.ConQuadrati("NESSUNO");
        // Built directly from the layer, the query prefix and the condition, without the builder;
        // no row exceeds 100.
        FrmRisultatoQuery r = new FrmRisultatoQuery("NESSUNO", "SELECT * FROM NESSUNO WHERE ", "VALORE > 100");
        r.Show();
        Application.DoEvents();
        Assert.Equal("Tuple trovate: 0", Ui.Find<Label>(r, "lblRowsFound").Text);
        Assert.DoesNotContain(r.grdRisultato.Rows.Cast<DataGridViewRow>(), x => x.DefaultCellStyle.BackColor == Color.Yellow);
        Assert.All(LayerManager.Istance[0].ShapeObjects, s => Assert.Equal(Color.Red.ToArgb(), s.Colore.ToArgb()));
        main.Dispose();
    }

    [Fact]
    public void UnaRicercaInAltroOrdineContaTutteLeTuple()
    {
        MainFormUI main = Ui.ConQuadrati("ORDINE");
        // An ORDER BY follows the condition; the count must still include both rows above 10, and
        // no error may be recorded.
        Ui.Dialogs(Cerca("ORDINE", "VALORE > 10 ORDER BY VALORE DESC"));
        Ui.Toolbar(main, "tCostruttoreQuery");
        FrmRisultatoQuery r = Risultato();
        Assert.Equal("Tuple trovate: 2", Ui.Find<Label>(r, "lblRowsFound").Text);
        Assert.Empty(Ui.Errors);
        main.Dispose();
    }

    [Fact]
    public void UnaQueryErrataDaIlSuoErrore()
    {
        MainFormUI main = Ui.ConQuadrati("ERRATA");
        // An incomplete condition reports a syntax error, which is acknowledged with OK, and then
        // the builder is closed.
        Ui.Dialogs(Cerca("ERRATA", "VALORE >"), Ui.Reply(DialogResult.OK), Ui.On<FrmCreazioneQuery>(q => q.Close()));
        Ui.Toolbar(main, "tCostruttoreQuery");
        Assert.Equal("Errore nella sintassi della query", Ui.Messages.Single());
        main.Dispose();
    }

    /// <summary>A dBase III file with a text, an integer, a decimal and a logical field.</summary>
    static string DbfATreTipi(string dir)
    {
        var campi = new[] { Tuple.Create("TESTO", 'C', 8, 0), Tuple.Create("INTERO", 'N', 5, 0), Tuple.Create("REALE", 'N', 8, 2), Tuple.Create("VERO", 'L', 1, 0) };
        // Each value is padded to its field width: text aligned left, numbers aligned right.
        string[] record = { "abc     " + "   42" + "    3.25" + "T", "xyz     " + "   -7" + "   10.50" + "F" };
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        // Record length is 1 + 8 + 5 + 8 + 1 = 23: a leading deletion-flag byte plus the four
        // field widths.
        short lunghezza = (short)(1 + campi.Sum(c => c.Item3));
        // Version byte 3, three date bytes, then the record count as a 32-bit integer.
        w.Write((byte)3); w.Write(new byte[] { 126, 1, 1 }); w.Write(record.Length);
        // Header length is 32 + 32 × 4 + 1 = 161: the fixed header, one 32-byte descriptor per
        // field and the terminator byte; 20 reserved bytes end the fixed header.
        w.Write((short)(32 + 32 * campi.Length + 1)); w.Write(lunghezza); w.Write(new byte[20]);
        foreach (var c in campi)
        {
            byte[] nome = new byte[11];
            Encoding.ASCII.GetBytes(c.Item1).CopyTo(nome, 0);
            // Each descriptor is 32 bytes: an 11-byte zero-padded name, the type letter, 4
            // reserved bytes, the field length, the decimal count and 14 reserved bytes.
            w.Write(nome); w.Write((byte)c.Item2); w.Write(new byte[4]); w.Write((byte)c.Item3); w.Write((byte)c.Item4); w.Write(new byte[14]);
        }
        // 0x0D terminates the field descriptors.
        w.Write((byte)0x0D);
        // The space before each record marks it as not deleted.
        foreach (string r in record) { w.Write((byte)' '); w.Write(Encoding.ASCII.GetBytes(r)); }
        w.Write((byte)0x1A);
        string file = Path.Combine(dir, "tipi.dbf");
        File.WriteAllBytes(file, ms.ToArray());
        return file;
    }

    [Fact]
    public void CampiDiTestoNumericiELogiciEntranoNelloStore()
    {
        SQLite store = new SQLite();
        store.importTable("TIPI", DbfATreTipi(Dati.Cartella()));
        System.Data.DataTable t = store.returnTable("TIPI");
        Assert.Equal(new[] { "TESTO", "INTERO", "REALE", "VERO" }, store.returnFields("TIPI", false));
        // Text comes back trimmed, the integer field as long, the two-decimal field as double, and
        // the logical field as its letter.
        Assert.Equal(new object[] { "abc", 42L, 3.25, "T" }, t.Rows[0].ItemArray);
        Assert.Equal(new object[] { "xyz", -7L, 10.5, "F" }, t.Rows[1].ItemArray);
        // Only the first record meets all three conditions: T, 42 > 40 and 3.25 < 4.
        Assert.Equal(1, store.requestData("SELECT * FROM TIPI WHERE VERO = 'T' AND INTERO > 40 AND REALE < 4").Rows.Count);
    }
}
