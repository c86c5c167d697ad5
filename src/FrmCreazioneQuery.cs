/*
 * Builds an attribute filter for one layer as a SQL WHERE clause and passes it to a result form.
 * Layer names come from the layer manager's store. A name starting with "PG_" is queried on
 * PostgreSQL through esegui_query_pg with that prefix removed; any other name goes through the
 * SQLite helper. Picking a layer fills the field list and the fixed "SELECT * FROM <layer> WHERE "
 * label. Picking a field fills sample values. Buttons and double-clicks append tokens to txtQuery.
 * All PostgreSQL results share the ds DataSet, and each query replaces the last, so every result
 * must be read straight after its query.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MyShapeLib;
using Npgsql;

using System.Threading;
using System.Globalization;

namespace ObleTec
{
    public class FrmCreazioneQuery : Form
    {
        /// <summary>
        /// Single toggle for the bracket button. Presses alternate "(" and ")" whatever the user
        /// has typed by hand, and nothing resets it.
        /// </summary>
        bool parentesi_aperta = false;
        string layerSelezionato = "";
        /// <summary>
        /// Holds the field whose sample values were last computed. It is set at the end of
        /// calcolaValori and cleared on each layer click, so a field of the same name in a new
        /// layer is recomputed.
        /// </summary>
        string vecchioLayer = "";
        SQLite data = new SQLite();
        /// <summary>
        /// Reused by every PostgreSQL query. esegui_query_pg resets it first, so Tables[0] always
        /// holds only the latest result.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Set by listLayer_Click from the "PG_" prefix. Every query method uses it to choose
        /// PostgreSQL or SQLite.
        /// </summary>
        bool db_pg;
        String stringa_connect;

        public FrmCreazioneQuery(String conn)
        {
            stringa_connect =conn;
            // The UI culture is set before InitializeComponent because the designer code reads
            // localized strings from Properties.Resources. A setting that matches none of the four
            // codes keeps the thread's current culture.
            if (Convert.ToString(ObleTec.Properties.Settings.Default.Language).Contains("it"))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("IT");
            }
            else if (Convert.ToString(ObleTec.Properties.Settings.Default.Language).Contains("en"))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("EN");
            }
            else if (Convert.ToString(ObleTec.Properties.Settings.Default.Language).Contains("es"))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ES");
            }
            else if (Convert.ToString(ObleTec.Properties.Settings.Default.Language).Contains("fr"))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("FR");
            }

            InitializeComponent();
           
            this.StartPosition = FormStartPosition.CenterScreen;
            foreach (ErthaBase.data.Layer layer in ErthaBase.data.LayerManager.Istance.store)
                {
                    listLayer.Items.Add(layer.Name);
                }

            // Offers 2 to 10 sample values. The count includes min and max, so 2 means no
            // intermediate steps.
            for (int i = 2; i < 11; i++)
            {
                cmbNumValori.Items.Add(i);
            }
            // The items are boxed ints, so selecting the int 5 matches the item added in the loop.
            cmbNumValori.SelectedItem = 5;

            // Opens the dialog modally from the constructor, so the caller's new expression does
            // not return until the form closes.
            this.ShowDialog();
        }

        /// <summary>
        /// Queste funzioni calcolano i valori che andranno poi a riempire la listValues
        /// </summary>
        #region Calcola Valori
        private void calcolaValori()
        {
            // Fills listValues with MIN, then count minus 2 evenly spaced steps, then MAX. For
            // example, min 0, max 100 and count 5 give a step of 100/4 = 25, so the list is 0, 25,
            // 50, 75, 100. Integer division truncates: min 0, max 10 and count 4 give a step of 3,
            // so the list is 0, 3, 6, 10. With no field or layer selected, or no rows returned,
            // the outer catch swallows the error and leaves the list as far as it was filled.
            try
            {
                listValues.Items.Clear();
                DataTable MinVal, MaxVal;
                String min, max;
                int minimo, massimo, num, intervallo,MinInt=0;
                double minimoDouble, massimoDouble, numDouble, intervalloDouble,MinIntDouble;

                if (!db_pg)
                {
                    
                    MinVal = data.requestData("SELECT DISTINCT MIN ( " + listFields.SelectedItem.ToString() + " ) FROM " + listLayer.SelectedItem.ToString());
                    min = MinVal.Rows[0][0].ToString();

                    
                    MaxVal = data.requestData("SELECT DISTINCT MAX ( " + listFields.SelectedItem.ToString() + " ) FROM " + listLayer.SelectedItem.ToString());
                    max = MaxVal.Rows[0][0].ToString();
                   
                }
                else
                { 
                    // Substring(3) strips the "PG_" prefix to get the PostgreSQL table name.
                    String minVal_pg ="SELECT DISTINCT MIN ( " + listFields.SelectedItem.ToString() + " ) FROM " + listLayer.SelectedItem.ToString().Substring(3);
                    String maxVal_pg = "SELECT DISTINCT MAX ( " + listFields.SelectedItem.ToString() + " ) FROM " + listLayer.SelectedItem.ToString().Substring(3);
                    esegui_query_pg(minVal_pg);
                    // min must be read before the second query, because esegui_query_pg resets ds.
                    min = ds.Tables[0].Rows[0].ItemArray[0].ToString();
                    
                    esegui_query_pg(maxVal_pg);
                    max = ds.Tables[0].Rows[0].ItemArray[0].ToString();
                    
                }

                listValues.Items.Add(min);

                // When min equals max, no steps are computed, but max is still appended, so the
                // same value appears twice.
                if (!min.Equals(max))
                {
                    try
                    {

                        // The integer path is chosen only when min parses as an int. If max does
                        // not parse, int.Parse throws and the inner catch skips the steps. For
                        // example, "3" and "7.5" give just 3 and 7.5.
                        if (int.TryParse(min, out MinInt))
                        {
                            minimo = int.Parse(min);
                            massimo = int.Parse(max);
                            num = int.Parse(cmbNumValori.SelectedItem.ToString());

                            massimo -= minimo;
                            intervallo = massimo / (num - 1);
                            minimo += intervallo;

                            for (int j = 0; j < (num - 2); j++)
                            {
                                listValues.Items.Add(minimo);
                                minimo += intervallo;
                            }
                        }

                        else if (double.TryParse(min, out MinIntDouble))
                        {

                            minimoDouble = double.Parse(min);
                            massimoDouble = double.Parse(max);
                            numDouble = double.Parse(cmbNumValori.SelectedItem.ToString());

                            massimoDouble -= minimoDouble;
                            intervalloDouble = massimoDouble / (numDouble - 1);
                            minimoDouble += intervalloDouble;

                            for (int j = 0; j < (numDouble - 2); j++)
                            {
                                // Rounds to at most two decimals using the current culture. The
                                // separator may therefore be a comma, which listValues_DoubleClick
                                // turns back into a dot.
                                listValues.Items.Add(string.Format("{0:0.##}", minimoDouble));
                                minimoDouble += intervalloDouble;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                listValues.Items.Add(max);

                // Remembers the field so listFields_Click can skip recomputing when the same field
                // is clicked again.
                vecchioLayer = listFields.SelectedItem.ToString();

            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens a new connection for each call and closes it in finally, even when opening or
        /// filling fails. Exceptions still reach the caller, so callers must catch them.
        /// </summary>
        private void esegui_query_pg(String sql)
        {
            var conn = new NpgsqlConnection(stringa_connect);
            try
            {
                conn.Open();

                var dataadapter = new NpgsqlDataAdapter(sql, conn);
                // Reset drops the previous tables, so the new result lands at Tables[0].
                ds.Reset();
                dataadapter.Fill(ds);
            }
            finally
            {
                conn.Close();
            }
        }

        #endregion

       #region Eventi Pulsanti

        private void btnOrder_Click(object sender, EventArgs e)
        {
            // Every token ends with a space so that tokens appended one after another stay
            // separated.
            txtQuery.Text = txtQuery.Text + "ORDER BY ";
        }

        private void btnMaggiore_Click(object sender, EventArgs e)
        {
            txtQuery.Text = txtQuery.Text + "> ";
        }

        private void btnUguale_Click(object sender, EventArgs e)
        {
            txtQuery.Text = txtQuery.Text + "= ";
        }

        private void btnMinore_Click(object sender, EventArgs e)
        {
            txtQuery.Text = txtQuery.Text + "< ";
        }

        private void btnAnd_Click(object sender, EventArgs e)
        {
            txtQuery.Text = txtQuery.Text + "AND ";
        }

        private void btnDiverso_Click(object sender, EventArgs e)
        {
            txtQuery.Text = txtQuery.Text + "<> ";
        }

        /// <summary>
        /// This handler is wired to btnMaxE, the "&gt;=" button.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            txtQuery.Text = txtQuery.Text + ">= ";
        }

        private void btnMinE_Click(object sender, EventArgs e)
        {
            txtQuery.Text = txtQuery.Text + "<= ";
        }

        private void btnOr_Click(object sender, EventArgs e)
        {
            txtQuery.Text = txtQuery.Text + "OR ";
        }

        private void btnNot_Click(object sender, EventArgs e)
        {
            txtQuery.Text = txtQuery.Text + "NOT ";
        }

        private void btnPerc_Click(object sender, EventArgs e)
        {
            txtQuery.Text = txtQuery.Text + "% ";
        }

        private void btnLike_Click(object sender, EventArgs e)
        {
            txtQuery.Text = txtQuery.Text + "LIKE ";
        }

        private void btnParentesi_Click(object sender, EventArgs e)
        {
            if(parentesi_aperta == false)
            {
                txtQuery.Text = txtQuery.Text + "( ";
                parentesi_aperta = true;
            }
            else
            {
                txtQuery.Text = txtQuery.Text + ") ";
                parentesi_aperta = false;
            }
        }

        private void listLayer_Click(object sender, EventArgs e)
        {
            try
            {
                // Switching layer clears the typed query, the field list and the remembered field,
                // because they belong to the previous layer.
                txtQuery.Clear();
                listFields.Items.Clear();
                vecchioLayer = "";
                layerSelezionato = listLayer.SelectedItem.ToString();
                String layer;

                if (!layerSelezionato.StartsWith("PG_"))
                {
                    db_pg = false;
                    layer = listLayer.SelectedItem.ToString();
                    String[] fields = data.returnFields(layerSelezionato, false);

                    for (int i = 0; i < fields.Length; i++)
                    {
                        listFields.Items.Add(fields[i]);
                    }
                }
                else
                {
                    db_pg = true;
                    layer = layerSelezionato.Substring(3);
                    // Fetches at most one row just to learn the column names from the filled
                    // table.
                    String query_campi = "SELECT * from " + layer+" LIMIT 1";
                    esegui_query_pg(query_campi);

                    for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                    {
                        listFields.Items.Add(ds.Tables[0].Columns[i].ToString());
                    }
                }

                // Both branches produce "SELECT * FROM <layer> WHERE ". The prefix is rebuilt so
                // that an earlier layer name is replaced.
                if (lblSELECT.Text.Equals("SELECT * FROM "))
                    lblSELECT.Text = lblSELECT.Text + layer + " WHERE ";
                else
                {
                    lblSELECT.Text = "SELECT * FROM " + layer + " WHERE ";
                }

            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch { }
        }

        private void listFields_Click(object sender, EventArgs e)
        {
            // A null selection happens when the click lands on empty space in the list.
            if (listFields.SelectedItem != null && !listFields.SelectedItem.ToString().Equals(vecchioLayer))
                calcolaValori();
        }
        private void cmbNumValori_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // A new count always recomputes, even for the same field.
            calcolaValori();
        }

        private void listFields_DoubleClick(object sender, EventArgs e)
        {
            txtQuery.Text = txtQuery.Text + listFields.SelectedItem.ToString() + " ";
        }

        /// <summary>
        /// Appends the selected value quoted. A numeric value keeps its text with commas turned
        /// into dots, so "3,5" becomes '3.5'. Any other text has each single quote doubled, so
        /// O'Neil becomes 'O''Neil'. The numeric test uses the current culture.
        /// </summary>
        private void listValues_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                String val = listValues.SelectedItem.ToString();
                String tmp="";
                double tmpDouble;

                if (double.TryParse(val, out tmpDouble))
                {
                    for (int i = 0; i < val.Length; i++)
                    {
                        if (val[i].Equals(','))
                        {
                            tmp += '.';
                        }
                        else
                        {
                            tmp += val[i];
                        }
                    }
                }
                else
                {
                    tmp = val.Replace("'", "''");
                }
                val = "'" + tmp + "'";
                txtQuery.Text = txtQuery.Text + val + " ";

            }
            catch { }

        }


        /// <summary>
        /// Hands the layer, the fixed prefix and the typed clause to FrmRisultatoQuery. The
        /// PostgreSQL variant also passes the connection string. That form is shown modeless, and
        /// this dialog closes, which ends the modal ShowDialog begun in the constructor.
        /// </summary>
        private void btnRichiesta_Click(object sender, EventArgs e)
        {

            // An empty clause would leave the label's trailing WHERE with nothing after it, so it
            // is refused before any form opens.
            if (txtQuery.Text.Equals(""))
            {
                MessageBox.Show(Properties.Resources.RichiestaTesto,
                                Properties.Resources.Attenzione, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                FrmRisultatoQuery frmRisQuery;
                   
                if (!db_pg)
                {
                    frmRisQuery = new FrmRisultatoQuery(listLayer.SelectedItem.ToString(), lblSELECT.Text, txtQuery.Text);
                }
                else
                {
                    frmRisQuery = new FrmRisultatoQuery(listLayer.SelectedItem.ToString(), lblSELECT.Text, txtQuery.Text,stringa_connect);
                }
                frmRisQuery.Show();
                
                this.Close();
                
                

            }
            catch
            {
                MessageBox.Show(Properties.Resources.ErroreSintassiSQL, Properties.Resources.Errore,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // parentesi_aperta is left unchanged, so after clearing, the next bracket press may
            // write ")".
            txtQuery.Text = "";
        }
        #endregion

       /// <summary>
       /// Replaces the sampled values with every distinct value of the field. Only the PostgreSQL
       /// query asks for ORDER BY, so SQLite order depends on that engine. Any failure leaves the
       /// list empty.
       /// </summary>
       private void btnListaCompleta_Click(object sender, EventArgs e)
        {
            try 
            {
                listValues.Items.Clear();
                DataTable tabellaValori;

                if(!db_pg)
                    tabellaValori = data.requestData("SELECT DISTINCT " + listFields.SelectedItem.ToString() + " FROM " + listLayer.SelectedItem.ToString());
                else
                {
                    esegui_query_pg("SELECT DISTINCT " + listFields.SelectedItem.ToString() + " FROM "+listLayer.SelectedItem.ToString().Substring(3)+ " ORDER BY "+listFields.SelectedItem.ToString());
                    tabellaValori = ds.Tables[0];
                }

                foreach (DataRow row in tabellaValori.Rows)
                {
                    listValues.Items.Add(row[0].ToString());
                }
            }
            catch{}
        }

       private void btnVerifica_Click(object sender, EventArgs e)
       {
           try
           {
               // Runs the label plus the typed clause with LIMIT 1. The check passes whenever no
               // exception is thrown, and the returned rows are discarded.
               if(!db_pg)
                data.requestData(lblSELECT.Text+txtQuery.Text+ " LIMIT 1");
               else
               {esegui_query_pg(lblSELECT.Text + txtQuery.Text + " LIMIT 1");
                DataTable risultatoQuery = ds.Tables[0];}

               MessageBox.Show(Properties.Resources.SintassiSQLCorretta,
                                   Properties.Resources.QueryValida, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
           }
           catch 
           {
               MessageBox.Show(Properties.Resources.SintassiSQLnonCorretta,
                                       Properties.Resources.QueryNonValida, MessageBoxButtons.OK, MessageBoxIcon.Warning);
           }
       }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox listLayer;
        private System.Windows.Forms.ListBox listFields;
        private System.Windows.Forms.Label lblLayer;
        private System.Windows.Forms.Label lblFields;
        private System.Windows.Forms.Button btnRichiesta;
        private System.Windows.Forms.Button btnAnd;
        private System.Windows.Forms.Button btnMaggiore;
        private System.Windows.Forms.Button btnUguale;
        private System.Windows.Forms.Button btnMinore;
        private System.Windows.Forms.Button btnDiverso;
        private System.Windows.Forms.TextBox txtQuery;
        private System.Windows.Forms.Label lblSELECT;
        private System.Windows.Forms.Button btnMaxE;
        private System.Windows.Forms.Button btnMinE;
        private System.Windows.Forms.Button btnOr;
        private System.Windows.Forms.Button btnNot;
        private System.Windows.Forms.Button btnPerc;
        private System.Windows.Forms.Button btnParentesi;
        private System.Windows.Forms.Button btnLike;
        private System.Windows.Forms.ListBox listValues;
        private System.Windows.Forms.Label lblValori;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnListaCompleta;
        private System.Windows.Forms.Button btnVerifica;
        private System.Windows.Forms.ComboBox cmbNumValori;

        /// <summary>
        /// Disposes the designer's component container before the base form releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires their events. Captions use resource strings,
        /// so the culture set in the constructor applies. txtQuery stays editable, so the clause
        /// can also be typed by hand.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCreazioneQuery));
            this.listLayer = new System.Windows.Forms.ListBox();
            this.listFields = new System.Windows.Forms.ListBox();
            this.lblLayer = new System.Windows.Forms.Label();
            this.lblFields = new System.Windows.Forms.Label();
            this.btnRichiesta = new System.Windows.Forms.Button();
            this.btnAnd = new System.Windows.Forms.Button();
            this.btnMaggiore = new System.Windows.Forms.Button();
            this.btnUguale = new System.Windows.Forms.Button();
            this.btnMinore = new System.Windows.Forms.Button();
            this.btnDiverso = new System.Windows.Forms.Button();
            this.txtQuery = new System.Windows.Forms.TextBox();
            this.lblSELECT = new System.Windows.Forms.Label();
            this.btnMaxE = new System.Windows.Forms.Button();
            this.btnMinE = new System.Windows.Forms.Button();
            this.btnOr = new System.Windows.Forms.Button();
            this.btnNot = new System.Windows.Forms.Button();
            this.btnPerc = new System.Windows.Forms.Button();
            this.btnParentesi = new System.Windows.Forms.Button();
            this.btnLike = new System.Windows.Forms.Button();
            this.listValues = new System.Windows.Forms.ListBox();
            this.lblValori = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnListaCompleta = new System.Windows.Forms.Button();
            this.btnVerifica = new System.Windows.Forms.Button();
            this.cmbNumValori = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // listLayer
            // 
            this.listLayer.FormattingEnabled = true;
            this.listLayer.Location = new System.Drawing.Point(12, 34);
            this.listLayer.Name = "listLayer";
            this.listLayer.Size = new System.Drawing.Size(504, 56);
            this.listLayer.TabIndex = 2;
            this.listLayer.Click += new System.EventHandler(this.listLayer_Click);
            // 
            // listFields
            // 
            this.listFields.FormattingEnabled = true;
            this.listFields.Location = new System.Drawing.Point(12, 129);
            this.listFields.Name = "listFields";
            this.listFields.Size = new System.Drawing.Size(142, 160);
            this.listFields.TabIndex = 3;
            this.listFields.DoubleClick += new System.EventHandler(this.listFields_DoubleClick);
            this.listFields.Click += new System.EventHandler(this.listFields_Click);
            // 
            // lblLayer
            // 
            this.lblLayer.AutoSize = true;
            this.lblLayer.Location = new System.Drawing.Point(12, 9);
            this.lblLayer.Name = "lblLayer";
            this.lblLayer.Size = new System.Drawing.Size(65, 13);
            this.lblLayer.TabIndex = 4;
            this.lblLayer.Text = global::ObleTec.Properties.Resources.Layer_Tabella;
            // 
            // lblFields
            // 
            this.lblFields.AutoSize = true;
            this.lblFields.Location = new System.Drawing.Point(60, 108);
            this.lblFields.Name = "lblFields";
            this.lblFields.Size = new System.Drawing.Size(35, 13);
            this.lblFields.TabIndex = 5;
            this.lblFields.Text = global::ObleTec.Properties.Resources.Campi;
            // 
            // btnRichiesta
            // 
            this.btnRichiesta.Image = ((System.Drawing.Image)(resources.GetObject("btnRichiesta.Image")));
            this.btnRichiesta.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRichiesta.Location = new System.Drawing.Point(374, 480);
            this.btnRichiesta.Name = "btnRichiesta";
            this.btnRichiesta.Size = new System.Drawing.Size(142, 29);
            this.btnRichiesta.TabIndex = 15;
            this.btnRichiesta.Text = global::ObleTec.Properties.Resources.Cerca;
            this.btnRichiesta.UseVisualStyleBackColor = true;
            this.btnRichiesta.Click += new System.EventHandler(this.btnRichiesta_Click);
            // 
            // btnAnd
            // 
            this.btnAnd.Location = new System.Drawing.Point(293, 140);
            this.btnAnd.Name = "btnAnd";
            this.btnAnd.Size = new System.Drawing.Size(45, 29);
            this.btnAnd.TabIndex = 10;
            this.btnAnd.Text = "AND";
            this.btnAnd.UseVisualStyleBackColor = true;
            this.btnAnd.Click += new System.EventHandler(this.btnAnd_Click);
            // 
            // btnMaggiore
            // 
            this.btnMaggiore.Location = new System.Drawing.Point(191, 140);
            this.btnMaggiore.Name = "btnMaggiore";
            this.btnMaggiore.Size = new System.Drawing.Size(45, 29);
            this.btnMaggiore.TabIndex = 11;
            this.btnMaggiore.Text = ">";
            this.btnMaggiore.UseVisualStyleBackColor = true;
            this.btnMaggiore.Click += new System.EventHandler(this.btnMaggiore_Click);
            // 
            // btnUguale
            // 
            this.btnUguale.Location = new System.Drawing.Point(191, 175);
            this.btnUguale.Name = "btnUguale";
            this.btnUguale.Size = new System.Drawing.Size(45, 29);
            this.btnUguale.TabIndex = 12;
            this.btnUguale.Text = "=";
            this.btnUguale.UseVisualStyleBackColor = true;
            this.btnUguale.Click += new System.EventHandler(this.btnUguale_Click);
            // 
            // btnMinore
            // 
            this.btnMinore.Location = new System.Drawing.Point(191, 210);
            this.btnMinore.Name = "btnMinore";
            this.btnMinore.Size = new System.Drawing.Size(45, 31);
            this.btnMinore.TabIndex = 13;
            this.btnMinore.Text = "<";
            this.btnMinore.UseVisualStyleBackColor = true;
            this.btnMinore.Click += new System.EventHandler(this.btnMinore_Click);
            // 
            // btnDiverso
            // 
            this.btnDiverso.Location = new System.Drawing.Point(242, 140);
            this.btnDiverso.Name = "btnDiverso";
            this.btnDiverso.Size = new System.Drawing.Size(45, 29);
            this.btnDiverso.TabIndex = 16;
            this.btnDiverso.Text = "< >";
            this.btnDiverso.UseVisualStyleBackColor = true;
            this.btnDiverso.Click += new System.EventHandler(this.btnDiverso_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(12, 334);
            this.txtQuery.Multiline = true;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(504, 129);
            this.txtQuery.TabIndex = 17;
            // 
            // lblSELECT
            // 
            this.lblSELECT.AutoSize = true;
            this.lblSELECT.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSELECT.Location = new System.Drawing.Point(12, 305);
            this.lblSELECT.Name = "lblSELECT";
            this.lblSELECT.Size = new System.Drawing.Size(118, 17);
            this.lblSELECT.TabIndex = 18;
            this.lblSELECT.Text = "SELECT * FROM ";
            // 
            // btnMaxE
            // 
            this.btnMaxE.Location = new System.Drawing.Point(242, 175);
            this.btnMaxE.Name = "btnMaxE";
            this.btnMaxE.Size = new System.Drawing.Size(45, 29);
            this.btnMaxE.TabIndex = 19;
            this.btnMaxE.Text = ">=";
            this.btnMaxE.UseVisualStyleBackColor = true;
            this.btnMaxE.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnMinE
            // 
            this.btnMinE.Location = new System.Drawing.Point(242, 210);
            this.btnMinE.Name = "btnMinE";
            this.btnMinE.Size = new System.Drawing.Size(45, 31);
            this.btnMinE.TabIndex = 20;
            this.btnMinE.Text = "<=";
            this.btnMinE.UseVisualStyleBackColor = true;
            this.btnMinE.Click += new System.EventHandler(this.btnMinE_Click);
            // 
            // btnOr
            // 
            this.btnOr.Location = new System.Drawing.Point(293, 175);
            this.btnOr.Name = "btnOr";
            this.btnOr.Size = new System.Drawing.Size(45, 31);
            this.btnOr.TabIndex = 21;
            this.btnOr.Text = "Or";
            this.btnOr.UseVisualStyleBackColor = true;
            this.btnOr.Click += new System.EventHandler(this.btnOr_Click);
            // 
            // btnNot
            // 
            this.btnNot.Location = new System.Drawing.Point(293, 210);
            this.btnNot.Name = "btnNot";
            this.btnNot.Size = new System.Drawing.Size(45, 31);
            this.btnNot.TabIndex = 22;
            this.btnNot.Text = "Not";
            this.btnNot.UseVisualStyleBackColor = true;
            this.btnNot.Click += new System.EventHandler(this.btnNot_Click);
            // 
            // btnPerc
            // 
            this.btnPerc.Location = new System.Drawing.Point(191, 247);
            this.btnPerc.Name = "btnPerc";
            this.btnPerc.Size = new System.Drawing.Size(45, 31);
            this.btnPerc.TabIndex = 23;
            this.btnPerc.Text = "%";
            this.btnPerc.UseVisualStyleBackColor = true;
            this.btnPerc.Click += new System.EventHandler(this.btnPerc_Click);
            // 
            // btnParentesi
            // 
            this.btnParentesi.Location = new System.Drawing.Point(242, 247);
            this.btnParentesi.Name = "btnParentesi";
            this.btnParentesi.Size = new System.Drawing.Size(45, 31);
            this.btnParentesi.TabIndex = 24;
            this.btnParentesi.Text = "( )";
            this.btnParentesi.UseVisualStyleBackColor = true;
            this.btnParentesi.Click += new System.EventHandler(this.btnParentesi_Click);
            // 
            // btnLike
            // 
            this.btnLike.Location = new System.Drawing.Point(293, 247);
            this.btnLike.Name = "btnLike";
            this.btnLike.Size = new System.Drawing.Size(45, 31);
            this.btnLike.TabIndex = 25;
            this.btnLike.Text = "Like";
            this.btnLike.UseVisualStyleBackColor = true;
            this.btnLike.Click += new System.EventHandler(this.btnLike_Click);
            // 
            // listValues
            // 
            this.listValues.FormattingEnabled = true;
            this.listValues.Location = new System.Drawing.Point(374, 155);
            this.listValues.Name = "listValues";
            this.listValues.Size = new System.Drawing.Size(142, 134);
            this.listValues.TabIndex = 26;
            this.listValues.DoubleClick += new System.EventHandler(this.listValues_DoubleClick);
            // 
            // lblValori
            // 
            this.lblValori.AutoSize = true;
            this.lblValori.Location = new System.Drawing.Point(406, 108);
            this.lblValori.Name = "lblValori";
            this.lblValori.Size = new System.Drawing.Size(85, 13);
            this.lblValori.TabIndex = 27;
            this.lblValori.Text = global::ObleTec.Properties.Resources.ValoriEsempio;
            // 
            // btnClear
            // 
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.Location = new System.Drawing.Point(12, 469);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(118, 27);
            this.btnClear.TabIndex = 28;
            this.btnClear.Text = global::ObleTec.Properties.Resources.Pulisci;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnListaCompleta
            // 
            this.btnListaCompleta.Image = global::ObleTec.Properties.Resources.tabelle;
            this.btnListaCompleta.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnListaCompleta.Location = new System.Drawing.Point(374, 294);
            this.btnListaCompleta.Name = "btnListaCompleta";
            this.btnListaCompleta.Size = new System.Drawing.Size(142, 28);
            this.btnListaCompleta.TabIndex = 29;
            this.btnListaCompleta.Text = global::ObleTec.Properties.Resources.ListaCompleta;
            this.btnListaCompleta.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnListaCompleta.UseVisualStyleBackColor = true;
            this.btnListaCompleta.Click += new System.EventHandler(this.btnListaCompleta_Click);
            // 
            // btnVerifica
            // 
            this.btnVerifica.Image = ((System.Drawing.Image)(resources.GetObject("btnVerifica.Image")));
            this.btnVerifica.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVerifica.Location = new System.Drawing.Point(136, 469);
            this.btnVerifica.Name = "btnVerifica";
            this.btnVerifica.Size = new System.Drawing.Size(151, 27);
            this.btnVerifica.TabIndex = 30;
            this.btnVerifica.Text = global::ObleTec.Properties.Resources.VerificaQuery;
            this.btnVerifica.UseVisualStyleBackColor = true;
            this.btnVerifica.Click += new System.EventHandler(this.btnVerifica_Click);
            // 
            // cmbNumValori
            // 
            this.cmbNumValori.FormattingEnabled = true;
            this.cmbNumValori.Location = new System.Drawing.Point(374, 129);
            this.cmbNumValori.Name = "cmbNumValori";
            this.cmbNumValori.Size = new System.Drawing.Size(142, 21);
            this.cmbNumValori.TabIndex = 31;
            this.cmbNumValori.SelectionChangeCommitted += new System.EventHandler(this.cmbNumValori_SelectionChangeCommitted);
            // 
            // FrmCreazioneQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 521);
            this.Controls.Add(this.cmbNumValori);
            this.Controls.Add(this.btnVerifica);
            this.Controls.Add(this.btnListaCompleta);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lblValori);
            this.Controls.Add(this.listValues);
            this.Controls.Add(this.btnLike);
            this.Controls.Add(this.btnParentesi);
            this.Controls.Add(this.btnPerc);
            this.Controls.Add(this.btnNot);
            this.Controls.Add(this.btnOr);
            this.Controls.Add(this.btnMinE);
            this.Controls.Add(this.btnMaxE);
            this.Controls.Add(this.lblSELECT);
            this.Controls.Add(this.txtQuery);
            this.Controls.Add(this.btnDiverso);
            this.Controls.Add(this.btnAnd);
            this.Controls.Add(this.btnMinore);
            this.Controls.Add(this.btnUguale);
            this.Controls.Add(this.btnRichiesta);
            this.Controls.Add(this.btnMaggiore);
            this.Controls.Add(this.lblFields);
            this.Controls.Add(this.lblLayer);
            this.Controls.Add(this.listFields);
            this.Controls.Add(this.listLayer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmCreazioneQuery";
            this.Text = global::ObleTec.Properties.Resources.FiltraPerAttributi;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
