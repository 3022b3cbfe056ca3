using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace melveLia.Mercalli.DShow
{
    /// <summary>
    /// The camera path the Mercalli filter worked out (translations, rotations, rolling shutter per
    /// frame, and the suppression limits), read on Refresh, with the profile's compensation
    /// switches. Times are in seconds.
    /// </summary>
    public class PathologyComponent : Component
    {
        private readonly List<CameraTranslationItem> mTranslations = new List<CameraTranslationItem>();
        private readonly List<CameraRotationItem> mRotations = new List<CameraRotationItem>();
        private readonly List<CameraRollershutterItem> mRollershutters = new List<CameraRollershutterItem>();

        public PathologyComponent()
        {
            // This matches DefaultValue(0.5f), so the designer does not write out the default.
            SuppressFactor = 0.5f;
        }

        public PathologyComponent(IContainer container) : this()
        {
            container.Add(this);
        }

        public event EventHandler ValueChanged;

        [Category("Linking")]
        public MercalliBaseFilterComponent Mercalli { get; set; }

        [Category("Linking")]
        public FormatComponent Format { get; set; }

        /// <summary>How far the chart's suppression area reaches in (0..1).</summary>
        [DefaultValue(0.5f)]
        public float SuppressFactor { get; set; }

        /// <summary>Counts the refreshes, so a chart knows when to draw again.</summary>
        [Browsable(false)]
        public int DataModifyCount { get; private set; }

        /// <summary>True when the last refresh read a path from an open filter.</summary>
        [Browsable(false)]
        public bool Online { get; private set; }

        public List<CameraTranslationItem> Translations { get { return mTranslations; } }
        public List<CameraRotationItem> Rotations { get { return mRotations; } }
        public List<CameraRollershutterItem> Rollershutters { get { return mRollershutters; } }

        public float SuppressTranslationHorizontalLimit { get; private set; }
        public float SuppressTranslationVerticalLimit { get; private set; }
        public float SuppressZRotationLimit { get; private set; }

        /// <summary>
        /// The result is empty when no format is linked.
        /// </summary>
        public SizeF VideoResolution { get { return Format == null ? SizeF.Empty : (SizeF)Format.PixelVideoSize; } }

        public bool RollershutterCompensation { get { return ProfileSwitch((IMercalliProfile p, out bool v) => p.get_RollershutterCompensation(out v)); } }
        public bool XRotationCompensation { get { return ProfileSwitch((IMercalliProfile p, out bool v) => p.get_XRotationCompensation(out v)); } }
        public bool YRotationCompensation { get { return ProfileSwitch((IMercalliProfile p, out bool v) => p.get_YRotationCompensation(out v)); } }
        public bool ZRotationCompensation { get { return ProfileSwitch((IMercalliProfile p, out bool v) => p.get_ZRotationCompensation(out v)); } }
        public bool ZTranslationCompensation { get { return ProfileSwitch((IMercalliProfile p, out bool v) => p.get_ZTranslationCompensation(out v)); } }

        private delegate int SwitchGetter(IMercalliProfile profile, out bool value);

        private bool ProfileSwitch(SwitchGetter get)
        {
            bool value = false;
            IMercalliProfile profile = Mercalli == null ? null : Mercalli.ActiveProfile;
            // No filter, no active profile, or a negative HRESULT from the getter all read as
            // false.
            return profile != null && get(profile, out value) >= 0 && value;
        }

        /// <summary>Reads the camera path of the filter again.</summary>
        public void Refresh()
        {
            // The old path is cleared first, so a failed read leaves an empty path with zero
            // limits.
            mTranslations.Clear();
            mRotations.Clear();
            mRollershutters.Clear();
            SuppressTranslationHorizontalLimit = SuppressTranslationVerticalLimit = SuppressZRotationLimit = 0;
            object pathObject = null;
            IMercalliCameraPath path = null;
            if (Mercalli != null && Mercalli.Mercalli != null && Mercalli.Mercalli.get_CameraPath(out pathObject) >= 0)
                path = pathObject as IMercalliCameraPath;
            Online = path != null;
            if (path != null)
            {
                int count;
                path.get_ItemCount(out count);
                for (int i = 0; i < count; i++)
                {
                    long t;
                    float x, y, z, speed, error;
                    // Reading stops at the first frame without a time; later frames are not read.
                    if (path.CameraTimeAtFrame(i, out t) < 0)
                        break;
                    // Times come in 100 ns units, so t = 20,000,000 gives 2 s.
                    decimal time = t / 10000000M;
                    // Each list gets only the frames whose read succeeded. After a failed read, a
                    // list index no longer equals the frame number.
                    if (path.CameraTranslationXYZ(i, out x, out y, out z) >= 0)
                        mTranslations.Add(new CameraTranslationItem(time, x, y, z));
                    if (path.CameraRotation(i, out x, out y, out z) >= 0)
                        mRotations.Add(new CameraRotationItem(time, x, y, z));
                    if (path.CameraRollershutterCompensation(i, out x, out y, out speed, out error) >= 0)
                        mRollershutters.Add(new CameraRollershutterItem(time, x, y, speed, error));
                }
                float lx, ly, lz;
                if (path.SuppressionLimitTranslationXYZ(out lx, out ly, out lz) >= 0)
                {
                    SuppressTranslationHorizontalLimit = lx;
                    SuppressTranslationVerticalLimit = ly;
                }
                // Only the Z rotation limit is kept.
                if (path.SuppressionLimitRotation(out lx, out ly, out lz) >= 0)
                    SuppressZRotationLimit = lz;
            }
            // The count and the event also change when offline, so a chart draws the empty path.
            DataModifyCount++;
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>The frame shown at that time: the last one of the path that starts at or before it, -1 before the first.</summary>
        public long GetFrameNumerFromTime(decimal time)
        {
            long frame = -1;
            // This assumes times ascend and stops at the first later one. Times 0, 0.04, 0.08 and
            // time 0.05 give frame 1.
            for (int i = 0; i < mTranslations.Count && mTranslations[i].Time <= time; i++)
                frame = i;
            return frame;
        }

        public CameraTranslationItem GetCameraTransltionAtFrame(long frame) { return ItemAt(mTranslations, frame); }
        public CameraRotationItem GetCameraRotationAtFrame(long frame) { return ItemAt(mRotations, frame); }
        /// <summary>
        /// The frame found in the translations is also used as the index into the rotations and
        /// rolling shutter lists.
        /// </summary>
        public CameraTranslationItem GetCameraTransltionAtTime(decimal time) { return ItemAt(mTranslations, GetFrameNumerFromTime(time)); }
        public CameraRotationItem GetCameraRotationAtTime(decimal time) { return ItemAt(mRotations, GetFrameNumerFromTime(time)); }
        public CameraRollershutterItem GetCameraRollershutterAtTime(decimal time) { return ItemAt(mRollershutters, GetFrameNumerFromTime(time)); }

        private static T ItemAt<T>(List<T> items, long index) where T : class
        {
            // An index of -1 or one past the end gives null.
            return index >= 0 && index < items.Count ? items[(int)index] : null;
        }
    }
}
