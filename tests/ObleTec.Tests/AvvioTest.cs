using System.Linq;
using System.Windows.Forms;
using ObleTec;
using Xunit;

[Collection("ui")]
public class AvvioTest
{
    [Fact]
    public void LaFinestraPrincipaleSiApreCompleta()
    {
        MainFormUI main = Ui.Main();
        string[] menu = main.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
        Assert.Equal(new[] { "File", "Visualizza", "Layer", "Strumenti", "Applicazione", "Temi", "?", "Plugins" }, menu);
        Assert.Equal(16, Ui.Get<ToolBar>(main, "toolBarMenu").Buttons.Count);
        OutlookBar bar = Ui.Get<OutlookBar>(main, "outlookBar1");
        Assert.Equal("Sorgenti Dati", bar.Buttons[2].Text);
        Assert.True(main.Layers.Visible);
        Assert.Empty(main.Menu.MenuItems[7].MenuItems);
        main.pctbxMappa.Image = null;

        Ui.Call(main, "pctbxMappa_MouseMove", null, new MouseEventArgs(MouseButtons.None, 0, 10, 20, 0));
        Assert.StartsWith("x:", Ui.Get<StatusBar>(main, "statusBar1").Text);
        main.Dispose();
    }

    [Fact]
    public void OgniFinestraSiApreSenzaErroriDiRisorse()
    {
        MainFormUI main = Ui.Main();
        Form[] finestre = { new GestioneShapeFileUI(main), new GestioneShapeFileModificaUI(), new PubblicaUI(main),
            new FrmRisultatoQuery("X", "SELECT 1 AS A WHERE ", "1=1"), new FrmSalvaShape("1=1", "X"), new ConfigurazioneUI(),
            new ProprietaShape(), new GestioneRasterFileUI(), new PGViewer("x", "", true), new ControlloLibrerieRaster("") };
        foreach (Form f in finestre) f.Dispose();
        Ui.Dialogs(Ui.On<FrmCreazioneQuery>(q => q.Close()), Ui.On<DBFViewer>(v => v.Close()));
        new FrmCreazioneQuery("");
        DBFViewer.ViewFile("X", "");
        Assert.Empty(Ui.Messages);
        main.Dispose();
    }

    [Fact]
    public void FileEsciTerminaIlProgramma()
    {
        MainFormUI main = Ui.Main();
        Timer t = new Timer { Interval = 100 };
        t.Tick += delegate { t.Stop(); Ui.Get<MenuItem>(main, "mnuEsci").PerformClick(); };
        t.Start();
        Application.Run(main);
        Assert.True(main.IsDisposed || !main.Visible);
    }
}
