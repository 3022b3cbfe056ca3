/*
 * Holds tuning parameters for an impulse-noise denoiser as plain properties, grouped for a
 * property grid under Status, Param and the Salt And Pepper, U1 and Unsharp categories. The
 * constructor sets every property's default through its public setter. No setter validates or
 * clamps its input, so zero, negative or oversized values are stored as given and reach whatever
 * reads them.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

using melveLia.MedullaClr;
using melveLia.MedullaClr.SDK;

namespace melveLia.SDK.TestDenoisingClr
{
    public class ImpulesDenoiser
    {
        private bool  mOnline;
        private bool  mSplitscreen;
        private ViewModeType mViewMode;
        private bool  mGrayscale;

        private int   mLevel;
        /// <summary>
        /// Backs the Strength property, not a property named H.
        /// </summary>
        private float mH;
        private int mLaplacianSize;
        private int   mNoiseLevelRadius;
        private int mSAPLoops;
        private int   mSAPRadius;
        private int mU1Loops;
        private float mU1H;
        private int mUKSize;
        private float mUBlurRadius;
        private float mUBlend;
        private float mUThresh;

        /// <summary>
        /// Starts online in split-screen mode with Grayscale off, showing the salt-and-pepper mask,
        /// with Level and Strength at 0.
        /// </summary>
        public ImpulesDenoiser()
        {
            Online = true;
            Splitscreen = true;
            Grayscale = false;
            ViewMode = ViewModeType.SaltAndPepperMask;

            Level = 0;
            Strength = 0;
            LaplacianSize = 3;
            NoiseLevelRadius = 3;

            SaltAndPepperLoops = 3;
            SaltAndPepperRadius = 11;

            UnsharpKSize = 9;
            // Integer literals assigned to float properties are widened, so UnsharpBlurRadius
            // becomes 3.0f, UnsharpThresh 0.0f and U1H 5.0f.
            UnsharpBlurRadius = 3;
            UnsharpBlend = 0.5f;
            UnsharpThresh = 0;

            U1H = 5;
            U1Loops = 20;
        }

        /// <summary>
        /// MarshalAs U1 makes the bool cross native boundaries as a single byte; Splitscreen and
        /// Grayscale are declared the same way.
        /// </summary>
        [CategoryAttribute("Status")]
        public bool Online       { [return: MarshalAs(UnmanagedType.U1)] get { return mOnline;    } [param: MarshalAs(UnmanagedType.U1)] set { mOnline = value;    } }
        [CategoryAttribute("Status")]
        public bool Splitscreen  { [return: MarshalAs(UnmanagedType.U1)] get { return mSplitscreen; } [param: MarshalAs(UnmanagedType.U1)] set { mSplitscreen = value; } }
        [CategoryAttribute("Status")]
        public ViewModeType ViewMode           { get { return mViewMode;     } set { mViewMode = value;     } }
        [CategoryAttribute("Status")]
        public bool Grayscale    { [return: MarshalAs(UnmanagedType.U1)] get { return mGrayscale;  } [param: MarshalAs(UnmanagedType.U1)] set { mGrayscale = value;  } }

        [CategoryAttribute("Param")]
        public int Level        { get { return mLevel;        } set { mLevel = value;        } }
        [CategoryAttribute("Param")]
        public float Strength   { get { return mH;            } set { mH = value;            } }
        [CategoryAttribute("Param")]
        public int LaplacianSize    { get { return mLaplacianSize;    } set { mLaplacianSize = value;    } }
        [CategoryAttribute("Param")]
        public int NoiseLevelRadius    { get { return mNoiseLevelRadius;    } set { mNoiseLevelRadius = value;    } }

        [CategoryAttribute("Param - Salt And Pepper")]
        public int SaltAndPepperLoops    { get { return mSAPLoops;    } set { mSAPLoops = value;    } }
        [CategoryAttribute("Param - Salt And Pepper")]
        public int SaltAndPepperRadius    { get { return mSAPRadius;    } set { mSAPRadius = value;    } }
        
        [CategoryAttribute("Param - U1")]
        public float U1H        { get { return mU1H;        } set { mU1H = value;        } }
        [CategoryAttribute("Param - U1")]
        public int U1Loops      { get { return mU1Loops;    } set { mU1Loops = value;    } }

        /// <summary>
        /// Defaults for this group are KSize 9, BlurRadius 3, Blend 0.5 and Thresh 0, and none of
        /// them is range-checked.
        /// </summary>
        [CategoryAttribute("Param - Unsharp")]
        public int UnsharpKSize     { get { return mUKSize;     } set { mUKSize = value;     } }
        [CategoryAttribute("Param - Unsharp")]
        public float UnsharpBlurRadius { get { return mUBlurRadius;} set { mUBlurRadius = value;} }
        [CategoryAttribute("Param - Unsharp")]
        public float UnsharpBlend   { get { return mUBlend;     } set { mUBlend = value;     } }
        [CategoryAttribute("Param - Unsharp")]
        public float UnsharpThresh  { get { return mUThresh;    } set { mUThresh = value;    } }

        /// <summary>
        /// Backed by int with explicit values 0 to 7. Result is 0, so a default ViewModeType is
        /// Result, although the constructor picks SaltAndPepperMask. Casting an int outside 0 to 7
        /// yields an unnamed value, not an error.
        /// </summary>
        public enum ViewModeType : int
        {
            Result = 0,
            SourceLab = 1,
            SourceLum = 2,
            SaltAndPepperRemoved = 3,
            SaltAndPepperMask = 4,
            Corners = 5,
            NoiseLevel = 6,
            U1Result = 7
        }
    }
}
