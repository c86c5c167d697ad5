/*
 * Drives the main map form through its layer commands and checks the results by reading pixels of
 * the map image, with map coordinates converted through the form's own conversion. Layers come
 * from shapefiles built by Dati.Shape, or from Ui.ConQuadrati, whose layer QUADRATI is red at map
 * point 15,15. The tests add, edit, hide, reorder or remove layers, then compare pixels, the
 * LayerManager list and the map extent. Pixel redraws before reading, while Visto reads what the
 * last command drew. Rettangolo also checks that the extent holds the new shape and keeps the map
 * box's aspect ratio.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ErthaBase.data;
using ObleTec;
using Xunit;

[Collection("ui")]
public class MappaTest
{
    /// <summary>
    /// Redraws first, so the pixel reflects the current layer state even when the command under
    /// test did not repaint.
    /// </summary>
    static Color Pixel(MainFormUI main, double x, double y)
    {
        main.Disegna();
        return Visto(main, x, y);
    }

    /// <summary>The map image as the last command left it, without drawing it again.</summary>
    public static Color Visto(MainFormUI main, double x, double y)
    {
        // Both coordinates go through the form's conversion, so a point in map units lands on the
        // pixel the map drew for it; the casts truncate toward zero.
        return ((Bitmap)main.pctbxMappa.Image).GetPixel((int)main.ConvertCoordinateX(x), (int)main.ConvertCoordinateY(y));
    }

    /// <summary>
    /// Accepts any strongly red pixel rather than exactly Color.Red.
    /// </summary>
    static bool Rosso(Color c) { return c.R > 200 && c.G < 80 && c.B < 80; }

    [Fact]
    public void DisegnaPuntiMultipuntiLineeEPoligoniConBuchi()
    {
        MainFormUI main = Ui.Main();
        string dir = Dati.Cartella();
        // The outer ring spans 10..40 and the part after the plus sign spans 20..30, so point
        // 15,15 lies in the filled ring and 25,25 in the hole.
        string poligono = Dati.Shape(dir, "buco", "polygon", new[] { "10 10 10 40 40 40 40 10 10 10 + 20 20 30 20 30 30 20 30 20 20" }, "-n ID 4 0", new[] { "1" });
        // Two parts, horizontal segments at y 10 and y 30 from x 50 to 90; point 70,20 falls
        // between them and must stay unpainted.
        string linea = Dati.Shape(dir, "linea", "arc", new[] { "50 10 90 10 + 50 30 90 30" }, "-n ID 4 0", new[] { "1" });
        string punti = Dati.Shape(dir, "punti", "point", new[] { "60 50" }, "-n ID 4 0", new[] { "1" });
        string multi = Dati.Shape(dir, "multi", "multipoint", new[] { "80 50 85 55" }, "-n ID 4 0", new[] { "1" });
        // All four layers go in red, with thickness 4.
        foreach (string f in new[] { poligono, linea, punti, multi })
            main.gestioneShapeFile.inserisciShape(Path.GetFileNameWithoutExtension(f), f, Color.Red, 255, 4);

        Assert.True(Rosso(Pixel(main, 15, 15)));
        Assert.False(Rosso(Pixel(main, 25, 25)));
        Assert.True(Rosso(Pixel(main, 70, 10)) && Rosso(Pixel(main, 70, 30)));
        Assert.False(Rosso(Pixel(main, 70, 20)));
        // The point and the multipoint are checked one pixel right of and one below their
        // converted position, so the marker must cover more than the single pixel at its centre.
        Color p = ((Bitmap)main.pctbxMappa.Image).GetPixel((int)main.ConvertCoordinateX(60) + 1, (int)main.ConvertCoordinateY(50) + 1);
        Assert.True(Rosso(p));
        Assert.True(Rosso(((Bitmap)main.pctbxMappa.Image).GetPixel((int)main.ConvertCoordinateX(85) + 1, (int)main.ConvertCoordinateY(55) + 1)));
        main.Dispose();
    }

    [Fact]
    public void UnTipoNonSupportatoDaIlSuoMessaggioUnaVolta()
    {
        MainFormUI main = Ui.ConQuadrati();
        string z = Dati.Shape(Dati.Cartella(), "zeta", "pointz", new[] { "-z 10 10 5" }, "-n ID 4 0", new[] { "1" });
        int dipinti = 0;
        // Counts repaints of the main form, so the test can wait for one that comes after the
        // load.
        main.Paint += (s, e) => dipinti++;
        Func<Form, bool> rispondi = Ui.Reply(DialogResult.OK);
        Action rispondiTutti = () =>
        {
            Ui.ReplyOpen(rispondi);
            // A message that comes back comes back at every repaint: hiding the window ends it.
            if (Ui.Messages.Count > 1) main.Hide();
        };
        // A box shown from Paint keeps Mono's queue full, so a Forms timer would not tick there:
        // the boxes are answered through BeginInvoke from another thread.
        using (new System.Threading.Timer(_ => { try { main.BeginInvoke(rispondiTutti); } catch (InvalidOperationException) { } }, null, 0, 50))
        {
            // The file picker is set up to answer with the PointZ shapefile before the menu
            // command opens it.
            Ui.Dialogs(Ui.PickFile(z));
            Ui.Get<MenuItem>(main, "mnuCaricaShape").PerformClick();
            // The next repaint of the shown window must not bring the message back.
            int prima = dipinti;
            main.Invalidate();
            Ui.Attendi(() => dipinti > prima);
        }
        // Exactly one message, even though repaints happened after the unsupported layer was
        // loaded.
        Assert.Equal(new[] { "Primitiva PointZ Non Supportata !" }, Ui.Messages);
        // The existing square layer is still drawn after the failed load.
        Assert.True(Rosso(Visto(main, 15, 15)));
        main.Dispose();
    }

    [Fact]
    public void ModificaCambiaColoreTrasparenzaESpessore()
    {
        MainFormUI main = Ui.ConQuadrati();
        GestioneShapeFileModificaUI modifica = null;
        // Steps in order: select the first layer in the manager and press Modifica, set
        // transparency 100 and thickness 3, pick blue in the colour dialog, save, then close the
        // manager.
        Ui.Dialogs(Ui.On<GestioneShapeFileUI>(d =>
        {
            d.lstvShapeFile.Items[0].Selected = true;
            Ui.Click(d, "btnModifica");
        }), Ui.On<GestioneShapeFileModificaUI>(m =>
        {
            modifica = m;
            m.numTrasparenzaShape.Value = 100;
            m.numSpessoreShape.Value = 3;
            // The colour dialog is looked up on the edit form captured above, so modifica must be
            // assigned before this click.
            Ui.Click(m, "btnColoreShape");
        }), Ui.PickColor(() => Ui.Get<ColorDialog>(modifica, "colorDialog1"), Color.Blue), Ui.On<GestioneShapeFileModificaUI>(m => Ui.Click(m, "cmdSalva")),
        Ui.On<GestioneShapeFileUI>(d => Ui.Click(d, "btnChiudi")));
        Ui.Toolbar(main, "tLayer");

        Layer l = LayerManager.Istance[0];
        Assert.Equal(new object[] { Color.Blue.ToArgb(), 100, 3 }, new object[] { l.Colore.ToArgb(), l.Trasparenza, l.Spessore });
        // Sub-item 4 of the layer row shows the layer colour as its background.
        Assert.Equal(Color.Blue.ToArgb(), main.Layers.Items[0].SubItems[4].BackColor.ToArgb());
        Color c = Pixel(main, 15, 15);
        // With transparency 100 the square is blended, so only blue outweighing red is required,
        // not exact blue.
        Assert.True(c.B > c.R, c.ToString());
        main.Dispose();
    }

    [Fact]
    public void EliminaTogliIlLayerEPulisceLaMappa()
    {
        MainFormUI main = Ui.ConQuadrati();
        Ui.Dialogs(Ui.On<GestioneShapeFileUI>(d =>
        {
            d.lstvShapeFile.Items[0].Selected = true;
            Ui.Click(d, "btnElimina");
        }), Ui.Reply(DialogResult.Yes), Ui.On<GestioneShapeFileUI>(d => Ui.Click(d, "btnChiudi")));
        Ui.Toolbar(main, "tLayer");

        Assert.Equal("Rimuovere la forma QUADRATI Dalla mappa?", Ui.Messages.Single());
        Assert.Empty(main.Layers.Items);
        // With no layers left, the extent falls back to all zeros.
        Assert.Equal(new double[] { 0, 0, 0, 0 }, new[] { main.xMin, main.xMax, main.yMin, main.yMax });
        Bitmap mappa = (Bitmap)main.pctbxMappa.Image;
        // The image centre is read directly, since there is no extent left to convert map
        // coordinates through.
        Assert.False(Rosso(mappa.GetPixel(mappa.Width / 2, mappa.Height / 2)));
        main.Dispose();
    }

    [Fact]
    public void IlDoppioClicApreLeProprietaELasciaLaSpunta()
    {
        MainFormUI main = Ui.ConQuadrati();
        bool aperte = false;
        Ui.Dialogs(Ui.On<ProprietaShape>(p => { aperte = true; p.Close(); }));
        // A double click on the row, through the list's own item area as Mono delivers it.
        Control voci = Ui.Get<Control>(main.Layers, "item_control");
        Rectangle riga = main.Layers.Items[0].GetBounds(ItemBoundsPortion.Label);
        // A click count of 2 makes this down/up pair a double click at the centre of the row's
        // label.
        MouseEventArgs doppio = new MouseEventArgs(MouseButtons.Left, 2, riga.X + riga.Width / 2, riga.Y + riga.Height / 2, 0);
        Ui.Call(voci, "OnMouseDown", doppio);
        Ui.Call(voci, "OnMouseUp", doppio);
        // Waits until both the row and the LayerManager entry report checked; the asserts then
        // require the double click to leave the layer visible.
        Ui.Attendi(() => main.Layers.Items[0].Checked && LayerManager.Istance[0].Checked);
        Assert.True(aperte);
        Assert.True(main.Layers.Items[0].Checked);
        Assert.True(LayerManager.Istance[0].Checked);
        Assert.True(Rosso(Visto(main, 15, 15)));
        main.Dispose();
    }

    [Fact]
    public void LaCasellaNascondeEMostraIlLayer()
    {
        MainFormUI main = Ui.ConQuadrati();
        // Unchecking the row reaches LayerManager and removes the square from the next drawing.
        main.Layers.Items[0].Checked = false;
        Assert.False(LayerManager.Istance[0].Checked);
        Assert.False(Rosso(Pixel(main, 15, 15)));
        main.Layers.Items[0].Checked = true;
        Assert.True(Rosso(Pixel(main, 15, 15)));
        main.Dispose();
    }

    [Fact]
    public void SpostaSuESpostaGiuRiordinano()
    {
        MainFormUI main = Ui.ConQuadrati();
        // Same file as QUADRATI, in blue and added second; since 15,15 then reads blue, a later
        // layer in the list is drawn over an earlier one.
        main.gestioneShapeFile.inserisciShape("SECONDO", LayerManager.Istance[0].Filename, Color.Blue, 255, 1);
        Assert.True(Pixel(main, 15, 15).B > 200);
        main.Layers.Items[1].Selected = true;
        // The menu command redraws by itself: Visto below reads the map without a new Disegna.
        Ui.Get<MenuItem>(main, "mnuSpostaSu").PerformClick();
        Assert.Equal(new[] { "SECONDO", "QUADRATI" }, LayerManager.Istance.Select(l => l.Name));
        Assert.Equal("SECONDO", main.Layers.Items[0].Text);
        Assert.True(Visto(main, 15, 15).R > 200);

        main.Layers.Items[0].Selected = true;
        // The toolbar's down button moves SECONDO back to second place, so blue is on top again.
        Ui.Toolbar(main, "tLayerDown");
        Assert.Equal(new[] { "QUADRATI", "SECONDO" }, LayerManager.Istance.Select(l => l.Name));
        Assert.True(Visto(main, 15, 15).B > 200);
        main.Dispose();
    }

    [Fact]
    public void MoveUpEMoveDownAgliEstremiNonSpostanoNulla()
    {
        LayerManager lm = LayerManager.Istance;
        Ui.Main().Dispose();
        // LayerManager is filled directly rather than through the form, so only its own ordering
        // is exercised.
        foreach (string n in new[] { "A", "B", "C" }) lm.store.Add(new Layer(n, n, true, false));
        // Per the asserts, these two calls leave A, B, C in place, while MoveUp(3) followed by
        // MoveDown(0) gives C, A, B.
        lm.MoveUp(1);
        lm.MoveDown(2);
        Assert.Equal("ABC", string.Concat(lm.Select(l => l.Name)));
        lm.MoveUp(3);
        lm.MoveDown(0);
        Assert.Equal("CAB", string.Concat(lm.Select(l => l.Name)));
    }

    /// <summary>Inserts the rectangle x0..x1, y0..y1 as a layer and checks that the map holds
    /// it and has the map box's aspect ratio.</summary>
    public static void Rettangolo(MainFormUI main, string nome, int x0, int y0, int x1, int y1)
    {
        // For 100,100,200,200 this gives "100 100 100 200 200 200 200 100 100 100", a closed ring
        // of the four corners with the first repeated.
        string forma = string.Format("{0} {1} {0} {3} {2} {3} {2} {1} {0} {1}", x0, y0, x1, y1);
        main.gestioneShapeFile.inserisciShape(nome, Dati.Shape(Dati.Cartella(), nome, "polygon", new[] { forma }, "-n ID 4 0", new[] { "1" }), Color.Red, 255, 1);
        Assert.True(main.xMin <= x0 && main.xMax >= x1 && main.yMin <= y0 && main.yMax >= y1, main.xMin + " " + main.xMax + " " + main.yMin + " " + main.yMax);
        // The extent's width over height must match the picture box's width over height to three
        // decimals.
        double rapporto = (main.xMax - main.xMin) / (main.yMax - main.yMin);
        Assert.Equal((double)main.pctbxMappa.Width / main.pctbxMappa.Height, rapporto, 3);
    }

    [Fact]
    public void LEstensioneCopreTuttiILayerEDopoNuovoSoloIlNuovo()
    {
        MainFormUI main = Ui.Main();
        Rettangolo(main, "QA", 100, 100, 200, 200);
        Rettangolo(main, "QB", 200, 100, 400, 110);
        // After QB the extent spans at least x 100..400 and y 100..200, the union of both
        // rectangles.
        Assert.True(main.xMin <= 100 && main.yMax >= 200);

        Ui.Dialogs(Ui.Reply(DialogResult.Yes));
        Ui.Get<MenuItem>(main, "mnuNuovo").PerformClick();
        Rettangolo(main, "QC", 1000, 1000, 1100, 1100);
        // QC is 100 by 100, and the extent is widened along one axis to keep the aspect ratio, so
        // only its smaller side equals 100; this holds only if Nuovo dropped QA and QB.
        Assert.Equal(100, Math.Min(main.xMax - main.xMin, main.yMax - main.yMin), 3);
        main.Dispose();
    }

    [Fact]
    public void UnLimiteDiZeroSiUnisceComeGliAltri()
    {
        MainFormUI main = Ui.Main();
        Rettangolo(main, "INTERNO", 10, 10, 90, 90);
        // A rectangle starting at 0 must pull xMin and yMin down to 0 after a layer starting at
        // 10, and the next layer starting at 10 must not push them back up.
        Rettangolo(main, "DA_ZERO", 0, 0, 100, 100);
        Rettangolo(main, "ANCORA_INTERNO", 10, 10, 90, 90);
        Assert.True(main.xMin <= 0 && main.yMin <= 0 && main.xMax >= 100 && main.yMax >= 100, main.xMin + " " + main.yMin);
        main.Dispose();
    }
}
