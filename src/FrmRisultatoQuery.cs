/*
 * Shows a query's result over a layer's full attribute table and highlights the rows that match.
 * Each constructor sets the UI culture, builds the controls, stores the filter and fetches the
 * filtered rows into datiOttenuti, either through SQLite or from a PostgreSQL connection. It then
 * resets every layer's shape colours. When the form is first shown, the grid is bound to the whole
 * table, and coloraRighe marks each matching grid row yellow and paints the shape at the same
 * index yellow in the selected layer. Closing the form offers to restore the layer colours.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MyShapeLib;

namespace ObleTec
{
    public class FrmRisultatoQuery : Form
    {
        /// <summary>
        /// Holds the whole table for the grid; only the PostgreSQL constructor fills it, and the
        /// Shown handler reads it when db_pg is set.
        /// </summary>
        private DataSet ds = new DataSet();
        SQLite data = new SQLite();
        SQLite dataSourceGridView = new SQLite();

        private string layerSelezionato, query, where;
        private DataTable datiOttenuti;
        private bool db_pg;

        private System.ComponentModel.IContainer components;
        public DataGridView grdRisultato;
        private Button btnChiudi;
        private Button btnVediDatiFiltrati;
        private Button btnSalva;
        private Label lblRowsFound;

        public FrmRisultatoQuery(string LayerSelezionato, string select, string where)
        {
            // The culture comes from a substring of the Language setting's string form and must be
            // set before InitializeComponent, which reads the localized resource strings; if no
            // code matches, the thread's culture is left as it was.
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
            // Cell values are formatted with en-US, so decimals show with a point whatever the UI
            // culture is.
            grdRisultato.DefaultCellStyle.FormatProvider = new System.Globalization.CultureInfo("en-US");
           
            this.where = where;
            this.layerSelezionato = LayerSelezionato;
          
            // The filter is appended straight to select, so select must end where a condition can
            // follow; for example 'SELECT * FROM t WHERE ' plus 'id > 5' gives 'SELECT * FROM t
            // WHERE id > 5'.
            this.query = select + where;
            this.datiOttenuti = this.data.requestData(this.query);
            this.query = select + where;
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            ripristinaColoreLayer();
        }



        public FrmRisultatoQuery(string LayerSelezionato, string select, string where, string connessione)
        {
            db_pg = true;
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
            
            grdRisultato.DefaultCellStyle.FormatProvider = new System.Globalization.CultureInfo("en-US");

            this.where = where;
            this.layerSelezionato = LayerSelezionato;

            this.query = select + where;
            Npgsql.NpgsqlConnection dbConnection = new global::Npgsql.NpgsqlConnection(connessione);
            try
            {
                // The connection is closed in finally even when a fill throws, and the exception
                // then leaves the constructor.
                dbConnection.Open();
                Npgsql.NpgsqlDataAdapter DataAdapter = new global::Npgsql.NpgsqlDataAdapter(query, dbConnection);
                //INVIO LA QUERY PER OTTENERE IL DATASET DI QUELLA SELEZIONE
                DataSet dsRisultatoQuery = new DataSet();
                dsRisultatoQuery.Reset();
                DataAdapter.Fill(dsRisultatoQuery);

                datiOttenuti = dsRisultatoQuery.Tables[0];

                //INVIO LA QUERY PER OTTENERE IL DATASET PER LA VISUALIZZAZIONE NEL GRIDVIEW
                DataAdapter = new global::Npgsql.NpgsqlDataAdapter(select + " 1=1", dbConnection);
                ds.Reset();
                DataAdapter.Fill(ds);
            }
            finally
            {
                dbConnection.Close();
            }

            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            ripristinaColoreLayer();
        }

        /// <summary>
        /// Sets every shape of every layer back to its layer's colour, which undoes earlier
        /// highlights; any exception is swallowed, so the colours can end up only partly restored.
        /// </summary>
        private void ripristinaColoreLayer()
        {
            try
            {
                for (int i = 0; i < ErthaBase.data.LayerManager.Istance.store.Count; i++)
                {
                    for (int j = 0; j < ErthaBase.data.LayerManager.Istance[i].ShapeObjects.Length; j++)
                    {
                        ErthaBase.data.LayerManager.Istance.store[i].ShapeObjects[j].Colore = ErthaBase.data.LayerManager.Istance[i].Colore;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Matches each filtered row to a grid row by comparing every column of datiOttenuti, as
        /// strings, with the grid cell at the same column position. The scan only moves forward, so
        /// filtered rows must come in grid order: with grid rows A,B,C,D and filtered rows B,D, B
        /// matches row 1, and D's scan starts at row 1 and matches row 3.
        /// </summary>
        private void coloraRighe()
        {
            int rowCntOut = 0;
            bool found;
            List<int> indici = new List<int>();

            foreach (DataRow rowOut in datiOttenuti.Rows)
            {
                found = false;

                for (; rowCntOut < grdRisultato.Rows.Count && !grdRisultato.Rows[rowCntOut].IsNewRow; rowCntOut++)
                {
                    for (int i = 0; i < datiOttenuti.Columns.Count; i++)
                    {
                        if (rowOut[i].ToString().Equals(grdRisultato[i, rowCntOut].Value.ToString()))
                        {
                            found = true;
                        }
                        else
                        {
                            found = false;
                            break;
                        }                   
                    }

                    if (found)
                    {
                        grdRisultato.Rows[rowCntOut].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                        grdRisultato.Rows[rowCntOut].ReadOnly = true;
                        indici.Add(grdRisultato.Rows[rowCntOut].Index);
                        // Breaking here skips the increment, so the next filtered row starts
                        // checking at this same row; two identical filtered rows therefore both
                        // land on it.
                        rowCntOut = grdRisultato.Rows[rowCntOut].Index;    
                        break;
                    }
                }
            }

            //Aggiorno la griglia graficamente
            grdRisultato.Update();

            // The count shown is the number of filtered rows, not the number of rows matched in
            // the grid.
            lblRowsFound.Text = Properties.Resources.TupleTrovateN + datiOttenuti.Rows.Count;

            try
            {
                int index = -1;

                // Finds the layer by name, and the last one wins if several share it. If none
                // matches, index stays -1, the indexing below throws once any row matched, and the
                // catch shows the NoData warning.
                for (int i = 0; i < ErthaBase.data.LayerManager.Istance.store.Count; i++)
                {
                    if (ErthaBase.data.LayerManager.Istance.store[i].Name.Equals(layerSelezionato))
                    {
                        index = i;
                    }
                }

                for (int j = 0; j < indici.Count; j++)
                {
                    // A grid row's index is used as the shape index, so the grid's rows must
                    // follow the layer's shape order.
                    ErthaBase.data.LayerManager.Istance.store[index].ShapeObjects[(indici[j])].Colore = System.Drawing.Color.Yellow;
                }
            }
            catch 
            {
                MessageBox.Show(Properties.Resources.NoData, Properties.Resources.Attenzione, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnChiudi_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnVediDatiFiltrati_Click(object sender, EventArgs e)
        {
            // Swaps the grid to just the filtered rows and paints all cells yellow, keeping the
            // new-row placeholder white if the grid shows one.
            grdRisultato.DataSource = datiOttenuti;
            grdRisultato.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            if (grdRisultato.NewRowIndex >= 0)
                grdRisultato.Rows[grdRisultato.NewRowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.White;
            grdRisultato.Update();
        }

        private void FrmRisultatoQuery_Shown(object sender, EventArgs e)
        {
            this.Size = new System.Drawing.Size(500, 450);

            // Binding happens here rather than in the constructor, and coloraRighe must come after
            // it because it walks the rows the grid now holds.
            if (!db_pg)
            {
                this.grdRisultato.DataSource = dataSourceGridView.returnTable(layerSelezionato);
            }
            else
            {
                this.grdRisultato.DataSource = ds.Tables[0];
            }
            coloraRighe();
        }

        private void btnSalva_Click(object sender, EventArgs e)
        {
            FrmSalvaShape frmSS = new FrmSalvaShape(where, layerSelezionato);
            frmSS.ShowDialog();
        }

        private void FrmRisultatoQuery_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is never cancelled; answering No leaves the yellow highlights on the layer's
            // shapes.
            DialogResult resultRipristinaColorazione = MessageBox.Show(Properties.Resources.Ripristinare, Properties.Resources.RipristinoColore, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (resultRipristinaColorazione == DialogResult.Yes)
            {
                ripristinaColoreLayer();
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRisultatoQuery));
            this.grdRisultato = new System.Windows.Forms.DataGridView();
            this.btnChiudi = new System.Windows.Forms.Button();
            this.btnVediDatiFiltrati = new System.Windows.Forms.Button();
            this.btnSalva = new System.Windows.Forms.Button();
            this.lblRowsFound = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grdRisultato)).BeginInit();
            this.SuspendLayout();
            // 
            // grdRisultato
            // 
            this.grdRisultato.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRisultato.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdRisultato.Location = new System.Drawing.Point(12, 12);
            this.grdRisultato.Name = "grdRisultato";
            this.grdRisultato.ReadOnly = true;
            this.grdRisultato.Size = new System.Drawing.Size(470, 313);
            this.grdRisultato.TabIndex = 0;
            // 
            // btnChiudi
            // 
            this.btnChiudi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnChiudi.Image = ((System.Drawing.Image)(resources.GetObject("btnChiudi.Image")));
            this.btnChiudi.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnChiudi.Location = new System.Drawing.Point(381, 359);
            this.btnChiudi.Name = "btnChiudi";
            this.btnChiudi.Size = new System.Drawing.Size(101, 38);
            this.btnChiudi.TabIndex = 1;
            this.btnChiudi.Text = Properties.Resources.Esci;
            this.btnChiudi.UseVisualStyleBackColor = true;
            this.btnChiudi.Click += new System.EventHandler(this.btnChiudi_Click);
            // 
            // btnVediDatiFiltrati
            // 
            this.btnVediDatiFiltrati.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnVediDatiFiltrati.Image = ((System.Drawing.Image)(resources.GetObject("btnVediDatiFiltrati.Image")));
            this.btnVediDatiFiltrati.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVediDatiFiltrati.Location = new System.Drawing.Point(191, 359);
            this.btnVediDatiFiltrati.Name = "btnVediDatiFiltrati";
            this.btnVediDatiFiltrati.Size = new System.Drawing.Size(184, 38);
            this.btnVediDatiFiltrati.TabIndex = 2;
            this.btnVediDatiFiltrati.Text = Properties.Resources.SoloDati;
            this.btnVediDatiFiltrati.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVediDatiFiltrati.UseVisualStyleBackColor = true;
            this.btnVediDatiFiltrati.Click += new System.EventHandler(this.btnVediDatiFiltrati_Click);
            // 
            // btnSalva
            // 
            this.btnSalva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSalva.Image = ((System.Drawing.Image)(resources.GetObject("btnSalva.Image")));
            this.btnSalva.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSalva.Location = new System.Drawing.Point(12, 359);
            this.btnSalva.Name = "btnSalva";
            this.btnSalva.Size = new System.Drawing.Size(173, 38);
            this.btnSalva.TabIndex = 3;
            this.btnSalva.Text = Properties.Resources.SalvaDati;
            this.btnSalva.UseVisualStyleBackColor = true;
            this.btnSalva.Click += new System.EventHandler(this.btnSalva_Click);
            // 
            // lblRowsFound
            // 
            this.lblRowsFound.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRowsFound.AutoSize = true;
            this.lblRowsFound.Location = new System.Drawing.Point(24, 337);
            this.lblRowsFound.Name = "lblRowsFound";
            this.lblRowsFound.Size = new System.Drawing.Size(0, 13);
            this.lblRowsFound.TabIndex = 4;
            // 
            // FrmRisultatoQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 418);
            this.Controls.Add(this.lblRowsFound);
            this.Controls.Add(this.btnSalva);
            this.Controls.Add(this.btnVediDatiFiltrati);
            this.Controls.Add(this.btnChiudi);
            this.Controls.Add(this.grdRisultato);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmRisultatoQuery";
            this.Text = Properties.Resources.RisultatoRicerca;
            this.Shown += new System.EventHandler(this.FrmRisultatoQuery_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRisultatoQuery_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.grdRisultato)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
