using System;
using System.Data;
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
public class DatiTest
{
    static string[] Righe(DataGridView g)
    {
        return g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
    }

    [Fact]
    public void VisualizzaDatiMostraIRecordEIlLoroNumero()
    {
        MainFormUI main = Ui.ConQuadrati();
        Ui.Dialogs(Ui.Reply(DialogResult.OK));
        Ui.Toolbar(main, "tLayerData");
        Assert.Equal("Nessun layer selezionato", Ui.Messages.Single());

        main.Layers.Items[0].Selected = true;
        string[] righe = null;
        string numero = null;
        Ui.Dialogs(Ui.On<DBFViewer>(v =>
        {
            righe = Righe(Ui.Find<DataGridView>(v, "gridDati"));
            numero = Ui.Find<Label>(v, "lblNumeroRecord").Text;
            v.Close();
        }));
        Ui.Toolbar(main, "tLayerData");
        Assert.Equal(new[] { "uno 5", "due 15", "tre 30" }, righe);
        Assert.Equal("3", numero);
        main.Dispose();
    }

    [Fact]
    public void ApplicazioneDbfApreUnaTabellaQualsiasiEIlCostruttore()
    {
        MainFormUI main = Ui.ConQuadrati();
        string dbf = Dati.Shape(Dati.Cartella(), "citta", "point", new[] { "1 1", "2 2" }, "-s CITTA 12", new[] { "Roma", "Milano" });
        string[] righe = null;
        bool costruttore = false;
        Ui.Dialogs(Ui.PickFile(Path.ChangeExtension(dbf, "dbf")), Ui.On<DBFViewer>(v =>
        {
            righe = Righe(Ui.Find<DataGridView>(v, "gridDati"));
            Ui.Click(v, "btnFormSelezione");
        }), Ui.On<FrmCreazioneQuery>(q => { costruttore = true; q.Close(); }), Ui.On<DBFViewer>(v => v.Close()));
        Ui.Get<MenuItem>(main, "mnuDBFView").PerformClick();
        Assert.Equal(new[] { "Roma", "Milano" }, righe);
        Assert.True(costruttore);
        main.Dispose();
    }

