using System;
using System.Runtime.InteropServices;

namespace MyShapeLib
{
    /// <summary>
    /// The C API of shapelib (Debian's libshp2), which reads and writes .shp, .shx and .dbf files.
    /// </summary>
    internal static class ShapeLibNative
    {
        const string Lib = "libshp.so.2";

        [StructLayout(LayoutKind.Sequential)]
        internal struct SHPObject
        {
            public int nSHPType;
            public int nShapeId;
            public int nParts;
            public IntPtr panPartStart;
            public IntPtr panPartType;
            public int nVertices;
            public IntPtr padfX;
            public IntPtr padfY;
            public IntPtr padfZ;
            public IntPtr padfM;
        }

        internal const int FTString = 0, FTInteger = 1, FTDouble = 2, FTLogical = 3;

        [DllImport(Lib)] internal static extern IntPtr SHPOpen(string file, string access);
        [DllImport(Lib)] internal static extern void SHPGetInfo(IntPtr h, out int entities, out int shapeType, double[] min, double[] max);
        [DllImport(Lib)] internal static extern IntPtr SHPReadObject(IntPtr h, int shape);
        [DllImport(Lib)] internal static extern void SHPDestroyObject(IntPtr obj);
        [DllImport(Lib)] internal static extern IntPtr SHPCreate(string file, int shapeType);
        [DllImport(Lib)] internal static extern int SHPWriteObject(IntPtr h, int shape, IntPtr obj);
        [DllImport(Lib)] internal static extern void SHPClose(IntPtr h);

        [DllImport(Lib)] internal static extern IntPtr DBFOpen(string file, string access);
        [DllImport(Lib)] internal static extern IntPtr DBFCloneEmpty(IntPtr h, string file);
        [DllImport(Lib)] internal static extern int DBFGetFieldCount(IntPtr h);
        [DllImport(Lib)] internal static extern int DBFGetRecordCount(IntPtr h);
        [DllImport(Lib)] internal static extern int DBFGetFieldInfo(IntPtr h, int field, byte[] name, out int width, out int decimals);
        [DllImport(Lib)] internal static extern int DBFGetFieldIndex(IntPtr h, string name);
        [DllImport(Lib)] internal static extern IntPtr DBFReadStringAttribute(IntPtr h, int record, int field);
        [DllImport(Lib)] internal static extern double DBFReadDoubleAttribute(IntPtr h, int record, int field);
        [DllImport(Lib)] internal static extern int DBFIsAttributeNULL(IntPtr h, int record, int field);
        [DllImport(Lib)] internal static extern IntPtr DBFReadTuple(IntPtr h, int record);
        [DllImport(Lib)] internal static extern int DBFWriteTuple(IntPtr h, int record, IntPtr tuple);
        [DllImport(Lib)] internal static extern void DBFClose(IntPtr h);
    }
}
