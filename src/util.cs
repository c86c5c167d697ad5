/*
 * Static helpers that each call MessageBox.Show with the same caption. showWarning and showInfo
 * differ only by icon. showQuestion offers Yes and No and returns the button pressed as a
 * DialogResult.
 */
using System.Windows.Forms;

using MyShapeLib;

namespace ObleTec
{
    /// <summary>
    /// Message boxes sharing the "ObleTec" caption.
    /// </summary>
    public class Util
    {
        public static void showWarning(string testo)
        {
            MessageBox.Show(testo, "ObleTec", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void showInfo(string testo)
        {
            MessageBox.Show(testo, "ObleTec", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult showQuestion(string testo)
        {
            return MessageBox.Show(testo, "ObleTec", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
