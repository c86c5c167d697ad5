using System.Drawing;
using System.Windows.Forms;

namespace ErthaBase.gui
{
    /// <summary>
    /// A small window with a progress bar, shown while a table loads.
    /// </summary>
    public class LoadingBox : Form
    {
        private ProgressBar barra = new ProgressBar();

        public LoadingBox()
        {
            Text = "Caricamento...";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 40);
            barra.SetBounds(10, 10, 280, 20);
            Controls.Add(barra);
        }

        public int MaxValue
        {
            get { return barra.Maximum; }
            set
            {
                barra.Value = 0;
                barra.Maximum = value;
            }
        }

        public void Inc()
        {
            if (barra.Value < barra.Maximum) barra.Value++;
        }
    }
}
