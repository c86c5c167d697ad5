using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ErthaBase.data;
using MyShapeLib;
using ObleTec;
using Xunit;

[Collection("ui")]
public class LayerTest
{
    /// <summary>Inserts a shapefile through Layer > Gestione layer, as a person would.</summary>
    static void Inserisci(MainFormUI main, string nome, string file, Color colore, int trasparenza, int spessore)
    {
        Ui.Dialogs(Ui.On<GestioneShapeFileUI>(d =>
        {
            Ui.Find<TextBox>(d, "txtFileName").Text = file;
            Ui.Find<TextBox>(d, "txtShapeName").Text = nome;
            Ui.Find<Button>(d, "btnColoreShape").BackColor = colore;
            Ui.Find<NumericUpDown>(d, "numTrasparenzaShape").Value = trasparenza;
            Ui.Find<NumericUpDown>(d, "numSpessoreShape").Value = spessore;
            Ui.Click(d, "cmdInserisci");
            Ui.Click(d, "btnChiudi");
        }));
        Ui.Toolbar(main, "tLayer");
    }

    [Fact]
    public void GestioneLayerInserisceDisegnaEAdattaLaMappa()
    {
        MainFormUI main = Ui.Main();
        string shp = Dati.Quadrati(Dati.Cartella());
        Inserisci(main, "QUADRATI", shp, Color.Red, 200, 2);

        Assert.Equal("QUADRATI", main.Layers.Items[0].Text);
        Assert.Equal("QUADRATI", main.gestioneShapeFile.lstvShapeFile.Items[0].Text);
        Assert.Equal(new[] { "Polygon", "3" }, new[] { main.Layers.Items[0].SubItems[2].Text, main.Layers.Items[0].SubItems[3].Text });
        Layer l = LayerManager.Istance[0];
        Assert.Equal(Color.Red.ToArgb(), l.ShapeObjects[2].Colore.ToArgb());
        Assert.Equal(200, l.ShapeObjects[2].Trasparenza);
        Assert.True(main.xMin <= 10 && main.xMax >= 60 && main.yMin <= 10 && main.yMax >= 20);
        Bitmap mappa = (Bitmap)main.pctbxMappa.Image;
        Point centro = new Point((int)main.ConvertCoordinateX(15), (int)main.ConvertCoordinateY(15));
        Color pixel = mappa.GetPixel(centro.X, centro.Y);
        Assert.True(pixel.R > 230 && pixel.G < 80, pixel.ToString());
        main.Dispose();
    }

    [Fact]
    public void UnFileSbagliatoMostraLErroreEPoiLeListeSeguonoILayer()
    {
        MainFormUI main = Ui.ConQuadrati();
        main.gestioneShapeFile.inserisciShape("SECONDO", LayerManager.Istance[0].Filename, Color.Blue, 255, 1);
        Ui.Dialogs(Ui.On<GestioneShapeFileUI>(d =>
        {
            Ui.Find<TextBox>(d, "txtFileName").Text = "/nessuno/file.shp";
            Ui.Click(d, "cmdInserisci");
        }), Ui.Reply(DialogResult.OK), Ui.On<GestioneShapeFileUI>(d =>
        {
            d.lstvShapeFile.Items[0].Selected = true;
            Ui.Click(d, "btnElimina");
        }), Ui.Reply(DialogResult.Yes), Ui.On<GestioneShapeFileUI>(d => Ui.Click(d, "btnChiudi")));
        Ui.Toolbar(main, "tLayer");
        Assert.Contains("/nessuno/file.shp", Ui.Messages.First());
        Assert.Equal(new[] { "SECONDO" }, LayerManager.Istance.Select(l => l.Name));
        Assert.Equal(new[] { "SECONDO" }, main.Layers.Items.Cast<ListViewItem>().Select(i => i.Text));
        Assert.Equal(new[] { "SECONDO" }, main.gestioneShapeFile.lstvShapeFile.Items.Cast<ListViewItem>().Select(i => i.Text));
        main.Dispose();
    }
}

[Collection("ui")]
public class CaricaShapeTest
{
    [Fact]
    public void CaricaShapeUsaIValoriDelleOpzioniEDisegna()
    {
        MainFormUI main = Ui.Main();
        string shp = Dati.Quadrati(Dati.Cartella(), "carica");
        Ui.Dialogs(Ui.PickFile(shp));
        Ui.Get<MenuItem>(main, "mnuCaricaShape").PerformClick();

        Layer l = LayerManager.Istance.Single();
        Assert.Equal("CARICA", l.Name);
        Assert.Equal(Configurazione.ColoreShape, l.Colore.ToArgb());
        Assert.Equal(Configurazione.TrasparenzaShape, l.Trasparenza);
        Assert.Equal(Configurazione.SpessoreShape, l.Spessore);
        Assert.Equal(l.Colore.ToArgb(), MappaTest.Visto(main, 15, 15).ToArgb());
        main.Dispose();
    }
}
