/*
 * These xUnit tests drive the main form through the Ui helper and check the panels and colour
 * themes of the outlook bar, the options dialog, site publishing, zip extraction, raster layers,
 * world files and plugins. Each test builds a fresh main form with Ui.Main. The answers to any
 * dialogs are queued with Ui.Dialogs before the action that opens them, because those dialogs are
 * modal and would block the test otherwise. The tests then assert on the recorded message texts,
 * on the layers in LayerManager.Istance or on files, and finally dispose the form.
 */
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using ErthaBase.data;
using ErthaBase.utility;
using ObleTec;
using Xunit;

/// <summary>
/// xUnit runs the tests of one collection one after another, which these need because they share
/// the LayerManager.Istance singleton, the open forms and Ui.Messages.
/// </summary>
[Collection("ui")]
public class StrumentiAppTest
{
    [Fact]
    public void LaBarraCambiaPannelloEITemiLaRicolorano()
    {
        MainFormUI main = Ui.Main();
        Panel panel2 = Ui.Get<Panel>(main, "panel2"), panel1 = Ui.Get<Panel>(main, "panel1");
        // Ui.Outlook clicks at y = index * 30 + 15, so index 2 lands at y = 75, on the third
        // button; this one puts the shape-file panel in place of panel2 and hides its close
        // button.
        Ui.Outlook(main, 2);
        Assert.True(main.Controls.Contains(main.gestioneShapeFileOB.panel1) && !main.Controls.Contains(panel2));
        Assert.False(main.gestioneShapeFileOB.btnChiudi.Visible);
        Ui.Outlook(main, 4);
        Assert.True(main.Controls.Contains(panel2) && panel1.Controls.Contains(Ui.Get<Panel>(main, "panel7")));
        // Index 1 with no layer selected shows a message box, so its OK reply must be queued
        // before the click.
        Ui.Dialogs(Ui.Reply(DialogResult.OK));
        Ui.Outlook(main, 1);
        Assert.Equal("Selezionare il layer desiderato", Ui.Messages.Single());
        // Index 0 brings panel2 back with panel3 docked in panel1.
        Ui.Outlook(main, 0);
        Assert.True(main.Controls.Contains(panel2) && panel1.Controls.Contains(Ui.Get<Panel>(main, "panel3")));
        Assert.Equal("Livelli", OutlookBarButtonTesto(main));

        OutlookBar bar = Ui.Get<OutlookBar>(main, "outlookBar1");
        // Each theme menu item sets its own dark gradient, so the three checks tell the themes
        // apart.
        Ui.Get<MenuItem>(main, "menuBlue").PerformClick();
        Assert.Equal(Color.FromArgb(126, 166, 225), bar.GradientButtonNormalDark);
        Ui.Get<MenuItem>(main, "menuSilver").PerformClick();
        Assert.Equal(Color.FromArgb(150, 148, 178), bar.GradientButtonNormalDark);
        Ui.Get<MenuItem>(main, "menuOlive").PerformClick();
        Assert.Equal(Color.FromArgb(178, 193, 140), bar.GradientButtonNormalDark);
        main.Dispose();
    }

    static string OutlookBarButtonTesto(MainFormUI main)
    {
        return Ui.Get<OutlookBar>(main, "outlookBar1").SelectedButton.Text;
    }

