/*
 * Resolves drawing styles (colors, fonts, float sizes and dash styles) per DesignParam key.
 * DesignStyle declares abstract get/set pairs and maps its named properties onto them, while
 * Design keeps four dictionaries and, on a miss, asks its parent and finally falls back to a fixed
 * default. Values can be set one at a time or in bulk through SetParams, which sorts the wrapper
 * objects by their runtime type. Static preset designs for five widget states are built from
 * shared wrapper fields and marked fixed, so ShouldSerialize reports false for them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace melveLia.UI.FacileCanvas
{
    /// <summary>
    /// Lets a property grid expand a style into its named color, font and size properties.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class DesignStyle
    {
        // parent design 
        private DesignStyle mParent;

        /// <summary>
        /// Design answers false for fixed presets and for instances that hold no values of their
        /// own.
        /// </summary>
        public abstract bool ShouldSerialize();

        // get color, on failure search parent
        public abstract System.Drawing.Color GetColor(DesignParam p);

        // get font, on failure search parent
        public abstract Font GetFont(DesignParam p);

        // get float, on failure search parent
        public abstract float GetFloat(DesignParam p);

        // get dash style, on failure search parent
        public abstract DashStyle GetDashStyle(DesignParam p);

        // set the color for the specific design parameter
        public abstract void SetColor(DesignParam p, Color c);

        // set the font for the specific design parameter
        public abstract void SetFont(DesignParam p, Font c);

        // set the float for the specific design parameter
        public abstract void SetFloat(DesignParam p, float c);

        // set the dash style for the specific design parameter
        public abstract void SetDashStyle(DesignParam p, DashStyle c);

        // constructor with parent
        public DesignStyle(DesignStyle parent) {mParent = parent;}

        // no parent
        public DesignStyle() {mParent = null;}

        /// <summary>
        /// These four overloads unpack a wrapper object and forward its key and value to the
        /// matching abstract setter.
        /// </summary>
        public void SetColor(DesignColorParam v){SetColor(v.Param, v.Color);}
        public void SetFont(DesignFontParam v){SetFont(v.Param, v.Font);}
        public void SetFloat(DesignFloatParam v){SetFloat(v.Param, v.Value);}
        public void SetDashStyle(DesignDashStyleParam v){SetDashStyle(v.Param, v.Value);}

        /// <summary>
        /// Set the parameters from a list of params
        /// </summary>
        /// <param name="v"> a list of one of the supported param values</param>
        public void SetParams(object[] v)
        {
            // Iterating throws on a null array; an empty array changes nothing.
            foreach (object v1 in v)
            {
                // Entries are dispatched by runtime type, so nulls and unsupported types are
                // skipped silently; a later entry with the same key overwrites an earlier one.
                if (v1 is DesignColorParam)
                    SetColor((DesignColorParam)v1);
                else if (v1 is DesignFontParam)
                    SetFont((DesignFontParam)v1);
                else if (v1 is DesignFloatParam)
                    SetFloat((DesignFloatParam)v1);
                else if (v1 is DesignDashStyleParam)
                    SetDashStyle((DesignDashStyleParam)v1);
            }
        }

        /// <summary>
        /// Each named property reads through the getter, which may return a parent's value or a
        /// default, but writes only to this instance.
        /// </summary>
        public System.Drawing.Color BackgroundColor
        {
            // Reading an inherited value and assigning it back copies it into this instance, which
            // then makes ShouldSerialize return true.
            get{return(GetColor(DesignParam.Background));}
            set{SetColor(DesignParam.Background, value);}
        }

        /// <summary>
        /// Same pattern as BackgroundColor, keyed by DesignParam.Foreground.
        /// </summary>
        public System.Drawing.Color ForegroundColor
        {
            get{return(GetColor(DesignParam.Foreground));}
            set{SetColor(DesignParam.Foreground, value);}
        }

        /// <summary>
        /// Same pattern, keyed by DesignParam.Outline.
        /// </summary>
        public System.Drawing.Color OutlineColor
        {
            get{return(GetColor(DesignParam.Outline));}
            set{SetColor(DesignParam.Outline, value);}
        }

        /// <summary>
        /// Same pattern, keyed by DesignParam.Shadow.
        /// </summary>
        public System.Drawing.Color ShadowColor
        {
            get{return(GetColor(DesignParam.Shadow));}
            set{SetColor(DesignParam.Shadow, value);}
        }

        /// <summary>
        /// Same pattern for fonts; when nothing is set anywhere in the chain Design returns
        /// Control.DefaultFont.
        /// </summary>
        public System.Drawing.Font TextFont
        {
            get{return(GetFont(DesignParam.Text));}
            set{SetFont(DesignParam.Text, value);}
        }

        /// <summary>
        /// Same pattern for floats; an unset outline size resolves to 0 in Design.
        /// </summary>
        public float OutlineSize
        {
            get{return(GetFloat(DesignParam.OutlineSize));}
            set{SetFloat(DesignParam.OutlineSize, value);}
        }

        /// <summary>
        /// Same pattern for dash styles; when unset, Design resolves to DashStyle.Solid.
        /// </summary>
        public System.Drawing.Drawing2D.DashStyle OutlineDashStyle
        {
            get{return(GetDashStyle(DesignParam.OutlineDashStyle));}
            set{SetDashStyle(DesignParam.OutlineDashStyle, value);}
        }
    }

    // The Design Object, holding Design Colors, Fonts and more
    public class Design : DesignStyle
    {
        // the parent design
        private DesignStyle mParent;

        // for fixed design instances
        bool Fixed;

        // the private color dictionary
        private Dictionary<DesignParam, Color> mColors=new Dictionary<DesignParam, Color>();

        // the private font dictionary
        private Dictionary<DesignParam, Font> mFonts=new Dictionary<DesignParam, Font>();

        // the private float dictionary
        private Dictionary<DesignParam, float> mFloat=new Dictionary<DesignParam, float>();

        // the private dash style dictionary
        private Dictionary<DesignParam, DashStyle> mDashStyle=new Dictionary<DesignParam, DashStyle>();

        // Colors
        static public readonly DesignColorParam OutlineColorA_Checked = new DesignColorParam(DesignParam.Outline, Color.Yellow);
        /// <summary>
        /// The outline color presets differ per state: yellow when checked, blue normal, light gray
        /// disabled, red on hover, orange-red on hover while checked.
        /// </summary>
        static public readonly DesignColorParam OutlineColorA_Normal = new DesignColorParam(DesignParam.Outline, Color.Blue);
        static public readonly DesignColorParam OutlineColorA_Disabled = new DesignColorParam(DesignParam.Outline, Color.LightGray);
        static public readonly DesignColorParam OutlineColorA_Hover= new DesignColorParam(DesignParam.Outline, Color.Red);
        static public readonly DesignColorParam OutlineColorA_HoverChecked = new DesignColorParam(DesignParam.Outline, Color.OrangeRed);

        /// <summary>
        /// The foreground presets use the same colors per state as the outline presets.
        /// </summary>
        static public readonly DesignColorParam ForegroundColorA_Checked = new DesignColorParam(DesignParam.Foreground, Color.Yellow);
        static public readonly DesignColorParam ForegroundColorA_Normal = new DesignColorParam(DesignParam.Foreground, Color.Blue);
        static public readonly DesignColorParam ForegroundColorA_Disabled = new DesignColorParam(DesignParam.Foreground, Color.LightGray);
        static public readonly DesignColorParam ForegroundColorA_Hover= new DesignColorParam(DesignParam.Foreground, Color.Red);
        static public readonly DesignColorParam ForegroundColorA_HoverChecked = new DesignColorParam(DesignParam.Foreground, Color.OrangeRed);

        /// <summary>
        /// The background presets use darker or lighter tones per state than the foreground.
        /// </summary>
        static public readonly DesignColorParam BackgroundColorA_Checked = new DesignColorParam(DesignParam.Background, Color.DarkOrchid);
        static public readonly DesignColorParam BackgroundColorA_Normal = new DesignColorParam(DesignParam.Background, Color.LightBlue);
        static public readonly DesignColorParam BackgroundColorA_Disabled = new DesignColorParam(DesignParam.Background, Color.DarkGray);
        static public readonly DesignColorParam BackgroundColorA_Hover= new DesignColorParam(DesignParam.Background, Color.DarkRed);
        static public readonly DesignColorParam BackgroundColorA_HoverChecked = new DesignColorParam(DesignParam.Background, Color.DarkOrange);

        /// <summary>
        /// The shadow color is DimGray in every state.
        /// </summary>
        static public readonly DesignColorParam ShadowColorA_Checked = new DesignColorParam(DesignParam.Shadow, Color.DimGray);
        static public readonly DesignColorParam ShadowColorA_Normal = new DesignColorParam(DesignParam.Shadow, Color.DimGray);
        static public readonly DesignColorParam ShadowColorA_Disabled =new DesignColorParam(DesignParam.Shadow, Color.DimGray);
        static public readonly DesignColorParam ShadowColorA_Hover= new DesignColorParam(DesignParam.Shadow, Color.DimGray);
        static public readonly DesignColorParam ShadowColorA_HoverChecked = new DesignColorParam(DesignParam.Shadow, Color.DimGray);

        // Fonts
        static public readonly DesignFontParam TextFontA_Normal = new DesignFontParam(DesignParam.Text, new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Regular));
        /// <summary>
        /// Every font preset refers to the one DesignFontParam object created for TextFontA_Normal,
        /// so all five state designs share the same Font instance.
        /// </summary>
        static public readonly DesignFontParam TextFontA_Checked = TextFontA_Normal;
        static public readonly DesignFontParam TextFontA_Disabled = TextFontA_Normal;
        static public readonly DesignFontParam TextFontA_Hover = TextFontA_Normal;
        static public readonly DesignFontParam TextFontA_HoverChecked = TextFontA_Checked;

        // Designs
        static public Design DesignA_Checked = new Design(OutlineColorA_Checked, ForegroundColorA_Checked, BackgroundColorA_Checked, ShadowColorA_Checked, TextFontA_Checked);
        /// <summary>
        /// Static initializers run in textual order, so the wrapper fields above must be declared
        /// before these designs; a wrapper still null at this point would be skipped by SetParams
        /// and leave its key unset. These calls pick the params constructor, which marks each
        /// design fixed.
        /// </summary>
        static public Design DesignA_Normal = new Design(OutlineColorA_Normal, ForegroundColorA_Normal, BackgroundColorA_Normal, ShadowColorA_Normal, TextFontA_Normal);
        static public Design DesignA_Disabled = new Design(OutlineColorA_Disabled, ForegroundColorA_Disabled, BackgroundColorA_Disabled, ShadowColorA_Disabled, TextFontA_Disabled);
        static public Design DesignA_Hover = new Design(OutlineColorA_Hover, ForegroundColorA_Hover, BackgroundColorA_Hover, ShadowColorA_Hover, TextFontA_Hover);
        static public Design DesignA_HoverChecked = new Design(OutlineColorA_HoverChecked, ForegroundColorA_HoverChecked, BackgroundColorA_HoverChecked, ShadowColorA_HoverChecked, TextFontA_HoverChecked);

        // constructor with parent
        public Design(DesignStyle parent) {Fixed = false; mParent = parent;}

        // no parent but variable
        public Design() {Fixed=false;}

        // no parent, but fixed field params
        public Design(params object[] param) {Fixed=true; SetParams(param);}

        // constructor with parent and field params
        public Design(DesignStyle parent, params object[] param) {Fixed=false; mParent=parent; SetParams(param);}

        // get color, on failure search parent
        public override Color GetColor(DesignParam p)
        {
            // Lookup order is this dictionary, then the parent chain, then a default; for example,
            // a Design whose parent is DesignA_Normal and which sets only Outline returns
            // LightBlue for Background.
            if (mColors.ContainsKey(p)) return(mColors[p]);
            // Recursion ends at the first ancestor with no parent; a chain that loops back on
            // itself would never end.
            if (mParent!=null) return(mParent.GetColor(p));
            // Black is returned only when no design in the chain has set this key.
            return(Color.Black);
        }

        // get font, on failure search parent
        public override Font GetFont(DesignParam p)
        {
            // Same order as GetColor: own dictionary, then parent, then the control default font.
            if (mFonts.ContainsKey(p)) return(mFonts[p]);
            if (mParent!=null) return(mParent.GetFont(p));
            return(Control.DefaultFont);
        }

        // get float, on failure search parent
        public override float GetFloat(DesignParam p)
        {
            // Same lookup order as GetColor; 0 is the final default.
            if (mFloat.ContainsKey(p)) return(mFloat[p]);
            if (mParent!=null) return(mParent.GetFloat(p));
            return(0);
        }

        // get dash style, on failure search parent
        public override DashStyle GetDashStyle(DesignParam p)
        {
            // Same lookup order as GetColor; Solid is the final default.
            if (mDashStyle.ContainsKey(p)) return(mDashStyle[p]);
            if (mParent!=null) return(mParent.GetDashStyle(p));
            return(DashStyle.Solid);
        }

        // set color
        public override void SetColor(DesignParam p, Color c) {mColors[p]=c;}

        // set font
        public override void SetFont(DesignParam p, Font c) {mFonts[p]=c;}

        // set float
        public override void SetFloat(DesignParam p, float c) {mFloat[p]=c;}

        // set dash style
        public override void SetDashStyle(DesignParam p, DashStyle c) {mDashStyle[p]=c;}

        // gives if to serialize
        public override bool ShouldSerialize()
        {
            // not if fixed
            if (Fixed == true)
                return (false);

            // Only values stored in this instance count; values that would be inherited from a
            // parent do not.
            return (mColors.Count > 0 || 
                    mFonts.Count > 0 ||
                    mFloat.Count > 0 ||
                    mDashStyle.Count > 0);
        }
    }
}
