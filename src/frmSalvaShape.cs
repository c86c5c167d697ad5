/*
 * Lets the user pick a folder and a file name, then passes the query and layer name given to the
 * constructor to MyShapeLib.SQLite.Save to write the result there. btnSalva first checks that both
 * fields are filled and asks before overwriting when a .dbf with that name already exists. It
 * closes the form only when Save returns true; a false result or any exception shows the same
 * error message and leaves the form open for another try. FilePath follows only the folder
 * browser, while saving reads the directory text box directly.
 */
using System;
using System.Windows.Forms;
using Npgsql;
using System.IO;
using MyShapeLib;

namespace ObleTec
{
    public class FrmSalvaShape : Form
    {
        string query;
        string tabella;
        /// <summary>
        /// Created in the constructor from Application.StartupPath and used for every save from
        /// this form.
        /// </summary>
        MyShapeLib.SQLite data;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtDirectory;
        private System.Windows.Forms.Button btnSfoglia;
        private System.Windows.Forms.Button btnSalva;
        private System.Windows.Forms.Button btnAnnulla;
        private System.Windows.Forms.Label lblNomeFile;
        private System.Windows.Forms.TextBox txtNomeFile;
        private System.Windows.Forms.Label lblSenzaEstensione;

        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        /// <value>The file path.</value>
        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
            }
        }
        /// <summary>
        /// Set only by btnSfoglia_Click or by a caller through FilePath; text typed into
        /// txtDirectory does not reach it.
        /// </summary>
        string filePath = "";
        /// <summary>
        /// Initializes a new instance of the <see cref="FrmSalvaShape"/> class.
        /// </summary>
        /// <param name="Query">The query.</param>
        /// <param name="layerSelezionato">Layer selezionato.</param>
        public FrmSalvaShape(string Query, string layerSelezionato)
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            data = new MyShapeLib.SQLite(Application.StartupPath);
            query = Query;
            tabella = layerSelezionato;
            InitializeComponent();
            // This is the starting folder shown to the user; filePath stays empty until a folder
            // is browsed.
            txtDirectory.Text = "C:";
        }

        /// <summary>
        /// Handles the Click event of the btnAnnulla control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnAnnulla_Click(object sender, EventArgs e)
        {
            this.Close();
        }  

        /// <summary>
        /// Handles the Click event of the btnSfoglia control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSfoglia_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fld = new FolderBrowserDialog();
            // The browser always opens at C:, not at the folder currently in txtDirectory.
            fld.SelectedPath = "C:";
            DialogResult result = fld.ShowDialog();
            if (result == DialogResult.OK)
            {
                filePath = fld.SelectedPath;
                txtDirectory.Text = filePath;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnSalva control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSalva_Click(object sender, EventArgs e)
        {
            // Only exactly empty strings are rejected, so a name made of spaces passes on to the
            // save.
            if (txtNomeFile.Text.Equals("") || txtDirectory.Text.Equals(""))
            {
                MessageBox.Show(ObleTec.Properties.Resources.NomePercorsoNonInserito, ObleTec.Properties.Resources.Errore, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                try
                {
                    // Only the .dbf part is checked: with directory C: and name strade, the path
                    // tested is C:\strade.dbf.
                    if (File.Exists(txtDirectory.Text + @"\" + txtNomeFile.Text + ".dbf"))
                    {
                        DialogResult dr = MessageBox.Show(ObleTec.Properties.Resources.Sovrascrivere + " " + txtNomeFile.Text + " ?", ObleTec.Properties.Resources.FileEsistente, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Yes falls through to the save below; No returns and keeps the form open
                        // so the name can be changed.
                        switch (dr)
                        {
                            case DialogResult.Yes:
                                break;
                            case DialogResult.No:
                                return;
                        }
                    }
                    // The directory and bare file name are passed separately, and no extension is
                    // added here, so Save forms the output file names itself.
                    if (data.Save(query, tabella ,txtDirectory.Text, txtNomeFile.Text))
                    {
                        MessageBox.Show(ObleTec.Properties.Resources.DatiSalvati, ObleTec.Properties.Resources.SalvataggioOK,MessageBoxButtons.OK,MessageBoxIcon.Information );
                        // The form closes only after the confirmation box is dismissed.
                        Close();
                    }
                    else
                    {
                        MessageBox.Show(ObleTec.Properties.Resources.ErroreSalvataggio, ObleTec.Properties.Resources.Errore, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch
                {
                    // Any exception from the existence check or from Save ends up here and is
                    // reported the same way as a save that returned false.
                    MessageBox.Show(ObleTec.Properties.Resources.ErroreSalvataggio, ObleTec.Properties.Resources.Errore, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSalvaShape));
            this.txtDirectory = new System.Windows.Forms.TextBox();
            this.btnSfoglia = new System.Windows.Forms.Button();
            this.btnSalva = new System.Windows.Forms.Button();
            this.btnAnnulla = new System.Windows.Forms.Button();
            this.lblNomeFile = new System.Windows.Forms.Label();
            this.txtNomeFile = new System.Windows.Forms.TextBox();
            this.lblSenzaEstensione = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtDirectory
            // 
            this.txtDirectory.Location = new System.Drawing.Point(12, 22);
            this.txtDirectory.Name = "txtDirectory";
            this.txtDirectory.Size = new System.Drawing.Size(189, 20);
            this.txtDirectory.TabIndex = 0;
            // 
            // btnSfoglia
            // 
            this.btnSfoglia.Location = new System.Drawing.Point(207, 22);
            this.btnSfoglia.Name = "btnSfoglia";
            this.btnSfoglia.Size = new System.Drawing.Size(75, 23);
            this.btnSfoglia.TabIndex = 1;
            this.btnSfoglia.Text = ObleTec.Properties.Resources.Sfoglia;
            this.btnSfoglia.UseVisualStyleBackColor = true;
            this.btnSfoglia.Click += new System.EventHandler(this.btnSfoglia_Click);
            // 
            // btnSalva
            // 
            this.btnSalva.Image = ((System.Drawing.Image)(resources.GetObject("btnSalva.Image")));
            this.btnSalva.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSalva.Location = new System.Drawing.Point(60, 88);
            this.btnSalva.Name = "btnSalva";
            this.btnSalva.Size = new System.Drawing.Size(90, 28);
            this.btnSalva.TabIndex = 2;
            this.btnSalva.Text = ObleTec.Properties.Resources.Salva;
            this.btnSalva.UseVisualStyleBackColor = true;
            this.btnSalva.Click += new System.EventHandler(this.btnSalva_Click);
            // 
            // btnAnnulla
            // 
            this.btnAnnulla.Image = ((System.Drawing.Image)(resources.GetObject("btnAnnulla.Image")));
            this.btnAnnulla.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnnulla.Location = new System.Drawing.Point(156, 88);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new System.Drawing.Size(90, 28);
            this.btnAnnulla.TabIndex = 3;
            this.btnAnnulla.Text = ObleTec.Properties.Resources.Annulla;
            this.btnAnnulla.UseVisualStyleBackColor = true;
            this.btnAnnulla.Click += new System.EventHandler(this.btnAnnulla_Click);
            // 
            // lblNomeFile
            // 
            this.lblNomeFile.AutoSize = true;
            this.lblNomeFile.Location = new System.Drawing.Point(12, 54);
            this.lblNomeFile.Name = "lblNomeFile";
            this.lblNomeFile.Size = new System.Drawing.Size(52, 13);
            this.lblNomeFile.TabIndex = 4;
            this.lblNomeFile.Text = ObleTec.Properties.Resources.NomeFile;
            // 
            // txtNomeFile
            // 
            this.txtNomeFile.Location = new System.Drawing.Point(70, 51);
            this.txtNomeFile.Name = "txtNomeFile";
            this.txtNomeFile.Size = new System.Drawing.Size(100, 20);
            this.txtNomeFile.TabIndex = 5;
            // 
            // lblSenzaEstensione
            // 
            this.lblSenzaEstensione.AutoSize = true;
            this.lblSenzaEstensione.Location = new System.Drawing.Point(176, 54);
            this.lblSenzaEstensione.Name = "lblSenzaEstensione";
            this.lblSenzaEstensione.Size = new System.Drawing.Size(95, 13);
            this.lblSenzaEstensione.TabIndex = 6;
            this.lblSenzaEstensione.Text = ObleTec.Properties.Resources.SenzaEstenzione;
            // 
            // FrmSalvaShape
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 128);
            this.Controls.Add(this.lblSenzaEstensione);
            this.Controls.Add(this.txtNomeFile);
            this.Controls.Add(this.lblNomeFile);
            this.Controls.Add(this.btnAnnulla);
            this.Controls.Add(this.btnSalva);
            this.Controls.Add(this.btnSfoglia);
            this.Controls.Add(this.txtDirectory);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSalvaShape";
            this.Text = ObleTec.Properties.Resources.SalvataggioShapeFile;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
