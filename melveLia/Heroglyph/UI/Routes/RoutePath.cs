/*
 * A serializable Component holding one path of a Route: its point list, its timing (start,
 * duration, pauses, speed) and string-valued display and effect settings. Several string settings
 * keep null to mean "use a default read from Route", and their Reset and ShouldSerialize methods
 * follow the designer convention for that state. The Route property links the path to its owner,
 * and changes are reported upward through OnPathChanged. GetObjectData writes named entries, and
 * the (info, context) constructor reads the same names back through SetObjectData.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;

namespace melveLia.Heroglyph.UI.Routes
{
    [Serializable]
    [ToolboxItem(false)]
    public class RoutePath : Component, ISerializable
    {
        /// <summary>
        /// Deserialization constructor used by the formatter. Route is neither written nor read, so
        /// a path built here has no Route until one is assigned.
        /// </summary>
        public RoutePath(SerializationInfo info, StreamingContext context)
        {
            SetObjectData(info, context);
        }
        public RoutePath()
            : base()
        {
        }
        
        /// <summary>
        /// Copies the private style fields rather than the properties, so a setting left null still
        /// follows the default after cloning instead of being fixed to the current default. The
        /// clone's Route is not set, so its Index is -1 and OnPathChanged does nothing for it until
        /// it is attached.
        /// </summary>
        public RoutePath Clone()
        {
            RoutePath path = new RoutePath();
            path.BeginPause = BeginPause;
            path.DurationTime = DurationTime;
            path.EndPause = EndPause;
            path.SightseeingStartPointPause = SightseeingStartPointPause;
            path.SightseeingEndPointPause = SightseeingEndPointPause;
            path.ShowTraveler = ShowTraveler;
            path.ShowTravelPath = ShowTravelPath;
            path.StartTime = StartTime;
            path.Text = Text;
            path.TravelSpeed = TravelSpeed;
            path.mTravelLineStyle = mTravelLineStyle;
            path.mTravelerObject = mTravelerObject;
            path.mWalking = mWalking;
            // Points is read-only, so the clone's own collection is filled through ExchangePoints
            // rather than replaced.
            path.Points.ExchangePoints(Points);
            return path;
        }

        #region Points
        /// <summary>
        /// Created along with the path, and only SetObjectData replaces the field. Content
        /// visibility tells the designer to serialize the items of the collection rather than
        /// assign the property.
        /// </summary>
        RoutePointCollection mPoints = new RoutePointCollection();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RoutePointCollection Points
        {
            get 
            { 
                return mPoints; 
            }
        }
        #endregion

        #region StartTime
        float mStartTime = 0f;
        public float StartTime
        {
            get
            {
                return mStartTime;
            }
            set
            {
                mStartTime = value;
            }
        }
        #endregion

        #region DurationTime
        /// <summary>
        /// Default of 5 until DurationTimeFromCurveSpeed overwrites it.
        /// </summary>
        float mDurationTime = 5f;
        public float DurationTime
        {
            get
            {
                return mDurationTime;
            }
            set
            {
                mDurationTime = value;
            }
        }
        #endregion

        #region EndTime
        /// <summary>
        /// Derived, not stored: StartTime 2 with DurationTime 5 gives 7.
        /// </summary>
        public float EndTime
        {
            get
            {
                return StartTime + DurationTime;
            }
        }
        #endregion

        #region TravelSpeed
        /// <summary>
        /// Default 50. Values at or below 0.000001 make DurationTimeFromCurveSpeed fall back to a
        /// duration of 1.
        /// </summary>
        float mTravelSpeed = 50;
        public float TravelSpeed
        {
            get
            {
                return mTravelSpeed;
            }
            set
            {
                mTravelSpeed = value;
            }
        }
        #endregion

        #region BeginPause

        /// <summary>
        /// DurationTimeFromCurveSpeed adds both BeginPause and EndPause to the travel time.
        /// </summary>
        float mBeginPause;

        public float BeginPause
        {
            get
            {
                return mBeginPause;
            }
            set
            {
                mBeginPause = value;
            }
        }
        #endregion

        #region EndPause

        float mEndPause;

        public float EndPause
        {
            get
            {
                return mEndPause;
            }
            set
            {
                mEndPause = value;
            }
        }

        #endregion

        #region SightseeingStartPointPause

        float mSightseeingStartPointPause;

        public float SightseeingStartPointPause
        {
            get
            {
                return mSightseeingStartPointPause;
            }
            set
            {
                mSightseeingStartPointPause = value;
            }
        }

        #endregion

        #region SightseeingEndPointPause

        float mSightseeingEndPointPause;

        public float SightseeingEndPointPause
        {
            get
            {
                return mSightseeingEndPointPause;
            }
            set
            {
                mSightseeingEndPointPause = value;
            }
        }

        #endregion

        #region ShowTravelPath
        bool mShowTravelPath = true;
        public bool ShowTravelPath
        {
            get
            {
                return mShowTravelPath;
            }
            set
            {
                mShowTravelPath = value;
            }
        }
        #endregion

        #region ShowTraveler
        bool mShowTraveler = false;
        public bool ShowTraveler
        {
            get
            {
                return mShowTraveler;
            }
            set
            {
                mShowTraveler = value;
            }
        }
        #endregion

        #region Text
        string mText = null;
        public string Text
        {
            get
            {
                return mText;
            }
            set
            {
                mText = value;
            }
        }
        #endregion

        #region TravelLineStyle

        string mTravelLineStyle = null;

        /// <summary>
        /// AmbientValue marks a property that can take its value from another source. Here a null
        /// field means the getter returns Route.DefaultTravelLineStyle.
        /// </summary>
        [AmbientValue("")]
        public string TravelLineStyle
        {
            get
            {
                if (mTravelLineStyle != null)
                {
                    return mTravelLineStyle;
                }
                return Route.DefaultTravelLineStyle;
            }
            // Assigning the current default stores null, so the path keeps following the default
            // if it later changes. TravelerObject and Walking behave the same way.
            set
            {
                if (value == Route.DefaultTravelLineStyle)
                {
                    mTravelLineStyle = null;
                    return;
                }
                mTravelLineStyle = value;
            }
        }
        public void ResetTravelLineStyle()
        {
            mTravelLineStyle = null;
        }
        /// <summary>
        /// The designer writes only an explicitly stored value; ResetTravelLineStyle returns the
        /// property to following the default.
        /// </summary>
        bool ShouldSerializeTravelLineStyle()
        {
            return (mTravelLineStyle != null);
        }
        #endregion

        #region TravelerObject

        string mTravelerObject = null;

        [AmbientValue("")]
        public string TravelerObject
        {
            get
            {
                if (mTravelerObject != null)
                {
                    return mTravelerObject;
                }
                return Route.DefaultTravelerObject;
            }
            set
            {
                if (value == Route.DefaultTravelerObject)
                {
                    mTravelerObject = null;
                    return;
                }
                mTravelerObject = value;
            }
        }
        public void ResetTravelerObject()
        {
            mTravelerObject = null;
        }
        bool ShouldSerializeTravelerObject()
        {
            return (mTravelerObject != null);
        }
        #endregion

        #region Walking

        string mWalking = null;

        [AmbientValue("")]
        public string Walking
        {
            get
            {
                if (mWalking != null)
                {
                    return mWalking;
                }
                return Route.DefaultWalking;
            }
            set
            {
                if (value == Route.DefaultWalking)
                {
                    mWalking = null;
                    return;
                }
                mWalking = value;
            }
        }
        public void ResetWalking()
        {
            mWalking = null;
        }
        bool ShouldSerializeWalking()
        {
            return (mWalking != null);
        }
        #endregion

        #region TravelerZoom

        float mTravelerZoom = 0.5f;

        public float TravelerZoom
        {
            get
            {
                return mTravelerZoom;
            }
            set
            {
                mTravelerZoom = value;
            }
        }
        #endregion

        #region AutoAnimatePath

        /// <summary>
        /// DefaultValue true matches the initializer, so the designer writes AutoAnimatePath only
        /// when it is false.
        /// </summary>
        bool mAutoAnimatePath = true;

        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        public bool AutoAnimatePath
        {
            get
            {
                return mAutoAnimatePath;
            }
            set
            {
                mAutoAnimatePath = value;
            }
        }

        #endregion

        #region PathInFX
        string mPathInFX;
        [AmbientValue("")]
        public string PathInFX
        {
            get
            {
                if (mPathInFX != null)
                {
                    return mPathInFX;
                }
                return Route.DefaultPathIOEffect;
            }
            // Unlike TravelLineStyle, any value is stored as given, including one equal to
            // Route.DefaultPathIOEffect, and only ResetPathInFX restores null. PathOutFX and the
            // two traveler object effect properties work the same way with their own defaults.
            set
            {
                mPathInFX = value;
            }
        }

        public void ResetPathInFX()
        {
            mPathInFX = null;
        }

        bool ShouldSerializePathInFX()
        {
            return (mPathInFX != null);
        }
        #endregion

        #region PathOutFX
        string mPathOutFX;
        [AmbientValue("")]
        public string PathOutFX
        {
            get
            {
                if (mPathOutFX != null)
                {
                    return mPathOutFX;
                }
                return Route.DefaultPathIOEffect;
            }
            set
            {
                mPathOutFX = value;
            }
        }

        public void ResetPathOutFX()
        {
            mPathOutFX = null;
        }

        bool ShouldSerializePathOutFX()
        {
            return (mPathOutFX != null);
        }

        #endregion

        #region PathInDuration
        decimal mPathInDuration = 1.0M;
        [DefaultValue(typeof(decimal), "1.0m")]
        [Browsable(true)]
        public decimal PathInDuration
        {
            get
            {
                return mPathInDuration;
            }
            set
            {
                mPathInDuration = value;
            }
        }
        #endregion

        #region PathOutDuration
        decimal mPathOutDuration = 1.0M;
        [DefaultValue(typeof(decimal), "1.0m")]
        [Browsable(true)]
        public decimal PathOutDuration
        {
            get
            {
                return mPathOutDuration;
            }
            set
            {
                mPathOutDuration = value;
            }
        }
        #endregion

        #region UsingTravelerObjectEffects

        bool mUsingTravelerObjectEffects = false;

        [DefaultValue(typeof(bool), "false")]
        [Browsable(true)]
        public bool UsingTravelerObjectEffects
        {
            get
            {
                return mUsingTravelerObjectEffects;
            }
            set
            {
                mUsingTravelerObjectEffects = value;
            }
        }
        #endregion

        #region TravelerObjectInFX
        string mTravelerObjectInFX;
        [AmbientValue("")]
        public string TravelerObjectInFX
        {
            get
            {
                if (mTravelerObjectInFX != null)
                {
                    return mTravelerObjectInFX;
                }
                return Route.DefaultTraverlerIOEffect;
            }
            set
            {
                mTravelerObjectInFX = value;
            }
        }

        public void ResetTravelerObjectInFX()
        {
            mTravelerObjectInFX = null;
        }
        
        bool ShouldSerializeTravelerObjectInFX()
        {
            return (mTravelerObjectInFX != null);
        }

        #endregion

        #region TravelerObjectOutFX

        string mTravelerObjectOutFX;
        [DefaultValue(typeof(string), "")]
        [Browsable(true)]
        public string TravelerObjectOutFX
        {
            get
            {
                if (mTravelerObjectOutFX != null)
                {
                    return mTravelerObjectOutFX;
                }
                return Route.DefaultTraverlerIOEffect;
            }
            set
            {
                mTravelerObjectOutFX = value;
            }
        }

        public void ResetTravelerObjectOutFX()
        {
            mTravelerObjectOutFX = null;
        }
        
        bool ShouldSerializeTravelerObjectOutFX()
        {
            return (mTravelerObjectOutFX != null);
        }

        #endregion

        #region TravelerObjectInDuration

        decimal mTravelerObjectInDuration = 1.0M;

        public decimal TravelerObjectInDuration
        {
            get
            {
                return mTravelerObjectInDuration;
            }
            set
            {
                mTravelerObjectInDuration = value;
            }
        }

        #endregion

        #region TravelerObjectOutDuration

        decimal mTravelerObjectOutDuration = 1.0M;

        public decimal TravelerObjectOutDuration
        {
            get
            {
                return mTravelerObjectOutDuration;
            }
            set
            {
                mTravelerObjectOutDuration = value;
            }
        }

        #endregion

        #region Index
        /// <summary>
        /// Returns -1 when not attached to a Route. Otherwise it returns the path's position in
        /// Route.Pathes, searched again on each call.
        /// </summary>
        public int Index
        {
            get
            {
                if (Route == null)
                {
                    return -1;
                }
                return Route.Pathes.IndexOf(this);
            }
        }
        #endregion

        #region IsEmpty
        /// <summary>
        /// Fewer than two points counts as empty, so a single point is not yet a usable path.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return (Points.Count < 2);
            }
        }
        #endregion

        #region Route

        /// <summary>
        /// Set by the owner. It is hidden from designer serialization and absent from
        /// GetObjectData, so it is never persisted.
        /// </summary>
        Route mRoute;
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Route Route
        {
            get
            {
                return mRoute;
            }
            set
            {
                mRoute = value;
            }
        }

        #endregion

        #region MovePoints
        /// <summary>
        /// Shifts every point by delta in place, assigning a new Location to each RoutePoint. For
        /// example, (10, 5) with delta (3, -2) becomes (13, 3).
        /// </summary>
        public void MovePoints(System.Drawing.PointF delta)
        {
            foreach (RoutePoint curve in Points)
            {
                curve.Location = new System.Drawing.PointF(
                    curve.X + delta.X, curve.Y + delta.Y);
            }
            // Raised once after all points have moved, rather than once per point.
            OnPathChanged(EventArgs.Empty);
        }
        #endregion

        #region DurationTimeFromCurveSpeed
        /// <summary>
        /// Worked case: a Points.CurveLength of 200 at TravelSpeed 50, with BeginPause 0.5 and
        /// EndPause 1, gives 200 / 50 + 0.5 + 1 = 5.5.
        /// </summary>
        public void DurationTimeFromCurveSpeed()
        {
            float length = Points.CurveLength();
            // Guards a zero-length curve and a zero or negative speed, which would divide by zero
            // or give a negative time; DurationTime becomes 1 instead.
            if (length <= 0.000001f || TravelSpeed<=0.000001f)
            {
                DurationTime = 1f;
                return;
            }
            DurationTime = (length / TravelSpeed) + BeginPause + EndPause;
        }
        #endregion

        #region ScreenSpeedFactor

        /// <summary>
        /// Returns 1000 divided by the video format's ScreenWidth: a width of 1000 gives 1, and
        /// 2000 gives 0.5. Without a WindowManager the factor is 1. The division is in float, so a
        /// width of 0 gives positive infinity rather than an exception.
        /// </summary>
        public static float ScreenSpeedFactor(WindowManager wm)
        {
            if (wm == null)
            {
                return 1f;
            }
            var vf = wm.VideoFormat;
            return 1000f / (float)vf.ScreenWidth;
        }

        #endregion

        #region OnPathChanged
        /// <summary>
        /// Forwards to the owning Route; a detached path raises nothing.
        /// </summary>
        public void OnPathChanged(EventArgs e)
        {
            if (Route != null)
            {
                Route.OnPathChanged(e);
            }
        }

        #endregion

        #region ISerializable Member

        /// <summary>
        /// Reads every name that GetObjectData writes. SerializationInfo throws
        /// SerializationException for a missing name, so the two lists must stay in step. Points
        /// replaces the field directly because the property has no setter.
        /// </summary>
        public void SetObjectData(SerializationInfo info, StreamingContext context)
        {
            mPoints = (RoutePointCollection)info.GetValue("Points", typeof(RoutePointCollection));
            StartTime = info.GetSingle("StartTime");
            DurationTime = info.GetSingle("DurationTime");
            TravelSpeed = info.GetSingle("TravelSpeed");
            BeginPause = info.GetSingle("BeginPause");
            EndPause = info.GetSingle("EndPause");
            SightseeingStartPointPause = info.GetSingle("SightseeingStartPointPause");
            SightseeingEndPointPause = info.GetSingle("SightseeingEndPointPause");
            ShowTravelPath = info.GetBoolean("ShowTravelPath");
            ShowTraveler = info.GetBoolean("ShowTraveler");
            Text = info.GetString("Text");
            // Going through the setters means a stored value equal to the current default turns
            // back into null, here and for TravelerObject and Walking.
            TravelLineStyle = info.GetString("TravelLineStyle");
            TravelerObject = info.GetString("TravelerObject");
            Walking = info.GetString("Walking");
            TravelerZoom = info.GetSingle("TravelerZoom");
            AutoAnimatePath = info.GetBoolean("AutoAnimatePath");
            // The FX setters keep whatever arrives. After a round trip these fields hold the
            // written value, which is the resolved default if the field was null when saved.
            PathInFX = info.GetString("PathInFX");
            PathOutFX = info.GetString("PathOutFX");
            PathInDuration = info.GetDecimal("PathInDuration");
            PathOutDuration = info.GetDecimal("PathOutDuration");
            UsingTravelerObjectEffects = info.GetBoolean("UsingTravelerObjectEffects");
            TravelerObjectInFX = info.GetString("TravelerObjectInFX");
            TravelerObjectOutFX = info.GetString("TravelerObjectOutFX");
            TravelerObjectInDuration = info.GetDecimal("TravelerObjectInDuration");
            TravelerObjectOutDuration = info.GetDecimal("TravelerObjectOutDuration");
        }

        /// <summary>
        /// Writes the property getters, so inherited defaults are saved as resolved strings rather
        /// than as null.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Points", Points);
            info.AddValue("StartTime", StartTime);
            info.AddValue("DurationTime", DurationTime);
            info.AddValue("TravelSpeed", TravelSpeed);
            info.AddValue("BeginPause", BeginPause);
            info.AddValue("EndPause", EndPause);
            info.AddValue("SightseeingStartPointPause", SightseeingStartPointPause);
            info.AddValue("SightseeingEndPointPause", SightseeingEndPointPause);
            info.AddValue("ShowTravelPath", ShowTravelPath);
            info.AddValue("ShowTraveler", ShowTraveler);
            info.AddValue("Text", Text);
            info.AddValue("TravelLineStyle", TravelLineStyle);
            info.AddValue("TravelerObject", TravelerObject);
            info.AddValue("Walking", Walking);
            info.AddValue("TravelerZoom",TravelerZoom);
            info.AddValue("AutoAnimatePath", AutoAnimatePath);
            info.AddValue("PathInFX", PathInFX);
            info.AddValue("PathOutFX", PathOutFX);
            info.AddValue("PathInDuration", PathInDuration);
            info.AddValue("PathOutDuration", PathOutDuration);
            info.AddValue("UsingTravelerObjectEffects", UsingTravelerObjectEffects);
            info.AddValue("TravelerObjectInFX", TravelerObjectInFX);
            info.AddValue("TravelerObjectOutFX", TravelerObjectOutFX);
            info.AddValue("TravelerObjectInDuration", TravelerObjectInDuration);
            info.AddValue("TravelerObjectOutDuration", TravelerObjectOutDuration);
        }

        #endregion
    }
}
