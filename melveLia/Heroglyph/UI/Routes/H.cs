/*
 * Static geometry helpers for route paths. ButtonPoint picks where a canvas handle sits: at its
 * path's first or last point through PathStartPoint and PathEndPoint, or at the item's stored
 * Location. SubdividePoints, FusionPoints and BlurCurve each take a RoutePointCollection and build
 * a point collection from it. SubdividePoints re-spaces points along each segment. FusionPoints
 * drops interior points whose turn, measured through M.DotProduct, stays within a tolerance.
 * BlurCurve combines each interior point with its neighbours using weights that sum to 1 and
 * leaves both ends in place.
 */
using System;
using melveLia.UI.FacileCanvas;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace melveLia.Heroglyph.UI.Routes
{
    public static class H
    {
        #region PathStartPoint
        /// <summary>
        /// Precondition: the path holds at least one point. ButtonPoint checks the count before
        /// calling this method and PathEndPoint.
        /// </summary>
        public static RoutePoint PathStartPoint(RoutePath path)
        {
            return path.Points[0];
        }
        #endregion

        #region PathEndPoint
        /// <summary>
        /// Index Count - 1 is the last point. On an empty collection that index is -1, so callers
        /// must check Count first, as ButtonPoint does.
        /// </summary>
        public static RoutePoint PathEndPoint(RoutePath path)
        {
            return path.Points[path.Points.Count - 1];
        }
        #endregion

        #region ButtonPoint
        /// <summary>
        /// Items with AutoLocation off, no path or an empty path use their own Location wrapped in
        /// a new RoutePoint. Otherwise the handle follows the path's first or last point, depending
        /// on the button type.
        /// </summary>
        public static RoutePoint ButtonPoint(RouteButtonItem item)
        {
            if ((!item.AutoLocation) || (item.Path == null) || (item.Path.Points.Count == 0))
            {
                return new RoutePoint(item.Location);
            }
            RoutePoint point;
            switch (item.Button)
            {
                // The default label shares the StartKnob branch. Any type not listed here,
                // including the RouteButtonType.Curve set by the RouteButtonItem(RoutePath)
                // constructor, anchors at the first point.
                default:
                case RouteButtonType.StartKnob:
                    point = H.PathStartPoint(item.Path);
                    break;
                // EndKnob, EndNumber, AddCurveKnob and CreateCurveKnob all resolve to the last
                // point; StartKnob, CurvePointKnob and StartNumber resolve to the first.
                case RouteButtonType.EndKnob:
                    point = H.PathEndPoint(item.Path);
                    break;
                case RouteButtonType.CurvePointKnob:
                    point = H.PathStartPoint(item.Path);
                    break;
                case RouteButtonType.StartNumber:
                    point = H.PathStartPoint(item.Path);
                    break;
                case RouteButtonType.EndNumber:
                    point = H.PathEndPoint(item.Path);
                    break;
                case RouteButtonType.AddCurveKnob:
                    point = H.PathEndPoint(item.Path);
                    break;
                case RouteButtonType.CreateCurveKnob:
                    point = H.PathEndPoint(item.Path);
                    break;
            }
            return point;
        }
        #endregion

        #region SubdividePoints
        /// <summary>
        /// Empty input gives an empty collection. Otherwise the first input point is always added
        /// first, and a segmentLength below 0.0001 is replaced by 1.
        /// </summary>
        public static RoutePointCollection SubdividePoints(RoutePointCollection points, float segmentLength)
        {
            RoutePointCollection pts = new RoutePointCollection();
            if (points.Count > 0)
            {
                RoutePoint p0,p1;
                float minSeg = 0.000001f;
                if (segmentLength < 0.0001f)
                {
                    segmentLength = 1f;
                }
                // This overrides the initial 0.000001. Points within a quarter segment of the last
                // kept point are skipped and p0 stays put, so several short steps are all measured
                // from the same kept point. With segmentLength 10, a point 2 away is dropped, and
                // a final input point can be dropped this way too.
                minSeg = segmentLength/4f;
                p0 = points[0];
                pts.Add(p0);
                for (int loop = 1; loop < points.Count; loop++)
                {
                    p1 = points[loop];
                    float length = M.Length(p0.X - p1.X, p0.Y - p1.Y);
                    if (length > minSeg)
                    {
                        // Rounds length/segmentLength to the nearest whole number. Length 26 with
                        // segmentLength 10 gives (int)(2.6 + 0.5) = 3 pieces. Length 3 gives
                        // (int)0.8 = 0, so p1 is added unchanged.
                        int npts = (int)((length / segmentLength) + 0.5f);
                        if (npts <= 1)
                        {
                            pts.Add(p1);
                        }
                        else if (npts > 1)
                        {
                            // Fractions run 1/npts, 2/npts up to exactly 1, so p0 is not added
                            // again. For npts 3 these are 0.333, 0.667 and 1, each passed to
                            // RoutePoint.Leap.
                            for (int sub = 1; sub <= npts; sub++)
                            {
                                float s = ((float)sub) / ((float)npts);
                                pts.Add(RoutePoint.Leap(p0, p1, s));
                            }
                        }
                        p0 = p1;
                        
                    }
                }
            }
            return pts;
        }
        #endregion

        #region FusionPoints
        /// <summary>
        /// Keeps the first point, the last point when there are at least two, and the interior
        /// points that pass the turn test against rad. Distances come from M.Length and the turn
        /// value a from M.DotProduct.
        /// </summary>
        public static RoutePointCollection FusionPoints(RoutePointCollection points, float rad)
        {
            RoutePointCollection pts = new RoutePointCollection();
            if (points.Count > 0)
            {
                RoutePoint p0, p1;
                float minSeg = 0.1f;
                p1 = p0 = points[0];
                pts.Add(p0);
                // p0 is the last kept point. The inner loop scans forward from loop1 for the next
                // point to keep and breaks there. Setting loop1 = loop2 makes the outer increment
                // resume just after that point. When the scan finds nothing, loop2 ends at Count -
                // 1 and the outer loop exits.
                for (int loop1 = 1; loop1 < points.Count - 1; loop1++)
                {
                    int loop2;
                    for (loop2 = loop1; loop2 < points.Count - 1; loop2++)
                    {
                        p1 = points[loop2];
                        RoutePoint p2 = points[loop2+1];
                        PointF v1 = new PointF(
                            p1.X - p0.X,
                            p1.Y - p0.Y);
                        PointF v2 = new PointF(
                            p2.X - p1.X,
                            p2.Y - p1.Y);
                        float l = M.Length(v1);
                        // Points whose M.Length distance from p0 is under 0.1 are passed over
                        // without a direction test.
                        if (l >= minSeg)
                        {
                            v1.X /= l;
                            v1.Y /= l;
                            l = M.Length(v2);
                            // A next segment shorter than 0.1 keeps p1 without comparing
                            // directions.
                            if (l < minSeg)
                            {
                                pts.Add(p1);
                                break;
                            }
                            v2.X /= l;
                            v2.Y /= l;
                            float a = M.DotProduct(v1, v2);
                            // With rad 0.05, a = 0.99 gives 0.01 and p1 is merged away, while a =
                            // 0.5 gives 0.5 and p1 is kept. A rad of 0 keeps p1 whenever |a| is
                            // below 1.
                            if ((1 - Math.Abs(a)) > rad)
                            {
                                pts.Add(p1);
                                break;
                            }
                        }
                    }
                    loop1 = loop2;
                    p0 = p1;
                }
                if (points.Count > 1)
                {
                    pts.Add(points[points.Count - 1]);
                }
            }
            return pts;
        }
        #endregion

        #region BlurCurve

        /// <summary>
        /// Returns the same collection instance, not a new one, when len is at most 1. Otherwise
        /// ilen = round(len) neighbours on each side are mixed in with weights bf^k, where bf = 1 -
        /// 1/len.
        /// </summary>
        public static RoutePointCollection BlurCurve(RoutePointCollection points, float len)
        {
            if (len <= 1f)
            {
                return points;
            }
            RoutePointCollection pts = new RoutePointCollection();
            int ilen = Math.Max(1,(int)(len + 0.5f));
            float[] powMat = new float[ilen + 1];
            // Worked case len = 2: ilen is 2, bf is 0.5 and powMat is 1, 0.5, 0.25. Then bfInv = 1
            // + 2*(0.5 + 0.25) = 2.5, so the weights become 0.4, 0.2 and 0.1, and centre plus both
            // sides add up to 1.
            float bf = 1.0f - (1f / len);
            float bfInv = 1.0f;
            powMat[0] = 1.0f;
            for (int loop = 1; loop <= ilen; loop++)
            {
                powMat[loop] = powMat[loop - 1] * bf;
                // Each side weight is counted twice because it is applied once before and once
                // after the centre point.
                bfInv += powMat[loop] + powMat[loop];
            }
            for (int loop = 0; loop <= ilen; loop++)
            {
                powMat[loop] /= bfInv;
            }
            if (points.Count > 0)
            {
                int count = points.Count;
                RoutePoint pa;
                // Both end points are copied unchanged, so only interior points move. With one or
                // two input points the result holds the same points.
                pts.Add(points[0]);
                for (int loop = 1; loop < count - 1; loop++)
                {
                    pa = RoutePoint.Mul(points[loop], powMat[0]);
                    for (int loopL = 1; loopL <= ilen; loopL++)
                    {
                        // Neighbour indices loop - loopL and loop + loopL go through M.Bounds with
                        // 0 and count - 1 before indexing. This matters when ilen reaches past
                        // either end of the collection.
                        int lp = M.Bounds(loop - loopL, 0, count - 1);
                        int lq = M.Bounds(loop + loopL, 0, count - 1);
                        pa.Add(points[lp], powMat[loopL]);
                        pa.Add(points[lq], powMat[loopL]);
                    }
                    pts.Add(pa);
                }
                if (points.Count > 1)
                {
                    pts.Add(points[points.Count - 1]);
                }
            }
            return pts;
        }
        #endregion

    }
}
