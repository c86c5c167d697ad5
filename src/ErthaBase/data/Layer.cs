using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using MyShapeLib;
using Npgsql;

namespace ErthaBase.data
{
    /// <summary>
    /// A map layer: the shapes of a shapefile or of a PostGIS table, or a georeferenced image.
    /// </summary>
    public class Layer
    {
        /// <summary>
        /// World files, looked for beside the image with the image's name.
        /// </summary>
        static readonly string[] estensioniWorldFile = { ".bpw", ".jgw", ".gfw", ".pgw", ".tfw", ".wld" };

        public string Name;
        public string Filename;
        private bool isChecked;
        private bool raster;
        private ShapeType tipo = ShapeType.Null;
        private int numRecord;
        private ShapeDrawingProperty shapeDrawing;

        public ShapeObject[] shapeobjects = new ShapeObject[0];
        public LayerLabel label;
        public bool initializedLabel;

        public double XMin, XMax, YMin, YMax;

        public Image RasterFile;
        public PointF UpperLeft, UpperRight, LowerLeft;

        public Layer(string name, string filename, int spessore, int trasparenza, Color colore, bool isChecked, bool isRaster)
        {
            Name = name;
            Filename = filename;
            this.isChecked = isChecked;
            raster = isRaster;
            shapeDrawing = new ShapeDrawingProperty(colore, trasparenza, spessore);
        }

        public Layer(string name, string filename, bool isChecked, bool isRaster)
            : this(name, filename, 1, 255, Color.Empty, isChecked, isRaster)
        {
        }

        public bool isRaster
        {
            get { return raster; }
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                LayerManager.Istance.DataChanged();
            }
        }

        public ShapeObject[] ShapeObjects
        {
            get { return shapeobjects; }
        }

        public ShapeDrawingProperty ShapeDrawing
        {
            get { return shapeDrawing; }
            set
            {
                shapeDrawing = value;
                foreach (ShapeObject s in shapeobjects)
                {
                    s.Colore = value.DrawingColor;
                    s.Trasparenza = value.Trasparenza;
                    s.Spessore = value.Spessore;
                }
                LayerManager.Istance.DataChanged();
            }
        }

        public Color Colore
        {
            get { return shapeDrawing.DrawingColor; }
            set { ShapeDrawing = new ShapeDrawingProperty(value, shapeDrawing.Trasparenza, shapeDrawing.Spessore); }
        }

        public int Trasparenza
        {
            get { return shapeDrawing.Trasparenza; }
            set { ShapeDrawing = new ShapeDrawingProperty(shapeDrawing.DrawingColor, value, shapeDrawing.Spessore); }
        }

        public int Spessore
        {
            get { return shapeDrawing.Spessore; }
            set { ShapeDrawing = new ShapeDrawingProperty(shapeDrawing.DrawingColor, shapeDrawing.Trasparenza, value); }
        }

        /// <summary>
        /// Starts labelling the layer by the given field, with an empty text for each record.
        /// </summary>
        public void initLabel(string campo)
        {
            label = new LayerLabel(campo, numRecord);
            initializedLabel = true;
        }

        /// <summary>
        /// With caricaFile true, reads the layer's file: the shapes of a shapefile, whose table
        /// goes into the attribute store under the layer's name, or an image and its world file.
        /// </summary>
        public void Load(bool caricaFile)
        {
            if (!caricaFile) return;
            if (raster)
            {
                CaricaRaster();
                return;
            }
            ShapeFile shp = new ShapeFile(Filename);
            ShapeObject[] forme = new ShapeObject[shp.NumShapes];
            try
            {
                for (int i = 0; i < forme.Length; i++)
                    forme[i] = shp.ReadShape(i);
            }
            finally
            {
                shp.Close();
            }
            new SQLite().importTable(Name, Filename);
            tipo = shp.Type;
            XMin = shp.XMin;
            XMax = shp.XMax;
            YMin = shp.YMin;
            YMax = shp.YMax;
            Imposta(forme);
        }

        /// <summary>
        /// Sets the shapes, their drawing, the record count and a hidden label.
        /// </summary>
        private void Imposta(ShapeObject[] forme)
        {
            shapeobjects = forme;
            numRecord = forme.Length;
            label = new LayerLabel(null, numRecord);
            ShapeDrawing = shapeDrawing;
        }

        private void CaricaRaster()
        {
            string worldFile = null;
            foreach (string estensione in estensioniWorldFile)
            {
                if (File.Exists(Path.ChangeExtension(Filename, estensione)))
                {
                    worldFile = Path.ChangeExtension(Filename, estensione);
                    break;
                }
            }
            if (worldFile == null)
                throw new FileNotFoundException("File di georeferenziazione non trovato per " + Filename);

            // Six lines: A, D, B, E, C, F. The pixel (col, row) has its centre at
            // (A*col + B*row + C, D*col + E*row + F).
            string[] righe = File.ReadAllLines(worldFile);
            double[] p = new double[6];
            for (int i = 0; i < 6; i++)
                p[i] = double.Parse(righe[i].Trim(), CultureInfo.InvariantCulture);

            RasterFile = Image.FromFile(Filename);
            int w = RasterFile.Width, h = RasterFile.Height;
            double x0 = p[4] - (p[0] + p[2]) / 2, y0 = p[5] - (p[1] + p[3]) / 2;
            UpperLeft = new PointF((float)x0, (float)y0);
            UpperRight = new PointF((float)(x0 + p[0] * w), (float)(y0 + p[1] * w));
            LowerLeft = new PointF((float)(x0 + p[2] * h), (float)(y0 + p[3] * h));
        }

