using System.Collections.Generic;
using System.IO;
using System.Linq;
using ErthaBase.data;
using MyShapeLib;
using Xunit;

/// <summary>The EWKB that InserisciDaPostgreSQL hands to Layer.LoadfromPG.</summary>
public class EwkbTest
{
    const uint Z = 0x80000000, M = 0x40000000, Srid = 0x20000000;

    static byte[] Ewkb(uint tipo, params double[][] anelli)
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        w.Write((byte)1);
        w.Write(tipo);
        if ((tipo & Srid) != 0) w.Write(3003);
        int coordinate = 2 + ((tipo & Z) != 0 ? 1 : 0) + ((tipo & M) != 0 ? 1 : 0);
        if ((tipo & 0xFF) == 3) w.Write(anelli.Length);
        foreach (double[] a in anelli)
        {
            if ((tipo & 0xFF) != 1) w.Write(a.Length / coordinate);
            foreach (double d in a) w.Write(d);
        }
        return ms.ToArray();
    }

    static byte[] Multi(uint tipo, params byte[][] parti)
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        w.Write((byte)1);
        w.Write(tipo);
        w.Write(parti.Length);
        foreach (byte[] p in parti) w.Write(p);
        return ms.ToArray();
    }

    static Layer Carica(int codice, int dimensione, params byte[][] righe)
    {
        Layer l = new Layer("PG_PROVA", "PostgreSQL", 1, 255, System.Drawing.Color.Red, true, false);
        l.LoadfromPG(true, null, "prova", new List<byte[]>(righe), codice, dimensione);
        return l;
    }

    static double[] Vertici(ShapeObject s)
    {
        return Enumerable.Range(0, s.NumVertex).SelectMany(i => new[] { s.GetX(i), s.GetY(i) }).ToArray();
    }

    [Fact]
    public void PuntiIn2DEConZESrid()
    {
        Layer l = Carica(1, 2, Ewkb(1, new double[] { 110, 210 }), Ewkb(1 | Srid, new double[] { 150, 250 }));
        Assert.Equal(ShapeType.Point, l.ShapeObjects[0].Type);
        Assert.Equal(new double[] { 110, 210 }, Vertici(l.ShapeObjects[0]));
        Assert.Equal(new double[] { 150, 250 }, Vertici(l.ShapeObjects[1]));
        Assert.Equal(new[] { 110.0, 150, 210, 250 }, new[] { l.XMin, l.XMax, l.YMin, l.YMax });

        Layer z = Carica(1, 3, Ewkb(1 | Z | Srid, new double[] { 1, 2, 99 }));
        Assert.Equal(ShapeType.PointZ, z.ShapeObjects[0].Type);
        Assert.Equal(new double[] { 1, 2 }, Vertici(z.ShapeObjects[0]));
    }

    [Fact]
    public void LineeMConPiuParti()
    {
        byte[] m = Multi(5 | M, Ewkb(2 | M, new double[] { 1, 1, 7, 2, 2, 8 }), Ewkb(2 | M, new double[] { 5, 5, 9, 6, 6, 9, 7, 5, 9 }));
        Layer l = Carica(2005, 3, m);
        ShapeObject s = l.ShapeObjects[0];
        Assert.Equal(ShapeType.PolyLineM, s.Type);
        Assert.Equal(new[] { 0, 2 }, new[] { s.GetPart(0), s.GetPart(1) });
        Assert.Equal(new double[] { 1, 1, 2, 2, 5, 5, 6, 6, 7, 5 }, Vertici(s));
    }

    [Fact]
    public void PoligoniConBucoGiranoComeInUnoShapefile()
    {
        // Outer ring counter-clockwise and hole clockwise, as PostGIS may store them.
        byte[] p = Ewkb(3 | Srid, new double[] { 0, 0, 10, 0, 10, 10, 0, 10, 0, 0 }, new double[] { 2, 2, 2, 8, 8, 8, 8, 2, 2, 2 });
        ShapeObject s = Carica(3, 2, p).ShapeObjects[0];
        Assert.Equal(ShapeType.Polygon, s.Type);
        Assert.Equal(new[] { 0, 5 }, new[] { s.GetPart(0), s.GetPart(1) });
        double[] v = Vertici(s);
        Assert.Equal(new double[] { 0, 0, 0, 10, 10, 10, 10, 0, 0, 0 }, v.Take(10));
        Assert.Equal(new double[] { 2, 2, 8, 2, 8, 8, 2, 8, 2, 2 }, v.Skip(10));
    }
}
