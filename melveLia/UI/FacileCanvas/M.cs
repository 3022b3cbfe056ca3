/*
 * Static helpers for 2D geometry that treat PointF as a vector: componentwise arithmetic,
 * interpolation, lengths and circle–line hit tests. DotAtLine pairs a bounding-box check with the
 * private line test to decide whether a round dot touches a segment.
 */
namespace melveLia.UI.FacileCanvas
{
	using System.Drawing;

	public static class M		// math
	{
		public static int Bounds(int value, int min, int max) { return System.Math.Min(System.Math.Max(value,min),max); }
		
		public static PointF Min(PointF a, PointF b) { return new PointF(System.Math.Min(a.X,b.X),System.Math.Min(a.Y,b.Y)); }
		public static PointF Max(PointF a, PointF b) { return new PointF(System.Math.Max(a.X,b.X),System.Math.Max(a.Y,b.Y)); }

		public static PointF Add(PointF a, PointF b) { return new PointF(a.X+b.X,a.Y+b.Y); }
		public static PointF Sub(PointF a, PointF b) { return new PointF(a.X-b.X,a.Y-b.Y); }
		public static PointF Mul(PointF a, PointF b) { return new PointF(a.X*b.X,a.Y*b.Y); }
		public static PointF Mul(PointF a, float b)  { return new PointF(a.X*  b,a.Y*  b); }

		/// <summary>
		/// Linear interpolation: s=0 gives a, s=1 gives b, and s is not clamped, so values outside
		/// [0,1] extrapolate.
		/// </summary>
		public static PointF Leap(PointF a, PointF b, float s) { return new PointF(a.X+(b.X-a.X)*s,a.Y+(b.Y-a.Y)*s); }
		public static float  Leap(float a, float b, float s) { return a+(b-a)*s; }

		public static float SquarLength(float x, float y)  { return x*x+y*y; }
		public static float SquarLength(PointF a)  { return a.X*a.X+a.Y*a.Y; }
		
		public static float Length(float x, float y)  { return (float)System.Math.Sqrt(x*x+y*y); }		
		public static float Length(PointF a)  { return (float)System.Math.Sqrt(a.X*a.X+a.Y*a.Y); }
		public static float Length(PointF a, PointF b)  { return Length(Sub(b,a)); }
		
		public static PointF Normalize(PointF a) { float inv=1.0f/Length(a); return new PointF(a.X*inv,a.Y*inv); }

		public static float DotProduct(PointF a, PointF b)  { return a.X*b.X+a.Y*b.Y; }
		public static PointF Orth(PointF vec) { return new PointF(vec.Y,-vec.X); }
		public static PointF Neg(PointF vec) { return new PointF(-vec.X,-vec.Y); }
		
		// Intersection of a circle and a line
		
		public static bool Intersect_CircleLine(PointF LineStart, PointF LineEnd, PointF CircleCenter, float dotRadius, out PointF resPoint)
		{
			// A start point already inside the circle counts as a hit at the start itself.
			resPoint = LineStart;
			float sqrRadius = dotRadius*dotRadius;
			PointF normal=Sub(LineStart,CircleCenter);

			if(SquarLength(normal)<=sqrRadius)
				return true;

			PointF lineDir=Sub(LineEnd,LineStart);
			if(System.Math.Abs(lineDir.X)<0.000001f && System.Math.Abs(lineDir.Y)<0.000001f)
				return false;

			float a= DotProduct(lineDir,normal);
			float b= SquarLength(lineDir);
			// Substituting LineStart+t*lineDir into the circle gives b*t²+2a*t+(|normal|²-r²)=0,
			// and c is a quarter of its discriminant. E.g. start (0,0), end (10,0), center (5,0),
			// r=1: a=-50, b=100, c=100, t=0.4, hit at (4,0).
			float c= a*a-b*(SquarLength(normal)-sqrRadius);
			if(c<0)
				return false;	// no intersection
			else if(c<0.0001f)
			{	// tangent (one intersection)
				float t=-a/b;
				if(t<0.0f || t >1.0f)
					return false;
				resPoint= Add(LineStart,Mul(lineDir,t));
				return true;	// connection at tangent
			}
			else
			{	// two intersections
				// Takes the smaller root, the first crossing from LineStart; the other root is not
				// checked when this one falls outside the segment.
				float t=(-a- (float)System.Math.Sqrt(c))/b;
				if(t<0.0f || t >1.0f)
					return false;
				
				resPoint= Add(LineStart,Mul(lineDir,t));
				return true;
			}
			
		}
		
		private static bool Intersect_CircleLine(PointF begin, PointF end, PointF midCircle, float dotRadius)
		{
			const float eps=0.01f;

			float delta = dotRadius * eps;
			float t, x1, Delta;
			float deltaX, deltaY;

			deltaX = end.X - begin.X;
			deltaY = end.Y - begin.Y;
 
			// A segment within 1% of the radius of being horizontal or vertical counts as a hit
			// here, leaving the decision to DotAtLine's box test; this also skips dividing by a
			// tiny deltaX.
			if (System.Math.Abs(deltaX) < delta || System.Math.Abs(deltaY) < delta)
				return true;

			t = deltaY / deltaX;  
			x1 = begin.Y - t  * (begin.X - midCircle.X) - midCircle.Y;

			// This tests the infinite line: x1 is its vertical offset from the centre at the
			// centre's X, and Delta>=0 means its distance |x1|/sqrt(1+t²) is within the radius.
			Delta = dotRadius * dotRadius * (1 + t * t) - x1 * x1;
			return Delta >= 0;
		}
		
		public static bool DotAtLine(PointF p1, PointF p2, PointF dot, float dotRadius)
		{
			PointF min = Min(p1,p2);
			PointF max = Max(p1,p2);

			return min.X<=dot.X+dotRadius && max.X>=dot.X-dotRadius &&
				min.Y<=dot.Y+dotRadius && max.Y>=dot.Y-dotRadius &&
				Intersect_CircleLine(p1,p2,dot,dotRadius);
		}
	}
}
