using System;
using System.Runtime.InteropServices;

namespace MyShapeLib
{
    /// <summary>
    /// A shapefile opened for reading: its shape type, its extent and its shapes.
    /// </summary>
    public class ShapeFile
    {
        internal IntPtr handle;

        public int NumShapes { get; private set; }
        public ShapeType Type { get; private set; }
        public double XMin { get; private set; }
        public double XMax { get; private set; }
        public double YMin { get; private set; }
        public double YMax { get; private set; }

        public ShapeFile(string file)
        {
            handle = ShapeLibNative.SHPOpen(file, "rb");
            if (handle == IntPtr.Zero)
                throw new ShapeLibException("Impossibile aprire lo shapefile " + file);
            int entities, type;
            double[] min = new double[4], max = new double[4];
            ShapeLibNative.SHPGetInfo(handle, out entities, out type, min, max);
            NumShapes = entities;
            Type = (ShapeType)type;
            XMin = min[0];
            YMin = min[1];
            XMax = max[0];
            YMax = max[1];
        }

        public ShapeObject ReadShape(int i)
        {
            IntPtr p = ShapeLibNative.SHPReadObject(handle, i);
            if (p == IntPtr.Zero)
                throw new ShapeLibException("Impossibile leggere la forma " + i);
            ShapeLibNative.SHPObject o = (ShapeLibNative.SHPObject)Marshal.PtrToStructure(p, typeof(ShapeLibNative.SHPObject));
            int[] parts = new int[o.nParts];
            double[] x = new double[o.nVertices], y = new double[o.nVertices];
            if (o.nParts > 0) Marshal.Copy(o.panPartStart, parts, 0, o.nParts);
            if (o.nVertices > 0)
            {
                Marshal.Copy(o.padfX, x, 0, o.nVertices);
                Marshal.Copy(o.padfY, y, 0, o.nVertices);
            }
            ShapeLibNative.SHPDestroyObject(p);
            return new ShapeObject((ShapeType)o.nSHPType, parts, x, y);
        }

        public void Close()
        {
            ShapeLibNative.SHPClose(handle);
        }
    }
}
