/*
 * Describes one handle drawn for a route: its RouteButtonType, the RoutePath it belongs to, a
 * curve point index and a free Tag. It also holds a Location that H.ButtonPoint uses when
 * AutoLocation is off or the path is missing or empty. Route and PathIndex are derived from Path,
 * and value equality lets two separately built items compare as the same handle.
 */
using System;
using ComponentFactory.Krypton.Toolkit;
using System.Drawing;
using System.ComponentModel;

namespace melveLia.Heroglyph.UI.Routes
{
    public class RouteButtonItem
    {
        /// <summary>
        /// All other constructors chain here, passing -1 for curvePoint when none is given.
        /// </summary>
        public RouteButtonItem(RouteButtonType button, RoutePath path, int curvePoint)
        {
            mButton = button;
            mPath = path;
            mCurvePoint = curvePoint;
        }
        public RouteButtonItem(RouteButtonType button, RoutePath path)
            : this(button, path, -1)
        {
        }
        public RouteButtonItem(RouteButtonType button)
            : this(button, null, -1)
        {
        }
        /// <summary>
        /// A path alone gives a Curve item, which H.ButtonPoint places at the path's first point
        /// when AutoLocation is on.
        /// </summary>
        public RouteButtonItem(RoutePath path)
            : this(RouteButtonType.Curve, path, -1)
        {
        }

        public RouteButtonItem()
            : this(RouteButtonType.StartKnob, null, -1)
        {
        }

        #region Button

        RouteButtonType mButton;
        public RouteButtonType Button
        {
            get
            {
                return mButton;
            }
            set
            {
                mButton = value;
            }
        }

        #endregion

        #region Path

        RoutePath mPath;
        public RoutePath Path
        {
            get
            {
                return mPath;
            }
            set
            {
                mPath = value;
            }
        }
        public Route Route
        {
            get
            {
                if (Path == null)
                {
                    return null;
                }
                return Path.Route;
            }
        }
        #endregion

        #region CurvePoint
        int mCurvePoint;
        public int CurvePoint
        {
            get
            {
                return mCurvePoint;
            }
            set
            {
                mCurvePoint = value;
            }
        }
        #endregion

        #region Tag
        object mTag;
        public object Tag
        {
            get
            {
                return mTag;
            }
            set
            {
                mTag = value;
            }
        }
        #endregion

        #region Location

        PointF mLocation;
        public PointF Location
        {
            get
            {
                return mLocation;
            }
            set
            {
                mLocation = value;
            }
        }

        /// <summary>
        /// Designer serialization convention: Location is written only when it differs from (0, 0).
        /// </summary>
        bool ShouldSerializeLocation()
        {
            return (mLocation!=default(PointF));    
        }

        #endregion
        
        #region AutoLocation

        bool mAutoLocation = true;
        /// <summary>
        /// DefaultValue(true) matches the field initializer, so the designer writes AutoLocation
        /// only when it is false.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoLocation
        {
            get
            {
                return mAutoLocation;
            }
            set
            {
                mAutoLocation = value;
            }
        }

        #endregion

        #region PathIndex
        /// <summary>
        /// Returns -1 when there is no path or the path has no Route; otherwise it returns the
        /// path's position in Route.Pathes.
        /// </summary>
        public int PathIndex
        {
            get
            {
                if (mPath == null || mPath.Route == null)
                {
                    return -1;
                }
                return Route.Pathes.IndexOf(Path);
            }
        }
        #endregion

        #region object Member
        /// <summary>
        /// Value equality over Button, CurvePoint, Path, AutoLocation and Location; Tag is ignored.
        /// The Object casts make Path compare by reference, so two distinct paths with equal
        /// content differ. Any argument that is not a RouteButtonItem goes to base.Equals and
        /// yields false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is RouteButtonItem)
            {
                RouteButtonItem rb = (RouteButtonItem)obj;
                return Button == rb.Button &&
                    CurvePoint == rb.CurvePoint &&
                    (Object)Path == (Object)rb.Path &&
                    AutoLocation == rb.AutoLocation &&
                    Location == rb.Location;
            }
            return base.Equals(obj);
        }
        /// <summary>
        /// Sums hashes of a subset of the fields Equals compares, leaving out AutoLocation, so
        /// equal items always hash alike. The sum wraps on overflow in the default unchecked
        /// context.
        /// </summary>
        public override int GetHashCode()
        {
            return CurvePoint +
                    (int)Button +
                    Location.GetHashCode() +
                    ((Path != null) ? Path.GetHashCode() : 0);
        }
        #endregion
    }
}
