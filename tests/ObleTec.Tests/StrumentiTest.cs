/*
 * These tests exercise the map tools and the commands on the main form by calling its private
 * mouse and toolbar handlers with positions given in map units. They cover pan, zoom, selection
 * with the pointer, line selection, print previews, resizing, and creating, saving and opening a
 * project.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ErthaBase.data;
using ObleTec;
using Xunit;

[Collection("ui")]
public class StrumentiTest
{
    /// <summary>
    /// The map point is converted to pixels with ConvertCoordinateX/Y, and the private handler
    /// named pctbxMappa_ plus the event name is called.
    /// </summary>
    static void Mouse(MainFormUI main, string evento, MouseButtons b, double x, double y)
    {
        Ui.Call(main, "pctbxMappa_" + evento, main.pctbxMappa, new MouseEventArgs(b, 1, (int)main.ConvertCoordinateX(x), (int)main.ConvertCoordinateY(y), 0));
    }

    /// <summary>
    /// A drag sends a button press, ten evenly spaced moves and a release; from 30 to 40, for
    /// example, the moves fall at 31, 32 and so on up to 40.
    /// </summary>
    static void Trascina(MainFormUI main, MouseButtons b, double x0, double y0, double x1, double y1)
    {
        Mouse(main, "MouseDown", b, x0, y0);
        for (int i = 1; i <= 10; i++) Mouse(main, "MouseMove", b, x0 + (x1 - x0) * i / 10, y0 + (y1 - y0) * i / 10);
        Mouse(main, "MouseUp", b, x1, y1);
    }

    [Fact]
    public void PanSpostaLaMappaAncheConUnLimiteDiZero()
    {
        MainFormUI main = Ui.Main();
        // The layer's left edge is at x = 0, so the pan is tested with a limit of zero.
        MappaTest.Rettangolo(main, "ZERO", 0, 10, 90, 20);
        Assert.Equal(0, main.xMin);
        double xMin = main.xMin, yMin = main.yMin;
        Ui.Toolbar(main, "tPan");
        // Dragging 10 units to the right shifts the extent 10 units to the left and leaves y
        // unchanged.
        Trascina(main, MouseButtons.Left, 30, 15, 40, 15);
        Assert.Equal(xMin - 10, main.xMin, 0);
        Assert.Equal(yMin, main.yMin, 3);
        main.Dispose();
    }

    [Fact]
    public void ZoomIngrandisceConUnRiquadroERiduceColDestro()
    {
        MainFormUI main = Ui.ConQuadrati();
        Ui.Toolbar(main, "tZoom");
        Trascina(main, MouseButtons.Left, 30, 10, 40, 20);
        // Because the aspect ratio is kept, only one side of the box has to fit the view tightly,
        // within one unit.
        Assert.True(main.xMin >= 29 && main.xMax <= 41 || main.yMin >= 9 && main.yMax <= 21);
        // The whole box stays in view, whatever padding the earlier extent had.
        Assert.True(main.xMin <= 30.5 && main.xMax >= 39.5 && main.yMin <= 10.5 && main.yMax >= 19.5, main.xMin + " " + main.xMax + " " + main.yMin + " " + main.yMax);
        double larghezza = main.xMax - main.xMin;
        // A right click zooms out, making the view 1.5 times as wide.
        Mouse(main, "MouseUp", MouseButtons.Right, 35, 15);
        Assert.Equal(larghezza * 1.5, main.xMax - main.xMin, 3);
        main.Dispose();
    }

    [Fact]
    public void PuntatoreSelezionaInGialloEIlDestroRipristina()
    {
        MainFormUI main = Ui.ConQuadrati();
        Ui.Toolbar(main, "tPointer");
        using (Ui.ReplyAll(DialogResult.OK))
        {
            Trascina(main, MouseButtons.Left, 25, 5, 45, 25);
            // DoEvents lets the ReplyAll timer answer the message box shown when no layer is
            // selected.
            Application.DoEvents();
        }
        Assert.Equal("Nessun layer selezionato", Ui.Messages.Single());
        main.Layers.Items[0].Selected = true;
        Trascina(main, MouseButtons.Left, 25, 5, 45, 25);
        Layer l = LayerManager.Istance[0];
        // Only the middle one of the three squares lies inside the box from (25, 5) to (45, 25),
        // so only it turns yellow.
        Assert.Equal(new[] { Color.Red, Color.Yellow, Color.Red }.Select(c => c.ToArgb()), l.ShapeObjects.Select(s => s.Colore.ToArgb()));
        Mouse(main, "MouseDown", MouseButtons.Right, 35, 15);
        Mouse(main, "MouseUp", MouseButtons.Right, 35, 15);
        Assert.All(l.ShapeObjects, s => Assert.Equal(Color.Red.ToArgb(), s.Colore.ToArgb()));
        main.Dispose();
    }

    [Fact]
    public void SelezionaLineeColoraDiNero()
    {
        MainFormUI main = Ui.ConQuadrati();
        main.Layers.Items[0].Selected = true;
        Ui.Toolbar(main, "tApplicazione");
        Assert.All(LayerManager.Istance[0].ShapeObjects, s => Assert.Equal(Color.Black.ToArgb(), s.Colore.ToArgb()));
        main.Dispose();
    }

    [Fact]
    public void OgniAnteprimaDiStampaMostraLaPaginaDellaMappa()
    {
        MainFormUI main = Ui.ConQuadrati();
        int finite = 0;
        Ui.Get<PrintDocument>(main, "printDocumentImage").EndPrint += (s, e) => finite++;
        List<int> pagine = new List<int>();
        // The menu item and the toolbar button each open a preview, and each preview must hold one
        // page.
        foreach (Action stampa in new Action[] { () => Ui.Get<MenuItem>(main, "mnuStampa").PerformClick(), () => Ui.Toolbar(main, "tPrint") })
        {
            int prima = finite;
            Stopwatch tempo = Stopwatch.StartNew();
            // The preview makes its page when it first paints: it is closed once the document
            // has been printed, or after 15 seconds.
            Ui.Dialogs(f =>
            {
                // The step waits until EndPrint has fired for this preview or until 15 seconds
                // have passed.
                if (!(f is PrintPreviewDialog) || finite == prima && tempo.Elapsed.TotalSeconds < 15) return false;
                PreviewPageInfo[] fatte = Ui.Get<PreviewPageInfo[]>(((PrintPreviewDialog)f).PrintPreviewControl, "page_infos");
                pagine.Add(fatte == null ? 0 : fatte.Length);
                // The close is posted so that the step returns before the dialog goes away.
                f.BeginInvoke((Action)(() => f.Close()));
                return true;
            });
            stampa();
        }
        Assert.Equal(new[] { 1, 1 }, pagine);
        main.Dispose();
    }

    [Fact]
    public void RidimensionareRiadattaLaMappa()
    {
        MainFormUI main = Ui.ConQuadrati();
        main.Size = new Size(800, 700);
        Application.DoEvents();
        // The map takes the form's width minus the side panel's width and a margin of 25.
        Assert.Equal(800 - main.Layers.Parent.Parent.Width - 25, main.pctbxMappa.Width);
        Assert.Equal((double)main.pctbxMappa.Width / main.pctbxMappa.Height, (main.xMax - main.xMin) / (main.yMax - main.yMin), 3);
        main.Dispose();
    }

    [Fact]
    public void NuovoSalvaEApriProgetto()
    {
        MainFormUI main = Ui.ConQuadrati();
        LayerManager.Istance[0].ShapeDrawing = new ShapeDrawingProperty(Color.FromArgb(255, 10, 20, 30), 120, 3);
        string spv = Path.Combine(Dati.Cartella(), "prova.spv");
        Ui.Dialogs(Ui.PickFile(spv));
        Ui.Toolbar(main, "tSave");
        Assert.Contains("<nome_shape value=\"QUADRATI\" />", File.ReadAllText(spv));

        // Yes answers the confirmation that mnuNuovo asks for.
        Ui.Dialogs(Ui.Reply(DialogResult.Yes));
        Ui.Get<MenuItem>(main, "mnuNuovo").PerformClick();
        Assert.Empty(LayerManager.Istance);
        Assert.Empty(main.Layers.Items);

        Ui.Dialogs(Ui.PickFile(spv));
        Ui.Toolbar(main, "tOpen");
        Layer l = LayerManager.Istance.Single();
        Assert.Equal(new object[] { "QUADRATI", Color.FromArgb(10, 20, 30).ToArgb(), 120, 3 }, new object[] { l.Name, l.Colore.ToArgb(), l.Trasparenza, l.Spessore });
        // A pixel differing from the background shows that the reopened layer was drawn.
        Assert.NotEqual(main.pctbxMappa.BackColor.ToArgb(), MappaTest.Visto(main, 15, 15).ToArgb());
        main.Dispose();
    }
}
