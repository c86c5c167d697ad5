/*
 * Shows a small dialog for editing a shape's drawing style: its colour, transparency and
 * thickness. A caller assigns ShapeDrawing, whose setter copies the values into the colour button
 * and the two spinners. Afterwards the colour dialog and the spinners' ValueChanged handlers write
 * each edit back into the shpdrawing field, which the getter returns. The UI culture is set from
 * the stored language before the controls are built, so ApplyResources loads the matching
 * localized layout and texts. cmdSalva carries DialogResult.OK, so pressing it ends a modal
 * ShowDialog with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace ObleTec
{
    public class GestioneShapeFileModificaUI : Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.NumericUpDown numSpessoreShape;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Button cmdSalva;
        public System.Windows.Forms.NumericUpDown numTrasparenzaShape;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Button btnColoreShape;
        private System.Windows.Forms.ColorDialog colorDialog1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GestioneShapeFileModificaUI));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numSpessoreShape = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdSalva = new System.Windows.Forms.Button();
            this.numTrasparenzaShape = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.btnColoreShape = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpessoreShape)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTrasparenzaShape)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numSpessoreShape);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmdSalva);
            this.groupBox1.Controls.Add(this.numTrasparenzaShape);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnColoreShape);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // numSpessoreShape
            // 
            resources.ApplyResources(this.numSpessoreShape, "numSpessoreShape");
            this.numSpessoreShape.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numSpessoreShape.Name = "numSpessoreShape";
            this.numSpessoreShape.ValueChanged += new System.EventHandler(this.numSpessoreShape_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmdSalva
            // 
            this.cmdSalva.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.cmdSalva, "cmdSalva");
            this.cmdSalva.Name = "cmdSalva";
            this.cmdSalva.UseVisualStyleBackColor = true;
            // 
            // numTrasparenzaShape
            // 
            resources.ApplyResources(this.numTrasparenzaShape, "numTrasparenzaShape");
            this.numTrasparenzaShape.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numTrasparenzaShape.Name = "numTrasparenzaShape";
            this.numTrasparenzaShape.ValueChanged += new System.EventHandler(this.numTrasparenzaShape_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnColoreShape
            // 
            this.btnColoreShape.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            resources.ApplyResources(this.btnColoreShape, "btnColoreShape");
            this.btnColoreShape.Name = "btnColoreShape";
            this.btnColoreShape.UseVisualStyleBackColor = false;
            this.btnColoreShape.Click += new System.EventHandler(this.btnColoreShape_Click);
            // 
            // GestioneShapeFileModificaUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GestioneShapeFileModificaUI";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numSpessoreShape)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTrasparenzaShape)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GestioneShapeFileModificaUI"/> class.
        /// </summary>
        public GestioneShapeFileModificaUI()
        {
            //Imposta la lingua memorizzata tra le impostazioni
            if (Convert.ToString(ObleTec.Properties.Settings.Default.Language).Contains("it"))
            {
                // The checks run in order, so the first code found in the setting wins; if none
                // matches, the thread's current UI culture is left as it is.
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

            // Must come after the culture choice, because ApplyResources reads the resources for
            // CurrentUICulture at this point.
            InitializeComponent();
        }

        /// <summary>
        /// This is the default that ShapeDrawing returns when no value has been assigned; the
        /// handlers below edit it in place.
        /// </summary>
        ErthaBase.data.ShapeDrawingProperty shpdrawing = new ErthaBase.data.ShapeDrawingProperty(Color.Empty, 0, 0);
        /// <summary>
        /// Gets or sets the shape drawing.
        /// </summary>
        /// <value>The shape drawing.</value>
        public ErthaBase.data.ShapeDrawingProperty ShapeDrawing
        {
            get
            {
                return shpdrawing;
            }
            set
            {
                this.btnColoreShape.BackColor = value.DrawingColor;
                // Both spinners allow 0 to 255, so an incoming value outside that range makes
                // NumericUpDown throw. Changing a spinner here raises its ValueChanged handler,
                // which writes into the previous shpdrawing before the assignment below replaces
                // it.
                this.numTrasparenzaShape.Value = value.Trasparenza;
                this.numSpessoreShape.Value = value.Spessore;
                shpdrawing = value;
            }
        }
        /// <summary>
        /// Handles the Click event of the btnColoreShape control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnColoreShape_Click(object sender, EventArgs e)
        {
            if (this.colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.btnColoreShape.BackColor = this.colorDialog1.Color;
                shpdrawing.DrawingColor = colorDialog1.Color;
            }
        }

        private void numTrasparenzaShape_ValueChanged(object sender, EventArgs e)
        {
            shpdrawing.Trasparenza = Decimal.ToInt32(numTrasparenzaShape.Value);
        }

        private void numSpessoreShape_ValueChanged(object sender, EventArgs e)
        {
            shpdrawing.Spessore = Decimal.ToInt32(numSpessoreShape.Value);
        }
    }
}
