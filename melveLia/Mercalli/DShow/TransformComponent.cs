using System;
using System.ComponentModel;
using melveLia.Mercalli.Core;

namespace melveLia.Mercalli.DShow
{
    /// <summary>
    /// The Mercalli filter's view settings (bypass, split screen, view rotation), read from and
    /// written to its transform interface; each change is announced so the preview is repainted.
    /// </summary>
    public class TransformComponent : Component
    {
        /// <summary>
        /// Linked filter component; every transform call goes through it, and without it every
        /// property reads its default and ignores writes.
        /// </summary>
        private MercalliBaseFilterComponent mMercalli;

        public TransformComponent()
        {
        }

        public TransformComponent(IContainer container)
        {
            container.Add(this);
        }

        public event EventHandler ConnectedChanged;
        public event EventHandler PropertyChanged;
        public event EventHandler SplitscreenChanged;
        public event EventHandler ViewRotationChanged;

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        [Category("Linking")]
        public MercalliBaseFilterComponent Mercalli
        {
            get { return mMercalli; }
            set
            {
                // Assigning the same component again does nothing, so it is never subscribed
                // twice.
                if (mMercalli != value)
                {
                    // The old component is unsubscribed first; otherwise it would keep raising
                    // ConnectedChanged here after the link moves on.
                    if (mMercalli != null)
                        mMercalli.MercalliChanged -= new EventHandler(mMercalli_MercalliChanged);
                    mMercalli = value;
                    if (mMercalli != null)
                        mMercalli.MercalliChanged += new EventHandler(mMercalli_MercalliChanged);
                    Raise(ConnectedChanged);
                }
            }
        }

        /// <summary>
        /// Connected depends on the linked component's Mercalli object, so a change there is passed
        /// on as ConnectedChanged.
        /// </summary>
        void mMercalli_MercalliChanged(object sender, EventArgs e)
        {
            Raise(ConnectedChanged);
        }

        /// <summary>True while an opened filter is linked.</summary>
        [Browsable(false)]
        public bool Connected { get { return Transform != null; } }

        private IMercalliTransform Transform
        {
            // Null when nothing is linked or the linked object does not implement
            // IMercalliTransform.
            get { return mMercalli == null ? null : mMercalli.Mercalli as IMercalliTransform; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Bypass
        {
            get { bool v = false; if (Connected) Transform.get_Bypass(out v); return v; }
            // Unlike the other setters, there is no comparison with the current value, so every
            // successful put raises PropertyChanged. A non-negative HRESULT counts as success.
            set { if (Connected && Transform.put_Bypass(value) >= 0) Raise(PropertyChanged); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Splitscreen
        {
            get { bool v = false; if (Connected) Transform.get_Splitscreen(out v); return v; }
            set
            {
                // The current value is read from the filter first, so writing an unchanged value
                // neither calls put nor raises events. A failed put (negative HRESULT) raises
                // nothing.
                if (Connected && Splitscreen != value && Transform.put_Splitscreen(value) >= 0)
                {
                    Raise(SplitscreenChanged);
                    Raise(PropertyChanged);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SplitscreenMode SplitscreenMode
        {
            // Horizontal is what this reads as while not connected.
            get { SplitscreenMode v = SplitscreenMode.Horizontal; if (Connected) Transform.get_SplitscreenMode(out v); return v; }
            set
            {
                if (Connected && SplitscreenMode != value && Transform.put_SplitscreenMode(value) >= 0)
                {
                    Raise(SplitscreenChanged);
                    Raise(PropertyChanged);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ViewRotation ViewRotation
        {
            // Undef is what this reads as while not connected; Turn treats it as 0 degrees.
            get { ViewRotation v = ViewRotation.Undef; if (Connected) Transform.get_ViewRotation(out v); return v; }
            set
            {
                if (Connected && ViewRotation != value && Transform.put_ViewRotation(value) >= 0)
                {
                    Raise(ViewRotationChanged);
                    Raise(PropertyChanged);
                }
            }
        }

        /// <summary>Turns the view a quarter to the left: 0, 270, 180, 90 degrees.</summary>
        public void RotateLeft()
        {
            // Three quarters right equal one quarter left, and this keeps the sum for %
            // non-negative.
            ViewRotation = Turn(ViewRotation, 3);
        }

        /// <summary>Turns the view a quarter to the right: 0, 90, 180, 270 degrees.</summary>
        public void RotateRight()
        {
            ViewRotation = Turn(ViewRotation, 1);
        }

        /// <summary>A view rotation turned by quarters; an undefined one counts as 0 degrees.</summary>
        public static ViewRotation Turn(ViewRotation rotation, int quarters)
        {
            // Relies on Deg_0 to Deg_270 being consecutive enum values. Example: Deg_270 turned by
            // 1 is (3 + 1) % 4 = 0, giving Deg_0. Undef turned by 3 gives Deg_270. quarters is
            // taken as non-negative, because C# % keeps the sign of a negative sum.
            int deg = rotation == ViewRotation.Undef ? 0 : (int)rotation - (int)ViewRotation.Deg_0;
            return (ViewRotation)((int)ViewRotation.Deg_0 + (deg + quarters) % 4);
        }
    }
}
