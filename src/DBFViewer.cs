/*
 * Shows the contents of a data file in a read-only grid inside a modal dialog. ViewFile builds the
 * form. The constructor sets the UI culture from the Language setting, then runs
 * InitializeComponent, then stores the file name and the layer name. The Load event calls
 * LoadData. LoadData imports the file into an SQLite helper under the layer name, binds the
 * returned table to the grid and shows a record count.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ErthaBase.utility;
using MyShapeLib;

namespace ObleTec
{
    public class DBFViewer : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblNomeLayer;
        private System.Windows.Forms.Label lblDatiLayer;
        private System.Windows.Forms.Label lblNumeroRecord;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView gridDati;
        private Button btnFormSelezione;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBFViewer));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblNomeLayer = new System.Windows.Forms.Label();
            this.lblDatiLayer = new System.Windows.Forms.Label();
            this.lblNumeroRecord = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.gridDati = new System.Windows.Forms.DataGridView();
            this.btnFormSelezione = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridDati)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblNomeLayer
            // 
            resources.ApplyResources(this.lblNomeLayer, "lblNomeLayer");
            this.lblNomeLayer.ForeColor = System.Drawing.Color.Blue;
            this.lblNomeLayer.Name = "lblNomeLayer";
            // 
            // lblDatiLayer
            // 
            resources.ApplyResources(this.lblDatiLayer, "lblDatiLayer");
            this.lblDatiLayer.ForeColor = System.Drawing.Color.Blue;
            this.lblDatiLayer.Name = "lblDatiLayer";
            // 
            // lblNumeroRecord
            // 
            resources.ApplyResources(this.lblNumeroRecord, "lblNumeroRecord");
            this.lblNumeroRecord.ForeColor = System.Drawing.Color.Blue;
            this.lblNumeroRecord.Name = "lblNumeroRecord";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // gridDati
            // 
            this.gridDati.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.gridDati, "gridDati");
            this.gridDati.Name = "gridDati";
            this.gridDati.ReadOnly = true;
            // 
            // btnFormSelezione
            // 
            resources.ApplyResources(this.btnFormSelezione, "btnFormSelezione");
            this.btnFormSelezione.Name = "btnFormSelezione";
            this.btnFormSelezione.UseVisualStyleBackColor = true;
            this.btnFormSelezione.Click += new System.EventHandler(this.btnFormSelezione_Click);
            // 
            // DBFViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnFormSelezione);
            this.Controls.Add(this.gridDati);
            this.Controls.Add(this.lblNumeroRecord);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblDatiLayer);
            this.Controls.Add(this.lblNomeLayer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MinimizeBox = false;
            this.Name = "DBFViewer";
            this.Load += new System.EventHandler(this.DBFViewer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDati)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        String FileName = "";

        private SQLite data = new SQLite();
        /// <summary>
        /// Visualizza il file DBF
        /// </summary>
        public static void ViewFile(string nomeLayer, string nomeFile)
        {
            DBFViewer viewer = new DBFViewer(nomeLayer, nomeFile);
            // ShowDialog blocks until the user closes the dialog; a form shown modally is not
            // disposed on close, so it is disposed explicitly here.
            viewer.ShowDialog();
            viewer.Dispose();
        }

        private DBFViewer(string nomeLayer, string nomeFile)
        {
            
            // The culture must be set before InitializeComponent, because ApplyResources loads the
            // localized texts and layout for the current UI culture. The tests use Contains and
            // run in order, so the first code found anywhere in the setting wins. A setting with
            // none of the four codes leaves the thread's culture unchanged.
            if (Convert.ToString(Properties.Settings.Default.Language).Contains("it"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("IT");
            }
            else if (Convert.ToString(Properties.Settings.Default.Language).Contains("en"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("EN");
            }
            else if (Convert.ToString(Properties.Settings.Default.Language).Contains("es"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ES");
            }
            else if (Convert.ToString(Properties.Settings.Default.Language).Contains("fr"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("FR");
            }

            InitializeComponent();

            // Grid values are formatted with en-US conventions, such as a decimal point, whatever
            // UI culture was chosen above.
            gridDati.DefaultCellStyle.FormatProvider = new System.Globalization.CultureInfo("en-US");
            FileName = nomeFile;
            lblNomeLayer.Text = nomeLayer;
            lblDatiLayer.Text = nomeFile;
        }

        private void DBFViewer_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Metodo che caricae visualizza i dati di un dbf
        /// </summary>
        private void LoadData()
        {
            // With an empty file name nothing is imported and the grid stays empty.
            if (FileName != "")
            {
                try
                {
                    data.importTable(lblNomeLayer.Text, FileName);
                    // The table is fetched by the same layer label text that was used as its name
                    // in importTable.
                    gridDati.DataSource = (data.returnTable(lblNomeLayer.Text));
                    int num = int.Parse(gridDati.Rows.Count.ToString());
                    // The shown count is the grid's row count minus one; for example, 11 grid rows
                    // display 10.
                    num--;
                    lblNumeroRecord.Text = num.ToString();
                }
                catch (Exception ex)
                {
                    // Any failure in importing or binding is reported as a message, and the dialog
                    // stays open.
                    MessageBox.Show(ex.Message);
                }
                // The cursor is reset after both success and failure.
                this.Cursor = Cursors.Default;
            }
        }

        private void btnFormSelezione_Click(object sender, EventArgs e)
        {
            new FrmCreazioneQuery("");
        }
    }
}
