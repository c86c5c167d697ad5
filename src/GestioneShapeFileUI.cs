/*
 * A Windows Forms dialog that adds map layers to the shared LayerManager, either from a shapefile
 * picked on disk or from a PostGIS table read through Npgsql, and lists, restyles and removes the
 * layers already loaded. The constructor subscribes to the manager's change event, and the list
 * view is rebuilt from the manager on each change, so row i always matches manager index i; the
 * edit and delete handlers depend on that. Both insert paths mute change notifications while a
 * layer is built and added, then raise one notification. The PostgreSQL tab only works after the
 * connect button has opened conn, which the query grid, the table combo box and the PostGIS insert
 * all share. A PostGIS insert also widens the main form's map bounds to take in the new layer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MyShapeLib;
using Npgsql;
using NpgsqlTypes;
using System.Data;
using System.Collections.Generic;
using ErthaBase.data;

namespace ObleTec
{
	public class GestioneShapeFileUI : Form
	{
        private IContainer components;
        private ColorDialog colorDialog1;
        private OpenFileDialog openFileDialog1;
        private ProgressBar progressBar1;
        public MainFormUI mainForm;
        public bool pgVis = false;
        /// <summary>
        /// Static flag set to true by btnDrawMap_Click, in place of closing the form, when
        /// MainFormUI.fromOB is true.
        /// </summary>
        public static bool cnStringfromOB = false;
        /// <summary>
        /// Connection string built by button1_Click from the host, port, user, password and
        /// database fields.
        /// </summary>
        public string cnString;
        public Panel panel1;
        private TabControl tabDataSource;
        private TabPage tabShapefile;
        private GroupBox groupBox1;
        private NumericUpDown numSpessoreShape;
        private Label label2;
        private Button cmdAnnulla;
        private Button cmdInserisci;
        private TextBox txtShapeName;
        private Label label4;
        private NumericUpDown numTrasparenzaShape;
        private Label label3;
        private Button btnColoreShape;
        private Button button8;
        private TextBox txtFileName;
        private Label label1;
        public Button btnModifica;
        public ListView lstvShapeFile;
        private ColumnHeader NomeShape;
        private ColumnHeader FileShape;
        private ColumnHeader TipoShape;
        private ColumnHeader RecordShape;
        private ColumnHeader ColoreShape;
        private ColumnHeader TrasparenzaShape;
        private ColumnHeader SpessoreShape;
        public Button btnChiudi;
        public Button btnElimina;
        private TabPage tabPostgreSql;
        private GroupBox gbElab;
        private Button btnDrawMap;
        private CheckBox chbLayersQuery;
        private Button btnClearDg;
        private Button btnQuery;
        private RichTextBox rtbTextQuery;
        public ComboBox cbLayer;
        private Label lbTabella;
        private DataGridView dataGridView1;
        private GroupBox groupBox2;
        private ComboBox cbPort;
        private Label label5;
        private Label label6;
        private Label label7;
        private TextBox tbPwd;
        private Label label8;
        private TextBox tbUsername;
        private ComboBox cbHost;
        private Label label9;
        private TextBox tbDbname;
        private Button llConnetti;
        /// <summary>
        /// Tells button1_Click whether the connect button should connect or disconnect.
        /// </summary>
        private bool connect = false;
        /// <summary>
        /// Replaced by a new connection on each connect; the instance created here is never opened.
        /// </summary>
        public NpgsqlConnection conn = new NpgsqlConnection();
        public GestioneShapeFileUI(MainFormUI mf )
		{
            // The UI culture is set before InitializeComponent because ApplyResources reads
            // CurrentUICulture, so texts and layout load in the chosen language. The tests run in
            // the order it, en, es, fr and the first substring match wins; a setting that matches
            // none leaves the thread's culture as it was.
            if (Convert.ToString(Properties.Settings.Default.Language).Contains("it"))
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("IT");
            else if (Convert.ToString(Properties.Settings.Default.Language).Contains("en"))
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("EN");
            else if (Convert.ToString(Properties.Settings.Default.Language).Contains("es"))
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ES");
            else if (Convert.ToString(Properties.Settings.Default.Language).Contains("fr"))
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("FR");


            // pulisciForm must run after this, since it writes to controls created here.
            InitializeComponent();
            this.mainForm = mf;
            this.pulisciForm();
            LayerManager.Istance.onDataChanged += new LayerManager.OnDataChanged(Istance_onDataChanged);
        }

        /// <summary>
        /// Clears the list and adds one row per layer, in the manager's enumeration order, through
        /// Layer's explicit conversion to ListViewItem.
        /// </summary>
        private void Istance_onDataChanged()
        {
            this.lstvShapeFile.Items.Clear();
            int h = 0;
            foreach (Layer l in LayerManager.Istance)
            {
                h++;
                this.lstvShapeFile.Items.Add((ListViewItem)l);
            }
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Texts, sizes and positions come from the form's resources in the culture chosen in the
        /// constructor. Both numeric boxes allow 0 to 255, so any value written to them must stay
        /// in that range.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GestioneShapeFileUI));
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabDataSource = new System.Windows.Forms.TabControl();
            this.tabShapefile = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numSpessoreShape = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdAnnulla = new System.Windows.Forms.Button();
            this.cmdInserisci = new System.Windows.Forms.Button();
            this.txtShapeName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numTrasparenzaShape = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.btnColoreShape = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnModifica = new System.Windows.Forms.Button();
            this.lstvShapeFile = new System.Windows.Forms.ListView();
            this.NomeShape = new System.Windows.Forms.ColumnHeader();
            this.FileShape = new System.Windows.Forms.ColumnHeader();
            this.TipoShape = new System.Windows.Forms.ColumnHeader();
            this.RecordShape = new System.Windows.Forms.ColumnHeader();
            this.ColoreShape = new System.Windows.Forms.ColumnHeader();
            this.TrasparenzaShape = new System.Windows.Forms.ColumnHeader();
            this.SpessoreShape = new System.Windows.Forms.ColumnHeader();
            this.btnChiudi = new System.Windows.Forms.Button();
            this.btnElimina = new System.Windows.Forms.Button();
            this.tabPostgreSql = new System.Windows.Forms.TabPage();
            this.gbElab = new System.Windows.Forms.GroupBox();
            this.btnDrawMap = new System.Windows.Forms.Button();
            this.chbLayersQuery = new System.Windows.Forms.CheckBox();
            this.btnClearDg = new System.Windows.Forms.Button();
            this.btnQuery = new System.Windows.Forms.Button();
            this.rtbTextQuery = new System.Windows.Forms.RichTextBox();
            this.cbLayer = new System.Windows.Forms.ComboBox();
            this.lbTabella = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.llConnetti = new System.Windows.Forms.Button();
            this.tbDbname = new System.Windows.Forms.TextBox();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbPwd = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.cbHost = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.tabDataSource.SuspendLayout();
            this.tabShapefile.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpessoreShape)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTrasparenzaShape)).BeginInit();
            this.tabPostgreSql.SuspendLayout();
            this.gbElab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tabDataSource);
            this.panel1.Name = "panel1";
            // 
            // tabDataSource
            // 
            this.tabDataSource.Controls.Add(this.tabShapefile);
            this.tabDataSource.Controls.Add(this.tabPostgreSql);
            resources.ApplyResources(this.tabDataSource, "tabDataSource");
            this.tabDataSource.Name = "tabDataSource";
            this.tabDataSource.SelectedIndex = 0;
            // 
            // tabShapefile
            // 
            this.tabShapefile.BackColor = System.Drawing.SystemColors.Control;
            this.tabShapefile.Controls.Add(this.groupBox1);
            this.tabShapefile.Controls.Add(this.btnModifica);
            this.tabShapefile.Controls.Add(this.lstvShapeFile);
            this.tabShapefile.Controls.Add(this.btnChiudi);
            this.tabShapefile.Controls.Add(this.btnElimina);
            resources.ApplyResources(this.tabShapefile, "tabShapefile");
            this.tabShapefile.Name = "tabShapefile";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numSpessoreShape);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmdAnnulla);
            this.groupBox1.Controls.Add(this.cmdInserisci);
            this.groupBox1.Controls.Add(this.txtShapeName);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numTrasparenzaShape);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnColoreShape);
            this.groupBox1.Controls.Add(this.button8);
            this.groupBox1.Controls.Add(this.txtFileName);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // numSpessoreShape
            // 
            resources.ApplyResources(this.numSpessoreShape, "numSpessoreShape");
            this.numSpessoreShape.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numSpessoreShape.Name = "numSpessoreShape";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmdAnnulla
            // 
            resources.ApplyResources(this.cmdAnnulla, "cmdAnnulla");
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
            // 
            // cmdInserisci
            // 
            resources.ApplyResources(this.cmdInserisci, "cmdInserisci");
            this.cmdInserisci.Name = "cmdInserisci";
            this.cmdInserisci.Click += new System.EventHandler(this.cmdInserisci_Click);
            // 
            // txtShapeName
            // 
            resources.ApplyResources(this.txtShapeName, "txtShapeName");
            this.txtShapeName.Name = "txtShapeName";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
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
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnColoreShape
            // 
            this.btnColoreShape.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            resources.ApplyResources(this.btnColoreShape, "btnColoreShape");
            this.btnColoreShape.Name = "btnColoreShape";
            this.btnColoreShape.UseVisualStyleBackColor = false;
            this.btnColoreShape.Click += new System.EventHandler(this.btnColoreShape_Click);
            // 
            // button8
            // 
            resources.ApplyResources(this.button8, "button8");
            this.button8.Name = "button8";
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // txtFileName
            // 
            resources.ApplyResources(this.txtFileName, "txtFileName");
            this.txtFileName.Name = "txtFileName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnModifica
            // 
            resources.ApplyResources(this.btnModifica, "btnModifica");
            this.btnModifica.Name = "btnModifica";
            this.btnModifica.UseVisualStyleBackColor = true;
            this.btnModifica.Click += new System.EventHandler(this.btnModifica_Click);
            // 
            // lstvShapeFile
            // 
            this.lstvShapeFile.AutoArrange = false;
            this.lstvShapeFile.BackColor = System.Drawing.SystemColors.Window;
            this.lstvShapeFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NomeShape,
            this.FileShape,
            this.TipoShape,
            this.RecordShape,
            this.ColoreShape,
            this.TrasparenzaShape,
            this.SpessoreShape});
            this.lstvShapeFile.FullRowSelect = true;
            this.lstvShapeFile.GridLines = true;
            this.lstvShapeFile.HideSelection = false;
            resources.ApplyResources(this.lstvShapeFile, "lstvShapeFile");
            this.lstvShapeFile.MultiSelect = false;
            this.lstvShapeFile.Name = "lstvShapeFile";
            this.lstvShapeFile.UseCompatibleStateImageBehavior = false;
            this.lstvShapeFile.View = System.Windows.Forms.View.Details;
            // 
            // NomeShape
            // 
            resources.ApplyResources(this.NomeShape, "NomeShape");
            // 
            // FileShape
            // 
            resources.ApplyResources(this.FileShape, "FileShape");
            // 
            // TipoShape
            // 
            resources.ApplyResources(this.TipoShape, "TipoShape");
            // 
            // RecordShape
            // 
            resources.ApplyResources(this.RecordShape, "RecordShape");
            // 
            // ColoreShape
            // 
            resources.ApplyResources(this.ColoreShape, "ColoreShape");
            // 
            // TrasparenzaShape
            // 
            resources.ApplyResources(this.TrasparenzaShape, "TrasparenzaShape");
            // 
            // SpessoreShape
            // 
            resources.ApplyResources(this.SpessoreShape, "SpessoreShape");
            // 
            // btnChiudi
            // 
            resources.ApplyResources(this.btnChiudi, "btnChiudi");
            this.btnChiudi.Name = "btnChiudi";
            this.btnChiudi.Click += new System.EventHandler(this.btnChiudi_Click);
            // 
            // btnElimina
            // 
            resources.ApplyResources(this.btnElimina, "btnElimina");
            this.btnElimina.Name = "btnElimina";
            this.btnElimina.Click += new System.EventHandler(this.btnElimina_Click);
            // 
            // tabPostgreSql
            // 
            this.tabPostgreSql.BackColor = System.Drawing.SystemColors.Control;
            this.tabPostgreSql.Controls.Add(this.gbElab);
            this.tabPostgreSql.Controls.Add(this.dataGridView1);
            this.tabPostgreSql.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.tabPostgreSql, "tabPostgreSql");
            this.tabPostgreSql.Name = "tabPostgreSql";
            // 
            // gbElab
            // 
            this.gbElab.Controls.Add(this.btnDrawMap);
            this.gbElab.Controls.Add(this.chbLayersQuery);
            this.gbElab.Controls.Add(this.btnClearDg);
            this.gbElab.Controls.Add(this.btnQuery);
            this.gbElab.Controls.Add(this.rtbTextQuery);
            this.gbElab.Controls.Add(this.cbLayer);
            this.gbElab.Controls.Add(this.lbTabella);
            resources.ApplyResources(this.gbElab, "gbElab");
            this.gbElab.Name = "gbElab";
            this.gbElab.TabStop = false;
            // 
            // btnDrawMap
            // 
            resources.ApplyResources(this.btnDrawMap, "btnDrawMap");
            this.btnDrawMap.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDrawMap.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnDrawMap.Name = "btnDrawMap";
            this.btnDrawMap.UseVisualStyleBackColor = true;
            this.btnDrawMap.Click += new System.EventHandler(this.btnDrawMap_Click);
            // 
            // chbLayersQuery
            // 
            resources.ApplyResources(this.chbLayersQuery, "chbLayersQuery");
            this.chbLayersQuery.Name = "chbLayersQuery";
            this.chbLayersQuery.UseVisualStyleBackColor = true;
            this.chbLayersQuery.CheckedChanged += new System.EventHandler(this.chbLayersQuery_CheckedChanged);
            // 
            // btnClearDg
            // 
            resources.ApplyResources(this.btnClearDg, "btnClearDg");
            this.btnClearDg.Name = "btnClearDg";
            this.btnClearDg.UseVisualStyleBackColor = true;
            this.btnClearDg.Click += new System.EventHandler(this.btnClearDg_Click);
            // 
            // btnQuery
            // 
            resources.ApplyResources(this.btnQuery, "btnQuery");
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // rtbTextQuery
            // 
            resources.ApplyResources(this.rtbTextQuery, "rtbTextQuery");
            this.rtbTextQuery.Name = "rtbTextQuery";
            // 
            // cbLayer
            // 
            this.cbLayer.FormattingEnabled = true;
            resources.ApplyResources(this.cbLayer, "cbLayer");
            this.cbLayer.Name = "cbLayer";
            this.cbLayer.SelectedIndexChanged += new System.EventHandler(this.cbLayer_SelectedIndexChanged);
            // 
            // lbTabella
            // 
            resources.ApplyResources(this.lbTabella, "lbTabella");
            this.lbTabella.Name = "lbTabella";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.llConnetti);
            this.groupBox2.Controls.Add(this.tbDbname);
            this.groupBox2.Controls.Add(this.cbPort);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.tbPwd);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.tbUsername);
            this.groupBox2.Controls.Add(this.cbHost);
            this.groupBox2.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // llConnetti
            // 
            resources.ApplyResources(this.llConnetti, "llConnetti");
            this.llConnetti.Name = "llConnetti";
            this.llConnetti.UseVisualStyleBackColor = true;
            this.llConnetti.Click += new System.EventHandler(this.button1_Click);
            // 
            // tbDbname
            // 
            resources.ApplyResources(this.tbDbname, "tbDbname");
            this.tbDbname.Name = "tbDbname";
            // 
            // cbPort
            // 
            this.cbPort.FormattingEnabled = true;
            this.cbPort.Items.AddRange(new object[] {
            resources.GetString("cbPort.Items")});
            resources.ApplyResources(this.cbPort, "cbPort");
            this.cbPort.Name = "cbPort";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbPwd
            // 
            resources.ApplyResources(this.tbPwd, "tbPwd");
            this.tbPwd.Name = "tbPwd";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tbUsername
            // 
            resources.ApplyResources(this.tbUsername, "tbUsername");
            this.tbUsername.Name = "tbUsername";
            // 
            // cbHost
            // 
            this.cbHost.FormattingEnabled = true;
            this.cbHost.Items.AddRange(new object[] {
            resources.GetString("cbHost.Items")});
            resources.ApplyResources(this.cbHost, "cbHost");
            this.cbHost.Name = "cbHost";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // GestioneShapeFileUI
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.progressBar1);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GestioneShapeFileUI";
            this.Load += new System.EventHandler(this.GestioneShapeFileUI_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GestioneShapeFileUI_FormClosed);
            this.panel1.ResumeLayout(false);
            this.tabDataSource.ResumeLayout(false);
            this.tabShapefile.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpessoreShape)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTrasparenzaShape)).EndInit();
            this.tabPostgreSql.ResumeLayout(false);
            this.gbElab.ResumeLayout(false);
            this.gbElab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Runs after a delete. When no layers remain, it puts the four bounds back to 0, the state
        /// InserisciDaPostgreSQL treats as an empty map, and drops the rendered picture.
        /// </summary>
        private void ControllaMappa()
        {
            if (LayerManager.Istance.Count == 0)
            {
                mainForm.xMax = 0d;
                mainForm.xMin = 0d;
                mainForm.yMax = 0d;
                mainForm.yMin = 0d;
                if (mainForm.pctbxMappa.Image != null)
                {
                    // The image is disposed before the reference is cleared, so its bitmap
                    // resources are released straight away instead of waiting for the garbage
                    // collector.
                    mainForm.pctbxMappa.Image.Dispose();
                    mainForm.pctbxMappa.Image = null;
                }
            }
        }

        /// <summary>
        /// Maps a geometry_columns type string to the numeric code passed to Layer.LoadfromPG.
        /// Plain types give 0 to 6 and M types give 2000 plus the plain code, so "LINESTRINGM"
        /// gives 2002. The match is exact and case-sensitive. Any other string, such as "GEOMETRY",
        /// throws ShapeLibException, which the caller's catch shows before any layer is added.
        /// </summary>
        private int GeomTypeInt(string geom)
        {
            switch (geom)
            {
                case "NULLSHAPE":
                    {
                        return 0;
                    }
                case "POINT":
                    {
                        return 1;
                    }
                case "LINESTRING":
                    {
                        return 2;
                    }
                case "POLYGON":
                    {
                        return 3;
                    }
                case "MULTIPOINT":
                    {
                        return 4;
                    }
                case "MULTILINESTRING":
                    {
                        return 5;
                    }
                case "MULTIPOLYGON":
                    {
                        return 6;
                    }
                case "POINTM":
                    {
                        return 2001;
                    }
                case "LINESTRINGM":
                    {
                        return 2002;
                    }
                case "POLYGONM":
                    {
                        return 2003;
                    }
                case "MULTIPOINTM":
                    {
                        return 2004;
                    }
                case "MULTILINESTRINGM":
                    {
                        return 2005;
                    }
                case "MULTIPOLYGONM":
                    {
                        return 2006;
                    }
                default:
                    {
                        throw new ShapeLibException("Tipo di shape (" + geom + ") non supportato");
                    }
            }
        }

        /// <summary>
        /// Quotes a PostgreSQL identifier, since table and column names can't be sent as
        /// parameters. Embedded quotes are doubled, so my"tab becomes "my""tab". A quoted name is
        /// matched case-sensitively.
        /// </summary>
        private static string QuotaIdentificatore(string nome)
        {
            return "\"" + nome.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Needs conn to be open and cbLayer.Text to hold a table name. It reads the table's
        /// geometry column and type, fetches every geometry as EWKB and the coordinate dimension,
        /// builds the layer with LoadfromPG, adds it, and widens the main form's bounds. Any
        /// failure is shown in a message box, not rethrown.
        /// </summary>
        public void InserisciDaPostgreSQL()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Change notifications are muted while the layer is built and added, then raised
                // once at the end. On an exception the catch block turns them back on.
                LayerManager.Istance.FireChanged = false;

                // Name is "PG_" plus the upper-cased table name, so table roads gives PG_ROADS.
                // Width, transparency and color come from Configurazione defaults, not from the
                // shapefile tab's controls.
                Layer n_Shape = new Layer("PG_"+ cbLayer.Text.ToUpper(), "PostgreSQL", Configurazione.SpessoreShape, Configurazione.TrasparenzaShape, Color.FromArgb(Configurazione.ColoreShape), true, false);

                // Geometria
                string gsql = "SELECT f_geometry_column,type from geometry_columns where f_table_name = @tabella";

                NpgsqlCommand cmdg = new NpgsqlCommand(gsql, conn);
                // The table name is sent as a parameter and compared exactly with f_table_name.
                cmdg.Parameters.AddWithValue("@tabella", cbLayer.Text);
                string geomcol = null;
                string typegeom = null;
                using (NpgsqlDataReader geomreader = cmdg.ExecuteReader())
                {
                    // Only the first row is read, so for a table registered with several geometry
                    // columns, the first one returned is used.
                    geomreader.Read();
                    geomcol = geomreader[0].ToString();
                    typegeom = geomreader[1].ToString();
                }
                // The same command object is reused for the next two queries, which carry no
                // parameters.
                cmdg.Parameters.Clear();

                // ST_AsEWKB returns extended WKB, which also carries the SRID, for each row.
                cmdg.CommandText = "select ST_ASEWKB(" + QuotaIdentificatore(geomcol) + ") from " + QuotaIdentificatore(cbLayer.Text);
                // Mapped before any geometry is fetched, so an unsupported type stops the insert
                // here.
                int shapeType = GeomTypeInt(typegeom);


                // Controllo dimensione

                List<byte[]> listaWKBGeom = new List<byte[]>();

                using (NpgsqlDataReader reader = cmdg.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        // Every column of each row is taken as byte[], which holds because the
                        // query selects exactly one EWKB column. A NULL geometry is added as null,
                        // so each row keeps its place.
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            listaWKBGeom.Add(reader[i] as byte[]);
                        }

                    }

                }

                cmdg.CommandText = "SELECT ST_CoordDim(" + QuotaIdentificatore(geomcol) + ") from " + QuotaIdentificatore(cbLayer.Text);
                int shapeDimension;
                using (NpgsqlDataReader reader = cmdg.ExecuteReader())
                {
                    // Only the first coordinate dimension that is not NULL is read and applied to
                    // the whole layer, so the table is assumed to hold a single dimension. A table
                    // with no geometry counts as 2D.
                    shapeDimension = 2;
                    while (reader.Read())
                    {
                        if (reader.IsDBNull(0)) continue;
                        // ST_CoordDim gives 2 for XY, 3 for XYZ or XYM and 4 for XYZM.
                        shapeDimension = Convert.ToInt16(reader[0]);
                        break;
                    }

                }

                // Receives the open connection, the table name, the EWKB list in row order, the
                // type code and the dimension.
                n_Shape.LoadfromPG(true, conn,cbLayer.Text , listaWKBGeom, shapeType, shapeDimension);
                // Added while FireChanged is false, so the list view is not rebuilt yet.
                LayerManager.Istance.Add(n_Shape);

                // Only the empty map, with all four bounds 0, counts as unset and takes the layer's
                // bounds outright; otherwise a bound of 0 is compared as any other.
                bool vuota = mainForm.MappaVuota;
                // MappaVuota is read once before any bound is written, so setting xMax first can't
                // change the later tests. Example: a map spanning x 0..100 and a layer spanning
                // 50..200 give xMax 200 while xMin stays 0.
                if (vuota)
                {
                    mainForm.xMax = n_Shape.XMax;
                }
                else if (mainForm.xMax < n_Shape.XMax)
                {
                    mainForm.xMax = n_Shape.XMax;
                }
                if (vuota)
                {
                    mainForm.yMax = n_Shape.YMax;
                }
                else if (mainForm.yMax < n_Shape.YMax)
                {
                    mainForm.yMax = n_Shape.YMax;
                }
                if (vuota)
                {
                    mainForm.xMin = n_Shape.XMin;
                }
                else if (mainForm.xMin > n_Shape.XMin)
                {
                    mainForm.xMin = n_Shape.XMin;
                }
                if (vuota)
                {
                    mainForm.yMin = n_Shape.YMin;
                }
                else if (mainForm.yMin > n_Shape.YMin)
                {
                    mainForm.yMin = n_Shape.YMin;
                }
                // Runs only after all four bounds are final.
                mainForm.FixAspectRatio();
                ListViewItem n_item = (ListViewItem)n_Shape;
                pulisciForm();
                // Notifications are turned back on and raised once, so the list view is rebuilt a
                // single time with the new layer.
                LayerManager.Istance.FireChanged = true;
                LayerManager.Istance.DataChanged();
            }
            catch (Exception ex)
            {
                // Notifications are turned back on so later changes refresh the list again.
                LayerManager.Istance.FireChanged = true;
                MessageBox.Show(this, ex.Message + " " + Properties.Resources.DaQui);
            }
            // Outside the try, so the cursor is restored on success and on failure.
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Clears the shapefile fields, resets the style controls to the Configurazione defaults
        /// and zeroes the progress bar. Setting Value throws if a default is outside 0..255.
        /// </summary>
        private void pulisciForm()
        {
            txtFileName.Text = "";
            txtShapeName.Text = "";
            btnColoreShape.BackColor = Color.FromArgb(Configurazione.ColoreShape);
            numTrasparenzaShape.Value = Configurazione.TrasparenzaShape;
            numSpessoreShape.Value = Configurazione.SpessoreShape;
            progressBar1.Value = 0;
        }

		private void GestioneShapeFileUI_Load(object sender, EventArgs e)
		{
			this.InizializzaControlli();
		}


        /// <summary>
        /// Runs on Load. It points the file dialog at the configured shapefile directory and
        /// applies the same style defaults as pulisciForm.
        /// </summary>
        private void InizializzaControlli()
        {
            openFileDialog1.InitialDirectory = Configurazione.DirectoryShape;

            btnColoreShape.BackColor = Color.FromArgb(Configurazione.ColoreShape);
            numTrasparenzaShape.Value = Configurazione.TrasparenzaShape;
            numSpessoreShape.Value = Configurazione.SpessoreShape;
        }

        /// <summary>
        /// Lets other code add a shapefile layer as a user would: it fills the fields, runs the
        /// insert handler, then the cancel handler. Errors surface as the insert handler's message
        /// box, not as exceptions. The cancel call also clears the fields after a failed insert,
        /// where pulisciForm would not have run.
        /// </summary>
        public void inserisciShape(string nomeShape, string fileShape, Color coloreShape, int trasparenzaShape,
                                    int spessoreShape)
        {
            txtShapeName.Text = nomeShape;
            txtFileName.Text = fileShape;
            btnColoreShape.BackColor = coloreShape;
            numTrasparenzaShape.Value = trasparenzaShape;
            numSpessoreShape.Value = spessoreShape;
            cmdInserisci_Click(cmdInserisci, null);
            cmdAnnulla_Click(cmdAnnulla, null);
        }


        // POSTGIS        

        public DataTable DataTableLayers(string sql)
        {
            // Runs any SQL on conn and returns the first result table. On error it shows the
            // exception and returns an empty DataTable, so callers get zero rows instead of an
            // exception. A statement with no result set leaves the DataSet without tables, so
            // Tables[0] throws and the same empty table is returned.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            try
            {
                NpgsqlDataAdapter da = new NpgsqlDataAdapter(sql, conn);
                ds.Reset();
                da.Fill(ds);
                dt = ds.Tables[0];
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "Errore", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            return dt;
        }

        /// <summary>
        /// Enables or disables the PostGIS query controls together. Each call also clears the table
        /// name and the query text.
        /// </summary>
        private void ChangeState(bool state)
        {
            this.cbLayer.Text = null;
            this.rtbTextQuery.Text = null;
            this.rtbTextQuery.Enabled = state;
            this.btnQuery.Enabled = state;
            this.btnDrawMap.Enabled = state;
            this.lbTabella.Enabled = state;
            this.cbLayer.Enabled = state;
            this.chbLayersQuery.Enabled = state;

        }

        

		/// <summary>
		/// Resets the connection UI and closes an open connection. The connect flag is cleared, so
		/// the first Connetti after reopening connects.
		/// </summary>
		private void GestioneShapeFileUI_FormClosed(object sender, FormClosedEventArgs e)
		{

            llConnetti.Text = "Connetti";
            connect = false;
            this.ChangeState(false);


            // Close is called only on an open connection, so closing the form with no connection
            // does nothing here.
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }

            this.cbLayer.Text = null;
            this.tbDbname.Text = null;
            this.tbUsername.Text = null;
            this.tbPwd.Text = null;
		}

        /// <summary>
        /// The query text runs as typed. On error the grid gets the empty table from
        /// DataTableLayers.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            string sql1 = rtbTextQuery.Text;
            dataGridView1.DataSource = DataTableLayers(sql1);

        }

        private void llConnetti_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
        }

        private void btnClearDg_Click(object sender, EventArgs e)
        {
            dataGridView1.DataSource = null;
        }

        /// <summary>
        /// Needs a table name. After the insert, whether or not it succeeded, the form closes
        /// unless MainFormUI.fromOB is true. Closing fires FormClosed, which closes the connection.
        /// </summary>
        private void btnDrawMap_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.cbLayer.Text))
            {
                this.InserisciDaPostgreSQL();
                if (MainFormUI.fromOB == false)
                {
                    Close();
                }

                else
                    cnStringfromOB = true;
            }
            else
                System.Windows.Forms.MessageBox.Show("Layer non selezionato", "Errore", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Builds a preview query on the fixed column the_geom. Unlike InserisciDaPostgreSQL, it
        /// does not look the geometry column up.
        /// </summary>
        private void chbLayersQuery_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbLayersQuery.Checked)
            {
                this.rtbTextQuery.Text = "SELECT AsText(the_geom) AS Layer FROM " + this.cbLayer.Text;
            }
            else
            {
                this.rtbTextQuery.Clear();
            }
        }

        /// <summary>
        /// Choosing a table enables drawing and rebuilds the preview query for that table when the
        /// box is checked.
        /// </summary>
        private void cbLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnDrawMap.Enabled = true;
            this.rtbTextQuery.Clear();
            if (this.chbLayersQuery.Checked)
                this.rtbTextQuery.Text = "SELECT AsText(the_geom) AS Layer FROM " + this.cbLayer.Text;

        }

        /// <summary>
        /// The layer name defaults to the upper-cased file name without its extension, so roads.shp
        /// gives ROADS.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.txtFileName.Text = openFileDialog1.FileName;
                this.txtShapeName.Text = System.IO.Path.GetFileNameWithoutExtension(openFileDialog1.FileName).ToUpper();
            }
        }

        

        /// <summary>
        /// Builds a layer from the file and the style controls. Load(true) reads the file, and the
        /// layer is added with notifications muted, the same pattern as the PostGIS insert. On
        /// failure notifications are turned back on and the error is shown.
        /// </summary>
        private void cmdInserisci_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                LayerManager.Istance.FireChanged = false;

                // The decimal values from the numeric boxes, 0 to 255, are cast to int.
                Layer n_Shape = new Layer(txtShapeName.Text, txtFileName.Text, (int)numSpessoreShape.Value, (int)numTrasparenzaShape.Value, btnColoreShape.BackColor, true, false);
                n_Shape.Load(true);
                LayerManager.Istance.Add(n_Shape);
                pulisciForm();
                LayerManager.Istance.FireChanged = true;
                LayerManager.Istance.DataChanged();
            }
            catch (Exception ex)
            {
                LayerManager.Istance.FireChanged = true;
                MessageBox.Show(this, ex.Message + " " + Properties.Resources.DaQui);
            }
            Cursor = Cursors.Default;
            
        }

        private void cmdAnnulla_Click(object sender, EventArgs e)
        {
            pulisciForm();
        }

        /// <summary>
        /// The list row index is used as the manager index, which holds because the list is rebuilt
        /// in manager order. The layer's ShapeDrawing is wrapped in a new ShapeDrawingProperty and
        /// written back only when the dialog returns OK.
        /// </summary>
        private void btnModifica_Click(object sender, EventArgs e)
        {
            if (lstvShapeFile.SelectedItems.Count > 0)
            {
                int index = lstvShapeFile.SelectedItems[0].Index;
                GestioneShapeFileModificaUI n_gsfm = new GestioneShapeFileModificaUI();
                ShapeDrawingProperty sd = new ShapeDrawingProperty(LayerManager.Istance[index].ShapeDrawing);
                n_gsfm.ShapeDrawing = sd;
                if (n_gsfm.ShowDialog() == DialogResult.OK)
                {
                    sd = n_gsfm.ShapeDrawing;
                    LayerManager.Istance[index].ShapeDrawing = sd;
                }
            }
        }

        private void btnChiudi_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnColoreShape_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                btnColoreShape.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Removes the selected layer after a yes to the confirmation. ControllaMappa runs whatever
        /// was chosen, but it only acts when no layers remain.
        /// </summary>
        private void btnElimina_Click(object sender, EventArgs e)
        {
            if (lstvShapeFile.SelectedItems.Count > 0)
            {
                int index = lstvShapeFile.SelectedIndices[0];
                string name = LayerManager.Istance[index].Name;
                if (Util.showQuestion(Properties.Resources.RimuovereLaForma + " " + name + " " + Properties.Resources.DallaMappa + "?") == DialogResult.Yes)
                {
                    LayerManager.Istance.RemoveAt(index);
                }
            }
            ControllaMappa();

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggles the connection. When not connected it builds cnString from the fields, opens a
        /// new connection, enables the query controls and fills the table combo box from
        /// geometry_columns. Otherwise it closes and disables them.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (!connect)
            {
                try
                {
                    // testo connessione
                    cnString = String.Format("Server={0};Port={1};User Id={2};Password={3};Database={4};",
                     this.cbHost.Text, this.cbPort.Text, this.tbUsername.Text, this.tbPwd.Text, this.tbDbname.Text);

                    conn = new NpgsqlConnection(cnString);
                    conn.Open();
                    // Set only after Open succeeds, so a failed connect leaves the toggle ready to
                    // try again.
                    connect = true;
                    this.llConnetti.Text = "Disconnetti";
                    this.ChangeState(true);
                    // query per caricare combobox

                    string sql = "select f_table_name from geometry_columns";

                    DataTable dt = DataTableLayers(sql);
                    cbLayer.Items.Clear();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A table with several geometry columns appears once per column.
                        this.cbLayer.Items.Add(dt.Rows[i][0]);
                    }

                }

                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.ToString(), "Errore", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }

            else
            {
                // The connection object is kept, but the next connect replaces it.
                conn.Close();
                llConnetti.Text = "Connetti";
                connect = false;
                this.ChangeState(false);
            }
        }
    }


}
