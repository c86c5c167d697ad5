/*
 * Dialog telling the user that some raster libraries were not found. The constructor keeps the
 * list of missing DLLs as text, and the form opens collapsed with that list hidden. The details
 * button switches between two layouts. Expanding enlarges the window and shows a read-only textbox
 * filled with the list, a label and a link. Collapsing shrinks the window and hides and clears
 * them again. Clicking the link opens a fixed web address in the default browser.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;


namespace ObleTec
{
    public class ControlloLibrerieRaster : Form
    {        
        /// <summary>
        /// Text of the missing DLLs, copied into txtDettagli only while the details are expanded.
        /// </summary>
        string DllMancanti;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTesto;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnDettagli;
        private System.Windows.Forms.TextBox txtDettagli;
        private System.Windows.Forms.Label lblTesto2;
        private System.Windows.Forms.Label lblTesto3;
        private System.Windows.Forms.LinkLabel lblLink;

        public ControlloLibrerieRaster(string t)
        {
            DllMancanti = t;

            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnDettagli_Click(object sender, EventArgs e)
        {
            // The button caption is the only record of expanded or collapsed state, so these
            // literals must match the caption set in InitializeComponent exactly; any other
            // caption makes a click do nothing.
            if (btnDettagli.Text == "Dettagli >>")
            {
                btnDettagli.Text = "Dettagli <<";
                // A height of 360 reaches the textbox (top 150, height 142) and the link labels at
                // y 295.
                this.Size = new System.Drawing.Size(this.Size.Width, 360);

                lblLink.Visible = true;
                lblTesto2.Visible = true;
                lblTesto3.Visible = true;
                txtDettagli.Visible = true;
                txtDettagli.Text = DllMancanti;

            }
            else if (btnDettagli.Text == "Dettagli <<")
            {
                btnDettagli.Text = "Dettagli >>";
                this.Size = new System.Drawing.Size(this.Size.Width, 145);

                lblLink.Visible = false;
                lblTesto2.Visible = false;
                lblTesto3.Visible = false;                
                txtDettagli.Visible = false;
                // The text is cleared on collapse and refilled from DllMancanti on the next
                // expand.
                txtDettagli.Text = "";
            }   
            
        }

        /// <summary>
        /// The browser is started with a hard-coded string, not with lblLink.Text.
        /// </summary>
        private void lblLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Change the color of the link text by setting LinkVisited 
            // to true.
            lblLink.LinkVisited = true;
            //Call the Process.Start method to open the default browser 
            //with a URL:
            Process.Start("http://www.gis-viewer.example/Ertha/sito/");
        }
        

        #region Visual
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
            this.lblTesto = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnDettagli = new System.Windows.Forms.Button();
            this.txtDettagli = new System.Windows.Forms.TextBox();
            this.lblTesto2 = new System.Windows.Forms.Label();
            this.lblTesto3 = new System.Windows.Forms.Label();
            this.lblLink = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblTesto
            // 
            this.lblTesto.AutoSize = true;
            this.lblTesto.Location = new System.Drawing.Point(33, 31);
            this.lblTesto.Name = "lblTesto";
            this.lblTesto.Size = new System.Drawing.Size(328, 13);
            this.lblTesto.TabIndex = 0;
            this.lblTesto.Text = "Alcune Librerie per la gestione dei file Raster non sono state trovate.";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(286, 78);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnDettagli
            // 
            this.btnDettagli.Location = new System.Drawing.Point(205, 78);
            this.btnDettagli.Name = "btnDettagli";
            this.btnDettagli.Size = new System.Drawing.Size(75, 23);
            this.btnDettagli.TabIndex = 2;
            this.btnDettagli.Text = "Dettagli >>";
            this.btnDettagli.UseVisualStyleBackColor = true;
            this.btnDettagli.Click += new System.EventHandler(this.btnDettagli_Click);
            // 
            // txtDettagli
            // 
            this.txtDettagli.Location = new System.Drawing.Point(36, 150);
            this.txtDettagli.Multiline = true;
            this.txtDettagli.Name = "txtDettagli";
            this.txtDettagli.ReadOnly = true;
            this.txtDettagli.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDettagli.Size = new System.Drawing.Size(325, 142);
            this.txtDettagli.TabIndex = 3;
            this.txtDettagli.Visible = false;
            // 
            // lblTesto2
            // 
            this.lblTesto2.AutoSize = true;
            this.lblTesto2.Location = new System.Drawing.Point(36, 131);
            this.lblTesto2.Name = "lblTesto2";
            this.lblTesto2.Size = new System.Drawing.Size(268, 13);
            this.lblTesto2.TabIndex = 4;
            this.lblTesto2.Text = "Le seguenti Dll non sono state trovate nella cartella Lib:";
            this.lblTesto2.Visible = false;
            // 
            // lblTesto3
            // 
            this.lblTesto3.AutoSize = true;
            this.lblTesto3.Location = new System.Drawing.Point(36, 295);
            this.lblTesto3.Name = "lblTesto3";
            this.lblTesto3.Size = new System.Drawing.Size(83, 13);
            this.lblTesto3.TabIndex = 5;
            this.lblTesto3.Text = "Consultare il sito";
            this.lblTesto3.Visible = false;
            // 
            // lblLink
            // 
            this.lblLink.AutoSize = true;
            this.lblLink.Location = new System.Drawing.Point(126, 295);
            this.lblLink.Name = "lblLink";
            this.lblLink.Size = new System.Drawing.Size(180, 13);
            this.lblLink.TabIndex = 6;
            this.lblLink.TabStop = true;
            this.lblLink.Text = "http://www.gis-viewer.example/Ertha/sito/";
            this.lblLink.Visible = false;
            this.lblLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblLink_LinkClicked);
            // 
            // ControlloLibrerieRaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 117);
            this.Controls.Add(this.lblLink);
            this.Controls.Add(this.lblTesto3);
            this.Controls.Add(this.lblTesto2);
            this.Controls.Add(this.txtDettagli);
            this.Controls.Add(this.btnDettagli);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblTesto);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControlloLibrerieRaster";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ObleTec";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
