/*
 * Stores one design for each of the five interaction states and answers style queries by turning a
 * gadget's enabled, tracking and checked flags into a DesignState, picking that state's design and
 * reading one value from it. The painters call the Gadget overloads, which pass the gadget's flags
 * to the bool overloads, which call State and then GetDesign. The ShouldSerialize methods let the
 * designer write only the state designs that report something to save. StyleA builds a ready-made
 * pack used by the painters' parameterless constructors.
 */
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing;
using melveLia.UI.FacileCanvas;

namespace melveLia.UI.FacileCanvas
{
	/// <summary>
	/// <see cref="StylePack"/> define designs for difference display states.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class StylePack
	{
        /// <summary>
        /// One design per DesignState value; GetDesign maps each state to exactly one of these
        /// fields.
        /// </summary>
        private DesignStyle mNormal;
        private DesignStyle mHover;
        private DesignStyle mChecked;
        private DesignStyle mHoverChecked;
        private DesignStyle mDisabled;

        /// <summary>
        /// Leaves all five designs null, so each one has to be assigned through its property before
        /// any style query or ShouldSerialize call reads it.
        /// </summary>
        public StylePack()
		{
        }

        /// <summary>
        /// Initialize specific design for all interactive states.
        /// </summary>
        /// <param name="normal"></param>
        /// <param name="hover"></param>
        /// <param name="check"></param>
        /// <param name="hoverCheck"></param>
        /// <param name="disabled"></param>
        public StylePack(Design normal, Design hover, Design check, Design hoverCheck, Design disabled)
        {
            // The argument order is normal, hover, checked, hover-checked, disabled; StyleA passes
            // its designs in this same order, so swapping parameters here would swap the looks of
            // those states.
            mNormal = normal;
            mHover = hover;
            mChecked = check;
            mHoverChecked = hoverCheck;
            mDisabled = disabled;
        }

        /// <summary>
        /// Get or set design for <see cref="melveLia.UI.FacileCanvas.DesignState.Normal"/> state.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DesignStyle Normal
        {
            get { return mNormal; }
            set { mNormal = value; }
        }

        /// <summary>
        /// Get or set design for <see cref="melveLia.UI.FacileCanvas.DesignState.Hover"/> state.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DesignStyle Hover
        {
            get { return mHover; }
            set { mHover = value; }
        }

        /// <summary>
        /// Get or set design for <see cref="melveLia.UI.FacileCanvas.DesignState.Checked"/> state.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DesignStyle Checked
        {
            get { return mChecked; }
            set { mChecked = value; }
        }

        /// <summary>
        /// Get or set design for <see cref="melveLia.UI.FacileCanvas.DesignState.HoverChecked"/> state.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DesignStyle HoverChecked
        {
            get { return mHoverChecked; }
            set { mHoverChecked = value; }
        }

        /// <summary>
        /// Get or set design for <see cref="melveLia.UI.FacileCanvas.DesignState.Disabled"/> state.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DesignStyle Disabled
        {
            get { return mDisabled; }
            set { mDisabled = value; }
        }

        #region Serialization and Formatting
        /// <summary>
        /// These private methods follow the component model's ShouldSerialize plus property name
        /// pattern: the designer calls each one to decide whether to write that property, and each
        /// one asks its design.
        /// </summary>
        private bool ShouldSerializeNormal() { return Normal.ShouldSerialize(); }
        private bool ShouldSerializeHover() { return Hover.ShouldSerialize(); }
        private bool ShouldSerializeHoverChecked() { return HoverChecked.ShouldSerialize(); }
        private bool ShouldSerializeChecked() { return Checked.ShouldSerialize(); }
        private bool ShouldSerializeDisabled() { return Disabled.ShouldSerialize(); }
        /// <summary>
        /// True when at least one of the five designs reports that it should be serialized; because
        /// || short-circuits, the designs after the first true result are not queried.
        /// </summary>
        public bool ShouldSerialize()
        {
            return (Normal.ShouldSerialize() || Hover.ShouldSerialize() || HoverChecked.ShouldSerialize() || Checked.ShouldSerialize() || Disabled.ShouldSerialize());
        }

        #endregion

        /// <summary>
        /// Calculates a design state given a hypothetical state of affairs 
        /// for a gadget.
        /// </summary>
        /// <param name="enabled"></param>
        /// <param name="tracking"></param>
        /// <param name="check"></param>
        /// <returns></returns>
        public DesignState State(bool enabled, bool tracking, bool check)
        {
            // The disabled check comes first and wins over everything else: State(false, true,
            // true) returns Disabled. Among enabled gadgets, tracking picks Hover or HoverChecked
            // and check decides between each pair, so State(true, true, false) returns Hover and
            // State(true, false, true) returns Checked.
            if (enabled)
            {
                if (tracking)
                {
                    if (check)
                    {
                        return DesignState.HoverChecked;
                    }
                    else
                    {
                        return DesignState.Hover;
                    }
                }
                else
                {
                    if (check)
                    {
                        return DesignState.Checked;
                    }
                    else
                    {
                        return DesignState.Normal;
                    }
                }
            }
            else
            {
                return DesignState.Disabled;
            }
        }

        /// <summary>
        /// Get a design object for a specific state.
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public DesignStyle GetDesign(DesignState ds)
        {
            // Maps each of the five states to its stored design; a value outside the enum falls
            // through the switch.
            switch (ds)
            {
                case DesignState.Normal: return Normal;
                case DesignState.Hover: return Hover;
                case DesignState.Checked: return Checked;
                case DesignState.HoverChecked: return HoverChecked;
                case DesignState.Disabled: return Disabled;
            }
            // State only ever returns one of the five handled values, so the accessor methods
            // below never reach this line.
            return null;
        }

        /// <summary>
        /// Get outline color, given a hypothetical state.
        /// </summary>
        /// <param name="enabled"></param>
        /// <param name="tracking"></param>
        /// <param name="check"></param>
        /// <returns></returns>
        public Color OutlineColor(bool enabled, bool tracking, bool check)
        {
            // Each bool overload in this group resolves the state, fetches its design and reads a
            // single property; for example, OutlineColor(true, false, true) resolves to Checked
            // and returns Checked.OutlineColor.
            return GetDesign(State(enabled, tracking, check)).OutlineColor;
        }
        /// <summary>
        /// Passes Enabled, Tracking and Checked in the order State expects; each Gadget overload
        /// below does the same.
        /// </summary>
        public Color OutlineColor(Gadget g)
        {
            return OutlineColor(g.Enabled, g.Tracking, g.Checked);
        }

        public Color ForegroundColor(bool enabled, bool tracking, bool check)
        {
            return GetDesign(State(enabled, tracking, check)).ForegroundColor;
        }
        public Color ForegroundColor(Gadget g)
        {
            return ForegroundColor(g.Enabled, g.Tracking, g.Checked);
        }

        public Color BackgroundColor(bool enabled, bool tracking, bool check)
        {
            return GetDesign(State(enabled, tracking, check)).BackgroundColor;
        }
        public Color BackgroundColor(Gadget g)
        {
            return BackgroundColor(g.Enabled, g.Tracking, g.Checked);
        }

        public Color ShadowColor(bool enabled, bool tracking, bool check)
        {
            return GetDesign(State(enabled, tracking, check)).ShadowColor;
        }
        public Color ShadowColor(Gadget g)
        {
            return ShadowColor(g.Enabled, g.Tracking, g.Checked);
        }

        public Font TextFont(bool enabled, bool tracking, bool check)
        {
            return GetDesign(State(enabled, tracking, check)).TextFont;
        }
        public Font TextFont(Gadget g)
        {
            return TextFont(g.Enabled, g.Tracking, g.Checked);
        }

        /// <summary>
        /// Returns the design's value as stored; KnobPainter and PolygonPainter ask for it only
        /// when their own OutlineSize is zero or less, and they replace a final size of zero or
        /// less with 1.
        /// </summary>
        public float OutlineSize(bool enabled, bool tracking, bool check)
        {
            return GetDesign(State(enabled, tracking, check)).OutlineSize;
        }
        public float OutlineSize(Gadget g)
        {
            return OutlineSize(g.Enabled, g.Tracking, g.Checked);
        }

        /// <summary>
        /// The painters query this only when their own OutlineDashStyle is DashStyle.Custom, which
        /// is their default.
        /// </summary>
        public DashStyle OutlineDashStyle(bool enabled, bool tracking, bool check)
        {
            return GetDesign(State(enabled, tracking, check)).OutlineDashStyle;
        }
        public DashStyle OutlineDashStyle(Gadget g)
        {
            return OutlineDashStyle(g.Enabled, g.Tracking, g.Checked);
        }

        /// <summary>
        /// Initialize a design pack for clever standard design style.
        /// </summary>
        /// <returns></returns>
        public static StylePack StyleA()
        {
            // Each call creates five new Design objects from the DesignA values, so packs returned
            // by separate calls don't share design instances, and editing one pack leaves the
            // others unchanged.
            return new StylePack(
                new Design(Design.DesignA_Normal),
                new Design(Design.DesignA_Hover),
                new Design(Design.DesignA_Checked),
                new Design(Design.DesignA_HoverChecked),
                new Design(Design.DesignA_Disabled)
            );
        }
    }
}
