/*
 * Route keeps an ordered collection of RoutePath items and keeps each path's Route back-reference
 * in step with inserts, removals and clears. After a change it raises PathChanged, unless a
 * counter has notifications suspended. UpdateTimeValues walks the paths in order, gives each a
 * start time, lets each path work out its own duration, and stores the running total as
 * DurationTime. RoutePoint is a mutable 2D point with helpers that add in place, scale and
 * interpolate. RoutePointCollection builds polylines, drops a middle point when the new point
 * continues the last segment's direction, and sums segment lengths. All three types serialize
 * through ISerializable using named entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Drawing;
using melveLia.UI;
using melveLia.UI.FacileCanvas;
using ComponentFactory.Krypton.Toolkit;
using System.Runtime.CompilerServices;

namespace melveLia.Heroglyph.UI.Routes {
    [Serializable]
    public class Route : Component, ISerializable {
        public static readonly string DefaultTravelLineStyle = "4:@RoutePath";
        public static readonly string DefaultTravelerObject = "";
        public static readonly string DefaultWalking = "";
        public static readonly string DefaultPathIOEffect = "2:@TracePath";
        public static readonly string DefaultTraverlerIOEffect = "2:@FadeRouteObject";

        /// <summary>
        /// While this is above zero, the collection handlers skip PathChanged. SetObjectData raises
        /// it around its clear-and-refill, so listeners get one notification instead of one per
        /// path.
        /// </summary>
        private int DisableNotifyCount;
        /// <summary>
        /// Backing delegate for PathChanged. Its add and remove accessors are synchronized, and
        /// Dispose sets it to null.
        /// </summary>
        private EventHandler db;
        private RoutePathCollection mPathes;
        private float mDurationTime = 1.0f;

       public Route() {
            mPathes = new RoutePathCollection();
            mPathes.Clearing += new System.EventHandler(mPathes_Clearing);
            mPathes.Cleared += new System.EventHandler(mPathes_Cleared);
            mPathes.Inserted += new TypedHandler<RoutePath>(mPathes_Inserted);
            mPathes.Removed += new TypedHandler<RoutePath>(mPathes_Removed);
        }

        /// <summary>
        /// Paths are cleared before the handlers are unsubscribed, so the Clearing handler still
        /// detaches every path's Route and Cleared can still notify. Removing with new delegate
        /// instances works because delegate equality compares target and method.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                mPathes.Clear();

                mPathes.Clearing -= new System.EventHandler(mPathes_Clearing);
                mPathes.Cleared -= new System.EventHandler(mPathes_Cleared);
                mPathes.Inserted -= new TypedHandler<RoutePath>(mPathes_Inserted);
                mPathes.Removed -= new TypedHandler<RoutePath>(mPathes_Removed);

                db = null;
            }

            base.Dispose(disposing);
        }

        public event EventHandler PathChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { db += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { db -= value; }
        }

        public virtual void OnPathChanged(EventArgs e) {
            if (db != null)
                db(this, e);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RoutePathCollection Pathes {
            get { return mPathes; }
        }

        public float DurationTime {
            get { return mDurationTime; }
            private set { mDurationTime = value; }
        }

        public bool IsEmpty {
            get { return this.Pathes.Count == 0; }
        }

        /// <summary>
        /// Only pause_after moves the running start. Example: path0 has an end pause of 2 and path1
        /// a start pause of 1, and path0 reaches EndTime 5. Then st = 5 + max(2, 1) = 7, so path1
        /// starts at 7. StartTime must be set before DurationTimeFromCurveSpeed, and EndTime is
        /// read after it. With no paths, DurationTime becomes 0.
        /// </summary>
        public void UpdateTimeValues() {
            float st = 0;
            for (int t = 0; t < Pathes.Count; t++) {
                RoutePath p0 = Pathes[t];
                float pause_before = 0, pause_after = 0;

                pause_before = p0.SightseeingStartPointPause;
                pause_after = p0.SightseeingEndPointPause;

                if (t > 0) {
                    pause_before = Math.Max(pause_before, Pathes[t - 1].SightseeingEndPointPause);
                }
                if (t + 1 < Pathes.Count) {
                    pause_after = Math.Max(pause_after, Pathes[t + 1].SightseeingStartPointPause);
                }

                p0.StartTime = st;
                p0.DurationTimeFromCurveSpeed();

                st = p0.EndTime + pause_after;
            }
            DurationTime = st;
        }

        /// <summary>
        /// Clears the removed path's owner reference so it no longer points at this route.
        /// </summary>
        private void mPathes_Removed(object sender, TypedCollectionEventArgs<RoutePath> e) {
            e.Item.Route = null;
            if (DisableNotifyCount == 0)
                OnPathChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Makes the inserted path point back at this route before listeners are told.
        /// </summary>
        private void mPathes_Inserted(object sender, TypedCollectionEventArgs<RoutePath> e) {
            e.Item.Route = this;
            if (DisableNotifyCount == 0)
                OnPathChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Runs before the collection empties, because the Cleared handler has no items left to
        /// walk.
        /// </summary>
        private void mPathes_Clearing(object sender, EventArgs e) {
            foreach (RoutePath p in this.Pathes)
                p.Route = null;
        }

        private void mPathes_Cleared(object sender, EventArgs e) {
            if (DisableNotifyCount == 0)
                OnPathChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Replaces the current paths with the stored collection. Notifications are suppressed
        /// during Clear and AddRange and then raised once at the end.
        /// </summary>
        public void SetObjectData(SerializationInfo info, StreamingContext context) {
            var list = (RoutePathCollection)info.GetValue("Pathes", typeof(RoutePathCollection));
            DisableNotifyCount++;
            mPathes.Clear();
            mPathes.AddRange(list);
            DisableNotifyCount--;
            if (DisableNotifyCount == 0)
                OnPathChanged(EventArgs.Empty);
        }
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Stores the whole collection under the same "Pathes" key that SetObjectData reads.
            info.AddValue("Pathes", Pathes);
        }
    } // class Route

    [Serializable()]
    [System.Diagnostics.DebuggerDisplay("Location={Location}")]
    public class RoutePoint : ISerializable {

        private float mX, mY;

        public RoutePoint(PointF v) {
            mX = v.X;
            mY = v.Y;
        }

        /// <summary>
        /// Deserialization constructor that reads the "x" and "y" entries written by GetObjectData.
        /// </summary>
        public RoutePoint(SerializationInfo info, StreamingContext context) {
            mX = info.GetSingle("x");
            mY = info.GetSingle("y");
        }

        public RoutePoint() {
        }

        public RoutePoint Clone() {
            return new RoutePoint(Location);
        }

        public float X {
            get { return mX; }
            set { mX = value; }
        }

        public float Y {
            get { return mY; }
            set { mY = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PointF Location {
            get { return new PointF(X, Y); }
            set { X = value.X; Y = value.Y; }
        }

        /// <summary>
        /// Changes this point in place, whereas Mul and Leap return new points.
        /// </summary>
        public void Add(RoutePoint p) {
            mX += p.mX;
            mY += p.mY;
        }

        public void Add(RoutePoint p, float mul) {
            mX += p.mX * mul;
            mY += p.mY * mul;
        }

        public static RoutePoint Mul(RoutePoint a, float s) {
            return new RoutePoint {
                mX = a.mX * s,
                mY = a.mY * s
            };
        }

        /// <summary>
        /// Linear interpolation from a to b. Example: a = (0,0), b = (10,4), s = 0.25 gives (2.5,
        /// 1). s = 0 returns a copy of a, and s outside 0 to 1 extrapolates.
        /// </summary>
        public static RoutePoint Leap(RoutePoint a, RoutePoint b, float s) {
            return new RoutePoint {
                mX = a.mX + (b.mX - a.mX) * s,
                mY = a.mY + (b.mY - a.mY) * s
            };
        }
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("x", mX);
            info.AddValue("y", mY);
        }
    } // class RoutePoint

    [Serializable()]
    public class RoutePointCollection : TypedCollection<RoutePoint>, ISerializable {

        public RoutePointCollection() {
        }

        /// <summary>
        /// Adds every entry whose name starts with 'P', in the order the enumerator yields them.
        /// This matches the "P0", "P1", and so on written by GetObjectData.
        /// </summary>
        public RoutePointCollection(SerializationInfo info, StreamingContext context) {
            SerializationInfoEnumerator ser = info.GetEnumerator();
            while (ser.MoveNext()) {
                SerializationEntry se = ser.Current;
                if (se.Name[0] == 'P') {
                    RoutePoint p = (RoutePoint)se.Value;
                    Add(p);
                }
            }
        }

        /// <summary>
        /// The first two points are always appended. After that, each segment vector is divided by
        /// its M.Length value when that exceeds 1e-6. If M.DotProduct of the two results lies
        /// within 1e-4 of 1, the last point is removed before p is added, otherwise p is simply
        /// appended.
        /// </summary>
        public void AddRequired(RoutePoint p) {
            if (Count < 2) {
                Add(p);
                return;
            }

            RoutePoint p0 = base[Count - 2];
            RoutePoint p1 = base[Count - 1];
            RoutePoint p2 = p;

            PointF vsl = new PointF(p1.X - p0.X, p1.Y - p0.Y);
            PointF vsr = new PointF(p2.X - p1.X, p2.Y - p1.Y);

            float l;

            // normieren
            l = M.Length(vsl); if (l > 1e-6f) { vsl.X /= l; vsl.Y /= l; }
            // When the new segment's M.Length is 1e-6 or less, neither branch runs and p is not
            // added.
            l = M.Length(vsr);
            if (l > 1e-6f) {
                vsr.X /= l; vsr.Y /= l;

                float dot = M.DotProduct(vsl, vsr);

                if (Math.Abs(dot - 1.0f) > 0.0001f) {
                    Add(p);
                }
                else {
                    RemoveAt(Count - 1);
                    Add(p);
                }
            }
        }

        /// <summary>
        /// Adds the same RoutePoint instances from points rather than clones, so later edits
        /// through either collection affect both.
        /// </summary>
        public void ExchangePoints(RoutePointCollection points) {
            Clear();
            foreach (RoutePoint p in points)
                Add(p);
        }

        public RoutePointCollection BluredPoints(float len) {
            RoutePointCollection tempPoints = H.SubdividePoints(this, 3.0f);
            tempPoints = H.BlurCurve(tempPoints, len);
            tempPoints = H.FusionPoints(tempPoints, 0.001f);
            return tempPoints;
        }

        /// <summary>
        /// Sums M.Length over each consecutive pair of points, so a collection with fewer than two
        /// points returns 0.
        /// </summary>
        public float CurveLength() {
            float len_way = 0.0f;
            for (int t = 1; t < Count; t++) {
                len_way += M.Length(this[t - 1].Location, this[t].Location);
            }
            return len_way;
        }
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Writes the keys in index order, and the deserialization constructor reads them back
            // by their 'P' prefix.
            for (int t = 0; t < Count; t++)
                info.AddValue("P" + t.ToString(), this[t]);
        }
    } // class RoutePointCollection
} // namespace melveLia.Heroglyph.UI.Routes
