using System.Drawing;

namespace ErthaBase.data
{
    /// <summary>
    /// How a layer is drawn: its colour, its transparency (the alpha, 0 to 255) and its width.
    /// </summary>
    public class ShapeDrawingProperty
    {
        public Color DrawingColor;
        public int Trasparenza;
        public int Spessore;

        public ShapeDrawingProperty(Color colore, int trasparenza, int spessore)
        {
            DrawingColor = colore;
            Trasparenza = trasparenza;
            Spessore = spessore;
        }

        public ShapeDrawingProperty(ShapeDrawingProperty copia)
            : this(copia.DrawingColor, copia.Trasparenza, copia.Spessore)
        {
        }
    }
}
