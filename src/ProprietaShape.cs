/*
 * A Windows Forms dialog that edits how one named layer is drawn, across three tabs: a single
 * colour with transparency and thickness, colour ranges built from a numeric field of the dBase
 * table at FileShape, and label settings written into the matching Layer held by LayerManager.
 * Callers set NomeShape, FileShape and ShapeDrawing before showing it. The Load handler then fills
 * both field combo boxes from the table and the label controls from the layer. Crea reads the
 * chosen field into the two value arrays and fills ListViewInsiemi, and the multi-range OK accepts
 * only after Crea has run. modoColore reports which tab's OK handler ran.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MyShapeLib;
using System.Globalization;
using System.Threading;
using ErthaBase.data;

namespace ObleTec
{
    /// <summary>
    /// Finestra delle proprietŕ dello shape
    /// </summary>
    public class ProprietaShape : Form
    {
        #region Momber Var
        /// <summary>
        /// Set to 1, 2 or 3 by the single, multi-range and label OK handlers; it stays at the int
        /// default 0 when none of them runs.
        /// </summary>
        private int modocolore;
        private string nomeShape = "";
        /// <summary>
        /// Nome del Tema su cui si opera
        /// </summary>
        public string NomeShape
        {
            get { return nomeShape; }
            set { nomeShape = value; }
        }
        private string fileShape = "";
        public string FileShape
        {
            get { return fileShape; }
            set { fileShape = value; }
        }



        /// <summary>
        /// Proprietŕ dello shape in oggetto
        /// </summary>
        private ErthaBase.data.ShapeDrawingProperty shpdrawing = new ErthaBase.data.ShapeDrawingProperty(Color.Empty, 0, 0);
        /// <summary>
        /// The setter pushes colour, transparency and thickness into the controls before storing
        /// the value. Setting the NumericUpDown values raises their ValueChanged handlers, which
        /// write into whatever shpdrawing holds at that moment, the previous value, because the
        /// assignment comes last. Trasparenza and Spessore must fall within the controls' 0..255
        /// range, or NumericUpDown.Value throws.
        /// </summary>
        public ErthaBase.data.ShapeDrawingProperty ShapeDrawing
        {
            get { return shpdrawing; }
            set
            {
                this.btnColoreShape.BackColor = value.DrawingColor;
                this.numTrasparenzaShape.Value = value.Trasparenza;
                this.numSpessoreShape.Value = value.Spessore;
                shpdrawing = value;
            }
        }


        /// <summary>
        /// ListView degli insiemi
        /// </summary>
        private ListView listViewInsiemi;
        public ListView ListViewInsiemi
        {
            get { return listViewInsiemi; }
        }


        /// <summary>
        /// Contiene il riordino dei campi Record dello shapefile numerici
        /// </summary>
        private double[] subItemsSorted;
        /// <summary>
        /// Holds an ascending copy of SubItemsUnSorted, made by Crea. It is null until Crea has
        /// read the table.
        /// </summary>
        public double[] SubItemsSorted
        {
            get { return subItemsSorted; }
        }

        /// <summary>
        /// Contiene i campi Record numerici dello shapefile non ordinati
        /// </summary>
        private double[] subItemsUnSorted;
        /// <summary>
        /// Holds one value per record, in record order, from the field chosen in cBoxCampoRecord.
        /// </summary>
        public double[] SubItemsUnSorted
        {
            get { return subItemsUnSorted; }
        }
        /// <summary>
        /// Becomes true when Crea starts reading and false again if the read fails or the form
        /// reloads. btnSalvaMulti_Click refuses to close the dialog while it is false.
        /// </summary>
        private bool bCreaPushed;
        #endregion

        #region Constructors
        public ProprietaShape()
        {

            // The Language setting is tested for "it", "en", "es" and "fr" in that order, and the
            // first substring that matches picks the UI culture. If none matches, the thread keeps
            // its current UI culture. All of this runs before InitializeComponent creates the
            // controls.
            if (Convert.ToString(Properties.Settings.Default.Language).Contains("it") == true)
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("IT");
            else if (Convert.ToString(Properties.Settings.Default.Language).Contains("en") == true)
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("EN");
            else if (Convert.ToString(Properties.Settings.Default.Language).Contains("es") == true)
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ES");
            else if (Convert.ToString(Properties.Settings.Default.Language).Contains("fr") == true)
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("FR");

            InitializeComponent();
        }
        #endregion


        #region Private Methods
        private void ProprietaShape_Load(object sender, EventArgs e)
        {

            bCreaPushed = false;
            //setta il nome del tema sull'etichetta
            this.labelTemaCorrente.Text = this.nomeShape;
            // The string "5" matches one of the designer items "3" to "10", so the default is five
            // ranges.
            this.cBoxNumInsiemi.SelectedItem = "5";

            //setta i campi di input 
            numericUpDownSpessIniz.Value = 1;
            // These reset the start and end transparency to 255 and the thickness to 1 each time
            // the form loads.
            numericUpDownTraspIniz.Value = 255;
            numericUpDownSpessFin.Value = 1;
            numericUpDownTraspFin.Value = 255;



            //trova i vari campi del record del file shape specificato
            if (this.fileShape != "")
            {
                DBaseTable dbt = null;
                try
                {
                    // The table is opened read-only. The finally block closes it even when reading
                    // a field name or finding the layer throws.
                    dbt = new DBaseTable(this.fileShape, System.IO.FileAccess.Read);
                    this.Cursor = Cursors.WaitCursor;

                    // Both combo boxes receive the field names in table order. As a result,
                    // cBoxCampoRecord.SelectedIndex in Crea is the field index passed to
                    // ReadDoubleAttribute.
                    for (int b = 0; b < dbt.NumFields; b++)
                    {
                        this.cBoxCampoRecord.Items.Add(dbt.GetFieldName(b));
                        tabLabelBox.Items.Add(dbt.GetFieldName(b));
                    }

                    LayerManager lm = LayerManager.Istance;
                    // This is a linear search for the layer whose Name equals nomeShape exactly (a
                    // case-sensitive string compare). The loop stops only at such a layer, so one
                    // must exist.
                    int indx = 0;
                    while (!(lm[indx].Name == this.nomeShape)) indx++;

                    Layer layer = lm[indx];

                    // A layer that already has labels shows its saved settings. Otherwise the
                    // controls start at visible, black and size 7.
                    if (layer.initializedLabel)
                    {
                        tabLabelCheck.Checked = layer.label.isVisible;
                        tabLabelColor.BackColor = layer.label.labelColor;
                        // The font size is truncated to a whole number, so 8.5 shows as 8. It must
                        // also fit the NumericUpDown range, which here keeps the default maximum
                        // of 100.
                        tabLabelSize.Value = (int) layer.label.labelFont.Size;
                        tabLabelBox.SelectedItem = layer.label.LabelName;
                    }
                    else 
                    {
                        tabLabelCheck.Checked = true;
                        tabLabelColor.BackColor = Color.Black;
                        tabLabelSize.Value = 7;
                    }
                }
                catch (System.Exception ex)
                {
                    // Any failure, including a missing file, is only shown to the user. The dialog
                    // stays open with whatever controls were filled before the error.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (dbt != null) dbt.Close();
                }
                // The cursor is restored after the finally block, so this runs on both the success
                // path and the error path.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Seleziona il colore da assengare allo shape
        /// </summary>
        private void btnColoreShape_Click(object sender, EventArgs e)
        {
            // Both the button swatch and shpdrawing are updated, so ShapeDrawing returns the new
            // colour. Cancelling the colour dialog changes neither.
            if (this.colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.btnColoreShape.BackColor = this.colorDialog1.Color;
                this.shpdrawing.DrawingColor = this.colorDialog1.Color;
            }

        }

        /// <summary>
        /// Imposta l'indice di trasparenza
        /// </summary>
        private void numTrasparenzaShape_ValueChanged(object sender, EventArgs e)
        {
            // The controls have no decimal places, so the conversion yields whole values from 0 to
            // 255.
            this.shpdrawing.Trasparenza = Decimal.ToInt32(numTrasparenzaShape.Value);
        }

        /// <summary>
        /// Imposta lo spessore dello shape
        /// </summary>
        private void numSpessoreShape_ValueChanged(object sender, EventArgs e)
        {
            this.shpdrawing.Spessore = Decimal.ToInt32(numSpessoreShape.Value);
        }

        /// <summary>
        /// Colore Singolo, il button esegue i comandi  e attiva il button OK
        /// </summary>
        private void btnSalvaSing_Click(object sender, EventArgs e)
        {

            // The designer gives btnSalvaSing DialogResult.OK, so the form closes after this
            // handler. shpdrawing already holds the values set by the colour and ValueChanged
            // handlers.
            this.modocolore = 1;
        }

        /// <summary>
        /// Seleziona il colore iniziale
        /// </summary>
        private void btnColoreDa_Click(object sender, EventArgs e)
        {
            // The background colours of btnColoreDa and btnColoreA are the gradient endpoints that
            // Crea reads.
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                btnColoreDa.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Seleziona il colore finale
        /// </summary>
        private void btnColoreA_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                btnColoreA.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Bottone Crea: crea lo schema di colori e lo inserisce nelle dei
        /// subitem del listview
        /// </summary>
        private void btnCrea_Click(object sender, EventArgs e)
        {
            // Both a field and a range count must be selected before any table access.
            if ((cBoxCampoRecord.SelectedItem != null) &&
                (cBoxNumInsiemi.SelectedItem != null))
            {
                this.bCreaPushed = true;

                //variabili di appoggio
                int numInsiemi = Convert.ToInt32(cBoxNumInsiemi.SelectedItem);
                // This becomes the largest value of the field. Ranges span from 0 up to this
                // value, not from the minimum to the maximum.
                double arrayMax;

                //valutazione indice di raggruppamento relativo al campo 'cBoxCampoRecord'
                if (this.fileShape != "")
                {
                    DBaseTable dbt = null;
                    try
                    {
                        dbt = new DBaseTable(this.fileShape, System.IO.FileAccess.Read);
                        this.Cursor = Cursors.WaitCursor;

                        subItemsUnSorted = new double[dbt.NumRecord];
                        // This index lines up with the table's field order because Load added the
                        // names in that order.
                        int indice = this.cBoxCampoRecord.SelectedIndex;
                        for (int i = 0; i < dbt.NumRecord; i++)
                        {

                            subItemsUnSorted[i] =
                                (double)dbt.ReadDoubleAttribute(i, indice);

                        }
                    }
                    catch (System.Exception ex)
                    {
                        // No ranges are built from a table that was not read to the end, and
                        // Crea has to be pressed again.
                        MessageBox.Show(ex.Message);
                        this.bCreaPushed = false;
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    finally
                    {
                        if (dbt != null) dbt.Close();
                    }

                    // The sorted copy is made so that SubItemsUnSorted keeps record order.
                    if (subItemsUnSorted != null)
                    {
                        this.subItemsSorted = (double[])subItemsUnSorted.Clone();
                        Array.Sort(this.subItemsSorted);
                    }

                    arrayMax = subItemsSorted[subItemsSorted.Length - 1];
                    // Example with a maximum of 100 and 5 ranges: the step is 20, giving the rows
                    // "Meno di 20", 20 - 40, 40 - 60, 60 - 80 and 80 - 100.
                    double step = arrayMax / numInsiemi;
                    double begin = 0;
                    double end = step;

                    //calcola lo scostamento tra i vari colori
                    int redStep = (btnColoreA.BackColor.R - btnColoreDa.BackColor.R) / (numInsiemi - 1);
                    // Each channel's step is an integer division that truncates toward zero. With
                    // the designer colours (255,192,192) to (192,0,0) and 5 ranges, the divisor is
                    // 4. Red becomes -63/4 = -15, and green and blue become -192/4 = -48. The
                    // middle rows are therefore (240,144,144), (225,96,96) and (210,48,48). The
                    // listed range counts start at 3, so the divisor is at least 2.
                    int greenStep = (btnColoreA.BackColor.G - btnColoreDa.BackColor.G) / (numInsiemi - 1);
                    int blueStep = (btnColoreA.BackColor.B - btnColoreDa.BackColor.B) / (numInsiemi - 1);
                    int alphaStep = (btnColoreA.BackColor.A - btnColoreDa.BackColor.A) / (numInsiemi - 1);

                    //colori
                    Color colorIniz = btnColoreDa.BackColor;

                    //trasparenze e spessori
                    int traspStep = (int)(numericUpDownTraspFin.Value - numericUpDownTraspIniz.Value) / (numInsiemi - 1);
                    // The transparency and thickness steps follow the same truncating rule. With
                    // the defaults (255 to 255, 1 to 1), both steps are 0.
                    int spessStep = (int)(numericUpDownSpessFin.Value - numericUpDownSpessIniz.Value) / (numInsiemi - 1);

                    int traspIniziale = (int)numericUpDownTraspIniz.Value;
                    int spessIniziale = (int)numericUpDownSpessIniz.Value;

                    // Clearing first makes a repeated Crea replace the rows instead of appending
                    // to them.
                    listViewInsiemi.Items.Clear();
                    ListViewItem listViewItem = new ListViewItem();
                    // With UseItemStyleForSubItems off, the BackColor fills only the item's own
                    // empty first cell, which serves as the colour swatch. The range text then
                    // goes into the Intervallo column. The transparency and thickness subitems are
                    // stored in the row, but the list has only two columns to show them.
                    listViewItem.UseItemStyleForSubItems = false;
                    listViewItem.BackColor = colorIniz;
                    listViewItem.SubItems.Add("Meno di " + end);
                    listViewItem.SubItems.Add(traspIniziale.ToString());
                    listViewItem.SubItems.Add(spessIniziale.ToString());

                    listViewInsiemi.Items.Add(listViewItem);

                    //calcola i vari insiemi
                    for (int i = 0; i < numInsiemi - 2; i++)
                    {
                        // The loop builds numInsiemi - 2 middle rows, so with the first and last
                        // rows the list holds exactly numInsiemi rows.
                        begin = end;
                        end += step;
                        listViewItem = new ListViewItem();
                        listViewItem.UseItemStyleForSubItems = false;
                        // Middle row k (k = i + 1) adds k steps to the start colour. Because k
                        // never exceeds numInsiemi - 2 and each step is truncated, every channel
                        // stays between the two endpoints and so inside FromArgb's 0..255 range.
                        listViewItem.BackColor = Color.FromArgb(
                                            colorIniz.A + (alphaStep * (i + 1)),
                                            colorIniz.R + (redStep * (i + 1)),
                                            colorIniz.G + (greenStep * (i + 1)),
                                            colorIniz.B + (blueStep * (i + 1)));
                        listViewItem.SubItems.Add(begin + " - " + end);
                        listViewItem.SubItems.Add((traspIniziale + (traspStep * (i + 1))).ToString());
                        listViewItem.SubItems.Add((spessIniziale + (spessStep * (i + 1))).ToString());
                        listViewInsiemi.Items.Add(listViewItem);


                    }

                    //crea l'insieme superiore
                    listViewItem = new ListViewItem();
                    // The last row takes the exact end colour, transparency and thickness rather
                    // than a sum of truncated steps. It runs from the last computed bound to the
                    // maximum value.
                    listViewItem.UseItemStyleForSubItems = false;
                    listViewItem.BackColor = this.btnColoreA.BackColor;
                    listViewItem.SubItems.Add(end + " - " +
                        subItemsSorted[subItemsSorted.Length - 1]);
                    listViewItem.SubItems.Add(numericUpDownTraspFin.Value.ToString());
                    listViewItem.SubItems.Add(numericUpDownSpessFin.Value.ToString());

                    listViewInsiemi.Items.Add(listViewItem);

                    this.Cursor = Cursors.Default;
                }

            }
            else
            {
                MessageBox.Show(
                    "Alcuni campi sono vuoti oppure i valori inseriti non sono corretti!",
                    "Attenzione !!!",
                MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Colore Multiplo, il button esegue i comandi  e attiva il button OK
        /// </summary>
        private void btnSalvaMulti_Click(object sender, EventArgs e)
        {
            // The check is made only when OK is pressed, after Crea has filled the ranges.
            if (bCreaPushed &&
                (cBoxCampoRecord.SelectedItem != null) &&
                (cBoxNumInsiemi.SelectedItem != null))
            {
                this.modocolore = 2;
                // btnSalvaMulti has no designer DialogResult, so assigning DialogResult here is
                // what closes the modal form.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(
                    "Scegliere correttamente tutti i campi e Premere Crea!",
                    "Attenzione !!!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        private void tabLabelOk_Click(object sender, EventArgs e)
        {
            if (tabLabelBox.SelectedItem != null)
            {

                // Mode 3 tells the caller that the label settings were written into the layer
                // rather than into ShapeDrawing.
                modocolore = 3;
               
                DBaseTable dbt = new DBaseTable(fileShape,System.IO.FileAccess.Read);

                LayerManager lm = LayerManager.Istance;

                int indx = 0;
                while (!(lm[indx].Name == nomeShape)) indx++;

                // The field is looked up by its name in the current table, not by its combo box
                // position.
                int fieldIndex = dbt.GetFieldIndex(tabLabelBox.SelectedItem.ToString());
                Layer layer = lm[indx];

                // A layer without labels is initialised with the chosen field name. An existing
                // label only has its field name replaced.
                if (!layer.initializedLabel)
                {
                    layer.initLabel(tabLabelBox.SelectedItem.ToString());
                }
                else
                {
                    layer.label.LabelName = tabLabelBox.SelectedItem.ToString();
                }

                for (int i = 0; i < dbt.NumRecord; i++)
                {
                    // Each record's text goes into LabelValues at the same record index, so
                    // LabelValues needs at least NumRecord entries.
                    layer.label.LabelValues[i] = dbt.ReadStringAttribute(i, fieldIndex);
                }
                dbt.Close();

                // The font is always Times New Roman, regular style, at the whole point size from
                // tabLabelSize.
                layer.label.labelFont = new Font("Times New Roman", (int)tabLabelSize.Value, FontStyle.Regular);
                layer.label.labelColor = tabLabelColor.BackColor;
                layer.label.isVisible = tabLabelCheck.Checked ? true : false;
                
                // Setting DialogResult closes the dialog, because tabLabelOk has no designer
                // DialogResult.
                this.DialogResult = DialogResult.OK;

            }
            else
            {
                MessageBox.Show(
                    "Scegliere il campo",
                    "Attenzione.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        private void tabLabelColor_Click(object sender, EventArgs e)
        {
            // The chosen colour is kept only on the button. tabLabelOk_Click copies it into the
            // layer.
            if (tabLabelColorDialog.ShowDialog(this) == DialogResult.OK)
            {
                tabLabelColor.BackColor = tabLabelColorDialog.Color;
            }
        }
        #endregion

        /// <summary>
        /// Indica il labelling scelto:
        /// 0 = da validare
        /// 1 = singolo
        /// 2 = multiplo
        /// 3 = label
        /// </summary>
        public int modoColore
        {
            // Callers read this after the dialog closes to learn which tab's settings apply.
            get { return modocolore; }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Nothing in InitializeComponent assigns this container, so Dispose disposes it only if
        /// something else sets it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabColoreSingolo;
        private System.Windows.Forms.TabPage tabColoreMultiplo;
        private System.Windows.Forms.NumericUpDown numSpessoreShape;
        public System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numTrasparenzaShape;
        public System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnColoreShape;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Label labelCampo;
        private System.Windows.Forms.Button btnColoreA;
        private System.Windows.Forms.Button btnColoreDa;
        private System.Windows.Forms.ComboBox cBoxCampoRecord;
        private System.Windows.Forms.ComboBox cBoxNumInsiemi;
        private System.Windows.Forms.Label labelNumInsiemi;
        private System.Windows.Forms.Label labelColoreA;
        private System.Windows.Forms.Label labelColoreDa;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelTemaCorrente;
        private System.Windows.Forms.Button btnCrea;
        private System.Windows.Forms.ColumnHeader colHeaderColore;
        private System.Windows.Forms.ColumnHeader colHeaderRange;
        private System.Windows.Forms.NumericUpDown numericUpDownSpessIniz;
        public System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownTraspIniz;
        public System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown numericUpDownSpessFin;
        public System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownTraspFin;
        public System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnSalvaSing;
        private System.Windows.Forms.Button btnSalvaMulti;
        private System.Windows.Forms.TabPage tabLabel;
        private System.Windows.Forms.ComboBox tabLabelBox;
        private System.Windows.Forms.Label tabLabelBoxLabel;
        private System.Windows.Forms.Button tabLabelColor;
        private System.Windows.Forms.Label tabLabelColorLabel;
        private System.Windows.Forms.NumericUpDown tabLabelSize;
        private System.Windows.Forms.Label tabLabelSizeLabel;
        private System.Windows.Forms.CheckBox tabLabelCheck;
        private System.Windows.Forms.Label tabLabelCheckLabel;
        private System.Windows.Forms.Button tabLabelOk;
        private System.Windows.Forms.ColorDialog tabLabelColorDialog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three tabs and hooks up every event handler. It gives btnSalvaSing
        /// DialogResult.OK and limits cBoxNumInsiemi to the items "3" to "10". The start and end
        /// colours are (255,192,192) and (192,0,0). The transparency and thickness controls go up
        /// to 255.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabColoreSingolo = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.numSpessoreShape = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSalvaSing = new System.Windows.Forms.Button();
            this.numTrasparenzaShape = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.btnColoreShape = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tabColoreMultiplo = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numericUpDownSpessFin = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownTraspFin = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.btnColoreA = new System.Windows.Forms.Button();
            this.labelColoreA = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDownSpessIniz = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownTraspIniz = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.labelColoreDa = new System.Windows.Forms.Label();
            this.btnColoreDa = new System.Windows.Forms.Button();
            this.listViewInsiemi = new System.Windows.Forms.ListView();
            this.colHeaderColore = new System.Windows.Forms.ColumnHeader();
            this.colHeaderRange = new System.Windows.Forms.ColumnHeader();
            this.btnCrea = new System.Windows.Forms.Button();
            this.btnSalvaMulti = new System.Windows.Forms.Button();
            this.labelNumInsiemi = new System.Windows.Forms.Label();
            this.cBoxNumInsiemi = new System.Windows.Forms.ComboBox();
            this.cBoxCampoRecord = new System.Windows.Forms.ComboBox();
            this.labelCampo = new System.Windows.Forms.Label();
            this.tabLabel = new System.Windows.Forms.TabPage();
            this.tabLabelBox = new System.Windows.Forms.ComboBox();
            this.tabLabelBoxLabel = new System.Windows.Forms.Label();
            this.tabLabelColor = new System.Windows.Forms.Button();
            this.tabLabelColorLabel = new System.Windows.Forms.Label();
            this.tabLabelSize = new System.Windows.Forms.NumericUpDown();
            this.tabLabelSizeLabel = new System.Windows.Forms.Label();
            this.tabLabelCheck = new System.Windows.Forms.CheckBox();
            this.tabLabelCheckLabel = new System.Windows.Forms.Label();
            this.tabLabelOk = new System.Windows.Forms.Button();
            this.tabLabelColorDialog = new System.Windows.Forms.ColorDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.labelTemaCorrente = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabColoreSingolo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpessoreShape)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTrasparenzaShape)).BeginInit();
            this.tabColoreMultiplo.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpessFin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTraspFin)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpessIniz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTraspIniz)).BeginInit();
            this.tabLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabLabelSize)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabColoreSingolo);
            this.tabControl1.Controls.Add(this.tabColoreMultiplo);
            this.tabControl1.Controls.Add(this.tabLabel);
            this.tabControl1.Location = new System.Drawing.Point(12, 49);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(15);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(393, 384);
            this.tabControl1.TabIndex = 0;
            // 
            // tabColoreSingolo
            // 
            this.tabColoreSingolo.Controls.Add(this.groupBox5);
            this.tabColoreSingolo.Controls.Add(this.numSpessoreShape);
            this.tabColoreSingolo.Controls.Add(this.label2);
            this.tabColoreSingolo.Controls.Add(this.btnSalvaSing);
            this.tabColoreSingolo.Controls.Add(this.numTrasparenzaShape);
            this.tabColoreSingolo.Controls.Add(this.label3);
            this.tabColoreSingolo.Controls.Add(this.btnColoreShape);
            this.tabColoreSingolo.Controls.Add(this.groupBox4);
            this.tabColoreSingolo.Location = new System.Drawing.Point(4, 22);
            this.tabColoreSingolo.Name = "tabColoreSingolo";
            this.tabColoreSingolo.Padding = new System.Windows.Forms.Padding(3);
            this.tabColoreSingolo.Size = new System.Drawing.Size(385, 358);
            this.tabColoreSingolo.TabIndex = 0;
            this.tabColoreSingolo.Text = "Colore Singolo";
            this.tabColoreSingolo.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(6, 311);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(373, 9);
            this.groupBox5.TabIndex = 10;
            this.groupBox5.TabStop = false;
            // 
            // numSpessoreShape
            // 
            this.numSpessoreShape.Location = new System.Drawing.Point(165, 183);
            this.numSpessoreShape.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numSpessoreShape.Name = "numSpessoreShape";
            this.numSpessoreShape.Size = new System.Drawing.Size(54, 20);
            this.numSpessoreShape.TabIndex = 2;
            this.numSpessoreShape.ValueChanged += new System.EventHandler(this.numSpessoreShape_ValueChanged);
            // 
            // label2
            // 
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(87, 185);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Spessore:";
            // 
            // btnSalvaSing
            // 
            this.btnSalvaSing.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSalvaSing.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSalvaSing.Location = new System.Drawing.Point(295, 326);
            this.btnSalvaSing.Margin = new System.Windows.Forms.Padding(3, 3, 10, 10);
            this.btnSalvaSing.Name = "btnSalvaSing";
            this.btnSalvaSing.Size = new System.Drawing.Size(80, 22);
            this.btnSalvaSing.TabIndex = 3;
            this.btnSalvaSing.Text = "OK";
            this.btnSalvaSing.UseVisualStyleBackColor = true;
            this.btnSalvaSing.Click += new System.EventHandler(this.btnSalvaSing_Click);
            // 
            // numTrasparenzaShape
            // 
            this.numTrasparenzaShape.Location = new System.Drawing.Point(165, 136);
            this.numTrasparenzaShape.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numTrasparenzaShape.Name = "numTrasparenzaShape";
            this.numTrasparenzaShape.Size = new System.Drawing.Size(54, 20);
            this.numTrasparenzaShape.TabIndex = 1;
            this.numTrasparenzaShape.ValueChanged += new System.EventHandler(this.numTrasparenzaShape_ValueChanged);
            // 
            // label3
            // 
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(87, 138);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Trasparenza:";
            // 
            // btnColoreShape
            // 
            this.btnColoreShape.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnColoreShape.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnColoreShape.Location = new System.Drawing.Point(165, 85);
            this.btnColoreShape.Name = "btnColoreShape";
            this.btnColoreShape.Size = new System.Drawing.Size(54, 24);
            this.btnColoreShape.TabIndex = 0;
            this.btnColoreShape.Text = "Colore";
            this.btnColoreShape.UseVisualStyleBackColor = false;
            this.btnColoreShape.Click += new System.EventHandler(this.btnColoreShape_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(27, 46);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(329, 189);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Layer";
            // 
            // tabColoreMultiplo
            // 
            this.tabColoreMultiplo.Controls.Add(this.groupBox3);
            this.tabColoreMultiplo.Controls.Add(this.groupBox2);
            this.tabColoreMultiplo.Controls.Add(this.groupBox1);
            this.tabColoreMultiplo.Controls.Add(this.listViewInsiemi);
            this.tabColoreMultiplo.Controls.Add(this.btnCrea);
            this.tabColoreMultiplo.Controls.Add(this.btnSalvaMulti);
            this.tabColoreMultiplo.Controls.Add(this.labelNumInsiemi);
            this.tabColoreMultiplo.Controls.Add(this.cBoxNumInsiemi);
            this.tabColoreMultiplo.Controls.Add(this.cBoxCampoRecord);
            this.tabColoreMultiplo.Controls.Add(this.labelCampo);
            this.tabColoreMultiplo.Location = new System.Drawing.Point(4, 22);
            this.tabColoreMultiplo.Name = "tabColoreMultiplo";
            this.tabColoreMultiplo.Padding = new System.Windows.Forms.Padding(3);
            this.tabColoreMultiplo.Size = new System.Drawing.Size(385, 358);
            this.tabColoreMultiplo.TabIndex = 1;
            this.tabColoreMultiplo.Text = "Colore Multiplo";
            this.tabColoreMultiplo.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(6, 311);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(373, 9);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.numericUpDownSpessFin);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.numericUpDownTraspFin);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.btnColoreA);
            this.groupBox2.Controls.Add(this.labelColoreA);
            this.groupBox2.Location = new System.Drawing.Point(232, 176);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(141, 102);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Colore Finale";
            // 
            // numericUpDownSpessFin
            // 
            this.numericUpDownSpessFin.Location = new System.Drawing.Point(83, 71);
            this.numericUpDownSpessFin.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownSpessFin.Name = "numericUpDownSpessFin";
            this.numericUpDownSpessFin.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownSpessFin.TabIndex = 2;
            this.numericUpDownSpessFin.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label6
            // 
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(6, 73);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 16);
            this.label6.TabIndex = 31;
            this.label6.Text = "Spessore:";
            // 
            // numericUpDownTraspFin
            // 
            this.numericUpDownTraspFin.Location = new System.Drawing.Point(83, 45);
            this.numericUpDownTraspFin.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownTraspFin.Name = "numericUpDownTraspFin";
            this.numericUpDownTraspFin.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownTraspFin.TabIndex = 1;
            this.numericUpDownTraspFin.Value = new decimal(new int[] { 255, 0, 0, 0 });
            // 
            // label7
            // 
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(5, 47);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 16);
            this.label7.TabIndex = 30;
            this.label7.Text = "Trasparenza:";
            // 
            // btnColoreA
            // 
            this.btnColoreA.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnColoreA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColoreA.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnColoreA.Location = new System.Drawing.Point(83, 19);
            this.btnColoreA.Name = "btnColoreA";
            this.btnColoreA.Size = new System.Drawing.Size(47, 20);
            this.btnColoreA.TabIndex = 0;
            this.btnColoreA.UseVisualStyleBackColor = false;
            this.btnColoreA.Click += new System.EventHandler(this.btnColoreA_Click);
            // 
            // labelColoreA
            // 
            this.labelColoreA.AutoSize = true;
            this.labelColoreA.Location = new System.Drawing.Point(6, 23);
            this.labelColoreA.Name = "labelColoreA";
            this.labelColoreA.Size = new System.Drawing.Size(50, 13);
            this.labelColoreA.TabIndex = 23;
            this.labelColoreA.Text = "A Colore:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDownSpessIniz);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numericUpDownTraspIniz);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.labelColoreDa);
            this.groupBox1.Controls.Add(this.btnColoreDa);
            this.groupBox1.Location = new System.Drawing.Point(232, 68);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(141, 102);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Colore Iniziale";
            // 
            // numericUpDownSpessIniz
            // 
            this.numericUpDownSpessIniz.Location = new System.Drawing.Point(83, 71);
            this.numericUpDownSpessIniz.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownSpessIniz.Name = "numericUpDownSpessIniz";
            this.numericUpDownSpessIniz.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownSpessIniz.TabIndex = 2;
            this.numericUpDownSpessIniz.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(6, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 16);
            this.label4.TabIndex = 31;
            this.label4.Text = "Spessore:";
            // 
            // numericUpDownTraspIniz
            // 
            this.numericUpDownTraspIniz.Location = new System.Drawing.Point(83, 45);
            this.numericUpDownTraspIniz.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownTraspIniz.Name = "numericUpDownTraspIniz";
            this.numericUpDownTraspIniz.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownTraspIniz.TabIndex = 1;
            this.numericUpDownTraspIniz.Value = new decimal(new int[] { 255, 0, 0, 0 });
            // 
            // label5
            // 
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(6, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 16);
            this.label5.TabIndex = 30;
            this.label5.Text = "Trasparenza:";
            // 
            // labelColoreDa
            // 
            this.labelColoreDa.AutoSize = true;
            this.labelColoreDa.Location = new System.Drawing.Point(6, 23);
            this.labelColoreDa.Name = "labelColoreDa";
            this.labelColoreDa.Size = new System.Drawing.Size(57, 13);
            this.labelColoreDa.TabIndex = 22;
            this.labelColoreDa.Text = "Da Colore:";
            // 
            // btnColoreDa
            // 
            this.btnColoreDa.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnColoreDa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColoreDa.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnColoreDa.Location = new System.Drawing.Point(83, 19);
            this.btnColoreDa.Name = "btnColoreDa";
            this.btnColoreDa.Size = new System.Drawing.Size(47, 20);
            this.btnColoreDa.TabIndex = 0;
            this.btnColoreDa.UseVisualStyleBackColor = false;
            this.btnColoreDa.Click += new System.EventHandler(this.btnColoreDa_Click);
            // 
            // listViewInsiemi
            // 
            this.listViewInsiemi.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeaderColore,
            this.colHeaderRange});
            this.listViewInsiemi.FullRowSelect = true;
            this.listViewInsiemi.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewInsiemi.Location = new System.Drawing.Point(9, 91);
            this.listViewInsiemi.MultiSelect = false;
            this.listViewInsiemi.Name = "listViewInsiemi";
            this.listViewInsiemi.Size = new System.Drawing.Size(196, 187);
            this.listViewInsiemi.TabIndex = 8;
            this.listViewInsiemi.UseCompatibleStateImageBehavior = false;
            this.listViewInsiemi.View = System.Windows.Forms.View.Details;
            // 
            // colHeaderColore
            // 
            this.colHeaderColore.Text = "Colore";
            this.colHeaderColore.Width = 45;
            // 
            // colHeaderRange
            // 
            this.colHeaderRange.Text = "Intervallo";
            this.colHeaderRange.Width = 147;
            // 
            // btnCrea
            // 
            this.btnCrea.Location = new System.Drawing.Point(295, 284);
            this.btnCrea.Name = "btnCrea";
            this.btnCrea.Size = new System.Drawing.Size(80, 22);
            this.btnCrea.TabIndex = 4;
            this.btnCrea.Text = "Crea";
            this.btnCrea.UseVisualStyleBackColor = true;
            this.btnCrea.Click += new System.EventHandler(this.btnCrea_Click);
            // 
            // btnSalvaMulti
            // 
            this.btnSalvaMulti.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSalvaMulti.Location = new System.Drawing.Point(295, 326);
            this.btnSalvaMulti.Margin = new System.Windows.Forms.Padding(3, 3, 10, 10);
            this.btnSalvaMulti.Name = "btnSalvaMulti";
            this.btnSalvaMulti.Size = new System.Drawing.Size(80, 22);
            this.btnSalvaMulti.TabIndex = 5;
            this.btnSalvaMulti.Text = "OK";
            this.btnSalvaMulti.UseVisualStyleBackColor = true;
            this.btnSalvaMulti.Click += new System.EventHandler(this.btnSalvaMulti_Click);
            // 
            // labelNumInsiemi
            // 
            this.labelNumInsiemi.AutoSize = true;
            this.labelNumInsiemi.Location = new System.Drawing.Point(6, 56);
            this.labelNumInsiemi.Name = "labelNumInsiemi";
            this.labelNumInsiemi.Size = new System.Drawing.Size(93, 13);
            this.labelNumInsiemi.TabIndex = 7;
            this.labelNumInsiemi.Text = "Numero di Insiemi:";
            // 
            // cBoxNumInsiemi
            // 
            this.cBoxNumInsiemi.FormattingEnabled = true;
            this.cBoxNumInsiemi.Items.AddRange(new object[] {
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cBoxNumInsiemi.Location = new System.Drawing.Point(105, 53);
            this.cBoxNumInsiemi.Name = "cBoxNumInsiemi";
            this.cBoxNumInsiemi.Size = new System.Drawing.Size(61, 21);
            this.cBoxNumInsiemi.TabIndex = 1;
            // 
            // cBoxCampoRecord
            // 
            this.cBoxCampoRecord.FormattingEnabled = true;
            this.cBoxCampoRecord.Location = new System.Drawing.Point(105, 17);
            this.cBoxCampoRecord.Name = "cBoxCampoRecord";
            this.cBoxCampoRecord.Size = new System.Drawing.Size(268, 21);
            this.cBoxCampoRecord.TabIndex = 0;
            // 
            // labelCampo
            // 
            this.labelCampo.AutoSize = true;
            this.labelCampo.Location = new System.Drawing.Point(6, 20);
            this.labelCampo.Name = "labelCampo";
            this.labelCampo.Size = new System.Drawing.Size(81, 13);
            this.labelCampo.TabIndex = 6;
            this.labelCampo.Text = "Campo Record:";
            // 
            // tabLabel
            // 
            this.tabLabel.Controls.Add(this.tabLabelBox);
            this.tabLabel.Controls.Add(this.tabLabelBoxLabel);
            this.tabLabel.Controls.Add(this.tabLabelColor);
            this.tabLabel.Controls.Add(this.tabLabelColorLabel);
            this.tabLabel.Controls.Add(this.tabLabelSize);
            this.tabLabel.Controls.Add(this.tabLabelSizeLabel);
            this.tabLabel.Controls.Add(this.tabLabelCheck);
            this.tabLabel.Controls.Add(this.tabLabelCheckLabel);
            this.tabLabel.Controls.Add(this.tabLabelOk);
            this.tabLabel.Location = new System.Drawing.Point(4, 22);
            this.tabLabel.Name = "tabLabel";
            this.tabLabel.Padding = new System.Windows.Forms.Padding(3);
            this.tabLabel.Size = new System.Drawing.Size(385, 358);
            this.tabLabel.TabIndex = 2;
            this.tabLabel.Text = "Labelling";
            this.tabLabel.UseVisualStyleBackColor = true;
            // 
            // tabLabelBox
            // 
            this.tabLabelBox.Location = new System.Drawing.Point(101, 40);
            this.tabLabelBox.Name = "tabLabelBox";
            this.tabLabelBox.Size = new System.Drawing.Size(217, 21);
            this.tabLabelBox.TabIndex = 0;
            // 
            // tabLabelBoxLabel
            // 
            this.tabLabelBoxLabel.Location = new System.Drawing.Point(49, 40);
            this.tabLabelBoxLabel.Name = "tabLabelBoxLabel";
            this.tabLabelBoxLabel.Size = new System.Drawing.Size(46, 21);
            this.tabLabelBoxLabel.TabIndex = 1;
            this.tabLabelBoxLabel.Text = "Campo:";
            this.tabLabelBoxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabLabelColor
            // 
            this.tabLabelColor.Location = new System.Drawing.Point(101, 90);
            this.tabLabelColor.Name = "tabLabelColor";
            this.tabLabelColor.Size = new System.Drawing.Size(54, 24);
            this.tabLabelColor.TabIndex = 2;
            this.tabLabelColor.Click += new System.EventHandler(this.tabLabelColor_Click);
            // 
            // tabLabelColorLabel
            // 
            this.tabLabelColorLabel.Location = new System.Drawing.Point(49, 90);
            this.tabLabelColorLabel.Name = "tabLabelColorLabel";
            this.tabLabelColorLabel.Size = new System.Drawing.Size(46, 21);
            this.tabLabelColorLabel.TabIndex = 3;
            this.tabLabelColorLabel.Text = "Colore:";
            this.tabLabelColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabLabelSize
            // 
            this.tabLabelSize.Location = new System.Drawing.Point(101, 140);
            this.tabLabelSize.Name = "tabLabelSize";
            this.tabLabelSize.Size = new System.Drawing.Size(54, 20);
            this.tabLabelSize.TabIndex = 4;
            // 
            // tabLabelSizeLabel
            // 
            this.tabLabelSizeLabel.Location = new System.Drawing.Point(27, 140);
            this.tabLabelSizeLabel.Name = "tabLabelSizeLabel";
            this.tabLabelSizeLabel.Size = new System.Drawing.Size(68, 21);
            this.tabLabelSizeLabel.TabIndex = 5;
            this.tabLabelSizeLabel.Text = "Dimensione:";
            this.tabLabelSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabLabelCheck
            // 
            this.tabLabelCheck.Location = new System.Drawing.Point(101, 190);
            this.tabLabelCheck.Name = "tabLabelCheck";
            this.tabLabelCheck.Size = new System.Drawing.Size(104, 24);
            this.tabLabelCheck.TabIndex = 6;
            // 
            // tabLabelCheckLabel
            // 
            this.tabLabelCheckLabel.Location = new System.Drawing.Point(-3, 190);
            this.tabLabelCheckLabel.Name = "tabLabelCheckLabel";
            this.tabLabelCheckLabel.Size = new System.Drawing.Size(100, 23);
            this.tabLabelCheckLabel.TabIndex = 7;
            this.tabLabelCheckLabel.Text = "Visualizza:";
            this.tabLabelCheckLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabLabelOk
            // 
            this.tabLabelOk.Location = new System.Drawing.Point(101, 240);
            this.tabLabelOk.Name = "tabLabelOk";
            this.tabLabelOk.Size = new System.Drawing.Size(54, 23);
            this.tabLabelOk.TabIndex = 8;
            this.tabLabelOk.Text = "OK";
            this.tabLabelOk.Click += new System.EventHandler(this.tabLabelOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Tema Corrente:";
            // 
            // labelTemaCorrente
            // 
            this.labelTemaCorrente.AutoSize = true;
            this.labelTemaCorrente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTemaCorrente.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelTemaCorrente.Location = new System.Drawing.Point(98, 15);
            this.labelTemaCorrente.Name = "labelTemaCorrente";
            this.labelTemaCorrente.Size = new System.Drawing.Size(19, 13);
            this.labelTemaCorrente.TabIndex = 2;
            this.labelTemaCorrente.Text = "...";
            // 
            // ProprietaShape
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 445);
            this.Controls.Add(this.labelTemaCorrente);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ProprietaShape";
            this.Text = "Proprieta Shape";
            this.Load += new System.EventHandler(this.ProprietaShape_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabColoreSingolo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numSpessoreShape)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTrasparenzaShape)).EndInit();
            this.tabColoreMultiplo.ResumeLayout(false);
            this.tabColoreMultiplo.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpessFin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTraspFin)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpessIniz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTraspIniz)).EndInit();
            this.tabLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabLabelSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