    [Fact]
    public void LeOpzioniSiSalvanoEValgonoPerINuoviLayer()
    {
        MainFormUI main = Ui.Main();
        // Saving the options rewrites ertha_config.xml, which later tests also read, so the
        // current values are kept here and restored in finally.
        int colore = Configurazione.ColoreShape, trasparenza = Configurazione.TrasparenzaShape, spessore = Configurazione.SpessoreShape;
        try
        {
            ConfigurazioneUI opzioni = null;
            // The steps run in order: fill the options and open the colour dialog, pick blue,
            // press Salva, then answer the confirmation. Ui.Click posts each click, so the step
            // returns before the next modal form opens.
            Ui.Dialogs(Ui.On<ConfigurazioneUI>(o =>
            {
                opzioni = o;
                // The first spinner is the transparency and the last is the thickness, as the
                // assertion on the saved file shows.
                o.Controls.OfType<NumericUpDown>().First().Value = 128;
                o.Controls.OfType<NumericUpDown>().Last().Value = 3;
                // The button with no text is the one that opens the colour dialog that the next
                // step expects.
                Ui.Click(o.Controls.OfType<Button>().First(b => b.Text == ""));
            }), Ui.PickColor(() => Ui.Get<ColorDialog>(opzioni, "colorDialog1"), Color.Blue),
            Ui.On<ConfigurazioneUI>(o => Ui.Click(o.Controls.OfType<Button>().First(b => b.Text == "Salva"))), Ui.Reply(DialogResult.OK));
            Ui.Outlook(main, 3);
            Assert.Equal("La configurazione è stata salvata in ertha_config.xml", Ui.Messages.Single());

            // The file is read back so the test checks what was saved to disk and not only the
            // values in memory.
            ConfigurationXML letta = SerializationUtility.DeSerializeFromFile<ConfigurationXML>(Path.Combine(Application.StartupPath, "ertha_config.xml"));
            Assert.Equal(new[] { Color.Blue.ToArgb(), 128, 3 }, new[] { letta.colore_shape, letta.trasparenza_shape, letta.spessore_shape });
            // A layer loaded after saving must take the saved colour, transparency and thickness
            // as its defaults.
            string shp = Dati.Quadrati(Dati.Cartella(), "opzioni");
            Ui.Dialogs(Ui.PickFile(shp));
            Ui.Toolbar(main, "tCaricaShape");
            Layer l = LayerManager.Istance.Single();
            Assert.Equal(new[] { Color.Blue.ToArgb(), 128, 3 }, new[] { l.Colore.ToArgb(), l.Trasparenza, l.Spessore });
        }
        finally
        {
            Configurazione.ColoreShape = colore;
            Configurazione.TrasparenzaShape = trasparenza;
            Configurazione.SpessoreShape = spessore;
            // Saving again rewrites the file with the restored values.
            Configurazione.SalvaConfigurazione();
            main.Dispose();
        }
    }

    [Fact]
    public void PubblicaScompattaIlSitoESalvaIlProgetto()
    {
        MainFormUI main = Ui.Main();
        // The project needs a layer; its name SITO is looked for later in progetto.spv.
        main.gestioneShapeFile.inserisciShape("SITO", Dati.Quadrati(Dati.Cartella()), Color.Red, 255, 1);
        string cartella = Dati.Cartella();
        bool link = false;
        // The first press of mPubblica comes with no folder set, and the message box it opens is
        // answered OK. The same dialog then gets a folder, and it is pressed again directly, not
        // posted, so that linkSito can be read right afterwards.
        Ui.Dialogs(Ui.On<PubblicaUI>(p => Ui.Click(p, "mPubblica")), Ui.Reply(DialogResult.OK), Ui.On<PubblicaUI>(p =>
        {
            Ui.Find<TextBox>(p, "PercorsoSito").Text = cartella;
            Ui.Find<Button>(p, "mPubblica").PerformClick();
            link = Ui.Find<LinkLabel>(p, "linkSito").Visible;
            p.Close();
        }));
        Ui.Get<MenuItem>(main, "mnuPubblica").PerformClick();
        Assert.Equal("Selezionare una directory", Ui.Messages.Single());
        // index.html comes from web.zip, and its reference to the project file shows that the site
        // was unpacked.
        Assert.Contains("progetto.spv", File.ReadAllText(Path.Combine(cartella, "index.html")));
        Assert.Contains("SITO", File.ReadAllText(Path.Combine(cartella, "progetto.spv")));
        Assert.True(link);
        main.Dispose();
    }

