/*
 * Form that shows the rows of a PostgreSQL table in grid tabs. ViewFile builds it with first set
 * to true, shows it modally and disposes it on close. The Load event then calls LoadData with the
 * stored layer name. LoadData checks the name against a regex, reads every column plus the
 * geometry as text into a DataTable, and closes the connection. With first true it fills the
 * designer tab; otherwise it adds a new tab with its own grid. Switching tabs refreshes the layer
 * and record-count labels from the grid on that tab, and a right-click menu removes the selected
 * tab.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.ComponentModel;

using Npgsql;


namespace ObleTec
{
    public class PGViewer:Form
    {

        public string nomeLayer;
        public string cnString;
        public bool first;


        /// <summary>
        /// Accepts either an unquoted identifier (a letter or underscore, then letters, digits,
        /// underscores or $) or a double-quoted name with no inner quotes, optionally qualified by
        /// a single dot. For example public.strade and "Mio Layer" match, while a;b and a.b.c do
        /// not.
        /// </summary>
        private static readonly Regex nomeLayerValido = new Regex(
            "^(?:[A-Za-z_][A-Za-z0-9_$]*|\"[^\"]+\")(?:\\.(?:[A-Za-z_][A-Za-z0-9_$]*|\"[^\"]+\"))?$");


        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.DataGridView dgvLayer;
        public System.Windows.Forms.Label lblNumRecord;
        public System.Windows.Forms.Label lblRecordEt;
        public System.Windows.Forms.Label lblLayer;
        public System.Windows.Forms.Label lblLayerEt;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem chiudiSchedaToolStripMenuItem;


        /// <summary>
        /// Only stores the arguments; nothing is queried until the Load event fires.
        /// </summary>
        public PGViewer(string nomeLayer, string cnString, bool first)
        {
            InitializeComponent();

            this.nomeLayer = nomeLayer;
            this.cnString = cnString;
            this.first = first;            
        }

        /// <summary>
        /// ShowDialog blocks until the user closes the form, so Dispose runs only afterwards.
        /// </summary>
        public static void ViewFile(string nomeLayer, string cnString)
        {
            PGViewer mapInfo = new PGViewer(nomeLayer, cnString,true);
            mapInfo.ShowDialog();
            mapInfo.Dispose();
        }

        private void PGViewer_Load(object sender, EventArgs e)
        {          
            LoadData(this.nomeLayer);
           
        }

        public void LoadData(string nomeLayer)
        {
            DataSet ds = new DataSet();
            // If the query fails, dt stays this empty table, so the display code below still binds
            // it and shows 0 records.
            DataTable dt = new DataTable();                     
                        
            NpgsqlConnection cn = null;
            NpgsqlDataAdapter da;
            string query;
            
            //la query è di chiamare tutte le colonne più il campo geometrico in modo testuale
            query = "select *,asText(the_geom) as Geometrie from " + nomeLayer ;

            try
            {
                //il nome del layer viene inserito nella query: si accettano solo identificatori validi
                if (nomeLayer == null || !nomeLayerValido.IsMatch(nomeLayer))
                {
                    throw new ArgumentException("Nome layer non valido: " + nomeLayer);
                }

                //effettuo la connessione col cn string
                cn = new NpgsqlConnection(cnString);
                cn.Open();                
                da = new NpgsqlDataAdapter(query, cn);
                ds.Reset();
                // Reset clears any earlier tables so that Fill places this result at Tables[0].
                da.Fill(ds);                
                dt = ds.Tables[0];                
            }
            catch (System.Exception e)
            {
                //intercetta l'eccezione
                MessageBox.Show(e.ToString(), "Errore",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This runs whether Fill succeeded or threw, so the connection is never left open.
                if (cn != null) cn.Close(); //chiudo la connessione
            }

            //al primo caricamento rimango nella scheda uno (la scheda uno è il tac control)
            if (first == true)
            {
                //imposto tutto quello che devo avere alla tab iniziale
                tabPage1.Text = nomeLayer;
                lblLayer.Text = nomeLayer.ToUpper();
                dgvLayer.DataSource = dt;
                lblNumRecord.Text = dt.Rows.Count.ToString();
            }
            else
            {
                //ulteriori chiamate di visualizzazione creo una nuova scheda (tab page) in cui visualizzo il contenuto
                TabPage ntp = new TabPage(nomeLayer);
                // Each extra tab gets its own grid as its only control, which
                // tabControl1_Selecting depends on.
                DataGridView table = new DataGridView();
                table.DataSource = dt;
                table.Dock = DockStyle.Fill;

                ntp.Controls.Add(table);
                tabControl1.TabPages.Add(ntp);
            }
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            //durante il cambio scheda tra le tab page visualizzati cambio l'etichetta superiore di Layer
            this.lblLayer.Text = e.TabPage.Text;
            // The casts assume that each page's first control is a DataGridView bound to a
            // DataTable. This holds for tabPage1, whose only control is dgvLayer, and for the
            // pages added by LoadData.
            this.lblNumRecord.Text = ((DataTable)((DataGridView)e.TabPage.Controls[0]).DataSource).Rows.Count.ToString();
        }

        private void tabControl1_MouseClick(object sender, MouseEventArgs e)
        {
            
            if (e.Button == MouseButtons.Right)
            {
                // e.Location is relative to the tab control, so the menu opens at the click point.
                this.contextMenuStrip1.Show(this.tabControl1, e.Location);
            }
        }

        /// <summary>
        /// The handler is attached to the whole menu strip's Click, not to the Chiudi scheda item.
        /// </summary>
        private void contextMenuStrip1_Click(object sender, EventArgs e)
        {
            //context menu non visuale, rimuove una scheda dal tab control visualizzato
            try
            {
                // When no page remains, SelectedIndex is -1 and the indexer throws. The empty
                // catch swallows that, so the click does nothing.
                tabControl1.TabPages.Remove(tabControl1.TabPages[tabControl1.SelectedIndex]);
            }
            catch (Exception) {
            }
                
        }

        //codice visuale generato automaticamente da posizionamento controllo visuale
        #region Windows Form Designer generated code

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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvLayer = new System.Windows.Forms.DataGridView();
            this.lblNumRecord = new System.Windows.Forms.Label();
            this.lblRecordEt = new System.Windows.Forms.Label();
            this.lblLayer = new System.Windows.Forms.Label();
            this.lblLayerEt = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.chiudiSchedaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayer)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(198, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Connessione a PostgreSQL";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(15, 75);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(785, 356);
            this.tabControl1.TabIndex = 6;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            this.tabControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabControl1_MouseClick);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgvLayer);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(777, 330);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgvLayer
            // 
            this.dgvLayer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLayer.Location = new System.Drawing.Point(3, 3);
            this.dgvLayer.Name = "dgvLayer";
            this.dgvLayer.Size = new System.Drawing.Size(771, 324);
            this.dgvLayer.TabIndex = 5;
            // 
            // lblNumRecord
            // 
            this.lblNumRecord.AutoSize = true;
            this.lblNumRecord.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblNumRecord.ForeColor = System.Drawing.Color.Blue;
            this.lblNumRecord.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblNumRecord.Location = new System.Drawing.Point(353, 41);
            this.lblNumRecord.Name = "lblNumRecord";
            this.lblNumRecord.Size = new System.Drawing.Size(45, 16);
            this.lblNumRecord.TabIndex = 17;
            this.lblNumRecord.Text = "label3";
            // 
            // lblRecordEt
            // 
            this.lblRecordEt.AutoSize = true;
            this.lblRecordEt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblRecordEt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblRecordEt.Location = new System.Drawing.Point(227, 41);
            this.lblRecordEt.Name = "lblRecordEt";
            this.lblRecordEt.Size = new System.Drawing.Size(107, 16);
            this.lblRecordEt.TabIndex = 16;
            this.lblRecordEt.Text = "Numero Record:";
            // 
            // lblLayer
            // 
            this.lblLayer.AutoSize = true;
            this.lblLayer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblLayer.ForeColor = System.Drawing.Color.Blue;
            this.lblLayer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblLayer.Location = new System.Drawing.Point(81, 41);
            this.lblLayer.Name = "lblLayer";
            this.lblLayer.Size = new System.Drawing.Size(45, 16);
            this.lblLayer.TabIndex = 15;
            this.lblLayer.Text = "label3";
            // 
            // lblLayerEt
            // 
            this.lblLayerEt.AutoSize = true;
            this.lblLayerEt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblLayerEt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblLayerEt.Location = new System.Drawing.Point(12, 41);
            this.lblLayerEt.Name = "lblLayerEt";
            this.lblLayerEt.Size = new System.Drawing.Size(45, 16);
            this.lblLayerEt.TabIndex = 14;
            this.lblLayerEt.Text = "Layer:";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chiudiSchedaToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 48);
            this.contextMenuStrip1.Click += new System.EventHandler(this.contextMenuStrip1_Click);
            // 
            // chiudiSchedaToolStripMenuItem
            // 
            this.chiudiSchedaToolStripMenuItem.Name = "chiudiSchedaToolStripMenuItem";
            this.chiudiSchedaToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.chiudiSchedaToolStripMenuItem.Text = "Chiudi scheda";
            // 
            // PGViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(825, 443);
            this.Controls.Add(this.lblNumRecord);
            this.Controls.Add(this.lblRecordEt);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lblLayer);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblLayerEt);
            this.Name = "PGViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PGViewer";
            this.Load += new System.EventHandler(this.PGViewer_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayer)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        
    }
}
