/*
 * Dialog for adding image files as layers to the shared LayerManager and for removing them. The
 * constructor sets the UI culture, clears the inputs and subscribes to the manager's change event.
 * Load points the file dialog at the configured shape directory and requests a change
 * notification, so the list shows the existing layers. Each notification rebuilds the list from
 * the manager in its order, which keeps list indices equal to manager indices. Removal depends on
 * that match. Closing the form drops the subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ErthaBase.data;
using ObleTec.Properties;
using System.IO;

namespace ObleTec
{
    public class GestioneRasterFileUI : Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ColumnHeader FileRaster;
        private System.Windows.Forms.ColumnHeader TipoRaster;
        private System.Windows.Forms.Button btnElimina;
        private System.Windows.Forms.Button btnChiudi;
        private System.Windows.Forms.ColumnHeader NomeRaster;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtRasterName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button cmdInserisci;
        private System.Windows.Forms.Button sfoglia;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label label1;
        private Button cmdAnnulla;
        private OpenFileDialog openFileRaster;

        private ListView lstvShapeFile;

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
            this.lstvShapeFile = new System.Windows.Forms.ListView();
            this.NomeRaster = new System.Windows.Forms.ColumnHeader();
            this.FileRaster = new System.Windows.Forms.ColumnHeader();
            this.TipoRaster = new System.Windows.Forms.ColumnHeader();
            this.btnElimina = new System.Windows.Forms.Button();
            this.btnChiudi = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.sfoglia = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdInserisci = new System.Windows.Forms.Button();
            this.txtRasterName = new System.Windows.Forms.TextBox();
            this.cmdAnnulla = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.openFileRaster = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstvShapeFile
            // 
            this.lstvShapeFile.AutoArrange = false;
            this.lstvShapeFile.BackColor = System.Drawing.SystemColors.Window;
            this.lstvShapeFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NomeRaster,
            this.FileRaster,
            this.TipoRaster});
            this.lstvShapeFile.FullRowSelect = true;
            this.lstvShapeFile.GridLines = true;
            this.lstvShapeFile.HideSelection = false;
            this.lstvShapeFile.Location = new System.Drawing.Point(8, 120);
            this.lstvShapeFile.MultiSelect = false;
            this.lstvShapeFile.Name = "lstvShapeFile";
            this.lstvShapeFile.Size = new System.Drawing.Size(499, 201);
            this.lstvShapeFile.TabIndex = 5;
            this.lstvShapeFile.UseCompatibleStateImageBehavior = false;
            this.lstvShapeFile.View = System.Windows.Forms.View.Details;
            // 
            // NomeRaster
            // 
            this.NomeRaster.Text = "Nome Layer";
            this.NomeRaster.Width = 194;
            // 
            // FileRaster
            // 
            this.FileRaster.Text = "Nome File";
            this.FileRaster.Width = 85;
            // 
            // TipoRaster
            // 
            this.TipoRaster.Text = "Tipo";
            // 
            // btnElimina
            // 
            this.btnElimina.Location = new System.Drawing.Point(351, 331);
            this.btnElimina.Name = "btnElimina";
            this.btnElimina.Size = new System.Drawing.Size(75, 23);
            this.btnElimina.TabIndex = 4;
            this.btnElimina.Text = "Elimina";
            this.btnElimina.Click += new System.EventHandler(this.btnElimina_Click);
            // 
            // btnChiudi
            // 
            this.btnChiudi.Location = new System.Drawing.Point(432, 331);
            this.btnChiudi.Name = "btnChiudi";
            this.btnChiudi.Size = new System.Drawing.Size(75, 23);
            this.btnChiudi.TabIndex = 3;
            this.btnChiudi.Text = "Chiudi";
            this.btnChiudi.Click += new System.EventHandler(this.btnChiudi_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.sfoglia);
            this.groupBox1.Controls.Add(this.txtFileName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmdInserisci);
            this.groupBox1.Controls.Add(this.txtRasterName);
            this.groupBox1.Controls.Add(this.cmdAnnulla);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(499, 95);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Inserimento File Raster";
            // 
            // sfoglia
            // 
            this.sfoglia.Location = new System.Drawing.Point(246, 35);
            this.sfoglia.Name = "sfoglia";
            this.sfoglia.Size = new System.Drawing.Size(24, 20);
            this.sfoglia.TabIndex = 9;
            this.sfoglia.Text = "...";
            this.sfoglia.Click += new System.EventHandler(this.sfoglia_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(6, 35);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(240, 20);
            this.txtFileName.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "Nome File:";
            // 
            // cmdInserisci
            // 
            this.cmdInserisci.Location = new System.Drawing.Point(332, 61);
            this.cmdInserisci.Name = "cmdInserisci";
            this.cmdInserisci.Size = new System.Drawing.Size(75, 23);
            this.cmdInserisci.TabIndex = 3;
            this.cmdInserisci.Text = "Inserisci";
            this.cmdInserisci.Click += new System.EventHandler(this.cmdInserisci_Click);
            // 
            // txtRasterName
            // 
            this.txtRasterName.Location = new System.Drawing.Point(288, 35);
            this.txtRasterName.Name = "txtRasterName";
            this.txtRasterName.Size = new System.Drawing.Size(200, 20);
            this.txtRasterName.TabIndex = 4;
            // 
            // cmdAnnulla
            // 
            this.cmdAnnulla.Location = new System.Drawing.Point(413, 61);
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.Size = new System.Drawing.Size(75, 23);
            this.cmdAnnulla.TabIndex = 2;
            this.cmdAnnulla.Text = "Annulla";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(285, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 16);
            this.label4.TabIndex = 5;
            this.label4.Text = "Nome Immagine:";
            // 
            // openFileRaster
            // 
            this.openFileRaster.Filter = "Image Files (*.bmp, *.jpg, *.gif, *.png, *.tif, *.tiff)|*.BMP;*.JPG;*.GIF;*.png;*" +
    ".tif;*.tiff";
            this.openFileRaster.Title = "Apri immagine raster";
            // 
            // GestioneRasterFileUI
            // 
            this.ClientSize = new System.Drawing.Size(515, 362);
            this.Controls.Add(this.btnChiudi);
            this.Controls.Add(this.btnElimina);
            this.Controls.Add(this.lstvShapeFile);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GestioneRasterFileUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestione Raster";
            this.Load += new System.EventHandler(this.GestioneRasterFileUI_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GestioneRasterFileUI_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        public GestioneRasterFileUI()
        {
            
            // Localized strings, such as the removal question, are looked up later in the thread's
            // UI culture chosen here. A setting with none of the four codes leaves that culture
            // unchanged.
            if (Convert.ToString(Settings.Default.Language).Contains("it"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("IT");
            }
            else if (Convert.ToString(Settings.Default.Language).Contains("en"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("EN");
            }
            else if(Convert.ToString(Settings.Default.Language).Contains("es"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ES");
            }
            else if (Convert.ToString(Settings.Default.Language).Contains("fr"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("FR");
            }
            InitializeComponent();
            pulisciForm();
            // The list view is rebuilt on every change raised by the shared LayerManager, not only
            // on changes made from this form, until the form is closed.
            LayerManager.Istance.onDataChanged += new LayerManager.OnDataChanged(Istance_onDataChanged);
        }

        private void GestioneRasterFileUI_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A new delegate for the same method and target compares equal to the one added in the
            // constructor, so this removes it. Without it, the shared manager would keep calling
            // into the closed form.
            LayerManager.Istance.onDataChanged -= new LayerManager.OnDataChanged(Istance_onDataChanged);
        }

        private void pulisciForm()
        {
            txtFileName.Text = "";
            txtRasterName.Text = "";
        }

        private void GestioneRasterFileUI_Load(object sender, EventArgs e)
        {
            InizializzaControlli();
        }

        private void InizializzaControlli()
        {
            //imposto la directory dove vado ad aprire i raster
            openFileRaster.InitialDirectory = Configurazione.DirectoryShape;

            // Turns FireChanged on and then calls DataChanged, the same order used after an
            // insert; here it fills the list when the form opens.
            LayerManager.Istance.FireChanged = true;
            LayerManager.Istance.DataChanged();
        }

        private void Istance_onDataChanged()
        {
            // The list is cleared first, so row i always shows layer i of the manager.
            lstvShapeFile.Items.Clear();

            foreach (Layer shape in LayerManager.Istance)
            {
                lstvShapeFile.Items.Add(shape);
            }
        }

        private void sfoglia_Click(object sender, EventArgs e)
        {
            // The fields change only if the user confirms the dialog. The layer name is proposed
            // as the file name without extension, in upper case; for example, ortho.tif gives
            // ORTHO.
            if(openFileRaster.ShowDialog(this) == DialogResult.OK)
            {
                txtFileName.Text = this.openFileRaster.FileName;
                txtRasterName.Text = Path.GetFileNameWithoutExtension(this.openFileRaster.FileName).ToUpper();
            }

        }

        private void cmdInserisci_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Notifications are off while the layer is built, loaded and added, then turned
                // back on and raised once.
                LayerManager.Istance.FireChanged = false;

                Layer layer = new Layer(txtRasterName.Text, txtFileName.Text, true, true);
                layer.Load(true);
                LayerManager.Istance.Add(layer);

                pulisciForm();

                LayerManager.Istance.FireChanged = true;
                LayerManager.Istance.DataChanged();
            }
            catch (Exception ex)
            {
                // On failure the flag is restored, so later changes notify again, but no
                // notification is raised and the inputs are kept.
                LayerManager.Istance.FireChanged = true;
                MessageBox.Show(this,ex.Message);
            }
            // The cursor is reset on both paths.
            this.Cursor = Cursors.Default;
        }

        private void cmdAnnulla_Click(object sender, EventArgs e)
        {
            pulisciForm();
        }

        private void btnElimina_Click(object sender, EventArgs e)
        {
            // With no selection nothing is asked or removed, but the map check below still runs.
            if (lstvShapeFile.SelectedItems.Count > 0)
            {
                // The selected list index is used directly as the manager index; this is valid
                // only because the list is rebuilt in manager order.
                int index = lstvShapeFile.SelectedIndices[0];
                string shape = LayerManager.Istance[index].Name;
                if (Util.showQuestion(Resources.RimuovereLaForma + " " + shape + " " + Resources.DallaMappa + "?") == DialogResult.Yes)
                {
                    LayerManager.Istance.RemoveAt(index);
                }
            }
            ControllaMappa();
        }

        private void ControllaMappa()
        {
            // When the last layer is gone, the main form's extents are reset to zero and its map
            // image is released. This requires the dialog to have been shown with a MainFormUI as
            // its Owner.
            if (LayerManager.Istance.Count == 0)
            {
                MainFormUI mainForm = (MainFormUI)this.Owner;
                mainForm.xMax = 0;
                mainForm.xMin = 0;
                mainForm.yMax = 0;
                mainForm.yMin = 0;
                if (mainForm.pctbxMappa.Image != null)
                {
                    // Disposing the image before clearing the reference frees its resources now
                    // rather than at garbage collection.
                    mainForm.pctbxMappa.Image.Dispose();
                    mainForm.pctbxMappa.Image = null;
                }
            }
        }

        private void btnChiudi_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
