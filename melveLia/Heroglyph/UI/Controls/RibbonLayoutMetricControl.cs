/*
 * Shows and edits the left, top, width and height of the current block, or the width and height of
 * the current glyph font, in four numeric boxes. A WindowManager supplies the data: its events
 * lead to a refresh that reads BlockMetricInfo or FontInfo into a Metric value, and the
 * CurrentMetric setter copies that value into the boxes only when it differs from the last one.
 * User edits go back through NumericUpDown_ValueChanged to the Edit methods, which send a
 * BlockMetricInfo or FontInfo to the manager. DisableNotifyCount keeps the control's own writes to
 * the boxes from being treated as edits. Nothing is refreshed until Load has run, and the
 * proportional toggle is kept in the manager's app environment.
 */
using melveLia.Heroglyph.UI.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.Heroglyph.UI.Controls
{
    public partial class RibbonLayoutMetricControl : UserControl, IWindowManagerRef, ISupportInitialize
    {
        /// <summary>
        /// Set in the Load handler; every WindowManager event handler and the CurrentMetric setter
        /// check it, so no box is written before Load.
        /// </summary>
        bool Loaded = false;
        bool Initialized = false;

        /// <summary>
        /// A counter rather than a flag, so that nested suppressions stay in force until the
        /// outermost one ends. While it is above zero, both change handlers return without sending
        /// anything to the manager.
        /// </summary>
        int DisableNotifyCount = 0;

        public RibbonLayoutMetricControl()
        {
            InitializeComponent();
            // Loaded is still false here, so the CheckedChanged handler returns without calling
            // SaveEnv.
            Proportional = true;

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void BeginInit()
        {
            Initialized = false;
        }
        
        public void EndInit()
        {
            Initialized = true;
        }

        WindowManagerComponent mWindowManagerComponent = null;

        [Category("Linking"),
        DefaultValue(null)]
        public WindowManagerComponent WindowManagerComponent
        {
            get { return mWindowManagerComponent; }
            set
            {
                // No equality check: assigning the same component again removes this control and
                // then adds it back.
                if (mWindowManagerComponent != null) mWindowManagerComponent.Remove(this);
                mWindowManagerComponent = value;
                if (mWindowManagerComponent != null) mWindowManagerComponent.Add(this);
            }
        }

        WindowManager mWindowManager = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public WindowManager WindowManager
        {
            get { return mWindowManager; }
            set
            {
                if (mWindowManager != value)
                {
                    // Unhook from the old manager before replacing it, so the old manager no
                    // longer calls into this control.
                    if (mWindowManager != null)
                    {
                        mWindowManager.EditModeChanged -= new EventHandler<NotifyArgs>(mWindowManager_EditModeChanged);
                        mWindowManager.GfxBoxSelected -= new EventHandler<NotifyArgs>(mWindowManager_GfxBoxSelected);
                        mWindowManager.BlockMetricInfoChanged -= new EventHandler<NotifyArgs>(mWindowManager_BlockMetricInfoChanged);
                        mWindowManager.FontInfoChanged -= new EventHandler<NotifyArgs>(mWindowManager_FontInfoChanged);
                    }

                    mWindowManager = value;

                    if (mWindowManager != null)
                    {
                        // Runs only for a non-null manager because LocalizeText reads
                        // WindowManager.LocalizedText. The setter does not refresh values; the
                        // Load handler calls UpdateStatus for that.
                        LocalizeText();

                        mWindowManager.EditModeChanged += new EventHandler<NotifyArgs>(mWindowManager_EditModeChanged);
                        mWindowManager.GfxBoxSelected += new EventHandler<NotifyArgs>(mWindowManager_GfxBoxSelected);
                        mWindowManager.BlockMetricInfoChanged += new EventHandler<NotifyArgs>(mWindowManager_BlockMetricInfoChanged);
                        mWindowManager.FontInfoChanged += new EventHandler<NotifyArgs>(mWindowManager_FontInfoChanged);
                    }
                }
            }
        }

        void mWindowManager_FontInfoChanged(object sender, NotifyArgs e)
        {
            // Each handler drops events that arrive before Load; UpdateStatus in the Load handler
            // then reads the state once.
            if (Loaded) UpdateGlyphMetricValues();
        }

        void mWindowManager_BlockMetricInfoChanged(object sender, NotifyArgs e)
        {
            if (Loaded) UpdateBlockMetricValues();
        }

        void mWindowManager_GfxBoxSelected(object sender, NotifyArgs e)
        {
            if (Loaded) UpdateStatus();
        }

        void mWindowManager_EditModeChanged(object sender, NotifyArgs e)
        {
            if (Loaded) UpdateStatus();
        }

        /// <summary>
        /// Holds one snapshot of what the boxes should show. It is a struct, so CurrentMetric
        /// returns a copy, and a change only takes effect when that copy is assigned back.
        /// </summary>
        struct Metric
        {
            public ValueState LeftState;
            public float Left;

            public ValueState TopState;
            public float Top;

            public ValueState WidthState;
            public float Width;

            public ValueState HeightState;
            public float Height;

            public bool PositionEnabled;
            public bool SizeEnabled;

            /// <summary>
            /// Compares positions and sizes with a tolerance of 0.001, so 10.0004 and 10.0 count as
            /// equal and cause no refresh. The four ValueState fields are not compared.
            /// </summary>
            public static bool Equals(Metric a, Metric b)
            {
                if (Math.Abs(a.Left - b.Left) > 0.001f) return false;
                if (Math.Abs(a.Top - b.Top) > 0.001f) return false;
                if (Math.Abs(a.Width - b.Width) > 0.001f) return false;
                if (Math.Abs(a.Height - b.Height) > 0.001f) return false;
                if (a.PositionEnabled != b.PositionEnabled) return false;
                if (a.SizeEnabled != b.SizeEnabled) return false;
                return true;
            }
        }

        Metric mCurrentMetric = new Metric();

        Metric CurrentMetric
        {
            get { return mCurrentMetric; }
            set
            {
                // Skipping equal values avoids writing the boxes again for an event that changed
                // nothing the boxes show.
                if (!Metric.Equals(mCurrentMetric, value))
                {
                    mCurrentMetric = value;
                    if (Loaded) UpdateNumericUpDownValues();
                }
            }
        }

        bool Proportional
        {
            get { return proportionalCheckBox.Checked; }
            set { proportionalCheckBox.Checked = value; }
        }

        void LocalizeText()
        {
            leftLabel.Text = WindowManager.LocalizedText(EnumTxt.Left) + ":";
            topLabel.Text = WindowManager.LocalizedText(EnumTxt.Top) + ":";
            widthLabel.Text = WindowManager.LocalizedText(EnumTxt.Width) + ":";
            heightLabel.Text = WindowManager.LocalizedText(EnumTxt.Height) + ":";
        }

        bool ReadBlockMetric(ref Metric m)
        {
            BlockMetricInfo bmi = BlockMetricInfo.Current(WindowManager);

            m.LeftState = bmi.LeftState;
            m.TopState = bmi.TopState;
            m.WidthState = bmi.WidthState;
            m.HeightState = bmi.HeightState;

            // A value whose state is not Defed is read as 0. The return value is bmi.Enabled,
            // which decides whether all four boxes are enabled.
            m.Left = (m.LeftState == ValueState.Defed ? bmi.Left : 0);
            m.Top = (m.TopState == ValueState.Defed ? bmi.Top : 0);
            m.Width = (m.WidthState == ValueState.Defed ? bmi.Width : 0);
            m.Height = (m.HeightState == ValueState.Defed ? bmi.Height : 0);

            return bmi.Enabled;
        }

        bool ReadGlyphMetric(ref Metric m)
        {
            FontInfo fi = FontInfo.Current(WindowManager);

            // Glyphs have no position here, so left and top are always Undefed and 0. The method
            // always returns true, so in glyph mode only the size boxes are enabled.
            m.LeftState = ValueState.Undefed;
            m.TopState = ValueState.Undefed;

            m.Left = 0;
            m.Top = 0;

            m.WidthState = fi.FontWidthState;
            m.HeightState = fi.FontHeightState;

            m.Width = (m.WidthState == ValueState.Defed ? fi.FontWidth : 0);
            m.Height = (m.HeightState == ValueState.Defed ? fi.FontHeight : 0);

            return true;
        }

        void SetNumericUpDownEnable(bool position, bool size)
        {
            leftNumericUpDown.Enabled = position;
            topNumericUpDown.Enabled = position;

            widthNumericUpDown.Enabled = size;
            heightNumericUpDown.Enabled = size;
        }

        enum ViewMode { None, Block, Glyph }

        ViewMode Mode = ViewMode.None;

        void UpdateStatus()
        {
            EditMode em = EditMode.Current(WindowManager);

            ViewMode oldMode = Mode;

            // Only the Gereric and Text modes change Mode; any other edit mode keeps the previous
            // view.
            switch (em.Mode)
            {
                case EditMode.Modes.Gereric: Mode = ViewMode.Block; break;
                case EditMode.Modes.Text: Mode = ViewMode.Glyph; break;
            }

            // Values are re-read only when the view mode changes. A GfxBoxSelected event that
            // leaves the mode as it was causes no read here.
            if (oldMode != Mode) UpdateMetricValues();
        }

        void UpdateMetricValues()
        {
            switch (Mode)
            {
                case ViewMode.Block: UpdateBlockMetricValues(); break;
                case ViewMode.Glyph: UpdateGlyphMetricValues(); break;
            }
        }

        void UpdateBlockMetricValues()
        {
            if (Mode == ViewMode.Block)
            {
                // Starts from a copy of the current metric, so the setter below can compare old
                // and new. Both enabled flags are cleared first and set again only if the block
                // info reports itself enabled.
                Metric met = CurrentMetric;

                met.PositionEnabled = false;
                met.SizeEnabled = false;

                if (ReadBlockMetric(ref met))
                {
                    met.PositionEnabled = true;
                    met.SizeEnabled = true;
                }

                CurrentMetric = met;
            }
        }

        void UpdateGlyphMetricValues()
        {
            if (Mode == ViewMode.Glyph)
            {
                Metric met = CurrentMetric;

                met.PositionEnabled = false;
                met.SizeEnabled = false;

                if (ReadGlyphMetric(ref met))
                {
                    met.SizeEnabled = true;
                }

                CurrentMetric = met;
            }
        }

        void UpdateNumericUpDownValues()
        {
            try
            {
                // Raised so that the ValueChanged events from these assignments are not sent back
                // to the manager as edits. The finally block lowers it even if an assignment
                // throws.
                DisableNotifyCount++;

                SetNumericUpDownEnable(CurrentMetric.PositionEnabled, CurrentMetric.SizeEnabled);

                switch (Mode)
                {
                    case ViewMode.None:
                        leftNumericUpDown.Value = 0;
                        topNumericUpDown.Value = 0;
                        widthNumericUpDown.Value = 0;
                        heightNumericUpDown.Value = 0;
                        break;

                    case ViewMode.Block:
                        // The designer limits left and top to -20000..20000 and width and height
                        // to 0..10000, with one decimal place; WinForms NumericUpDown throws if
                        // Value is set outside Minimum..Maximum.
                        leftNumericUpDown.Value = (decimal)CurrentMetric.Left;
                        topNumericUpDown.Value = (decimal)CurrentMetric.Top;
                        widthNumericUpDown.Value = (decimal)CurrentMetric.Width;
                        heightNumericUpDown.Value = (decimal)CurrentMetric.Height;
                        break;

                    case ViewMode.Glyph:
                        leftNumericUpDown.Value = 0;
                        topNumericUpDown.Value = 0;
                        widthNumericUpDown.Value = (decimal)CurrentMetric.Width;
                        heightNumericUpDown.Value = (decimal)CurrentMetric.Height;
                        break;
                }
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        void LoadEnv()
        {
            if (WindowManager != null)
            {
                try
                {
                    // Suppression keeps the Proportional assignment below from calling SaveEnv and
                    // writing back the value just read.
                    DisableNotifyCount++;

                    melveLiaIntuiUiV1.IGenomeValue env = WindowManager.AppEnvValue;

                    if (env != null)
                    {
                        if (env.Exists("RibbonLayoutMetricControl/Proportional"))
                        {
                            // Any non-zero stored value reads as true. If the key is absent, the
                            // checkbox keeps the value set in the constructor.
                            Proportional = env.ReadInt32("RibbonLayoutMetricControl/Proportional") == 0 ? false : true;
                        }
                    }
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        void SaveEnv()
        {
            if (WindowManager != null)
            {
                melveLiaIntuiUiV1.IGenomeValue env = WindowManager.AppEnvValue;

                if (env != null)
                {
                    // Creates the RibbonLayoutMetricControl node before the key beneath it is
                    // written.
                    env.MakeDir("RibbonLayoutMetricControl");

                    env.SetInt32("RibbonLayoutMetricControl/Proportional", Proportional ? 1 : 0);
                }
            }
        }

        void EditLeftValue(float value)
        {
            if (Mode == ViewMode.Block)
            {
                // Sends an Empty info with only Left set, so in this control's use only that field
                // is changed. Outside block mode the edit is ignored.
                BlockMetricInfo bmi = BlockMetricInfo.Empty(WindowManager);

                bmi.Left = value;

                bmi.SendAndDispose(WindowManager);
            }
        }

        void EditTopValue(float value)
        {
            if (Mode == ViewMode.Block)
            {
                BlockMetricInfo bmi = BlockMetricInfo.Empty(WindowManager);

                bmi.Top = value;

                bmi.SendAndDispose(WindowManager);
            }
        }

        void EditWidthValue(float value)
        {
            // Widths below 1 are ignored and nothing is sent.
            if (value >= 1)
            {
                bool proportional = Proportional;

                float width = value;
                float height = 0;

                // Scaling needs a current width and height of at least 1, so the division below
                // never uses a width below 1. Example: current 200 x 100, new width 300 gives
                // height 300 * 100 / 200 = 150.
                if (CurrentMetric.Width < 1 || CurrentMetric.Height < 1) proportional = false;
                if (proportional) height = (width * CurrentMetric.Height / CurrentMetric.Width);

                if (Mode == ViewMode.Block)
                {
                    BlockMetricInfo bmi = BlockMetricInfo.Empty(WindowManager);

                    bmi.Width = width;
                    if (proportional) bmi.Height = height;

                    bmi.SendAndDispose(WindowManager);
                }
                else if (Mode == ViewMode.Glyph)
                {
                    FontInfo fi = FontInfo.Empty(WindowManager);

                    fi.FontWidth = width;
                    // In glyph mode the height computed above is not sent; the checkbox value goes
                    // to FontInfo as ProportionalScale together with the new width.
                    fi.ProportionalScale = Proportional;

                    fi.SendAndDispose(WindowManager);
                }
            }
        }

        void EditHeightValue(float value)
        {
            if (value >= 1)
            {
                bool proportional = Proportional;

                float width = 0;
                float height = value;

                // Same rule as for width, with the ratio turned around: current 200 x 100 and new
                // height 50 gives width 50 * 200 / 100 = 100.
                if (CurrentMetric.Width < 1 || CurrentMetric.Height < 1) proportional = false;
                if (proportional) width = (height * CurrentMetric.Width / CurrentMetric.Height);

                if (Mode == ViewMode.Block)
                {
                    BlockMetricInfo bmi = BlockMetricInfo.Empty(WindowManager);

                    bmi.Height = height;
                    if (proportional) bmi.Width = width;

                    bmi.SendAndDispose(WindowManager);
                }
                else if (Mode == ViewMode.Glyph)
                {
                    FontInfo fi = FontInfo.Empty(WindowManager);

                    fi.FontHeight = height;
                    fi.ProportionalScale = Proportional;

                    fi.SendAndDispose(WindowManager);
                }
            }
        }

        private void RibbonLayoutMetricControl_Load(object sender, EventArgs e)
        {
            Initialized = true;
            Loaded = true;

            // In the designer no manager data is read, so only the flags are set.
            if (!DesignMode)
            {
                LoadEnv();
                UpdateStatus();
            }
        }

        void NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0 && Loaded)
            {
                // Raised so that values written while the edit is handled are not treated as new
                // edits.
                DisableNotifyCount++;

                if (sender == leftNumericUpDown) EditLeftValue((float)leftNumericUpDown.Value);
                else if (sender == topNumericUpDown) EditTopValue((float)topNumericUpDown.Value);
                else if (sender == widthNumericUpDown) EditWidthValue((float)widthNumericUpDown.Value);
                else if (sender == heightNumericUpDown) EditHeightValue((float)heightNumericUpDown.Value);

                DisableNotifyCount--;
            }
        }

        private void proportionalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0 && Loaded)
            {
                DisableNotifyCount++;

                // Stores the new toggle state at once; the count stays at zero only for changes
                // made by the user after Load.
                SaveEnv();

                DisableNotifyCount--;
            }
        }
    }
}
