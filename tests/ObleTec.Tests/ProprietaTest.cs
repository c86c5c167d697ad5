/*
 * Opens the properties dialog of a three-polygon layer and checks that each of its pages changes
 * the layer: single-colour settings, colour classes by a numeric field, and labels from a text
 * field. Apri builds the layer with NOME uno, due, tre and VALORE 6, 15, 30, and selects its row.
 * It then registers the given dialog steps and calls the main form's double-click handler
 * directly, which opens ProprietaShape.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ErthaBase.data;
using ObleTec;
using Xunit;

[Collection("ui")]
public class ProprietaTest
{
    static MainFormUI Apri(params System.Func<Form, bool>[] passi)
    {
        MainFormUI main = Ui.Main();
        // Three squares 10 units wide at x 10, 30 and 50, so point 15,15 is inside the first.
        string shp = Dati.Shape(Dati.Cartella(), "classi", "polygon", new[] {
            "10 10 10 20 20 20 20 10 10 10", "30 10 30 20 40 20 40 10 30 10", "50 10 50 20 60 20 60 10 50 10" },
            "-s NOME 10 -n VALORE 8 2", new[] { "uno 6", "due 15", "tre 30" });
        main.gestioneShapeFile.inserisciShape("CLASSI", shp, Color.Red, 255, 1);
        main.Layers.Items[0].Selected = true;
        Ui.Dialogs(passi);
        // The steps are registered before this call, since the properties dialog opens from within
        // it.
        Ui.Call(main, "lstvShapeFile_DoubleClick", null, System.EventArgs.Empty);
        return main;
    }

    [Fact]
    public void ColoreSingoloSiApplicaAlLayer()
    {
        MainFormUI main = Apri(Ui.On<ProprietaShape>(d =>
        {
            Ui.Find<NumericUpDown>(d, "numTrasparenzaShape").Value = 90;
            Ui.Find<NumericUpDown>(d, "numSpessoreShape").Value = 4;
            Ui.Click(d, "btnSalvaSing");
        }));
        Layer l = LayerManager.Istance[0];
        Assert.Equal(new[] { 90, 4 }, new[] { l.Trasparenza, l.Spessore });
        // The transparency reaches every shape as well as the layer.
        Assert.All(l.ShapeObjects, s => Assert.Equal(90, s.Trasparenza));
        main.Dispose();
    }

    [Fact]
    public void LeClassiColoranoOgniFormaSecondoIlValore()
    {
        MainFormUI main = Apri(Ui.On<ProprietaShape>(d =>
        {
            Ui.Find<TabControl>(d, "tabControl1").SelectedIndex = 1;
            Ui.Find<ComboBox>(d, "cBoxCampoRecord").SelectedItem = "VALORE";
            Ui.Find<Button>(d, "btnColoreDa").BackColor = Color.FromArgb(255, 0, 0);
            Ui.Find<Button>(d, "btnColoreA").BackColor = Color.FromArgb(0, 0, 255);
            Ui.Click(d, "btnCrea");
            Ui.Click(d, "btnSalvaMulti");
        }));
        // Five classes up to 30 in steps of 6: 6 is the lower bound of the second class, 15 falls
        // in the third and the maximum, 30, in the last.
        Color[] attesi = { Color.FromArgb(192, 0, 63), Color.FromArgb(129, 0, 126), Color.FromArgb(0, 0, 255) };
        // Colours are compared as ARGB in shape order: uno, due, tre.
        Assert.Equal(attesi.Select(c => c.ToArgb()), LayerManager.Istance[0].ShapeObjects.Select(s => s.Colore.ToArgb()));
        main.Dispose();
    }

    [Fact]
    public void LeEtichetteSiDisegnanoSullaMappa()
    {
        Bitmap prima = null;
        MainFormUI main = Apri(Ui.On<ProprietaShape>(d =>
        {
            // Cloned, so the image before labelling is kept apart from the one the map holds
            // afterwards.
            prima = (Bitmap)((MainFormUI)d.Owner).pctbxMappa.Image.Clone();
            Ui.Find<TabControl>(d, "tabControl1").SelectedIndex = 2;
            Ui.Find<ComboBox>(d, "tabLabelBox").SelectedItem = "NOME";
            Ui.Click(d, "tabLabelOk");
        }));
        Layer l = LayerManager.Istance[0];
        Assert.True(l.initializedLabel && l.label.isVisible);
        Assert.Equal(new[] { "uno", "due", "tre" }, l.label.LabelValues);
        Bitmap dopo = (Bitmap)main.pctbxMappa.Image;
        int x = (int)main.ConvertCoordinateX(15), y = (int)main.ConvertCoordinateY(15);
        bool cambiato = false;
        // A 30 by 15 pixel area right of and below the first square's point 15,15 must differ
        // somewhere once the labels are drawn.
        for (int i = 0; i < 30; i++)
            for (int j = 0; j < 15; j++)
                cambiato |= prima.GetPixel(x + i, y + j) != dopo.GetPixel(x + i, y + j);
        Assert.True(cambiato);
        main.Dispose();
    }
}
