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
        main.pctbxMappa.Image = null;

        Ui.Call(main, "pctbxMappa_MouseMove", null, new MouseEventArgs(MouseButtons.None, 0, 10, 20, 0));
        Assert.StartsWith("x:", Ui.Get<StatusBar>(main, "statusBar1").Text);
        main.Dispose();
    }
}
