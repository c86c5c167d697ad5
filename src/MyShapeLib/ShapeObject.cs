using System.Drawing;

namespace MyShapeLib
{
    /// <summary>
    /// One shape: its vertices, the first vertex of each part, its extent, and the colour,
    /// transparency and width it is drawn with.
    /// </summary>
    public class ShapeObject
    {
        private ShapeType type;
        private int[] parts;
        private double[] x;
        private double[] y;

        public Color Colore;
        public int Trasparenza;
        public int Spessore;

        public ShapeObject(ShapeType type, int[] parts, double[] x, double[] y)
        {
            this.type = type;
            this.parts = parts;
            this.x = x;
            this.y = y;
            if (x.Length > 0)
            {
                XMin = XMax = x[0];
                YMin = YMax = y[0];
            }
            for (int i = 1; i < x.Length; i++)
            {
                if (x[i] < XMin) XMin = x[i];
                if (x[i] > XMax) XMax = x[i];
                if (y[i] < YMin) YMin = y[i];
                if (y[i] > YMax) YMax = y[i];
            }
        }

        public ShapeType Type
        {
            get { return type; }
        }

        public int NumVertex
        {
            get { return x.Length; }
        }

        public int NumParts
        {
            get { return parts.Length; }
        }

        public double XMin { get; private set; }
        public double XMax { get; private set; }
        public double YMin { get; private set; }
        public double YMax { get; private set; }

        /// <summary>
        /// Index of the first vertex of part p.
        /// </summary>
        public int GetPart(int p)
        {
            return parts[p];
        }

        public double GetX(int i)
        {
            return x[i];
        }

        public double GetY(int i)
        {
            return y[i];
        }
    }
}
