/*
 * Publishes the current project as a local site. The user picks a folder, and the publish button
 * extracts web.zip from the application folder into it and saves the project there as progetto.spv
 * through the main form. The form then shows the folder as a link that opens it.
 */
using System;
using System.Windows.Forms;

namespace ObleTec
{
    public class PubblicaUI : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;
        private Button mAnnulla;
        private Button mPubblica;
        private Label label1;
        private TextBox PercorsoSito;
        private Button mSfoglia;
        private GroupBox groupBox1;
        private OpenFileDialog openFileDialog1;
        private Label label2;
        private FolderBrowserDialog folderBrowserDialog1;
        private LinkLabel linkSito;
        private Label lSito;
        private ProgressBar pBar;
        private Panel panel1;
        /// <summary>
        /// The main form whose project is saved on publish; the constructor sets it after the
        /// controls are built.
        /// </summary>
        public MainFormUI mainForm = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PubblicaUI));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.mAnnulla = new System.Windows.Forms.Button();
            this.mPubblica = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.PercorsoSito = new System.Windows.Forms.TextBox();
            this.mSfoglia = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.linkSito = new System.Windows.Forms.LinkLabel();
            this.lSito = new System.Windows.Forms.Label();
            this.pBar = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // mAnnulla
            // 
            resources.ApplyResources(this.mAnnulla, "mAnnulla");
            this.mAnnulla.Name = "mAnnulla";
            this.mAnnulla.UseVisualStyleBackColor = true;
            this.mAnnulla.Click += new System.EventHandler(this.mAnnulla_Click);
            // 
            // mPubblica
            // 
            resources.ApplyResources(this.mPubblica, "mPubblica");
            this.mPubblica.Name = "mPubblica";
            this.mPubblica.UseVisualStyleBackColor = true;
            this.mPubblica.Click += new System.EventHandler(this.mPubblica_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // PercorsoSito
            // 
            resources.ApplyResources(this.PercorsoSito, "PercorsoSito");
            this.PercorsoSito.Name = "PercorsoSito";
            // 
            // mSfoglia
            // 
            resources.ApplyResources(this.mSfoglia, "mSfoglia");
            this.mSfoglia.Name = "mSfoglia";
            this.mSfoglia.UseVisualStyleBackColor = true;
            this.mSfoglia.Click += new System.EventHandler(this.mSfoglia_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // linkSito
            // 
            resources.ApplyResources(this.linkSito, "linkSito");
            this.linkSito.Name = "linkSito";
            this.linkSito.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSito_LinkClicked);
            // 
            // lSito
            // 
            resources.ApplyResources(this.lSito, "lSito");
            this.lSito.Name = "lSito";
            // 
            // pBar
            // 
            resources.ApplyResources(this.pBar, "pBar");
            this.pBar.Name = "pBar";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // PubblicaUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pBar);
            this.Controls.Add(this.lSito);
            this.Controls.Add(this.linkSito);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mSfoglia);
            this.Controls.Add(this.PercorsoSito);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mPubblica);
            this.Controls.Add(this.mAnnulla);
            this.Controls.Add(this.pictureBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PubblicaUI";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public PubblicaUI(MainFormUI mf) :base()
        {

            // The culture must be set before InitializeComponent, because ApplyResources there
            // loads the localized texts and layout for the current UI culture.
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
            mainForm = mf;
        }

        private void mSfoglia_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                PercorsoSito.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void mPubblica_Click(object sender, EventArgs e)
        {
            // Only an exactly empty path is rejected; any other text is used as the folder as
            // typed.
            if (PercorsoSito.Text == "")
            {
                MessageBox.Show(Properties.Resources.SelezionareUnaDirectory, Properties.Resources.Attenzione, MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }
            // The bar moves in fixed steps of 20, 80 and 100 around the two blocking calls, which
            // run on the UI thread; the extraction is also handed the bar.
            pBar.Value = 20;
            ScompattaWeb(PercorsoSito.Text);
            pBar.Value = 80;
            // The file name is joined to the folder with a backslash, so the project lands in the
            // same folder the archive was extracted into.
            Progetto.SalvaProgetto(mainForm, PercorsoSito.Text + "\\progetto.spv");
            lSito.Visible = true;
            linkSito.Visible = true;
            linkSito.Text = PercorsoSito.Text;
            mAnnulla.Text = Properties.Resources.Chiudi;
            pBar.Value = 100;
        }

        private void ScompattaWeb(string dirDestinazione)
        {
            string origine = Application.StartupPath + "\\web.zip";
            ErthaBase.utility.FileUtility.DecompressToFolder(origine, dirDestinazione,pBar);
        }

        private void mAnnulla_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void linkSito_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Hands the folder path to the shell, which opens it with the system's default
            // handler.
            System.Diagnostics.Process.Start(linkSito.Text);
        }

    }
}
