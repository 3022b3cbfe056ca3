using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace melveLia.UI.FacileCanvas
{
    /// <summary>
    /// A wrapper to pass Colors to Design Constructors
    /// </summary>
    public class DesignColorParam
    {
        /// <summary>
        /// Pairs a design slot with a value so that SetParams can take a mixed list.
        /// </summary>
        public DesignParam Param;
        public Color Color;

        // constructor
        public DesignColorParam(DesignParam p, Color c)
        {
            this.Param = p;
            this.Color = c;
        }
    }

    /// <summary>
    /// A wrapper to pass Fonts to Design Constructors
    /// </summary>
    public class DesignFontParam
    {
        /// <summary>
        /// The Font is stored by reference; whoever built it keeps ownership.
        /// </summary>
        public DesignParam Param;
        public Font Font;

        // constructor
        public DesignFontParam(DesignParam p, Font c)
        {
            this.Param = p;
            this.Font = c;
        }
    }

    /// <summary>
    /// A wrapper to pass Floats to Design Constructors
    /// </summary>
    public class DesignFloatParam
    {
        /// <summary>
        /// Used for numeric slots such as OutlineSize.
        /// </summary>
        public DesignParam Param;
        public float Value;

        // constructor
        public DesignFloatParam(DesignParam p, float c)
        {
            this.Param = p;
            this.Value = c;
        }
    }

    /// <summary>
    /// A wrapper to pass DashStyles to Design Constructors
    /// </summary>
    public class DesignDashStyleParam
    {
        /// <summary>
        /// Used for dash style slots such as OutlineDashStyle.
        /// </summary>
        public DesignParam Param;
        public DashStyle Value;

        // constructor
        public DesignDashStyleParam(DesignParam p, DashStyle c)
        {
            this.Param = p;
            this.Value = c;
        }
    }
}
