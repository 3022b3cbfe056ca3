/*
 * Defines a marker item that a TimeRulerControl can hold, with a type, a time position,
 * visibility, enablement and drawing settings. Each property setter stores its value only when it
 * differs from the current one. Changes to Time, Enabled and Visible raise their matching event
 * before asking the owning ruler to update, while the other setters only ask the ruler to update.
 * The ruler reference is assigned only from inside the assembly, and until it is set no change
 * reaches any ruler.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace melveLia.Calib.Krypton
{
	/// <summary>
	/// Hidden from the toolbox and shown as an expandable object in a property grid; the debugger
	/// display shows the four main state values at a glance.
	/// </summary>
	[ToolboxItem(false), TypeConverter(typeof(ExpandableObjectConverter)), DebuggerDisplay("Type={Type} Time={Time} Enabled={Enabled} Visible={Visible}")]
    public class TimeRulerBobItem : Component
	{
        /// <summary>
        /// Owning ruler; null until assigned internally, and reset to null on dispose.
        /// </summary>
        private TimeRulerControl mRuler;

        private RulerBobType mType;
        private double mTime;
		private bool mEnabled = true;
        private bool mVisible = true;
        private Image mNormalImage;
        private Color mNormalColor = Color.Yellow;
        private Point mImageOffset;
		

		public TimeRulerBobItem(RulerBobType type)
        {
			//	constructor
			mType = type;
			// Starting at double.MinValue means the first assignment of any other time raises
			// TimeChanged.
			mTime = double.MinValue;
		}

        /// <summary>
        /// Releases the ruler link and clears all subscribers, so the item keeps no references to
        /// listeners and a later UpdateRuler call does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Ruler = null;

                TimeChanged = null;
                EnabledChanged = null;
                VisibleChanged = null;
            }
            base.Dispose(disposing);
        }

        public event EventHandler TimeChanged;
        public event EventHandler EnabledChanged;
        public event EventHandler VisibleChanged;

        /// <summary>
        /// Handlers run first and the ruler update follows, so the ruler refresh happens after
        /// listeners have seen the new value.
        /// </summary>
        public virtual void OnVisibleChanged(EventArgs e)
        {
            //  event
            if (VisibleChanged != null)
                VisibleChanged(this, e);

            //  update ruler
            UpdateRuler();
        }

        public virtual void OnEnabledChanged(EventArgs e)
        {
            //  event
            if (EnabledChanged != null)
                EnabledChanged(this, e);

            //  update
            UpdateRuler();
        }

        public virtual void OnTimeChanged(EventArgs e)
        {
            //  event
            if (TimeChanged != null)
                TimeChanged(this, e);

            //  update
            UpdateRuler();
        }

        /// <summary>
        /// Excluded from the property grid and from designer serialization, since the ruler is
        /// assigned at run time.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeRulerControl Ruler
        {
            [DebuggerStepThrough] get { return mRuler; }
            internal set { mRuler = value; }
        }

        [Category("Behavior")]
        public RulerBobType Type
        {
            [DebuggerStepThrough] get { return mType; }
            set
            {
                // Type, NormalImage, NormalColor and ImageOffset raise no event; they only trigger
                // a ruler update.
                if (mType != value)
                {
                    mType = value;
                    UpdateRuler();
                }
            }
        }

        [Category("Behavior")]
        public double Time
        {
            [DebuggerStepThrough] get { return mTime; }
            set
            {                
                // Assigning the current value again raises no event and no update.
                if (mTime != value)
                {
                    mTime = value;

                    OnTimeChanged(EventArgs.Empty);
                }
            }
        }

        [Category("Behavior"), DefaultValue(typeof(bool), "true"), Browsable(true)]
        public bool Enabled
        {
            [DebuggerStepThrough]get { return mEnabled; }
            set
            {
                if (mEnabled != value)
                {
                    mEnabled = value;

                    OnEnabledChanged(EventArgs.Empty);
                }
            }
        }

        [Category("Behavior"), DefaultValue(typeof(bool), "true"), Browsable(true)]
        public bool Visible
        {
            [DebuggerStepThrough]get { return mVisible; }
            set
            {
                if (mVisible != value)
                {
                    mVisible = value;

                    OnVisibleChanged(EventArgs.Empty);
                }
            }
        }

        [Category("Behavior")]        
        public Image NormalImage
        {
            [DebuggerStepThrough] get { return mNormalImage; }
            set
            {
                // Images are compared by reference, so a different Image object with identical
                // pixels still counts as a change.
                if (mNormalImage != value)
                {
                    mNormalImage = value;
                    UpdateRuler();
                }
            }
        }

        [Category("Behavior"), DefaultValue(typeof(Color), "Yellow"), Browsable(true)]
        public Color NormalColor
        {
            [DebuggerStepThrough] get { return mNormalColor; }
            set
            {
                if (mNormalColor != value)
                {
                    mNormalColor = value;
                    UpdateRuler();
                }
            }
        }

        [Category("Behavior"), DefaultValue(typeof(Point), "0;0"), Browsable(true)]
        public Point ImageOffset
        {
            [DebuggerStepThrough] get { return mImageOffset; }
            set
            {
                if (mImageOffset != value)
                {
                    mImageOffset = value;
                    UpdateRuler();
                }
            }
        }
        
        /// <summary>
        /// True only when the item is both visible and enabled; if either is false, this is false.
        /// </summary>
        internal bool Editable
        {
            [DebuggerStepThrough]get { return Visible && Enabled; }
        }

        /// <summary>
        /// Has no effect while the item is not attached to a ruler.
        /// </summary>
        public void UpdateRuler()
        {
            if (Ruler != null)
                Ruler.Update();
        }        

        /// <summary>
        /// Both flags are ignored: every state gets NormalImage, which may be null.
        /// </summary>
        internal Image GetImage(bool select, bool hover)
        {
            return NormalImage;
        }

        public enum RulerBobType
        {
            Unknown,
            CutIn,
            CutOut,
        }
	}
}
