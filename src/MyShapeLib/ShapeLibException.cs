using System;

namespace MyShapeLib
{
    /// <summary>
    /// Raised when a shapefile or a geometry cannot be read or written.
    /// </summary>
    public class ShapeLibException : Exception
    {
        public ShapeLibException(string message) : base(message)
        {
        }
    }
}
