/*
 * Holds one named set of picture adjustments (contrast, brightness, saturation and white balance
 * as floats, plus a name and a group title) and compares two such sets by value. The static Equals
 * looks only at the four adjustment values, each within a small tolerance, so the name and group
 * title never affect the result.
 */
namespace melveLia.VidTriService {
        public class VidTriLook {
                // Fields
                private System.String mGroupTitle;
                private System.String mName;
                private System.Single mContrast;
                private System.Single mBrightness;
                private System.Single mSaturation;
                private System.Single mWhiteBalance;

                // Constructors
                public VidTriLook() {
                        // All four adjustments start at zero, while GroupTitle and Name stay null
                        // because the constructor never sets them.
                        Contrast = 0f;
                        Brightness = 0f;
                        Saturation = 0f;
                        WhiteBalance = 0f;
                }

                // Properties
                public System.String GroupTitle {
                        get { return mGroupTitle; }
                        set { mGroupTitle = value; }
                }
                public System.String Name {
                        get { return mName; }
                        set { mName = value; }
                }
                public System.Single Contrast {
                        get { return mContrast; }
                        set { mContrast = value; }
                }
                public System.Single Brightness {
                        get { return mBrightness; }
                        set { mBrightness = value; }
                }
                public System.Single Saturation {
                        get { return mSaturation; }
                        set { mSaturation = value; }
                }
                public System.Single WhiteBalance {
                        get { return mWhiteBalance; }
                        set { mWhiteBalance = value; }
                }

                // Methods
                public static System.Boolean Equals( melveLia.VidTriService.VidTriLook mLookA,  melveLia.VidTriService.VidTriLook mLookB ) {
                        // A difference of 0.0001 or less counts as equal because each test uses a
                        // strict greater-than. For example, Brightness 0.5 against 0.50005 passes,
                        // while 0.5 against 0.5002 makes the method return false.
                        const float tolerance = 0.0001f;
                        // Two null references count as equal and a single null counts as
                        // different, so the property reads below never run on null.
                        if (mLookA == null && mLookB == null) {
                                return true;
                        }
                        if (mLookA == null || mLookB == null) {
                                return false;
                        }
                        // The checks run in a fixed order and stop at the first adjustment whose
                        // difference exceeds the tolerance. True is returned only when all four
                        // pass.
                        if (System.Math.Abs(mLookA.Contrast - mLookB.Contrast) > tolerance) {
                                return false;
                        }
                        if (System.Math.Abs(mLookA.Brightness - mLookB.Brightness) > tolerance) {
                                return false;
                        }
                        if (System.Math.Abs(mLookA.Saturation - mLookB.Saturation) > tolerance) {
                                return false;
                        }
                        if (System.Math.Abs(mLookA.WhiteBalance - mLookB.WhiteBalance) > tolerance) {
                                return false;
                        }
                        return true;
                }
        }
}