    [Fact]
    public void TabelleMostraLaTabellaConLeRigheSelezionateInGiallo()
    {
        MainFormUI main = Ui.ConQuadrati();
        main.Layers.Items[0].Selected = true;
        Ui.Toolbar(main, "tPointer");
        Func<double, int> px = x => (int)main.ConvertCoordinateX(x);
        Ui.Call(main, "pctbxMappa_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, px(25), (int)main.ConvertCoordinateY(5), 0));
        Ui.Call(main, "pctbxMappa_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 1, px(45), (int)main.ConvertCoordinateY(25), 0));
        Ui.Call(main, "pctbxMappa_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, px(45), (int)main.ConvertCoordinateY(25), 0));

        Ui.Outlook(main, 1);
        Panel panel4 = Ui.Get<Panel>(main, "panel4");
        Assert.True(main.Controls.Contains(panel4));
        TabControl tabelle = Ui.Get<TabControl>(main, "tabControl2");
        ListView lista = ((ControlTabella)tabelle.TabPages[0].Controls[0]).listTabella;
        Assert.Equal(new[] { "uno", "due", "tre" }, lista.Items.Cast<ListViewItem>().Select(i => i.Text));
        Assert.Equal(new[] { false, true, false }, lista.Items.Cast<ListViewItem>().Select(i => i.BackColor == Color.Yellow));
        Assert.Equal("3", Ui.Get<Label>(main, "lblNumeroRecord").Text);
        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is ErthaBase.gui.LoadingBox);

        Ui.Get<Button>(main, "btnChiudiTab").PerformClick();
        Assert.Empty(tabelle.TabPages);
        main.Dispose();
    }

    [Fact]
    public void IlCostruttoreDiQueryCalcolaIValoriEVerificaLaSintassi()
    {
        MainFormUI main = Ui.Main();
        Ui.Dialogs(Ui.Reply(DialogResult.OK));
        Ui.Toolbar(main, "tCostruttoreQuery");
        Assert.Equal("Nessun layer caricato.", Ui.Messages.Single());
        main.gestioneShapeFile.inserisciShape("VALORI", Dati.Quadrati(Dati.Cartella()), Color.Red, 255, 1);
        Ui.Messages.Clear();

        string[] esempio = null, completa = null;
        Ui.Dialogs(Ui.On<FrmCreazioneQuery>(q =>
        {
            // A click on the empty field list does nothing.
            Ui.Call(q, "listFields_Click", null, EventArgs.Empty);
            Ui.Find<ListBox>(q, "listLayer").SelectedItem = "VALORI";
            Ui.Call(q, "listLayer_Click", null, EventArgs.Empty);
            Ui.Find<ListBox>(q, "listFields").SelectedItem = "VALORE";
            Ui.Call(q, "listFields_Click", null, EventArgs.Empty);
            esempio = Ui.Find<ListBox>(q, "listValues").Items.Cast<object>().Select(o => o.ToString()).ToArray();
            Ui.Find<Button>(q, "btnListaCompleta").PerformClick();
            completa = Ui.Find<ListBox>(q, "listValues").Items.Cast<object>().Select(o => o.ToString()).ToArray();
            Ui.Call(q, "listFields_DoubleClick", null, EventArgs.Empty);
            Ui.Find<Button>(q, "btnMaggiore").PerformClick();
            Ui.Find<ListBox>(q, "listValues").SelectedItem = "15";
            Ui.Call(q, "listValues_DoubleClick", null, EventArgs.Empty);
            Ui.Click(q, "btnVerifica");
        }), Ui.Reply(DialogResult.OK), Ui.On<FrmCreazioneQuery>(q =>
        {
            Ui.Find<Button>(q, "btnAnd").PerformClick();
            Ui.Click(q, "btnVerifica");
        }), Ui.Reply(DialogResult.OK), Ui.On<FrmCreazioneQuery>(q =>
        {
            Ui.Find<Button>(q, "btnClear").PerformClick();
            Ui.Click(q, "btnRichiesta");
        }), Ui.Reply(DialogResult.OK), Ui.On<FrmCreazioneQuery>(q => q.Close()));
        Ui.Toolbar(main, "tCostruttoreQuery");

        Assert.Equal(new[] { "5", "11", "17", "23", "30" }, esempio);
        Assert.Equal(new[] { "5", "15", "30" }, completa);
        Assert.Equal(new[] { "Sintassi della query corretta", "Sintassi della query non corretta", "Richiesta testo" }, Ui.Messages);
        main.Dispose();
    }

    [Fact]
    public void IValoriDiEsempioDiUnCampoDecimaleSonoAPassiUguali()
    {
        MainFormUI main = Ui.Main();
        string decimali = Dati.Shape(Dati.Cartella(), "decimali", "point", new[] { "1 1", "2 2", "3 3" }, "-n MISURA 8 2", new[] { "0.1", "0.5", "0.9" });
        main.gestioneShapeFile.inserisciShape("DECIMALI", decimali, Color.Red, 255, 1);
        string[] esempio = null;
        Ui.Dialogs(Ui.On<FrmCreazioneQuery>(q =>
        {
            Ui.Find<ListBox>(q, "listLayer").SelectedItem = "DECIMALI";
            Ui.Call(q, "listLayer_Click", null, EventArgs.Empty);
            Ui.Find<ListBox>(q, "listFields").SelectedItem = "MISURA";
            Ui.Call(q, "listFields_Click", null, EventArgs.Empty);
            esempio = Ui.Find<ListBox>(q, "listValues").Items.Cast<object>().Select(o => o.ToString()).ToArray();
            q.Close();
        }));
        Ui.Toolbar(main, "tCostruttoreQuery");
        Assert.Equal(new[] { "0.1", "0.3", "0.5", "0.7", "0.9" }, esempio);
        main.Dispose();
    }
}