        /// <summary>
        /// Builds the shapes from the EWKB of each row of a PostGIS table. shapeType is the code
        /// of GestioneShapeFileUI.GeomTypeInt, dimension the coordinate dimension.
        /// </summary>
        public void LoadfromPG(bool caricaFile, NpgsqlConnection conn, string tabella, List<byte[]> ewkb, int shapeType, int dimension)
        {
            if (!caricaFile) return;
            int codice = shapeType % 1000;
            tipo = codice == 1 ? ShapeType.Point : codice == 4 ? ShapeType.MultiPoint
                : codice == 2 || codice == 5 ? ShapeType.PolyLine : codice == 3 || codice == 6 ? ShapeType.Polygon : ShapeType.Null;
            if (tipo != ShapeType.Null && shapeType > 2000)
                tipo += 20;
            else if (tipo != ShapeType.Null && dimension > 2)
                tipo += 10;

            ShapeObject[] forme = new ShapeObject[ewkb.Count];
            bool primo = true;
            for (int i = 0; i < forme.Length; i++)
            {
                // A NULL geometry becomes a Null shape, which is not drawn and has no extent.
                if (ewkb[i] == null)
                {
                    forme[i] = new ShapeObject(ShapeType.Null, new int[0], new double[0], new double[0]);
                    continue;
                }
                LettoreEwkb lettore = new LettoreEwkb(ewkb[i]);
                lettore.Leggi();
                forme[i] = new ShapeObject(tipo, lettore.parti.ToArray(), lettore.x.ToArray(), lettore.y.ToArray());
                if (primo || forme[i].XMin < XMin) XMin = forme[i].XMin;
                if (primo || forme[i].XMax > XMax) XMax = forme[i].XMax;
                if (primo || forme[i].YMin < YMin) YMin = forme[i].YMin;
                if (primo || forme[i].YMax > YMax) YMax = forme[i].YMax;
                primo = false;
            }
            Imposta(forme);
        }

        /// <summary>
        /// Reads one EWKB geometry into parts and vertices. Polygon rings are turned as in a
        /// shapefile: the outer ring clockwise, the holes counter-clockwise.
        /// </summary>
        private class LettoreEwkb
        {
            public List<int> parti = new List<int>();
            public List<double> x = new List<double>();
            public List<double> y = new List<double>();
            private byte[] dati;
            private int pos;
            private bool littleEndian;

            public LettoreEwkb(byte[] dati)
            {
                this.dati = dati;
            }

            private byte[] Byte(int n)
            {
                byte[] b = new byte[n];
                Array.Copy(dati, pos, b, 0, n);
                pos += n;
                if (littleEndian != BitConverter.IsLittleEndian) Array.Reverse(b);
                return b;
            }

            private uint Intero()
            {
                return BitConverter.ToUInt32(Byte(4), 0);
            }

            private double Reale()
            {
                return BitConverter.ToDouble(Byte(8), 0);
            }

            public void Leggi()
            {
                littleEndian = dati[pos++] == 1;
                uint tipo = Intero();
                int coordinate = 2 + ((tipo & 0x80000000) != 0 ? 1 : 0) + ((tipo & 0x40000000) != 0 ? 1 : 0);
                if ((tipo & 0x20000000) != 0) Intero();
                switch (tipo & 0x0FFFFFFF)
                {
                    case 1:
                        Punti(1, coordinate);
                        break;
                    case 2:
                        parti.Add(x.Count);
                        Punti(Intero(), coordinate);
                        break;
                    case 3:
                        uint anelli = Intero();
                        for (int r = 0; r < anelli; r++)
                        {
                            int inizio = x.Count;
                            parti.Add(inizio);
                            Punti(Intero(), coordinate);
                            double area = 0;
                            for (int k = inizio; k < x.Count - 1; k++)
                                area += x[k] * y[k + 1] - x[k + 1] * y[k];
                            if ((r == 0) != (area < 0))
                            {
                                x.Reverse(inizio, x.Count - inizio);
                                y.Reverse(inizio, y.Count - inizio);
                            }
                        }
                        break;
                    case 4:
                    case 5:
                    case 6:
                        uint n = Intero();
                        for (int g = 0; g < n; g++) Leggi();
                        break;
                    default:
                        throw new ShapeLibException("Geometria EWKB di tipo " + (tipo & 0x0FFFFFFF) + " non supportata");
                }
            }

            private void Punti(uint n, int coordinate)
            {
                for (int i = 0; i < n; i++)
                {
                    x.Add(Reale());
                    y.Add(Reale());
                    for (int c = 2; c < coordinate; c++) Reale();
                }
            }
        }

        /// <summary>
        /// A new list item for the layer lists: name, file, type, records, colour, transparency
        /// and width.
        /// </summary>
        public static implicit operator ListViewItem(Layer layer)
        {
            ListViewItem item = new ListViewItem(layer.Name);
            item.UseItemStyleForSubItems = false;
            item.SubItems.Add(layer.Filename);
            item.SubItems.Add(layer.raster ? "Raster" : layer.tipo.ToString());
            item.SubItems.Add(layer.numRecord.ToString());
            item.SubItems.Add("").BackColor = layer.Colore;
            item.SubItems.Add(layer.Trasparenza.ToString());
            item.SubItems.Add(layer.Spessore.ToString());
            item.Checked = layer.isChecked;
            return item;
        }
    }
}
