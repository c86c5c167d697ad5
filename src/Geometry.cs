/*
 * Hit tests for points, segments, polylines and axis-aligned rectangles, where a rectangle is
 * given by two opposite corners in any order. Segment tests use sameSide from each segment's point
 * of view, and the rectangle and polyline tests build on point containment and segment tests.
 */
namespace ObleTec {
	public class Geometry {

		public Geometry() {
		}
		/// <summary>
		/// Inclusive range test that accepts its bounds in either order, so isBetween(5, 1, 3) is
		/// true.
		/// </summary>
		private static bool isBetween(double a, double b, double c) {
			if (b > a) {
				return c >= a && c <= b;
			} else {
				return c >= b && c <= a;
			}
		}
		public static bool isPointInsideRectangle(double x0, double y0, double x1, double y1,
						   double x, double y) {
			return isBetween(x0, x1, x) && isBetween(y0, y1, y);
		}

		/// <summary>
		/// Returns -1 when the two points lie strictly on opposite sides of the line through the
		/// first segment. Returns +1 when they lie strictly on the same side, or when a vertical or
		/// horizontal collinear segment lies wholly outside the first. Returns 0 otherwise,
		/// including when a point touches the line.
		/// </summary>
		private static int sameSide(double x0, double y0, double x1, double y1,
					 double px0, double py0, double px1, double py1) {
			int sameSide = 0;
			double d1x = x1 - x0;
			double d1y = y1 - y0;
			double d0x = px0 - x0;
			double d0y = py0 - y0;
			double d2x = px1 - x1;
			double d2y = py1 - y1;
			double cp0 = d1x * d0y - d1y * d0x;
			double cp1 = d1x * d2y - d1y * d2x;
			if (cp0 != 0 && cp1 != 0) {
				// Example: segment (0,0)-(2,0) with points (1,1) and (1,-1) gives cp0 = 2 and cp1
				// = -2, so the result is -1.
				sameSide = ((cp0 < 0) != (cp1 < 0)) ? -1 : +1;
			} else if (d1x == 0 && d0x == 0 && d2x == 0) {
				sameSide = (!isBetween(y0, y1, py0) && !isBetween(y0, y1, py1)) ? +1 : 0;
			} else if (d1y == 0 && d0y == 0 && d2y == 0) {
				sameSide = (!isBetween(x0, x1, px0) && !isBetween(x0, x1, px1)) ? +1 : 0;
			}
			return sameSide;
		}
		public static bool isLineIntersectingLine(double x0, double y0, double x1, double y1,
						   double x2, double y2, double x3, double y3) {
			int sameSide0 = sameSide(x0, y0, x1, y1, x2, y2, x3, y3);
			int sameSide1 = sameSide(x2, y2, x3, y3, x0, y0, x1, y1);
			return sameSide0 <= 0 && sameSide1 <= 0;
		}

		// line/rectangle intersection
		public static bool isLineIntersectingRectangle(double lx0, double ly0, double lx1, double ly1,
							double x0, double y0, double x1, double y1) {
			if (isPointInsideRectangle(x0, y0, x1, y1, lx0, ly0)) return true;
			if (isPointInsideRectangle(x0, y0, x1, y1, lx1, ly1)) return true;

			if (isLineIntersectingLine(lx0, ly0, lx1, ly1, x0, y0, x1, y0)) return true;
			if (isLineIntersectingLine(lx0, ly0, lx1, ly1, x0, y0, x0, y1)) return true;
			if (isLineIntersectingLine(lx0, ly0, lx1, ly1, x0, y1, x1, y1)) return true;
			return false;
		}

		public static bool isPolylineIntersectingRectangle(double[] x, double[] y,
							double x0, double y0, double x1, double y1) {
			if (x.Length == 0) return false;
			if (isPointInsideRectangle(x0, y0, x1, y1, x[0], y[0])) return true;
			if (x.Length == 1) return false;
			for (int i = 1; i < x.Length; i++) {
				// Zero-length steps are skipped, since a zero direction makes both cross products
				// zero.
				if (x[i-1] != x[i] || y[i-1] != y[i]) {
					if (isLineIntersectingRectangle(x[i-1], y[i-1], x[i], y[i], x0, y0, x1, y1)) return true;
				}
			}
			return false;
		}
	}
}
