/*
 * Wraps one public ListView that fills the control, in Details view with grid lines and full-row
 * selection, so owners add its columns and rows directly.
 */
using System.Windows.Forms;

namespace ObleTec
{
    public class ControlTabella : UserControl
    {
        private System.ComponentModel.IContainer components;
        public ListView listTabella;

        public ControlTabella()
        {
            InitializeComponent();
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
            this.listTabella = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // listTabella
            // 
            this.listTabella.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listTabella.FullRowSelect = true;
            this.listTabella.GridLines = true;
            this.listTabella.Location = new System.Drawing.Point(0, 0);
            this.listTabella.Name = "listTabella";
            this.listTabella.Size = new System.Drawing.Size(555, 393);
            this.listTabella.TabIndex = 0;
            this.listTabella.UseCompatibleStateImageBehavior = false;
            this.listTabella.View = System.Windows.Forms.View.Details;
            // 
            // ControlTabella
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listTabella);
            this.Name = "ControlTabella";
            this.Size = new System.Drawing.Size(555, 393);
            this.ResumeLayout(false);

        }
    }
}
