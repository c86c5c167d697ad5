using System.Drawing;

namespace ErthaBase.data
{
    /// <summary>
    /// The labels of a layer: the field they come from, one text per record, font, colour and
    /// whether they are drawn.
    /// </summary>
    public class LayerLabel
    {
        public string LabelName;
        public string[] LabelValues;
        public Font labelFont = new Font(FontFamily.GenericSerif, 7);
        public Color labelColor = Color.Black;
        public bool isVisible;

        public LayerLabel(string campo, int numRecord)
        {
            LabelName = campo;
            LabelValues = new string[numRecord];
        }
    }
}
