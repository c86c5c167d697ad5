/*
 * Tests the PostGIS data-source panel against a live database located by the PG environment
 * variables. It covers connecting and disconnecting, running free queries in the panel's grid, and
 * drawing a table as a map layer. Connetti fills the connection fields and presses the connect
 * button, which also disconnects when pressed again; Disegna selects a table and draws it.
 * ConPoligoni is the common start: its first draw, made without a table, yields a message that is
 * acknowledged, and then the poligoni table is drawn as layer PG_POLIGONI. Later tests reach that
 * layer from the query builder, the data viewer and the docked panels.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ErthaBase.data;
using ObleTec;
using Xunit;

/// <summary>
/// Against the test database that .ci/run creates (tests/pg/setup.sh); PGHOST, PGPORT, PGUSER,
/// PGPASSWORD and PGDATABASE say where it is.
/// </summary>
[Collection("ui")]
public class PostgisTest
{
    /// <summary>
    /// Returns null when the variable is not set.
    /// </summary>
    static string Env(string nome) { return Environment.GetEnvironmentVariable(nome); }

    /// <summary>Fills the connection fields of a data-source panel and presses Connetti.</summary>
    static void Connetti(GestioneShapeFileUI g, string password = null)
    {
        // Switches the data-source tabs to the second page before its fields are filled.
        Ui.Find<TabControl>(g.panel1, "tabDataSource").SelectedIndex = 1;
        Ui.Find<ComboBox>(g.panel1, "cbHost").Text = Env("PGHOST");
        Ui.Find<ComboBox>(g.panel1, "cbPort").Text = Env("PGPORT");
        Ui.Find<TextBox>(g.panel1, "tbUsername").Text = Env("PGUSER");
        // A given password replaces PGPASSWORD, so a test can force a failed login.
        Ui.Find<TextBox>(g.panel1, "tbPwd").Text = password ?? Env("PGPASSWORD");
        Ui.Find<TextBox>(g.panel1, "tbDbname").Text = Env("PGDATABASE");
        Ui.Find<Button>(g.panel1, "llConnetti").PerformClick();
    }

    static void Disegna(GestioneShapeFileUI g, string tabella)
    {
        // The table must already be listed, so Connetti has to run first.
        g.cbLayer.SelectedItem = tabella;
        Ui.Find<Button>(g.panel1, "btnDrawMap").PerformClick();
    }

    static MainFormUI ConPoligoni()
    {
        MainFormUI main = Ui.Main();
        // The first handler presses Draw before any table is chosen; OK answers the resulting
        // message, which DisegnaFaDellaTabellaUnLayer shows is "Layer non selezionato", and the
        // panel is then used again to draw poligoni.
        Ui.Dialogs(Ui.On<GestioneShapeFileUI>(d => { Connetti(d); Ui.Click(d, "btnDrawMap"); }), Ui.Reply(DialogResult.OK),
            Ui.On<GestioneShapeFileUI>(d => Disegna(d, "poligoni")));
        Ui.Toolbar(main, "tLayer");
        return main;
    }

    [Fact]
    public void ConnettiElencaLeTabelleEDisconnettiChiude()
    {
        MainFormUI main = Ui.Main();
        string[] tabelle = null;
        string stato = null;
        Ui.Dialogs(Ui.On<GestioneShapeFileUI>(d =>
        {
            Connetti(d);
            // Sorted, so the comparison does not depend on the order in which the database lists
            // its tables.
            tabelle = d.cbLayer.Items.Cast<object>().Select(o => o.ToString()).OrderBy(t => t).ToArray();
            // A second press of the same button disconnects.
            Ui.Find<Button>(d, "llConnetti").PerformClick();
            stato = d.conn.State + " " + Ui.Find<Button>(d, "llConnetti").Text;
            // Posted with BeginInvoke, so the failed connection runs after this handler returns
            // and its error box is answered by the OK step that follows.
            d.BeginInvoke((Action)(() => Connetti(d, "sbagliata")));
        }), Ui.Reply(DialogResult.OK), Ui.On<GestioneShapeFileUI>(d =>
        {
            // Read after the failed login: the button still offers Connetti and the table list is
            // disabled.
            stato += " " + Ui.Find<Button>(d, "llConnetti").Text + " " + d.cbLayer.Enabled;
            d.Close();
        }));
        Ui.Toolbar(main, "tLayer");
        Assert.Equal(new[] { "linee", "nulli", "poligoni", "punti" }, tabelle);
        // "Closed Connetti" comes from the disconnect, and "Connetti False" from the failed login.
        Assert.Equal("Closed Connetti Connetti False", stato);
        // The only message is the login error, and it mentions the password.
        Assert.Contains("password", Ui.Messages.Single());
        main.Dispose();
    }

    [Fact]
    public void ConnettiDopoLaRiaperturaConnetteAlPrimoColpo()
    {
        // The panel is reopened after ConPoligoni has already connected once; a single Connetti
        // must then give an open connection.
        MainFormUI main = ConPoligoni();
        ConnectionState stato = ConnectionState.Closed;
        Ui.Dialogs(Ui.On<GestioneShapeFileUI>(d =>
        {
            Connetti(d);
            stato = d.conn.State;
            d.Close();
        }));
        Ui.Toolbar(main, "tLayer");
        Assert.Equal(ConnectionState.Open, stato);
        main.Dispose();
    }

    [Fact]
    public void IlBoxDelleQueryMostraLeRigheEPulisci()
    {
        MainFormUI main = Ui.Main();
        string[] righe = null, colonne = null, geometrie = null;
        string testo = null;
        // Starts non-null, so a handler that never reached the clear step fails Assert.Null.
        object dopo = 1;
        Ui.Dialogs(Ui.On<GestioneShapeFileUI>(d =>
        {
            Connetti(d);
            DataGridView grid = Ui.Find<DataGridView>(d, "dataGridView1");
            Ui.Find<RichTextBox>(d, "rtbTextQuery").Text = "SELECT nome, valore FROM punti ORDER BY gid";
            Ui.Find<Button>(d, "btnQuery").PerformClick();
            colonne = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
            // The new-row placeholder is skipped, so only query rows are compared.
            righe = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value + " " + r.Cells[1].Value).ToArray();
            d.cbLayer.SelectedItem = "punti";
            // Checking the box while punti is selected writes a geometry query for that table into
            // the text box, which is read next and then run.
            Ui.Find<CheckBox>(d, "chbLayersQuery").Checked = true;
            testo = Ui.Find<RichTextBox>(d, "rtbTextQuery").Text;
            Ui.Find<Button>(d, "btnQuery").PerformClick();
            // Read through the grid's DataTable, whose first column holds each geometry as text.
            geometrie = ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
            Ui.Find<Button>(d, "btnClearDg").PerformClick();
            dopo = grid.DataSource;
            d.Close();
        }));
        Ui.Toolbar(main, "tLayer");
        Assert.Equal(new[] { "nome", "valore" }, colonne);
        Assert.Equal(new[] { "alfa 1", "beta 2" }, righe);
        Assert.Equal("SELECT AsText(the_geom) AS Layer FROM punti", testo);
        Assert.Contains("POINT(110 210)", geometrie);
        Assert.Null(dopo);
        main.Dispose();
    }

    [Fact]
    public void DisegnaFaDellaTabellaUnLayer()
    {
        MainFormUI main = ConPoligoni();
        Layer l = LayerManager.Istance.Single();
        // The layer name is PG_ followed by the table name in capitals.
        Assert.Equal("PG_POLIGONI", l.Name);
        Assert.Equal(2, l.ShapeObjects.Length);
        Assert.True(main.xMin <= 100 && main.xMax >= 190 && main.yMin <= 200 && main.yMax >= 240);
        main.Disegna();
        Bitmap mappa = (Bitmap)main.pctbxMappa.Image;
        Func<double, double, Color> pixel = (x, y) => mappa.GetPixel((int)main.ConvertCoordinateX(x), (int)main.ConvertCoordinateY(y));
        // Point 105,205 must carry exactly the configured shape colour, while 115,215 must not.
        Assert.Equal(Color.FromArgb(Configurazione.ColoreShape).ToArgb(), pixel(105, 205).ToArgb());
        Assert.NotEqual(Color.FromArgb(Configurazione.ColoreShape).ToArgb(), pixel(115, 215).ToArgb());
        Assert.Equal("Layer non selezionato", Ui.Messages.Single());
        main.Dispose();
    }

    [Fact]
    public void UnaGeometriaNullaNonFermaIlCaricamento()
    {
        MainFormUI main = Ui.Main();
        Ui.Dialogs(Ui.On<GestioneShapeFileUI>(d => { Connetti(d); d.cbLayer.SelectedItem = "nulli"; Ui.Click(d, "btnDrawMap"); }));
        Ui.Toolbar(main, "tLayer");
        Assert.Empty(Ui.Messages);
        Layer nulli = LayerManager.Istance.Single();
        // The null geometry stays in the layer as a Null shape next to the point, instead of
        // stopping the load.
        Assert.Equal(new[] { MyShapeLib.ShapeType.Null, MyShapeLib.ShapeType.Point }, nulli.ShapeObjects.Select(s => s.Type).ToArray());
        // The extent comes from the point alone, 120 in x and 230 in y, so the null shape adds no
        // bounds.
        Assert.Equal(new[] { 120.0, 120.0, 230.0, 230.0 }, new[] { nulli.XMin, nulli.XMax, nulli.YMin, nulli.YMax });
        main.Dispose();
    }

    /// <summary>Picks PG_POLIGONI in the query builder and gives the fields it lists.</summary>
    static string[] Campi(FrmCreazioneQuery q)
    {
        Ui.Find<ListBox>(q, "listLayer").SelectedItem = "PG_POLIGONI";
        // The click handler is called directly after the selection, and it fills listFields.
        Ui.Call(q, "listLayer_Click", null, EventArgs.Empty);
        return Ui.Find<ListBox>(q, "listFields").Items.Cast<object>().Select(o => o.ToString()).ToArray();
    }

    [Fact]
    public void IlCostruttoreDiQueryElencaICampiDiUnLayerDaGestioneLayer()
    {
        MainFormUI main = ConPoligoni();
        string[] campi = null;
        Ui.Dialogs(Ui.On<FrmCreazioneQuery>(q => { campi = Campi(q); q.Close(); }));
        Ui.Toolbar(main, "tCostruttoreQuery");
        Assert.Equal(new[] { "gid", "nome", "valore", "the_geom" }, campi);
        main.Dispose();
    }

    [Fact]
    public void SorgentiDatiRestaApertoEGuidaIlCostruttoreDiQuery()
    {
        MainFormUI main = Ui.Main();
        // Outlook index 2 docks the data-source panel into the main form instead of opening it as
        // a dialog.
        Ui.Outlook(main, 2);
        GestioneShapeFileUI ob = main.gestioneShapeFileOB;
        Assert.True(main.Controls.Contains(ob.panel1));
        Connetti(ob);
        Disegna(ob, "poligoni");
        // Drawing a table leaves the panel docked.
        Assert.True(main.Controls.Contains(ob.panel1));
        Assert.Equal("PG_POLIGONI", LayerManager.Istance.Single().Name);

        string[] campi = null, valori = null;
        Ui.Dialogs(Ui.On<FrmCreazioneQuery>(q =>
        {
            campi = Campi(q);
            Ui.Find<ListBox>(q, "listFields").SelectedItem = "valore";
            // Clicking a field fills listValues with that field's values; here 10 comes first and
            // 20 last.
            Ui.Call(q, "listFields_Click", null, EventArgs.Empty);
            valori = Ui.Find<ListBox>(q, "listValues").Items.Cast<object>().Select(o => o.ToString()).ToArray();
            Ui.Find<TextBox>(q, "txtQuery").Text = "valore > 15";
            Ui.Click(q, "btnVerifica");
        }), Ui.Reply(DialogResult.OK), Ui.On<FrmCreazioneQuery>(q => Ui.Click(q, "btnRichiesta")));
        Ui.Toolbar(main, "tCostruttoreQuery");
        // Processes pending messages so the result form, which opens without blocking, appears in
        // Application.OpenForms.
        Application.DoEvents();

        Assert.Equal(new[] { "gid", "nome", "valore", "the_geom" }, campi);
        Assert.Equal("10", valori.First());
        Assert.Equal("20", valori.Last());
        Assert.Equal("Sintassi della query corretta", Ui.Messages.Single());
        FrmRisultatoQuery r = Application.OpenForms.OfType<FrmRisultatoQuery>().Single();
        // With "valore > 15" only the second row qualifies, so it and the second shape turn
        // yellow.
        Assert.Equal(new[] { false, true }, r.grdRisultato.Rows.Cast<DataGridViewRow>().Where(x => !x.IsNewRow).Select(x => x.DefaultCellStyle.BackColor == Color.Yellow));
        Assert.Equal(Color.Yellow.ToArgb(), LayerManager.Istance[0].ShapeObjects[1].Colore.ToArgb());
        main.Dispose();
    }

    [Fact]
    public void VisualizzaDatiETabelleMostranoLeRigheConLaGeometria()
    {
        MainFormUI main = ConPoligoni();
        // The data viewer opens for the selected layer row.
        main.Layers.Items[0].Selected = true;
        string[] geometrie = null;
        string numero = null;
        Ui.Dialogs(Ui.On<PGViewer>(v =>
        {
            // Column geometrie holds each row's geometry as text, beginning with POLYGON for this
            // table.
            geometrie = ((DataTable)v.dgvLayer.DataSource).Rows.Cast<DataRow>().Select(r => r["geometrie"].ToString()).ToArray();
            numero = v.lblNumRecord.Text;
            v.Close();
        }));
        Ui.Toolbar(main, "tLayerData");
        Assert.StartsWith("POLYGON((100 200", geometrie[0]);
        Assert.Equal(2, geometrie.Length);
        Assert.Equal("2", numero);

        // Outlook index 1 docks panel8 into the main form.
        Ui.Outlook(main, 1);
        Panel panel8 = Ui.Get<Panel>(main, "panel8");
        Assert.True(main.Controls.Contains(panel8));
        Ui.Dialogs(Ui.On<GestioneShapeFileUI>(d => { Connetti(d); Disegna(d, "linee"); }));
        Ui.Toolbar(main, "tLayer");
        main.Layers.Items[1].Selected = true;
        Ui.Outlook(main, 1);
        // One tab per PostGIS layer, in load order; selecting a tab sets the record count to that
        // table's rows, 1 for linee and 2 for poligoni.
        TabControl schede = main.elaborazionePostgis.tabControl1;
        Assert.Equal(new[] { "POLIGONI", "LINEE" }, schede.TabPages.Cast<TabPage>().Select(t => t.Text));
        schede.SelectedIndex = 1;
        Assert.Equal("1", main.elaborazionePostgis.lblNumRecord.Text);
        schede.SelectedIndex = 0;
        Assert.Equal("2", main.elaborazionePostgis.lblNumRecord.Text);
        main.Dispose();
    }
}
