using System.ComponentModel;

using melveLiaIntuiUiV1;

namespace melveLia.Heroglyph.UI.Components
{
    /// <summary>
    /// A preset select combo.
    /// </summary>
    public class DropDownPresetGearComponent : CustomNumericGearComponent
    {
        #region Fields

        private EnumValues mPresets = EnumValues.PresetTravelerWalking;
        private EnumValues mDataValue = EnumValues.PresetTitelTotalEffect;
        private bool mPlaybackParenthesis = true;
        
        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Creates a new <see cref="DropDownPresetGearComponent"/>.
        /// </summary>
        public DropDownPresetGearComponent()
        {
            Init();
        }

        /// <summary>
        /// Creates a new <see cref="DropDownPresetGearComponent"/>.
        /// </summary>
        /// <param name="container">Container.</param>
        public DropDownPresetGearComponent(IContainer container)
            : base(container)
        {
            Init();
        }

        /// <summary>
        /// Shared by both constructors: shows the preset list and hides the numeric field.
        /// </summary>
        private void Init()
        {
            PresetsVisible = true;
            NumericVisibled = false;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Anzuzeigende Presets
        /// </summary>
        [Description("Anzuzeigende Presets")]
        [Category("Preset")]
        public EnumValues Presets
        {
            get { return mPresets; }
            set { mPresets = value; }
        }

        /// <summary>
        /// Type of the items.
        /// </summary>
        [Category("Preset")]
        [Description("Festlegen wie/als was das gewählte Preset angewendet wird")]
        public EnumValues DataValue
        {
            get { return mDataValue; }
            set { mDataValue = value; }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Override it to bind your command to manager.
        /// </summary>
        /// <param name="wm"></param>
        protected override void OnWindowManagerInstall(WindowManager wm)
        {
            // nothing to do.
        }

        /// <summary>
        /// Override it to unbind your command from manager.
        /// </summary>
        /// <param name="wm"></param>
        protected override void OnWindowManagerUninstall(WindowManager wm)
        {
            // nothing to do.
        }

        /// <summary>
        /// OnLoad.
        /// </summary>
        protected override void OnLoad()
        {
            // nothing to do.
        }

        /// <summary>
        /// Load presets.
        /// </summary>
        protected override void OnLoadPresets()
        {
            LoadPresetsFrom(Presets);
        }

        /// <summary>
        /// Called on reset.
        /// </summary>
        protected override void OnReset()
        {
            // Reset sends the id "%" through the same DataValue channel a normal preset selection
            // uses.
            IGenomeValue val = WindowManager.MakeValue();
            val.SetString("id", "%");
            WindowManager.SendAndDisposeValue(DataValue, val);
        }

        /// <summary>
        /// A preset has selected.
        /// </summary>
        /// <param name="id">id</param>
        protected override void OnSelectPreset(string id)
        {
            // The chosen id is sent as a string value under the key "id", addressed by DataValue,
            // which decides how the preset is applied.
            IGenomeValue val = WindowManager.MakeValue();
            val.SetString("id", id);
            WindowManager.SendAndDisposeValue(DataValue, val);
            // After the preset is applied the control returns to the undefined state instead of
            // showing the chosen preset.
            SetUndefined();
        }

        /// <summary>
        /// Call for start tracking.
        /// </summary>
        protected override void OnStartTracking()
        {
            // At the start of a drag, the locator and cursor are set up with UndoAble true, so
            // this starting state can be undone; modes other than the two below change nothing.
            switch (ParenthesisMode)
            {
                case ParenthesisModifyMode.Effectdatas:
                    {
                        // Effect data: the locator is placed for FX and the cursor is set for
                        // playback.
                        TimeLocator tl = TimeLocator.Empty(WindowManager);
                        tl.Duty = TimeLocator.EnumDuty.FX;
                        tl.UndoAble = true;
                        tl.SendAndDispose(WindowManager);

                        TimeCursor tc = TimeCursor.Empty(WindowManager);
                        tc.Duty = TimeCursor.EnumDuty.Playback;
                        tc.UndoAble = true;
                        tc.SendAndDispose(WindowManager);
                    }
                    break;
                case ParenthesisModifyMode.Designdatas:
                    {
                        // Design data: the locator is placed on the inner piece and the cursor
                        // goes to the piece only when playback is stopped.
                        TimeLocator tl = TimeLocator.Empty(WindowManager);
                        tl.Duty = TimeLocator.EnumDuty.InnerPiece;
                        tl.UndoAble = true;
                        tl.SendAndDispose(WindowManager);

                        TimeCursor tc = TimeCursor.Empty(WindowManager);
                        tc.Duty = TimeCursor.EnumDuty.ToPieceIfStoped;
                        tc.UndoAble = true;
                        tc.SendAndDispose(WindowManager);
                    }
                    break;
            }
        }

        /// <summary>
        /// Call for end tracking.
        /// </summary>
        protected override void OnEndTracking()
        {
            // nothing to do.
        }

        /// <summary>
        /// Call if you should track a new value.
        /// </summary>
        protected override void OnTracking()
        {
            // During a drag only effect data moves the markers; design data tracks nothing here.
            switch (ParenthesisMode)
            {
                case ParenthesisModifyMode.Effectdatas:
                    {
                        TimeCursor tc = TimeCursor.Empty(WindowManager);
                        // The cursor follows the locator start time read before the locator is
                        // updated below.
                        tc.Time = WindowManager.TimeLocator.StartTime;
                        tc.SendAndDispose(WindowManager);

                        TimeLocator tl = TimeLocator.Empty(WindowManager);
                        tl.Duty = TimeLocator.EnumDuty.FX;
                        // Updates during the drag are not undoable, so a single drag leaves only
                        // the undo step recorded at its start.
                        tl.UndoAble = false;
                        tl.SendAndDispose(WindowManager);
                    }
                    break;
            }
        }
        #endregion
    }
}
