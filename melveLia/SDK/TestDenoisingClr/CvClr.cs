/*
 * Declares an empty public class CvClr in the test namespace.
 */
using melveLia.SDK;

using melveLia.MedullaClr;
using melveLia.MedullaClr.Base;

namespace melveLia.SDK.TestDenoisingClr
{
    public class CvClr
    {
    }
}