    [Fact]
    public void UnoZipSiScompattaConLeSueCartelle()
    {
        string dir = Dati.Cartella(), zip = Path.Combine(dir, "a.zip"), dest = Path.Combine(dir, "out");
        using (ZipArchive z = ZipFile.Open(zip, ZipArchiveMode.Create))
        {
            z.CreateEntry("css/");
            using (StreamWriter w = new StreamWriter(z.CreateEntry("js/lib/mappa.js").Open())) w.Write("uno");
            using (StreamWriter w = new StreamWriter(z.CreateEntry("index.html").Open())) w.Write("due");
        }
        ProgressBar barra = new ProgressBar();
        FileUtility.DecompressToFolder(zip, dest, barra);
        Assert.Equal("uno", File.ReadAllText(Path.Combine(dest, "js", "lib", "mappa.js")));
        Assert.Equal("due", File.ReadAllText(Path.Combine(dest, "index.html")));
        Assert.True(Directory.Exists(Path.Combine(dest, "css")));
        // The progress bar must end full after the last entry.
        Assert.Equal(barra.Maximum, barra.Value);
    }

    /// <summary>A 10 x 5 PNG with its world file (A, D, B, E, C, F), if any.</summary>
    static string Immagine(string dir, params double[] worldFile)
    {
        string png = Path.Combine(dir, "foto.png");
        using (Bitmap b = new Bitmap(10, 5))
        {
            using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.Blue);
            b.Save(png, ImageFormat.Png);
        }
        // When no values are given, no .pgw file is written, which leaves the image without
        // georeferencing.
        if (worldFile.Length > 0)
            File.WriteAllLines(Path.ChangeExtension(png, ".pgw"), worldFile.Select(v => v.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        return png;
    }

    [Fact]
    public void IRasterSiInserisconoSiDisegnanoESiEliminano()
    {
        string messaggio;
        // This fails early with the library's message when the raster library cannot be loaded.
        Assert.True(FileUtility.TestRasterLib(out messaggio), messaggio);
        MainFormUI main = Ui.Main();
        main.gestioneShapeFile.inserisciShape("BASE", Dati.Quadrati(Dati.Cartella()), Color.Red, 255, 1);
        string dir = Dati.Cartella();
        string senza = Immagine(dir);
        File.Move(senza, Path.Combine(dir, "senza.png"));
        // With A=2, E=-2, C=31 and F=29, the 10 x 5 image covers x from 30 to 50 and y from 20 to
        // 30, so the point (35, 25) falls inside it.
        string png = Immagine(dir, 2, 0, 0, -2, 31, 29);
        // Inserting senza.png, which has no world file, gives a message naming that file. The same
        // dialog then inserts foto.png as FOTO and is closed.
        Ui.Dialogs(Ui.On<GestioneRasterFileUI>(r =>
        {
            Ui.Find<TextBox>(r, "txtFileName").Text = Path.Combine(dir, "senza.png");
            Ui.Click(r, "cmdInserisci");
        }), Ui.Reply(DialogResult.OK), Ui.On<GestioneRasterFileUI>(r =>
        {
            Ui.Find<TextBox>(r, "txtFileName").Text = png;
            Ui.Find<TextBox>(r, "txtRasterName").Text = "FOTO";
            Ui.Click(r, "cmdInserisci");
            Ui.Click(r, "btnChiudi");
        }));
        Ui.Toolbar(main, "tLayerRaster");
        Assert.Contains("senza.png", Ui.Messages.Single());
        Assert.Equal(new[] { "BASE", "FOTO" }, LayerManager.Istance.Select(l => l.Name));
        main.Disegna();
        Color c = ((Bitmap)main.pctbxMappa.Image).GetPixel((int)main.ConvertCoordinateX(35), (int)main.ConvertCoordinateY(25));
        // The pixel at map point (35, 25) must be the raster's blue.
        Assert.True(c.B > 200 && c.R < 50, c.ToString());

        // A raster layer has no table: Tabelle opens none and shows no error.
        Ui.Messages.Clear();
        main.Layers.Items[1].Selected = true;
        // ReplyAll answers any message box so the test cannot hang, and the empty Messages list
        // then proves that none appeared.
        using (Ui.ReplyAll(DialogResult.OK)) Ui.Outlook(main, 1);
        Assert.Empty(Ui.Messages);
        Assert.Empty(Ui.Get<TabControl>(main, "tabControl2").TabPages);

        // Item 1 is FOTO; the deletion is confirmed with Yes, and the dialog is then closed.
        Ui.Dialogs(Ui.On<GestioneRasterFileUI>(r =>
        {
            Ui.Find<ListView>(r, "lstvShapeFile").Items[1].Selected = true;
            Ui.Click(r, "btnElimina");
        }), Ui.Reply(DialogResult.Yes), Ui.On<GestioneRasterFileUI>(r => r.Close()));
        Ui.Toolbar(main, "tLayerRaster");
        Assert.Equal(new[] { "BASE" }, LayerManager.Istance.Select(l => l.Name));
        // A closed dialog no longer follows the layers.
        Assert.DoesNotContain(Ui.Get<LayerManager.OnDataChanged>(LayerManager.Istance, "onDataChanged").GetInvocationList(), d => d.Target is GestioneRasterFileUI);
        main.Dispose();
    }

    [Fact]
    public void IlWorldFileDaGliAngoliDellImmagine()
    {
        // Corners follow the expected values. For A=2, D=0, B=0, E=-2, C=101, F=199, the upper
        // left is (101 - 1, 199 + 1) = (100, 200). The upper right adds 10 * (A, D), giving (120,
        // 200), and the lower left adds 5 * (B, E), giving (100, 190).
        Layer dritto = new Layer("D", Immagine(Dati.Cartella(), 2, 0, 0, -2, 101, 199), true, true);
        dritto.Load(true);
        Assert.Equal(new[] { new PointF(100, 200), new PointF(120, 200), new PointF(100, 190) }, new[] { dritto.UpperLeft, dritto.UpperRight, dritto.LowerLeft });

        // For A=1, D=1, B=1, E=-1, C=50, F=60, the upper left is (50 - 0.5 - 0.5, 60 - 0.5 + 0.5)
        // = (49, 60). The upper right is (49 + 10, 60 + 10) = (59, 70), and the lower left is (49
        // + 5, 60 - 5) = (54, 55).
        Layer ruotato = new Layer("R", Immagine(Dati.Cartella(), 1, 1, 1, -1, 50, 60), true, true);
        ruotato.Load(true);
        Assert.Equal(new[] { new PointF(49, 60), new PointF(59, 70), new PointF(54, 55) }, new[] { ruotato.UpperLeft, ruotato.UpperRight, ruotato.LowerLeft });
    }

    [Fact]
    public void UnPluginCompaiaNelMenuEInserisceUnRaster()
    {
        string cartella = Path.Combine(Application.StartupPath, "plugins");
        string sorgente = @"
            using System.Drawing; using System.Windows.Forms;
            public class Inquinamento : ErthaBase.plugin.IPlugin {
                public string Name { get { return ""Inquinamento""; } }
                public void Run(Form main) {
                    ((ObleTec.MainFormUI)main).InserisciRaster(new Bitmap(4, 4), new PointF(10, 20), new PointF(50, 20), new PointF(10, 10));
                }
            }";
        Directory.CreateDirectory(cartella);
        try
        {
            // The program's own assembly is referenced so that the source can cast the form to
            // MainFormUI.
            CompilerParameters p = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll", typeof(MainFormUI).Assembly.Location },
                Path.Combine(cartella, "inquinamento.dll"));
            CompilerResults r = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(p, sorgente);
            Assert.False(r.Errors.HasErrors, string.Join("\n", r.Errors.Cast<CompilerError>()));

            // The main form is built only after the plugin DLL is in place, and its Plugins menu
            // is then checked.
            MainFormUI main = Ui.Main();
            MenuItem plugins = main.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Plugins");
            Assert.Equal("Inquinamento", plugins.MenuItems.Cast<MenuItem>().Single().Text);
            plugins.MenuItems[0].PerformClick();
            Layer l = LayerManager.Istance.Single();
            Assert.True(l.isRaster);
            // The raster's upper-right corner is the second point the plugin passed.
            Assert.Equal(new PointF(50, 20), l.UpperRight);
            main.Dispose();
        }
        finally
        {
            // Deleting the folder keeps the plugin out of the main forms of later tests.
            Directory.Delete(cartella, true);
        }
    }
}
