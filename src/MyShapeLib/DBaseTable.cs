using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace MyShapeLib
{
    /// <summary>
    /// A dBase table. Given a .shp name, it opens the .dbf beside it.
    /// </summary>
    public class DBaseTable
    {
        internal IntPtr handle;

        public DBaseTable(string file, FileAccess access)
        {
            handle = ShapeLibNative.DBFOpen(file, access == FileAccess.Read ? "rb" : "rb+");
            if (handle == IntPtr.Zero)
                throw new ShapeLibException("Impossibile aprire la tabella " + file);
        }

        public int NumFields
        {
            get { return ShapeLibNative.DBFGetFieldCount(handle); }
        }

        public int NumRecord
        {
            get { return ShapeLibNative.DBFGetRecordCount(handle); }
        }

        public string GetFieldName(int field)
        {
            string name;
            GetFieldType(field, out name);
            return name;
        }

        /// <summary>
        /// The shapelib type code of a field (ShapeLibNative.FTString and the others).
        /// </summary>
        internal int GetFieldType(int field, out string name)
        {
            byte[] buffer = new byte[12];
            int width, decimals;
            int type = ShapeLibNative.DBFGetFieldInfo(handle, field, buffer, out width, out decimals);
            name = Encoding.Default.GetString(buffer).TrimEnd('\0');
            return type;
        }

        public int GetFieldIndex(string name)
        {
            return ShapeLibNative.DBFGetFieldIndex(handle, name);
        }

        internal bool IsNull(int record, int field)
        {
            return ShapeLibNative.DBFIsAttributeNULL(handle, record, field) != 0;
        }

        public string ReadStringAttribute(int record, int field)
        {
            return Marshal.PtrToStringAnsi(ShapeLibNative.DBFReadStringAttribute(handle, record, field));
        }

        public double ReadDoubleAttribute(int record, int field)
        {
            return ShapeLibNative.DBFReadDoubleAttribute(handle, record, field);
        }

        public void Close()
        {
            ShapeLibNative.DBFClose(handle);
        }
    }
}
