/*
 * Shows the layers of LayerManager.Istance as a map in pctbxMappa and lets the user pan, zoom and
 * box-select shapes. Istance_onDataChanged grows the world extent in xMin, xMax, yMin and yMax to
 * cover the vector layers. FixAspectRatio pads that extent to the picture box's proportions, and
 * the Convert and ReConvert methods use it to map world coordinates to pixels and back. Disegna
 * renders the checked layers into a fresh bitmap and swaps it in. Toolbar, menu and side bar route
 * to Command methods or swap panels, and the mouse handlers share xZoom and yZoom as the drag
 * anchor, where -1 means none.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

using System.IO;
using Npgsql;
using System.Globalization;
using System.Collections;
using System.Windows.Forms;
using ObleTec;

using MyShapeLib;
using System.Xml.Serialization;
using ErthaBase.data;
using ErthaBase.utility;
using ErthaBase.gui;
using ErthaBase.plugin;

#endregion

namespace ObleTec
{
    /// <summary>
    /// Summary description for MainFormUI.
    /// </summary>
    /// 

    public class MainFormUI : Form
    {

        /// <summary>
        /// Container created in InitializeComponent; the image lists and the main menu are
        /// registered with it, so Dispose frees them together.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Panel panel1;
        private Panel panel2;
        public PictureBox pctbxMappa;
        private StatusBar statusBar1;
        /// <summary>
        /// World extent mapped onto pctbxMappa, in layer coordinates with y growing upward; the
        /// Convert and ReConvert methods read it, while pan, zoom and layer changes rewrite it.
        /// </summary>
        public double xMin = 0;
        public double xMax = 0;
        public double yMin = 0;
        public double yMax = 0;
        /// <summary>The empty map: all four extent values are 0, as after the last layer is removed.</summary>
        public bool MappaVuota { get { return xMax == 0 && xMin == 0 && yMax == 0 && yMin == 0; } }
        /// <summary>
        /// Padding that FixAspectRatio last added to each side: h on both y bounds, w on both x
        /// bounds, at most one of them non-zero after a fit. Both are taken off before the next fit
        /// so padding does not pile up.
        /// </summary>
        private double h = 0;
        private double w = 0;
        /// <summary>
        /// Pixel where the current drag began or where the last pan step ended; -1 means no drag,
        /// and MouseMove skips zoom and pan drawing while either is -1.
        /// </summary>
        private int xZoom = -1;
        private int yZoom = -1;
        /// <summary>
        /// Pixel rectangle of the rubber band drawn last; MouseMove invalidates it before drawing
        /// the next one so the old outline disappears.
        /// </summary>
        private int lastX = 0;
        private int lastY = 0;
        private int lastW = 0;
        private int lastH = 0;
        /// <summary>
        /// The three mouse cursors are loaded from embedded resources in the constructor and
        /// swapped onto pctbxMappa by the tool commands and the mouse handlers.
        /// </summary>
        private Cursor zoomCursor;
        private Cursor handCursor;

        private Cursor fistCursor;

        /// <summary>
        /// Tool mode flags. CommandPan, CommandPointer and CommandZoom each leave exactly one of
        /// them true. All start false, so the mouse does nothing on the map until a tool is picked.
        /// </summary>
        private bool zoom = false;
        private bool pan = false;
        private bool select = false;
        /// <summary>
        /// True from a left press to the release in pointer mode; MouseMove draws the selection box
        /// only while it is set.
        /// </summary>
        private bool selected = false;




        private ImageList imageList;
        /// <summary>
        /// Selection box in world coordinates, normalised so Left is below Right and Top is the
        /// smaller y; MouseUp tests shapes against it and then empties it.
        /// </summary>
        private RectangleF selectionRect;
        /// <summary>
        /// World point of the press that started the selection box.
        /// </summary>
        private PointF startPoint;


        private ImageList imageListPNG;

        /// <summary>
        /// Counts pan MouseMove events between redraws; the map is shifted only on every tenth
        /// event.
        /// </summary>
        private int count = 0;
        private System.Drawing.Printing.PrintDocument printDocumentImage;
        /// <summary>
        /// Indices of shapes picked in layer selLayer. An index is added once for each vertex or
        /// segment that matches, so it can appear more than once; creazioneTabella colours the
        /// matching table rows.
        /// </summary>
        private ArrayList selId = new ArrayList();
        /// <summary>
        /// Name of the layer that selId refers to; a selection in a different layer clears selId
        /// first.
        /// </summary>
        private string selLayer;


        private ToolBar toolBarMenu;
        private ToolBarButton tLayer;
        private ToolBarButton tPan;
        private ToolBarButton tZoom;
        private ToolBarButton tPrint;
        private ToolBarButton tOpzioni;
        



        private MainMenu mnuMainMenu;
        private MenuItem mnuFile;
        private MenuItem mnuEsci;
        private MenuItem mnuStampa;
        private MenuItem menuItem10;
        private MenuItem mnuLayer;
        private MenuItem mnuGestioneLayer;
        private MenuItem mnuVisualizzaDati;
        private MenuItem mnuStrumenti;
        private MenuItem mnuOpzioni;
        private MenuItem mnuVisualizza;
        private MenuItem mnuPan;
        private MenuItem mnuZoom;
        private MenuItem menuItem1;
        private MenuItem mnuSpostaSu;
        private MenuItem mnuSpostaGiu;
        private MenuItem menuItem2;
        private ToolBarButton tLayerUp;
        private ToolBarButton tLayerDown;
        private ToolBarButton tLayerData;
        private MenuItem mnuApri;
        private MenuItem mnuSalva;
        private MenuItem menuItem5;
        private OpenFileDialog openFileProgetto;
        private SaveFileDialog saveFileDialog1;
        private ToolBarButton tOpen;
        private ToolBarButton tSave;
        private ToolBarButton tNew;
        private MenuItem mnuNuovo;

        /// <summary>
        /// Names of PG_ layers opened in the Tabelle view, in the order opened; a layer opened
        /// twice appears twice.
        /// </summary>
        private List<string> listLayers = new List<string>();


        private MenuItem menuItem3;
        private MenuItem mnuSelezionaLinee;
        private ToolBarButton tApplicazione;
        private MenuItem mnuCaricaShape;
        private OpenFileDialog openFileShape;
        private ToolBarButton tCaricaShape;
        private MenuItem menuItem4;
        private MenuItem mnuDBFView;
        private OpenFileDialog openFileDBF;
        /// <summary>
        /// True until the first PG_ table is shown; after that the one PGViewer in
        /// elaborazionePostgis is reused with a new layer name and connection string.
        /// </summary>
        private bool first = true;

        /// <summary>
        /// Two dialogs for managing layers. gestioneShapeFile is shown modally by CommandLayer and
        /// loads files in CommandCaricaShape. The panel of gestioneShapeFileOB is embedded in the
        /// form by the Sorgenti Dati button.
        /// </summary>
        public GestioneShapeFileUI gestioneShapeFile;
        public GestioneShapeFileUI gestioneShapeFileOB;
        /// <summary>
        /// Created by the first PG_ table view in outlookBar1_Click and reused after that.
        /// </summary>
        public PGViewer elaborazionePostgis;
        private MenuItem menuItem6;
        private MenuItem menuItem7;
        private MenuItem mnuPubblica;

        /// <summary>
        /// Loads plugins from the plugins folder under the startup path; the constructor appends
        /// its menu to the main menu.
        /// </summary>
        BaseManager bm;
        private MenuItem menuItem8;
        private MenuItem menuBlue;
        private MenuItem menuOlive;
        private MenuItem menuSilver;
        private Label label2;
        private OpenFileDialog openFileDialog1;
        private ColorDialog colorDialog1;
        private Panel panel6;
        private Panel panel7;
        private ToolBarButton tPointer;
        private ToolBarButton tLayerRaster;

        /// <summary>
        /// Set to true when Sorgenti Dati is opened and to false by CommandLayer;
        /// CommandVisualizzaDatiShape uses it to pick whose connection string to use.
        /// </summary>
        public static bool fromOB;
        /// <summary>
        /// Whether the selected layer's name starts with "PG_", recomputed before each use.
        /// </summary>
        private bool fromPG;
        private ListView lstvShapeFile1;
        private ColumnHeader NomeShape1;
        private ColumnHeader FileShape1;
        private ColumnHeader TipoShape1;
        private ColumnHeader RecordShape1;
        private ColumnHeader ColoreShape1;
        private ColumnHeader TrasparenzaShape1;
        private ColumnHeader SpessoreShape1;
        private GroupBox groupBox1;
        private Button button1;
        private TextBox txtFileName;
        private Label label8;
        private NumericUpDown numSpessoreShape;
        private Button cmdAnnulla;
        private Label label5;
        private Button cmdInserisci;
        private NumericUpDown numTrasparenzaShape;
        private Label label7;
        private Label label6;
        private TextBox txtShapeName;
        private Button btnColoreShape;
        private GroupBox groupBox2;
        private Button btnModifica;
        private Button btnElimina;
        private Panel panel5;
        private Label label1;
        private Label label3;
        private Label lblNomeLayer;
        private Label lblDatiLayer;
        private Label label4;
        private Label lblNumeroRecord;
        private TabControl tabControl2;
        private Button btnChiudiTab;
        private Panel panel4;
        private Splitter splitter1;
        private Panel panel3;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private OutlookBar outlookBar1;
        private ListView lstvShapeFile;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label9;
        private TabControl tabControl3;
        private Button button2;
        private Panel panel8;
        private ToolBarButton tCostruttoreQuery;
        /// <summary>
        /// Copies of the class rows and per-shape values from the last ProprietaShape dialog closed
        /// with modoColore 2; they stay as fields between calls.
        /// </summary>
        private ListViewItem[] listViewItems;
        private Object[] subItems;

        /// <summary>
        /// Set by a double click on the layer list; lstvShapeFile_ItemCheck then undoes the check
        /// toggle that the double click produces and clears the flag.
        /// </summary>
        private bool boolItemCheckBlocking;

        /// <summary>
        /// Sets the UI culture before InitializeComponent, so the resources applied there load in
        /// the chosen language. Codes are tried in the order it, en, es, fr and the first match
        /// wins; any other setting leaves the system culture in place.
        /// </summary>
        public MainFormUI()
        {
            #region cultura
            // Contains matches the code anywhere in the setting, so "it-IT" also selects Italian.
            if (Convert.ToString(Properties.Settings.Default.Language).Contains("it"))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("IT");
            }
            else if (Convert.ToString(Properties.Settings.Default.Language).Contains("en"))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("EN");
            }
            else if (Convert.ToString(Properties.Settings.Default.Language).Contains("es"))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ES");
            }
            else if (Convert.ToString(Properties.Settings.Default.Language).Contains("fr"))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("FR");
            }
            #endregion

            // Must run before the lines below, which use pctbxMappa and other controls created
            // there.
            InitializeComponent();

            // Resource names are resolved relative to the namespace of this form's type.
            zoomCursor = new Cursor(GetType(), "res.zoom.cur");
            handCursor = new Cursor(GetType(), "res.hand.cur");
            fistCursor = new Cursor(GetType(), "res.fist.cur");

            pctbxMappa.Cursor = DefaultCursor;
            // Neither field is set before this point, so each gets a new dialog bound to this
            // form.
            if (gestioneShapeFile == null)
            {

                gestioneShapeFile = new GestioneShapeFileUI(this);

            }
            if (gestioneShapeFileOB == null)
            {

                gestioneShapeFileOB = new GestioneShapeFileUI(this);

            }

            GeometryTextHandler.Registra();

            // From now on every LayerManager change calls Istance_onDataChanged, which rebuilds
            // both lists and the extent.
            LayerManager.Istance.onDataChanged += new LayerManager.OnDataChanged(Istance_onDataChanged);
            LayerManager.Istance.FireChanged = true;


            // The plugin menu is added after the designer's menus, so it is the last top-level
            // menu.
            bm = new BaseManager(Application.StartupPath + "\\plugins");
            mnuMainMenu.MenuItems.Add(bm.GenerateMenu("Plugins"));


        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Frees the components registered in the container, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated. Texts, sizes and positions come from the resource file through
        /// ApplyResources, and the event handlers of this class are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormUI));
            OutlookBarButton outlookBarButton1 = new OutlookBarButton();
            OutlookBarButton outlookBarButton2 = new OutlookBarButton();
            OutlookBarButton outlookBarButton3 = new OutlookBarButton();
            OutlookBarButton outlookBarButton4 = new OutlookBarButton();
            OutlookBarButton outlookBarButton5 = new OutlookBarButton();
            this.statusBar1 = new StatusBar();
            this.imageList = new ImageList(this.components);
            this.imageListPNG = new ImageList(this.components);
            this.printDocumentImage = new System.Drawing.Printing.PrintDocument();
            this.toolBarMenu = new ToolBar();
            this.tNew = new ToolBarButton();
            this.tOpen = new ToolBarButton();
            this.tSave = new ToolBarButton();
            this.tPrint = new ToolBarButton();
            this.tLayer = new ToolBarButton();
            this.tLayerRaster = new ToolBarButton();
            this.tLayerUp = new ToolBarButton();
            this.tLayerDown = new ToolBarButton();
            this.tLayerData = new ToolBarButton();
            this.tCostruttoreQuery = new ToolBarButton();
            this.tPan = new ToolBarButton();
            this.tPointer = new ToolBarButton();
            this.tZoom = new ToolBarButton();
            this.tOpzioni = new ToolBarButton();
            this.tApplicazione = new ToolBarButton();
            this.tCaricaShape = new ToolBarButton();
            this.mnuMainMenu = new MainMenu(this.components);
            this.mnuFile = new MenuItem();
            this.mnuNuovo = new MenuItem();
            this.mnuApri = new MenuItem();
            this.mnuSalva = new MenuItem();
            this.menuItem5 = new MenuItem();
            this.mnuStampa = new MenuItem();
            this.menuItem10 = new MenuItem();
            this.mnuEsci = new MenuItem();
            this.mnuVisualizza = new MenuItem();
            this.mnuPan = new MenuItem();
            this.mnuZoom = new MenuItem();
            this.mnuLayer = new MenuItem();
            this.mnuGestioneLayer = new MenuItem();
            this.menuItem1 = new MenuItem();
            this.mnuSpostaSu = new MenuItem();
            this.mnuSpostaGiu = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.mnuVisualizzaDati = new MenuItem();
            this.mnuStrumenti = new MenuItem();
            this.mnuPubblica = new MenuItem();
            this.menuItem4 = new MenuItem();
            this.mnuOpzioni = new MenuItem();
            this.menuItem3 = new MenuItem();
            this.mnuCaricaShape = new MenuItem();
            this.mnuSelezionaLinee = new MenuItem();
            this.mnuDBFView = new MenuItem();
            this.menuItem8 = new MenuItem();
            this.menuBlue = new MenuItem();
            this.menuOlive = new MenuItem();
            this.menuSilver = new MenuItem();
            this.menuItem6 = new MenuItem();
            this.menuItem7 = new MenuItem();
            this.openFileProgetto = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.openFileShape = new OpenFileDialog();
            this.openFileDBF = new OpenFileDialog();
            this.panel7 = new Panel();
            this.label2 = new Label();
            this.openFileDialog1 = new OpenFileDialog();
            this.colorDialog1 = new ColorDialog();
            this.panel6 = new Panel();
            this.lstvShapeFile1 = new ListView();
            this.NomeShape1 = new ColumnHeader();
            this.FileShape1 = new ColumnHeader();
            this.TipoShape1 = new ColumnHeader();
            this.RecordShape1 = new ColumnHeader();
            this.ColoreShape1 = new ColumnHeader();
            this.TrasparenzaShape1 = new ColumnHeader();
            this.SpessoreShape1 = new ColumnHeader();
            this.groupBox1 = new GroupBox();
            this.button1 = new Button();
            this.txtFileName = new TextBox();
            this.label8 = new Label();
            this.numSpessoreShape = new NumericUpDown();
            this.cmdAnnulla = new Button();
            this.label5 = new Label();
            this.cmdInserisci = new Button();
            this.numTrasparenzaShape = new NumericUpDown();
            this.label7 = new Label();
            this.label6 = new Label();
            this.txtShapeName = new TextBox();
            this.btnColoreShape = new Button();
            this.groupBox2 = new GroupBox();
            this.btnModifica = new Button();
            this.btnElimina = new Button();
            this.panel5 = new Panel();
            this.label1 = new Label();
            this.label3 = new Label();
            this.lblNomeLayer = new Label();
            this.lblDatiLayer = new Label();
            this.label4 = new Label();
            this.lblNumeroRecord = new Label();
            this.tabControl2 = new TabControl();
            this.btnChiudiTab = new Button();
            this.panel4 = new Panel();
            this.splitter1 = new Splitter();
            this.panel3 = new Panel();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.lstvShapeFile = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.panel1 = new Panel();
            this.outlookBar1 = new OutlookBar();
            this.label14 = new Label();
            this.label13 = new Label();
            this.label12 = new Label();
            this.label11 = new Label();
            this.label10 = new Label();
            this.label9 = new Label();
            this.tabControl3 = new TabControl();
            this.button2 = new Button();
            this.panel8 = new Panel();
            this.panel2 = new Panel();
            this.pctbxMappa = new PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpessoreShape)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTrasparenzaShape)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxMappa)).BeginInit();
            this.SuspendLayout();
            // 
            // statusBar1
            // 
            resources.ApplyResources(this.statusBar1, "statusBar1");
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.SizingGrip = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            // 
            // imageListPNG
            // 
            this.imageListPNG.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListPNG.ImageStream")));
            this.imageListPNG.TransparentColor = Color.Transparent;
            this.imageListPNG.Images.SetKeyName(0, "");
            this.imageListPNG.Images.SetKeyName(1, "window_add.png");
            this.imageListPNG.Images.SetKeyName(2, "");
            this.imageListPNG.Images.SetKeyName(3, "xmag.png");
            this.imageListPNG.Images.SetKeyName(4, "transform.png");
            this.imageListPNG.Images.SetKeyName(5, "arrow_down_green.png");
            this.imageListPNG.Images.SetKeyName(6, "transform.png");
            this.imageListPNG.Images.SetKeyName(7, "advancedsettings.png");
            this.imageListPNG.Images.SetKeyName(8, "cal.png");
            this.imageListPNG.Images.SetKeyName(9, "cursor.png");
            this.imageListPNG.Images.SetKeyName(10, "zoom.png");
            this.imageListPNG.Images.SetKeyName(11, "advancedsettings.png");
            this.imageListPNG.Images.SetKeyName(12, "");
            this.imageListPNG.Images.SetKeyName(13, "");
            this.imageListPNG.Images.SetKeyName(14, "");
            // 
            // printDocumentImage
            // 
            this.printDocumentImage.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentImage_PrintPage);
            // 
            // toolBarMenu
            // 
            this.toolBarMenu.Buttons.AddRange(new ToolBarButton[] {
            this.tNew,
            this.tOpen,
            this.tSave,
            this.tPrint,
            this.tLayer,
            this.tLayerRaster,
            this.tLayerUp,
            this.tLayerDown,
            this.tLayerData,
            this.tCostruttoreQuery,
            this.tPan,
            this.tPointer,
            this.tZoom,
            this.tOpzioni,
            this.tApplicazione,
            this.tCaricaShape});
            resources.ApplyResources(this.toolBarMenu, "toolBarMenu");
            this.toolBarMenu.ImageList = this.imageListPNG;
            this.toolBarMenu.Name = "toolBarMenu";
            this.toolBarMenu.ButtonClick += new ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // tNew
            // 
            resources.ApplyResources(this.tNew, "tNew");
            this.tNew.Name = "tNew";
            // 
            // tOpen
            // 
            resources.ApplyResources(this.tOpen, "tOpen");
            this.tOpen.Name = "tOpen";
            // 
            // tSave
            // 
            resources.ApplyResources(this.tSave, "tSave");
            this.tSave.Name = "tSave";
            // 
            // tPrint
            // 
            resources.ApplyResources(this.tPrint, "tPrint");
            this.tPrint.Name = "tPrint";
            // 
            // tLayer
            // 
            resources.ApplyResources(this.tLayer, "tLayer");
            this.tLayer.Name = "tLayer";
            // 
            // tLayerRaster
            // 
            resources.ApplyResources(this.tLayerRaster, "tLayerRaster");
            this.tLayerRaster.Name = "tLayerRaster";
            // 
            // tLayerUp
            // 
            resources.ApplyResources(this.tLayerUp, "tLayerUp");
            this.tLayerUp.Name = "tLayerUp";
            // 
            // tLayerDown
            // 
            resources.ApplyResources(this.tLayerDown, "tLayerDown");
            this.tLayerDown.Name = "tLayerDown";
            // 
            // tLayerData
            // 
            resources.ApplyResources(this.tLayerData, "tLayerData");
            this.tLayerData.Name = "tLayerData";
            // 
            // tCostruttoreQuery
            // 
            resources.ApplyResources(this.tCostruttoreQuery, "tCostruttoreQuery");
            this.tCostruttoreQuery.Name = "tCostruttoreQuery";
            // 
            // tPan
            // 
            resources.ApplyResources(this.tPan, "tPan");
            this.tPan.Name = "tPan";
            // 
            // tPointer
            // 
            resources.ApplyResources(this.tPointer, "tPointer");
            this.tPointer.Name = "tPointer";
            // 
            // tZoom
            // 
            resources.ApplyResources(this.tZoom, "tZoom");
            this.tZoom.Name = "tZoom";
            // 
            // tOpzioni
            // 
            resources.ApplyResources(this.tOpzioni, "tOpzioni");
            this.tOpzioni.Name = "tOpzioni";
            // 
            // tApplicazione
            // 
            resources.ApplyResources(this.tApplicazione, "tApplicazione");
            this.tApplicazione.Name = "tApplicazione";
            // 
            // tCaricaShape
            // 
            resources.ApplyResources(this.tCaricaShape, "tCaricaShape");
            this.tCaricaShape.Name = "tCaricaShape";
            // 
            // mnuMainMenu
            // 
            this.mnuMainMenu.MenuItems.AddRange(new MenuItem[] {
            this.mnuFile,
            this.mnuVisualizza,
            this.mnuLayer,
            this.mnuStrumenti,
            this.menuItem3,
            this.menuItem8,
            this.menuItem6});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new MenuItem[] {
            this.mnuNuovo,
            this.mnuApri,
            this.mnuSalva,
            this.menuItem5,
            this.mnuStampa,
            this.menuItem10,
            this.mnuEsci});
            resources.ApplyResources(this.mnuFile, "mnuFile");
            // 
            // mnuNuovo
            // 
            this.mnuNuovo.Index = 0;
            resources.ApplyResources(this.mnuNuovo, "mnuNuovo");
            this.mnuNuovo.Click += new EventHandler(this.mnuNuovo_Click);
            // 
            // mnuApri
            // 
            this.mnuApri.Index = 1;
            resources.ApplyResources(this.mnuApri, "mnuApri");
            this.mnuApri.Click += new EventHandler(this.mnuApri_Click);
            // 
            // mnuSalva
            // 
            this.mnuSalva.Index = 2;
            resources.ApplyResources(this.mnuSalva, "mnuSalva");
            this.mnuSalva.Click += new EventHandler(this.mnuSalva_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 3;
            resources.ApplyResources(this.menuItem5, "menuItem5");
            // 
            // mnuStampa
            // 
            this.mnuStampa.Index = 4;
            resources.ApplyResources(this.mnuStampa, "mnuStampa");
            this.mnuStampa.Click += new EventHandler(this.mnuStampa_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 5;
            resources.ApplyResources(this.menuItem10, "menuItem10");
            // 
            // mnuEsci
            // 
            this.mnuEsci.Index = 6;
            resources.ApplyResources(this.mnuEsci, "mnuEsci");
            this.mnuEsci.Click += new EventHandler(this.mnuEsci_Click);
            // 
            // mnuVisualizza
            // 
            this.mnuVisualizza.Index = 1;
            this.mnuVisualizza.MenuItems.AddRange(new MenuItem[] {
            this.mnuPan,
            this.mnuZoom});
            resources.ApplyResources(this.mnuVisualizza, "mnuVisualizza");
            // 
            // mnuPan
            // 
            this.mnuPan.Index = 0;
            resources.ApplyResources(this.mnuPan, "mnuPan");
            this.mnuPan.Click += new EventHandler(this.mnuPan_Click);
            // 
            // mnuZoom
            // 
            this.mnuZoom.Index = 1;
            resources.ApplyResources(this.mnuZoom, "mnuZoom");
            this.mnuZoom.Click += new EventHandler(this.mnuZoom_Click);
            // 
            // mnuLayer
            // 
            this.mnuLayer.Index = 2;
            this.mnuLayer.MenuItems.AddRange(new MenuItem[] {
            this.mnuGestioneLayer,
            this.menuItem1,
            this.mnuSpostaSu,
            this.mnuSpostaGiu,
            this.menuItem2,
            this.mnuVisualizzaDati});
            resources.ApplyResources(this.mnuLayer, "mnuLayer");
            // 
            // mnuGestioneLayer
            // 
            this.mnuGestioneLayer.Index = 0;
            resources.ApplyResources(this.mnuGestioneLayer, "mnuGestioneLayer");
            this.mnuGestioneLayer.Click += new EventHandler(this.menuItem2_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // mnuSpostaSu
            // 
            this.mnuSpostaSu.Index = 2;
            resources.ApplyResources(this.mnuSpostaSu, "mnuSpostaSu");
            this.mnuSpostaSu.Click += new EventHandler(this.mnuSpostaSu_Click);
            // 
            // mnuSpostaGiu
            // 
            this.mnuSpostaGiu.Index = 3;
            resources.ApplyResources(this.mnuSpostaGiu, "mnuSpostaGiu");
            this.mnuSpostaGiu.Click += new EventHandler(this.mnuSpostaGiu_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 4;
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // mnuVisualizzaDati
            // 
            this.mnuVisualizzaDati.Index = 5;
            resources.ApplyResources(this.mnuVisualizzaDati, "mnuVisualizzaDati");
            this.mnuVisualizzaDati.Click += new EventHandler(this.mnuVisualizzaDati_Click);
            // 
            // mnuStrumenti
            // 
            this.mnuStrumenti.Index = 3;
            this.mnuStrumenti.MenuItems.AddRange(new MenuItem[] {
            this.mnuPubblica,
            this.menuItem4,
            this.mnuOpzioni});
            resources.ApplyResources(this.mnuStrumenti, "mnuStrumenti");
            // 
            // mnuPubblica
            // 
            this.mnuPubblica.Index = 0;
            resources.ApplyResources(this.mnuPubblica, "mnuPubblica");
            this.mnuPubblica.Click += new EventHandler(this.mnuPubblica_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 1;
            resources.ApplyResources(this.menuItem4, "menuItem4");
            // 
            // mnuOpzioni
            // 
            this.mnuOpzioni.Index = 2;
            resources.ApplyResources(this.mnuOpzioni, "mnuOpzioni");
            this.mnuOpzioni.Click += new EventHandler(this.mnuOpzioni_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 4;
            this.menuItem3.MenuItems.AddRange(new MenuItem[] {
            this.mnuCaricaShape,
            this.mnuSelezionaLinee,
            this.mnuDBFView});
            resources.ApplyResources(this.menuItem3, "menuItem3");
            // 
            // mnuCaricaShape
            // 
            this.mnuCaricaShape.Index = 0;
            resources.ApplyResources(this.mnuCaricaShape, "mnuCaricaShape");
            this.mnuCaricaShape.Click += new EventHandler(this.mnuCaricaShape_Click);
            // 
            // mnuSelezionaLinee
            // 
            this.mnuSelezionaLinee.Index = 1;
            resources.ApplyResources(this.mnuSelezionaLinee, "mnuSelezionaLinee");
            this.mnuSelezionaLinee.Click += new EventHandler(this.mnuSelezionaLinee_Click);
            // 
            // mnuDBFView
            // 
            this.mnuDBFView.Index = 2;
            resources.ApplyResources(this.mnuDBFView, "mnuDBFView");
            this.mnuDBFView.Click += new EventHandler(this.mnuDBFView_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 5;
            this.menuItem8.MenuItems.AddRange(new MenuItem[] {
            this.menuBlue,
            this.menuOlive,
            this.menuSilver});
            resources.ApplyResources(this.menuItem8, "menuItem8");
            // 
            // menuBlue
            // 
            this.menuBlue.Index = 0;
            resources.ApplyResources(this.menuBlue, "menuBlue");
            this.menuBlue.Click += new EventHandler(this.menuBlue_Click);
            // 
            // menuOlive
            // 
            this.menuOlive.Index = 1;
            resources.ApplyResources(this.menuOlive, "menuOlive");
            this.menuOlive.Click += new EventHandler(this.menuOlive_Click);
            // 
            // menuSilver
            // 
            this.menuSilver.Index = 2;
            resources.ApplyResources(this.menuSilver, "menuSilver");
            this.menuSilver.Click += new EventHandler(this.menuSilver_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 6;
            this.menuItem6.MenuItems.AddRange(new MenuItem[] {
            this.menuItem7});
            resources.ApplyResources(this.menuItem6, "menuItem6");
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 0;
            resources.ApplyResources(this.menuItem7, "menuItem7");
            // 
            // openFileProgetto
            // 
            resources.ApplyResources(this.openFileProgetto, "openFileProgetto");
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "progetto.spv";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // openFileShape
            // 
            resources.ApplyResources(this.openFileShape, "openFileShape");
            // 
            // openFileDBF
            // 
            resources.ApplyResources(this.openFileDBF, "openFileDBF");
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // label2
            // 
            this.label2.BackColor = SystemColors.Window;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // lstvShapeFile1
            // 
            resources.ApplyResources(this.lstvShapeFile1, "lstvShapeFile1");
            this.lstvShapeFile1.AutoArrange = false;
            this.lstvShapeFile1.Columns.AddRange(new ColumnHeader[] {
            this.NomeShape1,
            this.FileShape1,
            this.TipoShape1,
            this.RecordShape1,
            this.ColoreShape1,
            this.TrasparenzaShape1,
            this.SpessoreShape1});
            this.lstvShapeFile1.FullRowSelect = true;
            this.lstvShapeFile1.GridLines = true;
            this.lstvShapeFile1.HideSelection = false;
            this.lstvShapeFile1.Name = "lstvShapeFile1";
            this.lstvShapeFile1.UseCompatibleStateImageBehavior = false;
            this.lstvShapeFile1.View = View.Details;
            // 
            // NomeShape1
            // 
            resources.ApplyResources(this.NomeShape1, "NomeShape1");
            // 
            // FileShape1
            // 
            resources.ApplyResources(this.FileShape1, "FileShape1");
            // 
            // TipoShape1
            // 
            resources.ApplyResources(this.TipoShape1, "TipoShape1");
            // 
            // RecordShape1
            // 
            resources.ApplyResources(this.RecordShape1, "RecordShape1");
            // 
            // ColoreShape1
            // 
            resources.ApplyResources(this.ColoreShape1, "ColoreShape1");
            // 
            // TrasparenzaShape1
            // 
            resources.ApplyResources(this.TrasparenzaShape1, "TrasparenzaShape1");
            // 
            // SpessoreShape1
            // 
            resources.ApplyResources(this.SpessoreShape1, "SpessoreShape1");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.txtFileName);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.numSpessoreShape);
            this.groupBox1.Controls.Add(this.cmdAnnulla);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cmdInserisci);
            this.groupBox1.Controls.Add(this.numTrasparenzaShape);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtShapeName);
            this.groupBox1.Controls.Add(this.btnColoreShape);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // txtFileName
            // 
            resources.ApplyResources(this.txtFileName, "txtFileName");
            this.txtFileName.Name = "txtFileName";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // numSpessoreShape
            // 
            resources.ApplyResources(this.numSpessoreShape, "numSpessoreShape");
            this.numSpessoreShape.Name = "numSpessoreShape";
            // 
            // cmdAnnulla
            // 
            resources.ApplyResources(this.cmdAnnulla, "cmdAnnulla");
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            this.cmdAnnulla.Click += new EventHandler(this.cmdAnnulla_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cmdInserisci
            // 
            resources.ApplyResources(this.cmdInserisci, "cmdInserisci");
            this.cmdInserisci.Name = "cmdInserisci";
            this.cmdInserisci.UseVisualStyleBackColor = true;
            this.cmdInserisci.Click += new EventHandler(this.cmdInserisci_Click);
            // 
            // numTrasparenzaShape
            // 
            resources.ApplyResources(this.numTrasparenzaShape, "numTrasparenzaShape");
            this.numTrasparenzaShape.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numTrasparenzaShape.Name = "numTrasparenzaShape";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtShapeName
            // 
            resources.ApplyResources(this.txtShapeName, "txtShapeName");
            this.txtShapeName.Name = "txtShapeName";
            // 
            // btnColoreShape
            // 
            resources.ApplyResources(this.btnColoreShape, "btnColoreShape");
            this.btnColoreShape.BackColor = Color.Lime;
            this.btnColoreShape.Name = "btnColoreShape";
            this.btnColoreShape.UseVisualStyleBackColor = false;
            this.btnColoreShape.Click += new EventHandler(this.btnColore_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnModifica);
            this.groupBox2.Controls.Add(this.btnElimina);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnModifica
            // 
            resources.ApplyResources(this.btnModifica, "btnModifica");
            this.btnModifica.Name = "btnModifica";
            this.btnModifica.UseVisualStyleBackColor = true;
            this.btnModifica.Click += new EventHandler(this.btnModifica_Click);
            // 
            // btnElimina
            // 
            resources.ApplyResources(this.btnElimina, "btnElimina");
            this.btnElimina.Name = "btnElimina";
            this.btnElimina.UseVisualStyleBackColor = true;
            this.btnElimina.Click += new EventHandler(this.btnElimina_Click);
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblNomeLayer
            // 
            resources.ApplyResources(this.lblNomeLayer, "lblNomeLayer");
            this.lblNomeLayer.ForeColor = Color.Blue;
            this.lblNomeLayer.Name = "lblNomeLayer";
            // 
            // lblDatiLayer
            // 
            resources.ApplyResources(this.lblDatiLayer, "lblDatiLayer");
            this.lblDatiLayer.ForeColor = Color.Blue;
            this.lblDatiLayer.Name = "lblDatiLayer";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblNumeroRecord
            // 
            resources.ApplyResources(this.lblNumeroRecord, "lblNumeroRecord");
            this.lblNumeroRecord.ForeColor = Color.Blue;
            this.lblNumeroRecord.Name = "lblNumeroRecord";
            // 
            // tabControl2
            // 
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            // 
            // btnChiudiTab
            // 
            resources.ApplyResources(this.btnChiudiTab, "btnChiudiTab");
            this.btnChiudiTab.Name = "btnChiudiTab";
            this.btnChiudiTab.UseVisualStyleBackColor = true;
            this.btnChiudiTab.Click += new EventHandler(this.btnChiudiTab_Click);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.btnChiudiTab);
            this.panel4.Controls.Add(this.tabControl2);
            this.panel4.Controls.Add(this.lblNumeroRecord);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.lblDatiLayer);
            this.panel4.Controls.Add(this.lblNomeLayer);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Name = "panel4";
            // 
            // splitter1
            // 
            this.splitter1.Cursor = Cursors.HSplit;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.tabControl1);
            this.panel3.Name = "panel3";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lstvShapeFile);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lstvShapeFile
            // 
            this.lstvShapeFile.AutoArrange = false;
            this.lstvShapeFile.BackColor = SystemColors.Window;
            this.lstvShapeFile.CheckBoxes = true;
            this.lstvShapeFile.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            resources.ApplyResources(this.lstvShapeFile, "lstvShapeFile");
            this.lstvShapeFile.FullRowSelect = true;
            this.lstvShapeFile.GridLines = true;
            this.lstvShapeFile.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lstvShapeFile.HideSelection = false;
            this.lstvShapeFile.MultiSelect = false;
            this.lstvShapeFile.Name = "lstvShapeFile";
            this.lstvShapeFile.UseCompatibleStateImageBehavior = false;
            this.lstvShapeFile.View = View.Details;
            this.lstvShapeFile.ItemChecked += new ItemCheckedEventHandler(this.lstvShapeFile_ItemChecked);
            this.lstvShapeFile.DoubleClick += new EventHandler(this.lstvShapeFile_DoubleClick);
            this.lstvShapeFile.ItemCheck += new ItemCheckEventHandler(this.lstvShapeFile_ItemCheck);
            this.lstvShapeFile.MouseDown += new MouseEventHandler(this.lstvShapeFile_MouseDown);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.Controls.Add(this.outlookBar1);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.splitter1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // outlookBar1
            // 
            this.outlookBar1.BackColor = SystemColors.Highlight;
            this.outlookBar1.ButtonHeight = 30;
            outlookBarButton1.Enabled = true;
            outlookBarButton1.Image = ((Image)(resources.GetObject("outlookBarButton1.Image")));
            outlookBarButton1.Tag = null;
            outlookBarButton1.Text = "Livelli";
            outlookBarButton2.Enabled = true;
            outlookBarButton2.Image = ((Image)(resources.GetObject("outlookBarButton2.Image")));
            outlookBarButton2.Tag = null;
            outlookBarButton2.Text = "Tabelle";
            outlookBarButton3.Enabled = true;
            outlookBarButton3.Image = ((Image)(resources.GetObject("outlookBarButton3.Image")));
            outlookBarButton3.Tag = null;
            outlookBarButton3.Text = "Sorgenti Dati";
            outlookBarButton4.Enabled = true;
            outlookBarButton4.Image = ((Image)(resources.GetObject("outlookBarButton4.Image")));
            outlookBarButton4.Tag = null;
            outlookBarButton4.Text = "Opzioni";
            outlookBarButton5.Enabled = true;
            outlookBarButton5.Image = ((Image)(resources.GetObject("outlookBarButton5.Image")));
            outlookBarButton5.Tag = null;
            outlookBarButton5.Text = "Plugin";
            this.outlookBar1.Buttons.Add(outlookBarButton1);
            this.outlookBar1.Buttons.Add(outlookBarButton2);
            this.outlookBar1.Buttons.Add(outlookBarButton3);
            this.outlookBar1.Buttons.Add(outlookBarButton4);
            this.outlookBar1.Buttons.Add(outlookBarButton5);
            this.outlookBar1.Cursor = Cursors.Hand;
            resources.ApplyResources(this.outlookBar1, "outlookBar1");
            this.outlookBar1.GradientButtonHoverDark = Color.FromArgb(247, 192, 91);
            this.outlookBar1.GradientButtonHoverLight = Color.FromArgb(255, 255, 220);
            this.outlookBar1.GradientButtonNormalDark = Color.FromArgb(178, 193, 140);
            this.outlookBar1.GradientButtonNormalLight = Color.FromArgb(234, 240, 207);
            this.outlookBar1.GradientButtonSelectedDark = Color.FromArgb(239, 150, 21);
            this.outlookBar1.GradientButtonSelectedLight = Color.FromArgb(251, 230, 148);
            this.outlookBar1.Name = "outlookBar1";
            this.outlookBar1.SelectedButton = null;
            this.outlookBar1.Click += new OutlookBar.ButtonClickEventHandler(this.outlookBar1_Click);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = Color.Blue;
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = Color.Blue;
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = Color.Blue;
            this.label9.Name = "label9";
            // 
            // tabControl3
            // 
            resources.ApplyResources(this.tabControl3, "tabControl3");
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.SelectedIndex = 0;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.pctbxMappa);
            this.panel2.Name = "panel2";
            // 
            // pctbxMappa
            // 
            resources.ApplyResources(this.pctbxMappa, "pctbxMappa");
            this.pctbxMappa.BorderStyle = BorderStyle.Fixed3D;
            this.pctbxMappa.Cursor = Cursors.Default;
            this.pctbxMappa.Name = "pctbxMappa";
            this.pctbxMappa.TabStop = false;
            this.pctbxMappa.MouseMove += new MouseEventHandler(this.pctbxMappa_MouseMove);
            this.pctbxMappa.MouseDown += new MouseEventHandler(this.pctbxMappa_MouseDown);
            this.pctbxMappa.MouseUp += new MouseEventHandler(this.pctbxMappa_MouseUp);
            // 
            // MainFormUI
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBarMenu);
            this.Controls.Add(this.statusBar1);
            this.Menu = this.mnuMainMenu;
            this.Name = "MainFormUI";
            this.Load += new EventHandler(this.InizializzaControlli);
            this.Paint += new PaintEventHandler(this.MainFormUI_Paint);
            this.SizeChanged += new EventHandler(this.MainFormUI_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpessoreShape)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTrasparenzaShape)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctbxMappa)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion


        /// <summary>
        /// Rebuilds both layer lists from LayerManager and grows the map extent to cover every
        /// vector layer. Raster layers are listed but never widen the extent. The extent is only
        /// widened, never narrowed, until no layers remain and it goes back to 0.
        /// </summary>
        private void Istance_onDataChanged()
        {

            // Both lists are emptied because the loop below re-adds every layer.
            lstvShapeFile.Items.Clear();
            lstvShapeFile1.Items.Clear();

            // The padding of the last FixAspectRatio is taken off before the bounds are merged.
            xMax -= w;
            xMin += w;
            yMax -= h;
            yMin += h;
            // Zeroing w and h keeps FixAspectRatio at the end from taking the same padding off a
            // second time.
            w = h = 0;
            // With no layers left all four bounds go to 0, which is what MappaVuota tests.
            if (LayerManager.Istance.Count == 0)
                xMax = xMin = yMax = yMin = 0;

            int index = 0;
            foreach (Layer li in LayerManager.Istance)
            {

                index++;

                // Items are added in LayerManager order, so an item's Index in either list is the
                // LayerManager index that the click handlers use.
                lstvShapeFile.Items.Add(li);
                lstvShapeFile1.Items.Add(li);

                if (!li.isRaster)
                {
                    // Only the empty map, with all four values 0, counts as "not yet set", so the
                    // first layer's bounds are taken as they are; a bound of 0 is merged as any other.
                    bool vuota = MappaVuota;
                    if (vuota)
                    {
                        xMax = li.XMax;
                    }
                    else
                    {

                        // Example: with x already 0..10, a layer spanning 5..20 raises xMax to 20
                        // and leaves xMin at 0; yMax, xMin and yMin below merge the same way.
                        if (xMax < li.XMax)
                        {
                            xMax = li.XMax;
                        }
                    }
                    if (vuota)
                    {
                        yMax = li.YMax;
                    }
                    else
                    {

                        if (yMax < li.YMax)
                        {
                            yMax = li.YMax;
                        }
                    }
                    if (vuota)
                    {
                        xMin = li.XMin;
                    }
                    else
                    {

                        if (xMin > li.XMin)
                        {
                            xMin = li.XMin;
                        }
                    }
                    if (vuota)
                    {
                        yMin = li.YMin;
                    }
                    else
                    {

                        if (yMin > li.YMin)
                        {
                            yMin = li.YMin;
                        }
                    }
                }

            }
            // Pads the merged extent to the picture box's proportions and records the new padding
            // in w and h.
            FixAspectRatio();
        }



        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles are switched on before the first control is created.
            Application.EnableVisualStyles();
            Application.DoEvents();

            // Runs the message loop until the main form closes or Application.Exit is called.
            Application.Run(new MainFormUI()); 

        }


        /// <summary>
        /// Puts panel in the left slot of panel1 in place of panel3 or panel7, copying their
        /// location and size, and gives tabControl1 the same bounds. Both checks run, so when the
        /// first has just added panel7, the second finds it and re-adds it in place. If neither
        /// panel is present, nothing changes.
        /// </summary>
        private void inserimentoPanel1(Panel panel)
        {
            if (panel1.Controls.Contains(panel3))
            {
                panel.Location = panel3.Location;
                panel.Size = panel3.Size;

                tabControl1.Location = panel3.Location;
                tabControl1.Size = panel3.Size;

                panel1.Controls.Remove(panel3);
                panel1.Controls.Add(panel);
            }

            // Also runs after the branch above, which can leave panel7 in place.
            if (panel1.Controls.Contains(panel7))
            {
                panel.Location = panel7.Location;
                panel.Size = panel7.Size;

                tabControl1.Location = panel7.Location;
                tabControl1.Size = panel7.Size;

                panel1.Controls.Remove(panel7);
                panel1.Controls.Add(panel);
            }

        }
        /// <summary>
        /// Puts panel in the main area of the form in place of the first present one of
        /// gestioneShapeFileOB.panel1, panel4, panel5, panel2 and panel6, or else panel8, copying
        /// its location and size. Passing the panel already shown removes it and adds it back
        /// unchanged.
        /// </summary>
        private void inserimentoPanel2(Panel panel)
        {
            // The embedded Sorgenti Dati panel is checked first, so it is replaced even when one
            // of the form's own panels is also present.
            if (this.Controls.Contains(gestioneShapeFileOB.panel1))
            {

                panel.Location = gestioneShapeFileOB.panel1.Location;
                panel.Size = gestioneShapeFileOB.panel1.Size;

                this.Controls.Remove(gestioneShapeFileOB.panel1);
                this.Controls.Add(panel);

            }
            else
            {
                if (this.Controls.Contains(panel4))
                {

                    panel.Location = panel4.Location;
                    panel.Size = panel4.Size;


                    this.Controls.Remove(panel4);
                    this.Controls.Add(panel);
                }
                else if (this.Controls.Contains(panel5))
                {

                    panel.Location = panel5.Location;
                    panel.Size = panel5.Size;


                    this.Controls.Remove(panel5);
                    this.Controls.Add(panel);
                }
                else if (this.Controls.Contains(panel2))
                {

                    panel.Location = panel2.Location;
                    panel.Size = panel2.Size;


                    this.Controls.Remove(panel2);
                    this.Controls.Add(panel);
                }
                else if (this.Controls.Contains(panel6))
                {

                    panel.Location = panel6.Location;
                    panel.Size = panel6.Size;

                    this.Controls.Remove(panel6);
                    this.Controls.Add(panel);
                }
                else
                {
                    panel.Location = panel8.Location;
                    panel.Size = panel8.Size;

                    this.Controls.Remove(panel8);
                    this.Controls.Add(panel);
                }
            }

        }

        /// <summary>
        /// Opens a tab in tabControl2 with the attribute table of the layer selected in
        /// lstvShapeFile, read from the dbf file beside the layer's file. Selected shapes of
        /// selLayer are shown in yellow. Nothing happens, and no message is shown, when no layer is
        /// selected or the dbf file is missing.
        /// </summary>
        private void creazioneTabella()
        {

            string filename = "";
            string tabella = "";
            TabPage p;

            // Created before it is known whether a dbf exists; it is placed in a tab only when one
            // is found.
            ControlTabella ct = new ControlTabella();

            if (lstvShapeFile.SelectedItems.Count > 0)
            {
                // The list index is used as the LayerManager index, which holds because
                // Istance_onDataChanged fills the list in store order.
                int num = lstvShapeFile.SelectedItems[0].Index;

                Layer s = LayerManager.Istance[num];

                string name = s.Name;
                filename = s.Filename;

                int pos = filename.LastIndexOf(".");
                if (pos > 0)
                {
                    // The last three characters are replaced whatever the extension's length;
                    // example: "c:\map\roads.shp" becomes "c:\map\roads.dbf". pos > 0 only checks
                    // that a dot exists past the first character.
                    string otherFile = filename.Substring(0, filename.Length - 3) + "dbf";
                    if (File.Exists(otherFile))
                    {
                        tabella = otherFile;
                        lblNomeLayer.Text = name;
                        lblDatiLayer.Text = filename;

                        p = new TabPage();
                        p.Text = name;
                        p.Controls.Add(ct);

                        // Controls[0] is ct, just added, so the table fills the tab.
                        p.Controls[0].Dock = DockStyle.Fill;

                        tabControl2.Controls.Add(p);
                    }
                }
            }

            // tabella stays empty in all the early-exit cases above, so the read below runs only
            // when the tab was created.
            if (tabella != "")
            {
                LoadingBox loadingBox = new LoadingBox();
                DBaseTable dbf = null;
                try
                {
                    dbf = new DBaseTable(tabella, FileAccess.Read);
                    ct.listTabella.Items.Clear();
                    ct.listTabella.Columns.Clear();
                    lblNumeroRecord.Text = dbf.NumRecord.ToString();

                    this.Cursor = Cursors.WaitCursor;
                    loadingBox.Show();

                    // The progress bar first counts fields while columns are made, then MaxValue
                    // is reset and it counts records.
                    loadingBox.MaxValue = dbf.NumFields;

                    for (int i = 0; i < dbf.NumFields; i++)
                    {
                        ct.listTabella.Columns.Add(dbf.GetFieldName(i), 100, HorizontalAlignment.Center);
                        loadingBox.Inc();
                    }

                    // The same array is reused for every row; the ListViewItem constructor turns
                    // its strings into subitems, so later rows do not change earlier ones.
                    string[] val = new string[dbf.NumFields];
                    loadingBox.MaxValue = dbf.NumRecord;
                    for (int i = 0; i < dbf.NumRecord; i++)
                    {
                        for (int j = 0; j < dbf.NumFields; j++)
                        {
                            val[j] = dbf.ReadStringAttribute(i, j);
                        }
                        ct.listTabella.Items.Add(new ListViewItem(val));
                        loadingBox.Inc();

                        // This is a linear search of selId for every record. The cost grows with
                        // the record count times the selection size. selId holds the shapes of
                        // the layer selected last, so only that layer's table, named in
                        // lblNomeLayer, shows them.
                        if (selId != null && lblNomeLayer.Text == selLayer)
                        {
                            for (int k = 0; k < selId.Count; k++)
                            {
                                if ((int)selId[k] == i)
                                {
                                    // Items[i] is the row just added, because the list was cleared
                                    // above and rows are added in record order.
                                    ct.listTabella.Items[i].BackColor = Color.Yellow;
                                }
                            }

                        }
                    }
                }
                catch (Exception e)
                {
                    // Any read error is shown as a message; rows added before it stay in the
                    // table.
                    MessageBox.Show(e.Message);
                }
                finally
                {
                    // The file and the progress box are closed whether or not the read failed; the
                    // cursor is reset after that.
                    if (dbf != null) dbf.Close();
                    loadingBox.Close();
                }
                this.Cursor = Cursors.Default;
            }
        }



        /// <summary>
        /// Moves the viewer's labels and tab control into panel8; a control has one parent, so each
        /// leaves its previous container. Called again on every PG_ view with the same reused
        /// viewer.
        /// </summary>
        private void AddPostgisControls(PGViewer elPg)
        {
            panel8.Controls.Add(elPg.label1);
            panel8.Controls.Add(elPg.lblLayerEt);
            panel8.Controls.Add(elPg.lblLayer);
            panel8.Controls.Add(elPg.lblRecordEt);
            panel8.Controls.Add(elPg.lblNumRecord);
            panel8.Controls.Add(elPg.tabControl1);
        }


        /// <summary>
        /// Switches the view by the position of the clicked side bar button: 0 layers and map, 1
        /// attribute table, 2 data sources, 3 options dialog. Any other position, including the
        /// Plugin button at 4, shows panel7 with the map.
        /// </summary>
        private void outlookBar1_Click(object sender, ObleTec.OutlookBar.ButtonClickEventArgs e)
        {
            // IndexOf gives -1 for a button not in the bar, which falls to the default case.
            int num = outlookBar1.Buttons.IndexOf(e.SelectedButton);
            String layer;


            switch (num)
            {
                case 0: //Gestione Layers

                    // Restores the layer list and the map view.
                    inserimentoPanel1(panel3);
                    inserimentoPanel2(panel2);

                    break;


                case 1: // Tabelle

                    inserimentoPanel1(panel3);

                    try
                    {
                        // SelectedItems[0] throws when no layer is selected. The catch below
                        // reports that, and any other exception in this case, with the same
                        // "select a layer" message.
                        fromPG = lstvShapeFile.SelectedItems[0].Text.StartsWith("PG_");


                        if (!fromPG)
                        {
                            creazioneTabella();
                            inserimentoPanel2(panel4);
                        }
                        else
                        {
                            // Strips the "PG_" prefix: "PG_roads" becomes "roads".
                            layer = lstvShapeFile.SelectedItems[0].Text.Substring(3);

                            listLayers.Add(layer);

                            // After the first view the existing viewer gets a new connection
                            // string and layer instead of being rebuilt.
                            if (first == false)
                            {
                                // cnStringfromOB picks the connection of the embedded Sorgenti
                                // Dati dialog or of the modal layer dialog.
                                if (GestioneShapeFileUI.cnStringfromOB)
                                {
                                    elaborazionePostgis.cnString = gestioneShapeFileOB.cnString;

                                }
                                else
                                {
                                    elaborazionePostgis.cnString = gestioneShapeFile.cnString;

                                }
                                elaborazionePostgis.nomeLayer = layer;
                                elaborazionePostgis.first = false;

                            }
                            else
                            {
                                if (GestioneShapeFileUI.cnStringfromOB)
                                {

                                    elaborazionePostgis = new PGViewer(layer, gestioneShapeFileOB.cnString, first);
                                }
                                else
                                {
                                    elaborazionePostgis = new PGViewer(layer, gestioneShapeFile.cnString, first);

                                }

                            }
                            // Set in both paths, so every later PG_ view reuses the viewer.
                            first = false;
                            elaborazionePostgis.LoadData(layer);

                            // The viewer's controls go into panel8 before panel8 is shown in the
                            // main area.
                            AddPostgisControls(elaborazionePostgis);
                            inserimentoPanel2(panel8);
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Selezionare il layer desiderato", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    break;

                case 2: //Sorgenti Dati

                    // Later data views read the connection of this embedded dialog.
                    fromOB = true;
                    gestioneShapeFileOB.btnChiudi.Visible = false;

                    // The embedded dialog's buttons get fixed pixel positions inside its panel,
                    // and its close button is hidden above.
                    gestioneShapeFileOB.btnModifica.SetBounds(518, 342, gestioneShapeFileOB.btnModifica.Width, gestioneShapeFileOB.btnModifica.Height);

                    gestioneShapeFileOB.btnElimina.SetBounds(630, 342, gestioneShapeFileOB.btnElimina.Width, gestioneShapeFileOB.btnElimina.Height);

                    inserimentoPanel1(panel3);
                    inserimentoPanel2(gestioneShapeFileOB.panel1);

                    break;

                case 3: // Opzioni

                    // Opens the modal options dialog and leaves the panels as they were.
                    CommandOpzioni();

                    break;


                default:

                    inserimentoPanel1(panel7);
                    inserimentoPanel2(panel2);



                    break;

            }

        }


        /// <summary>
        /// Gives outside code the layer list; Disegna also checks its item count before drawing
        /// rasters.
        /// </summary>
        public ListView Layers
        {
            get
            {
                return lstvShapeFile;
            }
        }

        /// <summary>
        /// Renders the whole map into a new bitmap the size of pctbxMappa and shows it. Nothing is
        /// drawn when the box has no width or height, as when the window is minimised.
        /// </summary>
        public void Disegna()
        {
            if (pctbxMappa.Width > 0 && pctbxMappa.Height > 0)
            {

                Image background = new Bitmap(pctbxMappa.Width, pctbxMappa.Height);
                Graphics g = Graphics.FromImage(background);

                Disegna(g, new Rectangle(0, 0, pctbxMappa.Width, pctbxMappa.Height));

                g.Dispose();


                // The old bitmap is disposed only after the new one is ready, just before the
                // swap.
                if (pctbxMappa.Image != null)
                {
                    pctbxMappa.Image.Dispose();
                }



                pctbxMappa.Image = background;

            }
        }

        /// <summary>
        /// Draws the checked layers into g, clipped to the pixel rectangle rect. Layers are drawn
        /// in LayerManager order, so later ones paint over earlier ones. rect is turned into the
        /// world rectangle r, and shapes whose bounds miss r are skipped. Pan redraws only the
        /// strips it uncovers through this overload.
        /// </summary>
        public void Disegna(Graphics g, Rectangle rect)
        {
            g.SetClip(rect);
            g.Clear(pctbxMappa.BackColor);

            // Ciclo dei layers, rendering delle forme.
            float largWidth = pctbxMappa.Width / (float)(xMax - xMin);
            // Pixels per world unit on each axis; 2 / largWidth below is two pixels in world
            // units. On the empty map the float division gives infinity rather than throwing.
            float largHeight = pctbxMappa.Height / (float)(yMax - yMin);

            // The top pixel row maps to the larger world y, so rectYMax comes from rect.Y and
            // rectYMin from its bottom edge.
            float rectXMax = (float)ReConvertCoordinateX(rect.X + rect.Width);
            float rectXMin = (float)ReConvertCoordinateX(rect.X);
            float rectYMin = (float)ReConvertCoordinateY(rect.Y + rect.Height);
            float rectYMax = (float)ReConvertCoordinateY(rect.Y);

            // r is in world units with y growing upward, the same space as the shape bounds it is
            // tested against.
            RectangleF r = new RectangleF(rectXMin, rectYMin, rectXMax - rectXMin, rectYMax - rectYMin);


            foreach (Layer li in LayerManager.Istance)
            {
                {

                    if (li.Checked)
                    {
                        if (li.isRaster)
                        {
                            // Rasters are drawn only while the layer list has at least one item.
                            if (Layers.Items.Count > 0)
                            {

                                Image i = li.RasterFile;
                                // DrawImage with three points maps the image onto the
                                // parallelogram given by its upper-left, upper-right and
                                // lower-left corners; the fourth corner follows from them.
                                PointF[] pt = new PointF[] { li.UpperLeft, li.UpperRight, li.LowerLeft };
                                PointF[] pt1 = new PointF[pt.Length];
                                for (int j = 0; j < pt.Length; j++)
                                {
                                    pt1[j] = new PointF((float)ConvertCoordinateX(pt[j].X), (float)ConvertCoordinateY(pt[j].Y));
                                }
                                g.DrawImage(i, pt1);


                            }
                        }
                        else
                        {
                            Color loco = System.Drawing.Color.Empty;

                            Brush locob = null;
                            Pen locoP = null;
                            Pen locop = null;


                            ShapeObject[] lilf = li.ShapeObjects;
                            string[] StrLabel = li.label.LabelValues;
                            bool isShow = li.label.isVisible;
                            Font labelFont = li.label.labelFont;
                            Brush labelBrush = new SolidBrush(li.label.labelColor);





                            for (int j = 0; j < lilf.Length; j++)
                            {

                                bool done = false;
                                ShapeObject shape = lilf[j];


                                // Trasparenza is the alpha from 0 to 255; Color.FromArgb throws
                                // for a value outside that range.
                                loco = System.Drawing.Color.FromArgb(shape.Trasparenza, shape.Colore);
                                locob = new SolidBrush(loco);

                                // locoP uses the inverse colour, used for polygon outlines;
                                // example: colour (200, 50, 0) gives an outline of (55, 205, 255)
                                // with the same alpha. locop uses the shape's own colour for
                                // lines.
                                locoP = new Pen(System.Drawing.Color.FromArgb(loco.A, 255 - loco.R, 255 - loco.G, 255 - loco.B), shape.Spessore);
                                locop = new Pen(loco, shape.Spessore);


                                switch (shape.Type)
                                {


                                    case ShapeType.Point:
                                        {

                                            double px = shape.GetX(0);
                                            double py = shape.GetY(0);
                                            // Tests a box two pixels wide and high, in world
                                            // units, that ends at the point's y, so points just
                                            // off the drawn area are still tested.
                                            RectangleF rpt = new RectangleF((float)px, (float)py - 2 / largHeight, 2 / largWidth, 2 / largHeight);
                                            if (RectangleF.Intersect(r, rpt) == RectangleF.Empty) break;

                                            // The point is drawn as a square Spessore pixels wide
                                            // with its top-left corner on the point.
                                            g.FillRectangle(locob, (float)ConvertCoordinateX(px), (float)ConvertCoordinateY(py), shape.Spessore, shape.Spessore);


                                            if (isShow)
                                            {
                                                // The label is shifted left and up by the font size
                                                // from the point.
                                                g.DrawString(StrLabel[j], labelFont, labelBrush, (float)(ConvertCoordinateX(px) - labelFont.Size), (float)(ConvertCoordinateY(py) - labelFont.Size));
                                            }




                                            break;
                                        }
                                    case ShapeType.MultiPoint:
                                        {

                                            // A multipoint is culled by its bounding box and each
                                            // vertex is drawn like a single point.
                                            RectangleF rmpt = new RectangleF((float)shape.XMin, (float)shape.YMin, (float)(shape.XMax - shape.XMin), (float)(shape.YMax - shape.YMin));
                                            if (RectangleF.Intersect(r, rmpt) == RectangleF.Empty) break;

                                            int numPoint = shape.NumVertex;
                                            for (int k = 0; k < numPoint; k++)
                                            {

                                                g.FillRectangle(locob, (float)ConvertCoordinateX(shape.GetX(k)), (float)ConvertCoordinateY(shape.GetY(k)), shape.Spessore, shape.Spessore);


                                            }


                                            if (isShow)
                                            {
                                                // The label goes at the pixel of the bounding box's
                                                // lower-left corner, shifted left and up by the font
                                                // size.
                                                g.DrawString(StrLabel[j], labelFont, labelBrush, (float)(ConvertCoordinateX(shape.XMin) - labelFont.Size), (float)(ConvertCoordinateY(shape.YMin) - labelFont.Size));
                                            }




                                            break;
                                        }
                                    case ShapeType.PolyLine:
                                        {

                                            RectangleF rpl = new RectangleF((float)shape.XMin, (float)shape.YMin, (float)(shape.XMax - shape.XMin), (float)(shape.YMax - shape.YMin));
                                            if (RectangleF.Intersect(r, rpl) == RectangleF.Empty) break;

                                            int numVertex = shape.NumVertex;
                                            int numParti = shape.NumParts;
                                            int end;
                                            // Part start indices followed by numVertex as an end
                                            // marker; example: parts at 0 and 5 with 9 vertices
                                            // give {0, 5, 9}, so vertices 0-4 and 5-8 are drawn as
                                            // two separate lines.
                                            int[] offsets = new int[numParti + 1];
                                            for (int p = 0; p < numParti; p++)
                                            {
                                                offsets[p] = shape.GetPart(p);
                                            }
                                            offsets[numParti] = numVertex;
                                            int start = offsets[0];

                                            for (int p = 1; p <= numParti; p++)
                                            {
                                                end = offsets[p];
                                                PointF[] pt = new PointF[end - start];
                                                for (int k = start, kk = 0; k < end; k++, kk++)
                                                {
                                                    pt[kk] = new PointF((float)ConvertCoordinateX(shape.GetX(k)), (float)ConvertCoordinateY(shape.GetY(k)));
                                                }
                                                g.DrawLines(locop, pt);
                                                start = end;
                                            }

                                            if (isShow)
                                            {
                                                // The label goes at the centre of the shape's
                                                // bounding box.
                                                g.DrawString(StrLabel[j], labelFont, labelBrush, (float)(ConvertCoordinateX((shape.XMax) - (shape.XMax - shape.XMin) / 2)), (float)ConvertCoordinateY((shape.YMax) - (shape.YMax - shape.YMin) / 2));
                                            }

                                            break;
                                        }
                                    case ShapeType.Polygon:
                                        {



                                            RectangleF rpol = new RectangleF((float)shape.XMin, (float)shape.YMin, (float)(shape.XMax - shape.XMin), (float)(shape.YMax - shape.YMin));
                                            if (RectangleF.Intersect(r, rpol) == RectangleF.Empty) break;


                                            int numVertex = shape.NumVertex;
                                            int numParti = shape.NumParts;



                                            int end;
                                            int[] offsets = new int[numParti + 1];
                                            for (int p = 0; p < numParti; p++)
                                            {
                                                offsets[p] = shape.GetPart(p);
                                            }
                                            offsets[numParti] = numVertex;
                                            int start = offsets[0];


                                            for (int p = 1; p <= numParti; p++)
                                            {

                                                end = offsets[p];
                                                // The last vertex of each ring repeats the first and
                                                // is left out, so a closed square stored as 5
                                                // vertices becomes 4 points.
                                                PointF[] pt = new PointF[end - start - 1];
                                                double areaIn = 0;
                                                for (int k = start, kk = 0; k < end - 1; k++, kk++)
                                                {
                                                    // knext wraps to the ring's first vertex for the
                                                    // last point, so the sum includes the closing edge.
                                                    int knext = start + (kk + 1) % pt.Length;
                                                    double xk = shape.GetX(k);
                                                    double xknext = shape.GetX(knext);
                                                    double yk = shape.GetY(k);
                                                    double yknext = shape.GetY(knext);
                                                    // Shoelace sum, twice the signed area. Example:
                                                    // (0,0), (0,1), (1,1), (1,0) gives -2, a clockwise
                                                    // ring in y-up coordinates.
                                                    areaIn = areaIn + (xk * yknext - xknext * yk);
                                                    pt[kk] = new PointF((float)ConvertCoordinateX(xk), (float)ConvertCoordinateY(yk));
                                                }
                                                // Clockwise rings, the outer rings of the shapefile
                                                // format, are filled with the shape colour.
                                                // Counter-clockwise rings, its holes, are filled
                                                // with the map background.
                                                if (areaIn < 0)
                                                {
                                                    g.FillPolygon(locob, pt);
                                                }
                                                else
                                                {
                                                    g.FillPolygon(new SolidBrush(pctbxMappa.BackColor), pt);
                                                }

                                                // The outline is drawn after the fill so it stays
                                                // visible on top.
                                                g.DrawPolygon(locoP, pt);


                                                if (isShow)
                                                {
                                                    // Drawn once per ring at the centre of the whole
                                                    // shape's bounds, so a shape with several rings gets
                                                    // its label drawn several times at the same spot.
                                                    g.DrawString(StrLabel[j], labelFont, labelBrush, (float)ConvertCoordinateX((shape.XMax) - (shape.XMax - shape.XMin) / 2), (float)ConvertCoordinateY((shape.YMax) - (shape.YMax - shape.YMin) / 2));
                                                }

                                                start = end;


                                            }

                                            break;
                                        }

                                    case ShapeType.Null:
                                        {
                                            break;
                                        }


                                    default:
                                        {
                                            // The layer is unticked before the box shows, so the
                                            // repaint that closing the box causes skips it.
                                            li.Checked = false;
                                            MessageBox.Show(ObleTec.Properties.Resources.Primitiva + " " + shape.Type + " " + ObleTec.Properties.Resources.Non + " " + ObleTec.Properties.Resources.Supportata + " !");
                                            done = true;
                                            break;
                                        }

                                }

                                // Brushes and pens are made and freed for each shape.
                                locob.Dispose();
                                locoP.Dispose();
                                locop.Dispose();

                                // After an unsupported shape type, the rest of that layer is
                                // skipped and the layer is unticked, so the message box appears
                                // once per layer and not once per shape or per repaint.
                                if (done) break;
                            }
                        }

                    }

                }
            }

            // Pushes pending drawing to the target before the caller uses it.
            g.Flush(System.Drawing.Drawing2D.FlushIntention.Flush);
        }



        /// <summary>
        /// World x to pixel column, (x - xMin) * Width / (xMax - xMin); example: xMin 100, xMax
        /// 300, width 400 gives ratio 2, so x = 150 maps to 100.
        /// </summary>
        public double ConvertCoordinateX(double x)
        {
            double ratio = pctbxMappa.Width / (xMax - xMin);
            double offset = -xMin;
            double xpid = (x + offset) * ratio;

            return xpid;
        }

        /// <summary>
        /// World y to pixel row, flipped because pixel rows grow downward; example: yMin 0, yMax
        /// 100, height 200 gives ratio 2, so y = 25 maps to 200 - 50 = 150.
        /// </summary>
        public double ConvertCoordinateY(double y)
        {
            double ratio = pctbxMappa.Height / (yMax - yMin);
            double offset = -yMin;
            double ypid = pctbxMappa.Height - (y + offset) * ratio;

            return ypid;
        }
        /// <summary>
        /// Inverse of ConvertCoordinateX, pixel / ratio + xMin; with the same numbers, pixel 100
        /// gives 150 again.
        /// </summary>
        public double ReConvertCoordinateX(double x)
        {
            double ratio = pctbxMappa.Width / (xMax - xMin);
            double offset = -xMin;
            double xpid = x / ratio - (offset);

            return xpid;
        }



        /// <summary>
        /// Inverse of ConvertCoordinateY, (Height - pixel) / ratio + yMin; with the same numbers,
        /// pixel 150 gives 25 again.
        /// </summary>
        public double ReConvertCoordinateY(double y)
        {
            double ratio = pctbxMappa.Height / (yMax - yMin);
            double offset = -yMin;
            double ypid = -((y - pctbxMappa.Height) / ratio + offset);

            return ypid;

        }

        /// <summary>
        /// Pads the extent so its width-to-height ratio matches the picture box, adding equal
        /// margins on both sides of one axis so the content stays centred. The last padding, kept
        /// in w and h, is taken off first so repeated calls do not pile it up. Every path that
        /// changes the extent or the box size calls this before drawing.
        /// </summary>
        public void FixAspectRatio()
        {
            bool doSubtract = true;
            xMax -= w;
            xMin += w;
            yMax -= h;
            yMin += h;
            // With a box that has no area the loop does not run, and the extent keeps the old
            // padding removed. For a finite extent the second pass always finds a non-negative
            // value, so the loop ends after at most two passes.
            while (pctbxMappa.Height > 0 && pctbxMappa.Width > 0)
            {
                double xdiff = xMax - xMin;
                double ydiff = yMax - yMin;
                if (doSubtract)
                {

                    // Half the extra height needed to match the box; example: box 400x200, extent
                    // x 0..100, y 0..80 gives (100 * 0.5 - 80) / 2 = -15, so the y axis is already
                    // too tall and x is padded instead.
                    ydiff = (xdiff * ((double)pctbxMappa.Height / (double)pctbxMappa.Width) - ydiff) / 2;

                    if (ydiff < 0)
                        doSubtract = false;
                    else
                    {
                        h = ydiff;
                        w = 0;
                        yMax = yMax + ydiff;
                        yMin = yMin - ydiff;
                        break;
                    }

                }
                else
                {
                    // Continuing the example: (80 * 2 - 100) / 2 = 30, so x becomes -30..130 with
                    // w = 30 and h = 0.
                    xdiff = (ydiff * ((double)pctbxMappa.Width / (double)pctbxMappa.Height) - xdiff) / 2;

                    if (xdiff < 0)
                        doSubtract = true;
                    else
                    {
                        w = xdiff;
                        h = 0;
                        xMax = xMax + xdiff;
                        xMin = xMin - xdiff;
                        break;
                    }
                }
            }

        }


        /// <summary>
        /// Re-pads the current extent and redraws it, with the wait cursor showing meanwhile.
        /// </summary>
        private void zoomEstensioniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            FixAspectRatio();
            Disegna();

            this.Cursor = Cursors.Default;
        }




        /// <summary>
        /// Copies a list check into the matching layer and redraws. The index match relies on the
        /// list being filled in LayerManager order.
        /// </summary>
        private void lstvShapeFile_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            //aggiunto controllo per evitare di inviare i messaggi m di aggiornamento i volte, dove i pari al numero d livelli contenenti layers
            if (e.Item.Checked != LayerManager.Istance[e.Item.Index].Checked)
            {
                // As in cmdInserisci_Click, FireChanged is false while the layer changes. No
                // DataChanged call follows here, so the lists are not rebuilt and only the map is
                // redrawn.
                LayerManager.Istance.FireChanged = false;
                LayerManager.Istance[e.Item.Index].Checked = e.Item.Checked;
                LayerManager.Istance.FireChanged = true;


            }


            // Runs on every ItemChecked event, even when the layer and the item already agreed.
            FixAspectRatio();
            Disegna();

        }


        /// <summary>
        /// Application.Exit closes every open form and ends the message loop.
        /// </summary>
        private void toolEsci_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }


        /// <summary>
        /// Prints the bitmap last rendered by Disegna, 10 units from the page's top-left corner.
        /// HasMorePages stays false, so the output is one page, and nothing is printed when no map
        /// has been drawn.
        /// </summary>
        private void printDocumentImage_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (pctbxMappa.Image != null)
                e.Graphics.DrawImage(pctbxMappa.Image, 10, 10);
        }

        /// <summary>
        /// Fits the picture box to the window and redraws. The box width is the window width minus
        /// tabControl1's width minus 25, and its height is the window height minus 120. Example: a
        /// 1000x700 window with a 250-wide tab control gives a 725x580 box.
        /// </summary>
        private void MainFormUI_SizeChanged(object sender, EventArgs e)
        {
            // The old bitmap is dropped first, so nothing of the wrong size is shown before
            // Disegna makes a new one.
            if (pctbxMappa.Image != null)
                pctbxMappa.Image.Dispose();
            pctbxMappa.Image = null;

            int largWSC;
            int altHSC;

            Size dimWindow = Size;

            largWSC = dimWindow.Width - tabControl1.Width - 25;
            altHSC = Size.Height - 120;

            pctbxMappa.SetBounds(pctbxMappa.Location.X, pctbxMappa.Location.Y, largWSC, altHSC);

            FixAspectRatio();
            Disegna();
        }


        private void mnuEsci_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Routes each of the sixteen toolbar buttons to its command by comparing the clicked
        /// button object.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button == tNew)
                CommandNew();
            else if (e.Button == tOpen)
                CommandOpen();
            else if (e.Button == tSave)
                CommandSave();
            else if (e.Button == tLayer)
                CommandLayer();
            else if (e.Button == tPan)
                CommandPan();
            else if (e.Button == tPointer)
                CommandPointer();
            else if (e.Button == tZoom)
                CommandZoom();
            else if (e.Button == tOpzioni)
                CommandOpzioni();
            else if (e.Button == tPrint)
                CommandPrint();
            else if (e.Button == tLayerUp)
                CommandSpostaSuShape();
            else if (e.Button == tLayerDown)
                CommandSpostaGiuShape();
            else if (e.Button == tLayerData)
                CommandVisualizzaDatiShape();
            else if (e.Button == tApplicazione)
                CommandSelezionaLinee();
            else if (e.Button == tCaricaShape)
                CommandCaricaShape();
            else if (e.Button == tLayerRaster)
                GestioneRaster();
            else if (e.Button == tCostruttoreQuery)
                CommandCostruttoreQuery();

        }

        /// <summary>
        /// Clears all layers and redraws only on a Yes answer. The wait cursor stays on while the
        /// question box is open.
        /// </summary>
        private void CommandNew()
        {

            this.Cursor = Cursors.WaitCursor;

            if (Util.showQuestion(ObleTec.Properties.Resources.CreareUnNuovoProgetto) == DialogResult.Yes)
            {
                LayerManager.Istance.Clear();
                Disegna();
            }

            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Current layers are cleared before the project file is loaded, so they are replaced and
        /// not merged. Cancelling leaves everything as it was.
        /// </summary>
        private void CommandOpen()
        {

            this.Cursor = Cursors.WaitCursor;

            if (openFileProgetto.ShowDialog() == DialogResult.OK)
            {
                LayerManager.Istance.Clear();
                Progetto.CaricaProgetto(this, openFileProgetto.FileName);
                Disegna();
            }

            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// The dialog suggests "progetto.spv", set in InitializeComponent; cancelling saves
        /// nothing.
        /// </summary>
        private void CommandSave()
        {



            this.Cursor = Cursors.WaitCursor;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {

                Progetto.SalvaProgetto(this, saveFileDialog1.FileName);

            }


            this.Cursor = Cursors.Default;

        }



        /// <summary>
        /// Resetting fromOB makes later data views use this dialog's connection string. The map is
        /// redrawn after the modal dialog closes.
        /// </summary>
        private void CommandLayer()
        {

            this.Cursor = Cursors.WaitCursor;
            fromOB = false;

            gestioneShapeFile.ShowDialog(this);


            Disegna();

            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// A form shown with ShowDialog is only hidden when closed, so it is disposed here.
        /// </summary>
        private void CommandOpzioni() {
            ConfigurazioneUI w = new ConfigurazioneUI();
            w.ShowDialog();
            w.Dispose();
        }

        /// <summary>
        /// Shows a print preview of printDocumentImage, whose PrintPage handler draws the current
        /// map bitmap.
        /// </summary>
        private void CommandPrint()
        {
            PrintPreviewDialog ppd = new PrintPreviewDialog();
            ppd.Document = printDocumentImage;
            // Mono's preview keeps its own controller in the document; a new one lets each
            // preview make its page.
            printDocumentImage.PrintController = new System.Drawing.Printing.StandardPrintController();
            ppd.ShowDialog();

        }

        /// <summary>
        /// Pan mode: only the pan button stays pressed and the hand cursor shows over the map.
        /// </summary>
        private void CommandPan()
        {

            tZoom.Pushed = false;
            tPointer.Pushed = false;
            tPan.Pushed = true;

            pctbxMappa.Cursor = handCursor;
            pan = true;
            zoom = false;
            select = false;

        }

        /// <summary>
        /// Selection mode: the default cursor and only the pointer button pressed.
        /// </summary>
        private void CommandPointer()
        {

            tZoom.Pushed = false;
            tPointer.Pushed = true;
            tPan.Pushed = false;

            pctbxMappa.Cursor = DefaultCursor;
            pan = false;
            zoom = false;
            select = true;

        }

        /// <summary>
        /// Zoom mode: the zoom cursor and only the zoom button pressed.
        /// </summary>
        private void CommandZoom()
        {

            tZoom.Pushed = true;
            tPointer.Pushed = false;
            tPan.Pushed = false;

            pctbxMappa.Cursor = zoomCursor;
            pan = false;
            zoom = true;
            select = false;

        }

        /// <summary>
        /// Opens the attribute data of the selected layer. PG_ layers open through PGViewer, with
        /// the connection chosen by fromOB. Other layers open the dbf beside their file, named by
        /// the same three-character swap as creazioneTabella. A warning is shown when nothing is
        /// selected or the dbf is missing.
        /// </summary>
        private void CommandVisualizzaDatiShape()
        {
            if (lstvShapeFile.SelectedItems.Count > 0)
            {
                fromPG = lstvShapeFile.SelectedItems[0].Text.StartsWith("PG_");
                string filenameLayer = fromPG ? lstvShapeFile.SelectedItems[0].Text.Substring(3) : "";

                if (fromPG)
                {

                    // fromOB is false after CommandLayer and true after the Sorgenti Dati button.
                    if (!fromOB)
                        PGViewer.ViewFile(filenameLayer, gestioneShapeFile.cnString);

                    else
                        PGViewer.ViewFile(filenameLayer, gestioneShapeFileOB.cnString);


                }
                else
                {
                    int num = lstvShapeFile.SelectedItems[0].Index;
                    Layer s = LayerManager.Istance[num];

                    string name = s.Name;
                    string filename = s.Filename;
                    // A filename whose only dot is its first character, or that has no dot, opens
                    // nothing and shows no warning.
                    int pos = filename.LastIndexOf(".");
                    if (pos > 0)
                    {
                        string otherFile = filename.Substring(0, filename.Length - 3) + "dbf";
                        if (File.Exists(otherFile))
                        {
                            DBFViewer.ViewFile(name, otherFile);
                        }
                        else
                        {
                            Util.showWarning(ObleTec.Properties.Resources.ImpossibileTrovareIlFile + " " + otherFile);
                        }
                    }
                }

            }
            else
            {
                Util.showWarning(ObleTec.Properties.Resources.NessunLivelloSelezionato);
            }

        }

        /// <summary>
        /// Moves the selected layer down through LayerManager and redraws, even when nothing was
        /// selected.
        /// </summary>
        private void CommandSpostaGiuShape()
        {
            if (lstvShapeFile.SelectedItems.Count > 0)
            {
                int num = lstvShapeFile.SelectedItems[0].Index;
                LayerManager.Istance.MoveDown(num);
            }
            else
            {
                Util.showWarning(ObleTec.Properties.Resources.NessunLivelloSelezionato);
            }
            Disegna();
        }

        private void CommandSpostaSuShape()
        {
            if (lstvShapeFile.SelectedItems.Count > 0)
            {
                int num = lstvShapeFile.SelectedItems[0].Index;
                // Unlike CommandSpostaGiuShape, the index is passed plus one; keep the two in step
                // with LayerManager's indexing if either is changed.
                LayerManager.Istance.MoveUp(num + 1);
            }
            else
            {
                Util.showWarning(ObleTec.Properties.Resources.NessunLivelloSelezionato);
            }
            Disegna();
        }

        /// <summary>
        /// Opens the query builder with the connection string chosen as in the Tabelle view; the
        /// form instance is not kept here.
        /// </summary>
        private void CommandCostruttoreQuery()
        {
            //lstvShapeFile è il Listview che contiene la lista degli shape caricati.Il controllo va effettuato per verificare la presenza di tali shape
            if (lstvShapeFile.Items.Count > 0)
                // The connection is picked as for Visualizza dati: Sorgenti Dati's or Gestione layer's.
                new FrmCreazioneQuery(GestioneShapeFileUI.cnStringfromOB ? gestioneShapeFileOB.cnString : gestioneShapeFile.cnString);
            else
                Util.showWarning(ObleTec.Properties.Resources.NessunLivelloCaricato + ".");
        }





        /// <summary>
        /// The publish dialog gets this form, is shown modally and is disposed when it closes.
        /// </summary>
        private void CommandPubblica()
        {
            PubblicaUI f = new PubblicaUI(this);
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// This and the menu handlers that follow only forward to the same Command methods as the
        /// toolbar, so menu and toolbar act alike.
        /// </summary>
        private void mnuStampa_Click(object sender, EventArgs e)
        {
            CommandPrint();
        }

        /// <summary>
        /// Wired to mnuGestioneLayer in InitializeComponent, not to menuItem2.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            CommandLayer();
        }

        private void mnuPan_Click(object sender, EventArgs e)
        {
            CommandPan();
        }

        private void mnuZoom_Click(object sender, EventArgs e)
        {
            CommandZoom();
        }



        private void mnuOpzioni_Click(object sender, EventArgs e)
        {
            CommandOpzioni();
        }

        private void mnuVisualizzaDati_Click(object sender, EventArgs e)
        {
            CommandVisualizzaDatiShape();
        }

        private void mnuSpostaSu_Click(object sender, EventArgs e)
        {
            CommandSpostaSuShape();
        }

        private void mnuSpostaGiu_Click(object sender, EventArgs e)
        {
            CommandSpostaGiuShape();
        }







        private void mnuNuovo_Click(object sender, EventArgs e)
        {
            CommandNew();
        }

        private void mnuSalva_Click(object sender, EventArgs e)
        {
            CommandSave();
        }

        private void mnuApri_Click(object sender, EventArgs e)
        {
            CommandOpen();
        }

        private void mnuPubblica_Click(object sender, EventArgs e)
        {
            CommandPubblica();
        }

        private void visualizzaDatiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CommandVisualizzaDatiShape();
        }

        private void mnuSelezionaLinee_Click(object sender, EventArgs e)
        {
            CommandSelezionaLinee();
        }

        /// <summary>
        /// Sets the Colore of the selected layer to black and redraws; the redraw also runs after
        /// the no-selection warning.
        /// </summary>
        private void CommandSelezionaLinee()
        {
            if (lstvShapeFile.SelectedItems.Count > 0)
            {
                int num = lstvShapeFile.SelectedItems[0].Index;
                LayerManager.Istance[num].Colore = Color.Black;
            }
            else
            {
                Util.showWarning(ObleTec.Properties.Resources.NessunLivelloSelezionato + ".");
            }
            Disegna();
        }

        private void mnuCaricaShape_Click(object sender, EventArgs e)
        {
            CommandCaricaShape();
        }

        /// <summary>
        /// Loads a shapefile picked by the user as a new layer with the configured default colour,
        /// transparency and width. Any error is shown as a warning, and the map is redrawn even
        /// after a cancel.
        /// </summary>
        private void CommandCaricaShape()
        {

            try
            {


                if (openFileShape.ShowDialog(this) == DialogResult.OK)
                {
                    string filename = openFileShape.FileName;
                    // The layer name is the file name without extension in upper case; example:
                    // "c:\data\roads.shp" gives "ROADS".
                    string name = Path.GetFileNameWithoutExtension(filename).ToUpper();
                    // The layer goes in through the modal layer dialog's instance, not the
                    // embedded one.
                    gestioneShapeFile.inserisciShape(name, filename, Color.FromArgb(Configurazione.ColoreShape), Configurazione.TrasparenzaShape, Configurazione.SpessoreShape);
                }
            }
            catch (Exception e)
            {
                Util.showWarning(e.Message);
            }
            // Runs whether the load worked, failed or was cancelled.
            Disegna();
        }

        /// <summary>
        /// Every paint of the form rebuilds the whole map bitmap, so a full render is paid on each
        /// one.
        /// </summary>
        private void MainFormUI_Paint(object sender, PaintEventArgs e)
        {
            Disegna();
        }

        /// <summary>
        /// Shows any dbf file picked by the user, titled with its upper-case name without
        /// extension; cancelling does nothing.
        /// </summary>
        private void mnuDBFView_Click(object sender, EventArgs e)
        {
            if (openFileDBF.ShowDialog() != DialogResult.OK) return;

            string filename = openFileDBF.FileName;
            string name = Path.GetFileNameWithoutExtension(filename).ToUpper();

            DBFViewer.ViewFile(name, filename);
        }

        /// <summary>
        /// Sets the side bar back to the normal gradient colours given in InitializeComponent;
        /// Invalidate repaints it with them.
        /// </summary>
        private void menuOlive_Click(object sender, EventArgs e)
        {

            outlookBar1.GradientButtonNormalDark = Color.FromArgb(178, 193, 140);
            outlookBar1.GradientButtonNormalLight = Color.FromArgb(234, 240, 207);





            outlookBar1.Invalidate();


        }

        /// <summary>
        /// Blue gradient for the side bar buttons in their normal state.
        /// </summary>
        private void menuBlue_Click(object sender, EventArgs e)
        {

            outlookBar1.GradientButtonNormalDark = Color.FromArgb(126, 166, 225);
            outlookBar1.GradientButtonNormalLight = Color.FromArgb(203, 225, 252);

            outlookBar1.Invalidate();
        }

        private void menuSilver_Click(object sender, EventArgs e)
        {

            outlookBar1.GradientButtonNormalDark = Color.FromArgb(150, 148, 178);
            outlookBar1.GradientButtonNormalLight = Color.FromArgb(225, 226, 236);

            outlookBar1.Invalidate();

        }

        /// <summary>
        /// Fills the file field and, from it, the upper-case layer name field for the insert form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                txtFileName.Text = openFileDialog1.FileName;
                txtShapeName.Text = Path.GetFileNameWithoutExtension(openFileDialog1.FileName).ToUpper();
            }

        }

        /// <summary>
        /// The button's back colour holds the chosen layer colour; cmdInserisci_Click reads it from
        /// there.
        /// </summary>
        private void btnColore_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
                btnColoreShape.BackColor = colorDialog1.Color;
        }

        /// <summary>
        /// Creates a layer from the insert form's fields, loads its file and adds it to
        /// LayerManager. The form is then cleared and a single DataChanged rebuilds the lists and
        /// the extent. If anything throws, FireChanged is set back to true and the error is shown;
        /// the layer is not added if Load fails.
        /// </summary>
        private void cmdInserisci_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Turned off so that Add does not raise a change of its own; the one DataChanged
                // below covers it.
                LayerManager.Istance.FireChanged = false;
                Layer s = new Layer(txtShapeName.Text, txtFileName.Text, (int)numSpessoreShape.Value, (int)numTrasparenzaShape.Value,
                btnColoreShape.BackColor ,true ,false );
                // Load runs before Add, so a file that fails to load never reaches LayerManager.
                s.Load(true); //inserimento del true indica che il file verrà caricato
                LayerManager.Istance.Add(s);
                pulisciForm();




                LayerManager.Istance.FireChanged = true;
                // Raises onDataChanged once, so Istance_onDataChanged rebuilds both lists and
                // grows the extent over the new layer.
                LayerManager.Istance.DataChanged();
            }
            catch (Exception err)
            {
                // Set back on failure too; otherwise later changes would not refresh the lists.
                LayerManager.Istance.FireChanged = true;
                MessageBox.Show(this, err.Message + " " + ObleTec.Properties.Resources.DaQui);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Puts the insert form back to the configured defaults without adding a layer.
        /// </summary>
        private void cmdAnnulla_Click(object sender, EventArgs e)
        {
            pulisciForm();
        }




        /// <summary>
        /// Edits the drawing properties of the layer selected in lstvShapeFile1 through a copy, so
        /// a cancelled dialog leaves the layer unchanged. The map is not redrawn here.
        /// </summary>
        private void btnModifica_Click(object sender, EventArgs e)
        {
            if (lstvShapeFile1.SelectedItems.Count > 0)
            {
                //recupero l'indice attualmente selezionato
                int index = lstvShapeFile1.SelectedItems[0].Index;

                //definisco una nuova finestra per la modifica delle proprietà della shape
                GestioneShapeFileModificaUI gsfm = new GestioneShapeFileModificaUI();

                //recupero attuali proprietà dallo shape file scelto
                ShapeDrawingProperty sdp = new ShapeDrawingProperty(LayerManager.Istance[index].ShapeDrawing); ;

                //setto le proprietà trovate nella finestra di proprietà
                gsfm.ShapeDrawing = sdp;

                //apro la finestra di proprietà
                if (gsfm.ShowDialog() == DialogResult.OK)
                {
                    //recupero le proprietà della shape settate nella finestra di proprietà
                    sdp = gsfm.ShapeDrawing;

                    //assegno le nuove proprietà
                    LayerManager.Istance[index].ShapeDrawing = sdp;
                }
            }
        }

        /// <summary>
        /// Closes the attribute table tab in front; does nothing when no tab is open.
        /// </summary>
        private void btnChiudiTab_Click(object sender, EventArgs e)
        {
            if (tabControl2.SelectedTab != null)
                tabControl2.TabPages.Remove(tabControl2.SelectedTab);
        }

        /// <summary>
        /// Removes the layer selected in lstvShapeFile1 after a Yes answer. ControllaMappa runs
        /// even when nothing was removed.
        /// </summary>
        private void btnElimina_Click(object sender, EventArgs e)
        {
            if (lstvShapeFile1.SelectedItems.Count > 0)
            {
                int index = lstvShapeFile1.SelectedIndices[0];
                string nome = LayerManager.Istance[index].Name;

                if (Util.showQuestion(ObleTec.Properties.Resources.RimuovereLaForma + " " + nome + " " + ObleTec.Properties.Resources.DallaMappa + "?") == DialogResult.Yes)
                {
                    LayerManager.Istance.RemoveAt(index);
                }
            }

            // Resets the extent and drops the bitmap once the last layer is gone.
            ControllaMappa();

        }

        /// <summary>
        /// With no layers left, zero extent bounds make MappaVuota true, which stops the mouse
        /// tools, and the old bitmap is dropped.
        /// </summary>
        private void ControllaMappa()
        {
            if (LayerManager.Istance.Count == 0)
            {
                //resetto estensioni della mappa.
                xMax = 0;
                yMax = 0;
                xMin = 0;
                yMin = 0;

                //pulisco predecente immagine (shapes e immagine di eventuale maschera).
                if (pctbxMappa.Image != null)
                {
                    pctbxMappa.Image.Dispose();
                    pctbxMappa.Image = null;
                }
            }
        }



        /// <summary>
        /// Puts the insert form's fields back to the values in Configurazione.
        /// </summary>
        private void pulisciForm()
        {
            txtFileName.Text = "";
            txtShapeName.Text = "";
            btnColoreShape.BackColor = Color.FromArgb(Configurazione.ColoreShape);
            // Setting Value outside the control's Minimum and Maximum throws; the transparency
            // control allows 0 to 255.
            numTrasparenzaShape.Value = Configurazione.TrasparenzaShape;
            numSpessoreShape.Value = Configurazione.SpessoreShape;

        }
        /// <summary>
        /// Load handler; gives the insert form its configured defaults and the shape folder as the
        /// file dialog's start folder.
        /// </summary>
        private void InizializzaControlli(object sender, System.EventArgs e)
        {
            openFileDialog1.InitialDirectory = Configurazione.DirectoryShape;
            btnColoreShape.BackColor = Color.FromArgb(Configurazione.ColoreShape);
            numTrasparenzaShape.Value = (decimal)Configurazione.TrasparenzaShape;
            numSpessoreShape.Value = (decimal)Configurazione.SpessoreShape;

        }



        /// <summary>
        /// A double click opens the drawing properties of the selected layer.
        /// </summary>
        private void lstvShapeFile_DoubleClick(object sender, EventArgs e)
        {
            GestioneProprietaShape();
        }

        //Gestisco le proprietà di disegno di una  shape selezionata. 
        //Alla fine rimisegno la mappa
        private void GestioneProprietaShape()
        {
            //controllo se è selezionato uno shape dai più
            if (lstvShapeFile.SelectedItems.Count > 0)
            {
                //recupero l'indice di quello selezionato
                int num = lstvShapeFile.SelectedItems[0].Index;
                // The list index is used as the LayerManager index, as elsewhere in this form.
                Layer s = LayerManager.Istance[num];
                {
                    // Raster layers have no drawing properties, so nothing opens for them.
                    if (!s.isRaster)
                    {
                        string name = s.Name;
                        string filename = s.Filename;

                        //creo un nuovo sdp al fine di non perdere il riferimento originale
                        ShapeDrawingProperty sdp = new ShapeDrawingProperty(s.ShapeDrawing);

                        //creo uno shapedrawingproperties per la nuova finestra ed i relativi parametri
                        ProprietaShape d = new ProprietaShape();
                        // The dialog gets a copy, so the layer keeps its settings if the dialog is
                        // cancelled.
                        d.ShapeDrawing = sdp;
                        d.NomeShape = name;
                        d.FileShape = filename;

                        //apro la nuova finestra.
                        if (d.ShowDialog(this) == DialogResult.OK)
                        {



                            //controllo se è stata scelta l'opzione "Tutti"
                            if (d.modoColore == 1)
                            {
                                // Mode 1 applies the dialog's colour, width and transparency to
                                // the whole layer.
                                s.Colore = d.ShapeDrawing.DrawingColor;
                                s.Spessore = d.ShapeDrawing.Spessore;
                                s.Trasparenza = d.ShapeDrawing.Trasparenza;
                            }


                            // Mode 2 colours each shape by class. Each class row holds its upper
                            // bound as the last word of subitem 1, its transparency in subitem 2,
                            // its width in subitem 3 and its colour as BackColor.
                            if (d.modoColore == 2)
                            {
                                if (d.ListViewInsiemi.Items != null)
                                {
                                    listViewItems = new ListViewItem[d.ListViewInsiemi.Items.Count];
                                    d.ListViewInsiemi.Items.CopyTo(listViewItems, 0);
                                }

                                if (d.SubItemsUnSorted != null)
                                {
                                    subItems = new Object[d.SubItemsUnSorted.Length];
                                    d.SubItemsUnSorted.CopyTo(subItems, 0);
                                }

                                //taglio all'origine assegnazione di colore dello shapeDrawing del layer: consapevole spreco di memoria.

                                s.ShapeDrawing = new ShapeDrawingProperty(Color.Empty, 255, 1);

                                for (int i = 0; i < s.ShapeObjects.Length; i++)
                                {
                                    // Both arrays are fields, so when the dialog returns null for
                                    // one of them, the copy from an earlier call is used.
                                    if ((subItems != null) && (listViewItems != null))
                                    {
                                        // The cast requires each per-shape value to be a boxed
                                        // double; any other type throws.
                                        double valSubItems = (double)subItems[i];
                                        int j = 0;
                                        double sItem2 = 0.0;
                                        double sItem1 = 0.0;
                                        string strItems2 = "";
                                        int indexItems2 = 0;
                                        string posizTrasp;


                                        // Classes are scanned in list order with the lower bound
                                        // starting at 0, and each upper bound becomes the next
                                        // lower bound. Example: rows ending 10, 20, 30 and a value
                                        // of 15 take row 1. A value of 30 matches no half-open
                                        // range and falls to the last-row test below. Values below
                                        // 0 or above 30 match nothing, and the shape keeps its
                                        // colour.
                                        while (j < listViewItems.Length)
                                        {
                                            strItems2 = listViewItems[j].SubItems[1].Text;
                                            indexItems2 = strItems2.LastIndexOf(" ");
                                            strItems2 = strItems2.Substring(indexItems2 + 1);
                                            sItem2 = System.Convert.ToDouble(strItems2);

                                            if ((sItem1 <= valSubItems) && (valSubItems < sItem2))
                                            {
                                                s.ShapeObjects[i].Colore = listViewItems[j].BackColor;
                                                posizTrasp = listViewItems[j].SubItems[2].Text;
                                                s.ShapeObjects[i].Trasparenza = System.Convert.ToInt32(posizTrasp);

                                                posizTrasp = listViewItems[j].SubItems[3].Text;
                                                s.ShapeObjects[i].Spessore = System.Convert.ToInt32(posizTrasp);
                                                break;
                                            }
                                            else
                                            {
                                                sItem1 = sItem2;
                                                j++;
                                            }

                                            // After the last row, a value equal to the top bound
                                            // goes into the last class.
                                            if (j == listViewItems.Length)
                                            {
                                                if (valSubItems == sItem2)
                                                {
                                                    s.ShapeObjects[i].Colore = listViewItems[j - 1].BackColor;
                                                    posizTrasp = listViewItems[j - 1].SubItems[2].Text;
                                                    s.ShapeObjects[i].Trasparenza = System.Convert.ToInt32(posizTrasp);

                                                    posizTrasp = listViewItems[j - 1].SubItems[3].Text;
                                                    s.ShapeObjects[i].Spessore = System.Convert.ToInt32(posizTrasp);
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                            //rimisegno la mappa.
                            Disegna();
                        }
                    }
                }
            }
        }




        /// <summary>
        /// The second click of a double click sets the flag, so lstvShapeFile_ItemCheck undoes the
        /// check toggle that comes with it.
        /// </summary>
        private void lstvShapeFile_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks >= 2)
            {
                boolItemCheckBlocking = true;
            }
        }




        /// <summary>
        /// Undoes one check toggle after a double click and clears the flag, so only that single
        /// toggle is blocked. Mono ignores NewValue, so the box is also set back once the toggle
        /// is over.
        /// </summary>
        private void lstvShapeFile_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (boolItemCheckBlocking)
            {
                e.NewValue = e.CurrentValue;
                boolItemCheckBlocking = !boolItemCheckBlocking;
                BeginInvoke((MethodInvoker)delegate { lstvShapeFile.Items[e.Index].Checked = e.CurrentValue == CheckState.Checked; });
            }
        }

        /// <summary>
        /// Opens the raster dialog when the raster library test passes and at least one layer is
        /// loaded; with no layers nothing happens and no message is shown. When the test fails, the
        /// library check dialog shows the message the test returned.
        /// </summary>
        private void GestioneRaster()
        {
            string messaggio;
            bool test = FileUtility.TestRasterLib(out messaggio);
            if (test)
            {
                //se c'è almeno uno shapefile, allora vado a schermare i valori contenuti nel file di distribuzione
                //altrimenti è inutile visto che sullo schermo non avrei niente di rappresentato.
                if (lstvShapeFile.Items.Count > 0)
                {
                    this.Cursor = Cursors.WaitCursor;

                    GestioneRasterFileUI gsf = new GestioneRasterFileUI();
                    gsf.ShowDialog(this);

                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                this.Cursor = Cursors.WaitCursor;

                ControlloLibrerieRaster cl = new ControlloLibrerieRaster(messaggio);
                cl.ShowDialog(this);

                this.Cursor = Cursors.Default;
            }
        }

        //AGGIUNTA DI UNA NUOVA FORMA RASTER
        public void InserisciRaster(Image raster, PointF upperLeft, PointF upperRight, PointF lowerLeft)
        {
            this.Cursor = Cursors.WaitCursor;

            // If setting up the layer throws, the error is shown and FireChanged is set back to
            // true.
            try
            {
                LayerManager.Istance.FireChanged = false;
                // Every raster inserted here gets the same name and the file name "Virtual".
                Layer s = new Layer("Inquinamento", "Virtual", true, true);

                s.RasterFile = raster;
                s.UpperLeft = upperLeft;
                s.UpperRight = upperRight;
                s.LowerLeft = lowerLeft;


                LayerManager.Istance.Add(s);
                // Also resets the vector insert form's fields.
                pulisciForm();




                LayerManager.Istance.FireChanged = true;
                // One change notice lists the raster; Istance_onDataChanged does not widen the
                // extent for raster layers.
                LayerManager.Istance.DataChanged();
            }
            catch (Exception err)
            {
                LayerManager.Istance.FireChanged = true;
                MessageBox.Show(this, err.Message);
            }
            this.Cursor = Cursors.Default;
        }

        //Ridefinizione dell'evento MouseDown
        private void pctbxMappa_MouseDown(object sender, MouseEventArgs e)
        {
            // No tool starts on the empty map, whose four extent values are all 0 after it is
            // reset. A map with layers may have a bound of exactly 0.
            if (!MappaVuota)
            {
                // Only the left button starts a tool; a right click is handled in MouseUp, where
                // zoom mode zooms out.
                if (e.Button == MouseButtons.Left)
                {
                    if (zoom)
                    {



                        
                        // The press point becomes the anchor of the rubber band drawn by
                        // MouseMove.
                        xZoom = e.X;
                        yZoom = e.Y;
                    }
                    else if (pan)
                    {
                        // The fist cursor shows while dragging; MouseUp sets the hand back.
                        pctbxMappa.Cursor = fistCursor;
                        

                        
                        xZoom = e.X;
                        yZoom = e.Y;
                    }
                    // A separate test, not an else: after any Command method only one of the three
                    // flags is true.
                    if (select)
                    {
                        selected = true;


                        // The press is kept both as a world point, for the selection box, and as a
                        // pixel anchor, for the rubber band.
                        float PointX = (float)ReConvertCoordinateX(e.X);
                        float PointY = (float)ReConvertCoordinateY(e.Y);

                        

                        
                        xZoom = e.X;
                        yZoom = e.Y;

                        startPoint = new PointF(PointX, PointY);

                    }
                }
            }
        }

        //Ridefinizione dell'evento MouseMove
        private void pctbxMappa_MouseMove(object sender, MouseEventArgs e)
        {
            // Shows world and pixel coordinates on every move. On the empty map the ratio is
            // infinite and both world values come out 0.
            statusBar1.Text = "x:" + ReConvertCoordinateX(e.X).ToString() + " y:" + ReConvertCoordinateY(e.Y).ToString() + "       PBox x:" + e.X + " PBox y:" + e.Y;
            if (selected)
            {
                float mouseX = (float)ReConvertCoordinateX(e.Location.X);
                float mouseY = (float)ReConvertCoordinateY(e.Location.Y);

                // Min and max make a normalised box whichever way the user drags; Top is the
                // smaller world y.
                selectionRect = RectangleF.FromLTRB(Math.Min(mouseX, startPoint.X), Math.Min(mouseY, startPoint.Y),
                    Math.Max(mouseX, startPoint.X), Math.Max(mouseY, startPoint.Y));

                int rectCornerX = 0;
                int rectCornerY = 0;
                int rectLargX = 0;
                int rectAltY = 0;



                // Picks the corner and size from the drag direction. When the pointer shares a row
                // or column with the anchor no case matches, and a zero-size rectangle is drawn.
                if (xZoom < e.X && yZoom < e.Y)
                {

                    rectCornerX = xZoom;
                    rectCornerY = yZoom;
                    rectLargX = e.X - xZoom;
                    rectAltY = e.Y - yZoom;

                }
                else if (xZoom < e.X && yZoom > e.Y)
                {
                    rectCornerX = xZoom;
                    rectCornerY = e.Y;
                    rectLargX = e.X - xZoom;
                    rectAltY = yZoom - e.Y;

                }
                else if (xZoom > e.X && yZoom > e.Y)
                {
                    rectCornerX = e.X;
                    rectCornerY = e.Y;
                    rectLargX = xZoom - e.X;
                    rectAltY = yZoom - e.Y;
                }
                else if (xZoom > e.X && yZoom < e.Y)
                {

                    rectCornerX = e.X;
                    rectCornerY = yZoom;
                    rectLargX = xZoom - e.X;
                    rectAltY = e.Y - yZoom;
                }

                // The old outline's area, one pixel larger because an outline covers its far edge,
                // is repainted now from the bitmap. The new outline is then drawn on the screen
                // surface only, so the next repaint removes it.
                pctbxMappa.Invalidate(new Rectangle(lastX, lastY, lastW + 1, lastH + 1));
                pctbxMappa.Update();
                // CreateGraphics draws on the control itself, not on the map bitmap.
                using (Graphics g = pctbxMappa.CreateGraphics())
                using (HatchBrush tratteggio = new HatchBrush(HatchStyle.Percent50, Color.White))
                using (Pen bordo = new Pen(tratteggio))
                    g.DrawRectangle(bordo, rectCornerX, rectCornerY, rectLargX, rectAltY);
                lastX = rectCornerX;
                lastY = rectCornerY;
                lastW = rectLargX;
                lastH = rectAltY;
            }


            // Draws the zoom rubber band the same way as the selection box, but only after
            // MouseDown has set the anchor.
            if (zoom && xZoom != -1 && yZoom != -1)
            {

                int rectCornerX = 0;
                int rectCornerY = 0;
                int rectLargX = 0;
                int rectAltY = 0;

                if (xZoom < e.X && yZoom < e.Y)
                {

                    rectCornerX = xZoom;
                    rectCornerY = yZoom;
                    rectLargX = e.X - xZoom;
                    rectAltY = e.Y - yZoom;

                }
                else if (xZoom < e.X && yZoom > e.Y)
                {
                    rectCornerX = xZoom;
                    rectCornerY = e.Y;
                    rectLargX = e.X - xZoom;
                    rectAltY = yZoom - e.Y;

                }
                else if (xZoom > e.X && yZoom > e.Y)
                {
                    rectCornerX = e.X;
                    rectCornerY = e.Y;
                    rectLargX = xZoom - e.X;
                    rectAltY = yZoom - e.Y;
                }
                else if (xZoom > e.X && yZoom < e.Y)
                {

                    rectCornerX = e.X;
                    rectCornerY = yZoom;
                    rectLargX = xZoom - e.X;
                    rectAltY = e.Y - yZoom;
                }
                pctbxMappa.Invalidate(new Rectangle(lastX, lastY, lastW + 1, lastH + 1));
                pctbxMappa.Update();
                using (Graphics g = pctbxMappa.CreateGraphics())
                using (HatchBrush tratteggio = new HatchBrush(HatchStyle.Percent50, Color.White))
                using (Pen bordo = new Pen(tratteggio))
                    g.DrawRectangle(bordo, rectCornerX, rectCornerY, rectLargX, rectAltY);
                lastX = rectCornerX;
                lastY = rectCornerY;
                lastW = rectLargX;
                lastH = rectAltY;

            }

            // Only every tenth move shifts the map; a shorter final stretch of a drag is not
            // applied.
            if (pan && xZoom != -1 && yZoom != -1)
            {
                count++;
                if (count < 10)
                {
                    return;
                }
                count = 0;
                // Pixel shift since the last step. Example: at 2 pixels per unit, dragging 20
                // pixels right gives panCol = -20, so xMin and xMax both fall by 10 and the
                // content moves right.
                int panCol = xZoom - e.X;
                int panRow = yZoom - e.Y;

                double cW = pctbxMappa.Width / (xMax - xMin);
                double cH = pctbxMappa.Height / (yMax - yMin);

                double dXMax = panCol / cW;
                double dYMax = panRow / cH;

                xMin += dXMax;
                xMax += dXMax;
                // The y bounds move the opposite way from x because pixel rows grow downward.
                yMax -= dYMax;
                yMin -= dYMax;



                // The new bitmap reuses the old one shifted by the drag; only the uncovered strips
                // are rendered again.
                Image background = new Bitmap(pctbxMappa.Width, pctbxMappa.Height);
                Graphics g = Graphics.FromImage(background);


                int offSetY = 0;
                int offSetX = 0;

                int moveX = 0;
                int moveY = 0;

                // These locals hide the padding fields w and h of the same names; the fields are
                // not changed here.
                int w = pctbxMappa.Width - 2;
                int h = pctbxMappa.Height - 2;

                int backX = 0;
                int backY = 0;



                // Dragging up, with panRow > 0, copies the old image from row panRow to the top
                // and leaves a bottom strip from backY to fill. Dragging down copies it lower by
                // offSetY and leaves a top strip at row 0.
                if (panRow > 0)
                {
                    moveY = panRow;
                    backY = pctbxMappa.Height - panRow - 2;
                }
                else if (panRow < 0)
                {
                    h += panRow;
                    offSetY -= panRow;
                }

                // The same rule on x: dragging left leaves a strip on the right from backX, and
                // dragging right leaves one at column 0.
                if (panCol > 0)
                {
                    moveX = panCol;
                    backX = pctbxMappa.Width - panCol - 2;
                }
                else if (panCol < 0)
                {
                    w += panCol;
                    offSetX -= panCol;
                }

                // Copies the kept part of the old bitmap to its shifted place.
                g.DrawImage(pctbxMappa.Image, offSetX, offSetY, new Rectangle(moveX, moveY, w, h), GraphicsUnit.Pixel);

                // Renders the vertical strip |panCol| pixels wide that the horizontal shift
                // uncovered.
                Disegna(g, new Rectangle(backX, 0, Math.Abs(panCol), pctbxMappa.Height));
                // Renders the horizontal strip |panRow| pixels high, leaving out the width the
                // vertical strip already covers.
                Disegna(g, new Rectangle(offSetX, backY, pctbxMappa.Width - Math.Abs(panCol), Math.Abs(panRow)));

                g.Dispose();


                if (pctbxMappa.Image != null)
                {
                    pctbxMappa.Image.Dispose();
                }



                pctbxMappa.Image = background;


                // The anchor moves to the current pointer, so the next step measures from here.
                xZoom = e.X;
                yZoom = e.Y;

            }

        }


        //Ridefinizione dell'evento MouseUp
        private void pctbxMappa_MouseUp(object sender, MouseEventArgs e)
        {
            // Works on the layer store list itself, so colour changes below reach the layers that
            // Disegna draws.
            List<Layer> layers = LayerManager.Istance.store;


            int layer = 0;

            if (select)
            {
                // Box selection needs a target layer; without one the box is dropped with a
                // warning.
                if (lstvShapeFile.SelectedItems.Count == 0)
                {

                    Util.showWarning(ObleTec.Properties.Resources.NessunLivelloSelezionato);
                    selected = false;
                }
                else
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // Finds the store layer whose name matches the selected list item; the
                        // last match wins, and layer 0 is used when none matches.
                        for (int l = 0; l < layers.Count; l++)
                        {
                            if (lstvShapeFile.SelectedItems[0].Text.Equals(layers[l].Name))
                            {
                                layer = l;
                            }
                        }
                        // A selection in another layer replaces the one kept in selId.
                        if (layers[layer].Name != selLayer)
                            selId.Clear();
                        selLayer = layers[layer].Name;
                        // A raster target becomes selLayer but gets no shapes selected.
                        if (!layers[layer].isRaster)
                        {
                            for (int i = 0; i < layers[layer].shapeobjects.Length; i++)
                            {
                                for (int j = 0; j < layers[layer].shapeobjects[i].NumVertex; j++)
                                {
                                    float x1 = (float)layers[layer].shapeobjects[i].GetX(j);
                                    float y1 = (float)layers[layer].shapeobjects[i].GetY(j);
                                    PointF p1 = new PointF(x1, y1);

                                    // Single-vertex shapes are tested as points; other shapes are
                                    // tested segment by segment between consecutive vertices.
                                    if (layers[layer].shapeobjects[i].NumVertex == 1)
                                    {

                                        bool pointInBox = Geometry.isPointInsideRectangle(selectionRect.Left, selectionRect.Top,
                                        selectionRect.Right, selectionRect.Bottom, p1.X, p1.Y);

                                        if (pointInBox)
                                        {
                                            selId.Add(i);
                                            // The shape turns yellow and stays so until a right
                                            // click in pointer mode resets the colours.
                                            layers[layer].shapeobjects[i].Colore = Color.Yellow;
                                        }
                                    }
                                    else
                                    {
                                        if (j + 1 < layers[layer].shapeobjects[i].NumVertex)
                                        {
                                            float x2 = (float)layers[layer].shapeobjects[i].GetX(j + 1);
                                            float y2 = (float)layers[layer].shapeobjects[i].GetY(j + 1);

                                            bool lineInBox = Geometry.isLineIntersectingRectangle(x1, y1, x2, y2,
                                            selectionRect.Left, selectionRect.Top, selectionRect.Right, selectionRect.Bottom);

                                            if (lineInBox)
                                            {
                                                selId.Add(i);
                                                layers[layer].shapeobjects[i].Colore = Color.Yellow;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Ends the box drag and empties the box for the next selection.
                        selected = false;
                        selectionRect = new RectangleF();
                    }
                    else
                    {
                        // Any other button clears the selection and gives every vector shape its
                        // layer's drawing colour again, which also replaces per-shape class
                        // colours.
                        selId.Clear();
                        for (int s = 0; s < layers.Count; s++)
                        {
                            if (!layers[s].isRaster)
                            {
                                for (int i = 0; i < layers[s].shapeobjects.Length; i++)
                                {
                                    layers[s].shapeobjects[i].Colore = layers[s].ShapeDrawing.DrawingColor;
                                }
                            }
                        }
                    }

                }

                // Repainting the form runs Disegna, which shows the new colours.
                this.Invalidate();

                // Clears the anchor used by MouseMove in every selection case.
                xZoom = yZoom = -1;
            }

            if (zoom)
            {

                if (e.Button == MouseButtons.Left)
                {
                    // Both coordinates must differ, so a plain click or a drag along one axis does
                    // not zoom and only clears the anchor below.
                    if (xZoom != e.X && yZoom != e.Y)
                    {
                        // When yMax equals yMin the handler returns at once, before the anchor is
                        // cleared.
                        if (yMax == yMin)
                        {
                            return;
                        }
                        int offsetX;
                        int offsetY;
                        int rectLargX;
                        int rectAltY;

                        if (xZoom < e.X && yZoom < e.Y)
                        {
                            offsetX = xZoom;
                            offsetY = yZoom;
                            rectLargX = e.X - xZoom;
                            rectAltY = e.Y - yZoom;

                        }
                        else if (xZoom < e.X && yZoom > e.Y)
                        {
                            offsetX = xZoom;
                            offsetY = e.Y;
                            rectLargX = e.X - xZoom;
                            rectAltY = yZoom - e.Y;

                        }
                        else if (xZoom > e.X && yZoom > e.Y)
                        {
                            offsetX = e.X;
                            offsetY = e.Y;
                            rectLargX = xZoom - e.X;
                            rectAltY = yZoom - e.Y;
                        }
                        else
                        {
                            offsetX = e.X;
                            offsetY = yZoom;
                            rectLargX = xZoom - e.X;
                            rectAltY = e.Y - yZoom;
                        }

                        // Turns the pixel box into world bounds, with the top row giving yMax.
                        // Example: box 400x200, extent x 0..200 and y 0..100, drag from (100, 50)
                        // to (300, 150) gives x 50..150 and y 25..75.
                        double dXMin = ReConvertCoordinateX(offsetX);
                        double dXMax = ReConvertCoordinateX(offsetX + rectLargX);
                        double dYMax = ReConvertCoordinateY(offsetY);
                        double dYMin = ReConvertCoordinateY(offsetY + rectAltY);

                        xMin = dXMin;
                        xMax = dXMax;
                        yMax = dYMax;
                        yMin = dYMin;
                        // The padding of the old extent does not apply to the new one.
                        w = h = 0;




                        // In the example the new extent is already 2:1 like the box, so (100 * 0.5
                        // - 50) / 2 = 0 and no padding is added.
                        FixAspectRatio();

                        pctbxMappa.Cursor = Cursors.WaitCursor;

                        Disegna();



                        pctbxMappa.Cursor = zoomCursor;

                    }
                    xZoom = yZoom = -1;
                }
                else if (e.Button == MouseButtons.Right && xZoom == -1 && yZoom == -1)
                {

                    // A right click with no drag widens each side by a quarter of the span, so the
                    // span grows by half; example: x 0..100 becomes -25..125. Both axes grow by
                    // the same factor, so the proportions are kept without a new fit.
                    double offx = (xMax - xMin) / 4;
                    double offy = (yMax - yMin) / 4;

                    xMin = xMin - offx;
                    xMax = xMax + offx;
                    yMin = yMin - offy;
                    yMax = yMax + offy;

                    pctbxMappa.Cursor = Cursors.WaitCursor;

                    Disegna();
                    pctbxMappa.Cursor = zoomCursor;
                }
            }

            if (pan)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Ends the pan: the hand cursor comes back, and the cleared anchor stops
                    // MouseMove from panning further.
                    pctbxMappa.Cursor = handCursor;
                    xZoom = yZoom = -1;
                }
            }

        }
    }
}
