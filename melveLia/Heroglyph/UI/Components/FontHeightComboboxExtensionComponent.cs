/*
 * Links a font-height drop-down to a Krypton combo box, either a standalone one or the one inside
 * a ribbon group, and exposes its value as decimal, float or text. Setting ComboBox or
 * RibbonComboBox attaches the selection, key and tracking handlers; setting WindowManager
 * afterwards fills the list with preset heights, so the combo must be assigned first. Typed values
 * are parsed, rounded to one decimal and selected or inserted into the ascending list.
 * DisableNotifyCount is shared by the programmatic paths so that their own selection changes do
 * not raise SelectedFontHeightChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;


namespace melveLia.Heroglyph.UI.Components {
    public class FontHeightComboboxExtensionComponent : Component, IWindowManagerRef {
        /// <summary>
        /// Bounds enforced by SetFontHeight(decimal) and used by GetFontHeight to clamp whatever
        /// text the combo holds.
        /// </summary>
        decimal Minumum = 1;
        decimal Maximum = 100000;
        /// <summary>
        /// Returned whenever no combo is attached, the text does not parse or no item is being
        /// tracked.
        /// </summary>
        decimal DefaultFontHeight = 12;

        WindowManagerComponent mWindowManagerComponent = null;
        WindowManager mWindowManager = null;
        ComponentFactory.Krypton.Toolkit.KryptonComboBox mComboBox = null;
        ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox mRibbonComboBox = null;

        /// <summary>
        /// Counter rather than flag so nested suppressions stack: SelectedIndexChanged is forwarded
        /// only while it is zero.
        /// </summary>
        int DisableNotifyCount = 0;        

        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FontHeightComboboxExtensionComponent()
        {
            InitializeComponent();
            Init();
        }


        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="container">Container</param>
        public FontHeightComboboxExtensionComponent(IContainer container) {
            // Registers with the container so the container disposes this component, which then
            // runs the Disposed handler below.
            container.Add(this);

            InitializeComponent();
            Init();
        }
        #endregion


        #region _______ Constructor-Dependant Methods _______
        private void Init() {
            // Both constructors hook Disposed so that detaching from the combos and the manager
            // happens on disposal.
            Disposed += FontHeightComboboxExtensionComponent_Disposed;
        }

        /// <summary>
        /// Detaches everything through the property setters, so the combos lose their handlers via
        /// Uninstall and the manager component drops this instance via Remove.
        /// </summary>
        private void FontHeightComboboxExtensionComponent_Disposed(object sender, EventArgs e) {
            Disposed -= FontHeightComboboxExtensionComponent_Disposed;

            ComboBox = null;
            RibbonComboBox = null;
            WindowManager = null;
            WindowManagerComponent = null;

            // Nulling the backing fields drops every subscriber of both events at once, which is
            // why the events use explicit add/remove.
            selectedFontHeightChangedEvent = null;
            trackingFontHeightChanged = null;
        }
        #endregion


        #region _______ Local Event-Management _______
        /// <summary>
        /// Prefers the ribbon group's inner combo and falls back to the standalone one; a combo
        /// whose inner Windows Forms ComboBox is null is treated as absent, so callers get null
        /// instead of a half-built control.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox CurCombobox {
            get {

                ComponentFactory.Krypton.Toolkit.KryptonComboBox cc = null;
                if(mRibbonComboBox != null)
                    cc = mRibbonComboBox.ComboBox;
                if(cc == null)
                    cc = mComboBox;
                if(cc != null && cc.ComboBox == null)
                    cc = null;
                return cc;
            }
        }


        /// <summary>
        /// True while the current Krypton combo is hot-tracking an item in its open drop-down.
        /// </summary>
        private bool Tracked {
            get {
                return ( CurCombobox != null && CurCombobox.Tracked );
            }
        }


        /// <summary>
        /// Event Deinstallation
        /// </summary>
        /// <param name="cb"></param>
        private void Uninstall( ComponentFactory.Krypton.Toolkit.KryptonComboBox cb ) {
            // Both guards match Install, which skips the same combos, so a combo that was never
            // hooked is never unhooked.
            if(cb == null)
                return;
            if(cb.ComboBox == null)
                return;

            cb.SelectedIndexChanged -= mComboBox_SelectedIndexChanged;
            cb.ComboBox.PreviewKeyDown -= Combobox_PreviewKeyDown;
            cb.Tracking -= Combobox_Tracking;
        }


        /// <summary>
        /// Event Installation
        /// </summary>
        /// <param name="cb"></param>
        private void Install( ComponentFactory.Krypton.Toolkit.KryptonComboBox cb ) {
            if(cb == null)
                return;
            if(cb.ComboBox == null)
                return;

            cb.SelectedIndexChanged += mComboBox_SelectedIndexChanged;
            cb.ComboBox.PreviewKeyDown += Combobox_PreviewKeyDown;
            cb.Tracking += Combobox_Tracking;
            // DropDown style keeps the text part editable so the user can type a height that is
            // not in the list.
            cb.DropDownStyle = ComboBoxStyle.DropDown;
            cb.UseMnemonic = false;
        }


        /// <summary>
        /// EventHandler, wenn wir vom Combobox ein ValueChanged kriegen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mComboBox_SelectedIndexChanged( object sender, EventArgs e ) {

            // Suppressed while a programmatic selection or a tracking notification is in progress,
            // and in the designer.
            if(DisableNotifyCount == 0 && !DesignMode) {
                OnSelectedFontHeightChanged( e );
            }
        }


        private void Combobox_PreviewKeyDown( object sender, PreviewKeyDownEventArgs e ) {

            Keys k = e.KeyCode;

            switch(k) {

                // "Return"-Taste im Combobox
                case Keys.Return:
                    // Return with a tracked drop-down item commits that item: tracking is stopped
                    // first, through the combo's controller if it has one or the global cancel
                    // otherwise, then the index and text are set from the item's value.
                    if(CurCombobox != null && CurCombobox.TrackingIndex >= 0) {
                        int index = CurCombobox.TrackingIndex;

                        if(CurCombobox.TrackingController != null) {
                            CurCombobox.TrackingController.AbortTracking();
                        }
                        else {
                            ComponentFactory.Krypton.Toolkit.KryptonTrackingController.CancelTracking();
                        }

                        CurCombobox.SelectedIndex = index;

                        CurCombobox.Text = GetItemValue( index ).ToString();

                        // Marking Return as an input key lets the control process it itself.
                        e.IsInputKey = true;

                        OnSelectedFontHeightChanged( EventArgs.Empty );
                    }
                    else {
                        // Without a tracked item the typed text is committed; unparsable text
                        // leaves the selection and raises nothing.
                        if(SelectFontHeight( CurCombobox.Text )) {
                            e.IsInputKey = true;

                            OnSelectedFontHeightChanged( EventArgs.Empty );
                        }
                    }
                    break;
                default:

                    break;
            }
        }


        private void Combobox_Tracking( object sender, TrackingEventArgs e ) {
            OnTrackingFontHeight( e );
        }
        #endregion


        #region _______ Methods _______
        /// <summary>
        /// The counter bracket makes the resulting SelectedIndexChanged reach the handler with
        /// DisableNotifyCount above zero, so no SelectedFontHeightChanged is raised.
        /// </summary>
        private void SetSelectedIndexWithoutNotify( int idx ) {
            if(CurCombobox != null) {
                DisableNotifyCount++;
                CurCombobox.SelectedIndex = idx;
                DisableNotifyCount--;
            }
        }
        #endregion


        #region _______ Events _______
        #region SelectedFontHeightChanged
        // Member zum event-Management
        private EventHandler selectedFontHeightChangedEvent;


        /// <summary>
        /// Event SelectedFontHeightChanged hinzugefügt
        /// </summary>
        [Description( "Die Eigenschaft SelectedFontHeight hat sich geändert" )]
        public event EventHandler SelectedFontHeightChanged {
            add {
                selectedFontHeightChangedEvent = (EventHandler) Delegate.Combine( selectedFontHeightChangedEvent, value );
            }
            remove {
                selectedFontHeightChangedEvent = (EventHandler) Delegate.Remove( selectedFontHeightChangedEvent, value );
            }
        }


        /// <summary>
        /// Löst Event SelectedFontHeightChanged aus
        /// </summary>
        /// <param name="e">Event-Argumente</param>
        protected virtual void OnSelectedFontHeightChanged( EventArgs e ) {
            // The sender passed on is this component, not the combo box that raised the original
            // event.
            if(selectedFontHeightChangedEvent != null)
                selectedFontHeightChangedEvent( this, e );
        }
        #endregion





        #region TrackingFontHeightChanged
        // Member zum event-Management
        private EventHandler<TrackingEventArgs> trackingFontHeightChanged;


        /// <summary>
        /// Event TrackingFontHeightChanged hinzugefügt
        /// </summary>
        [Description( "Die Eigenschaft TrackingFontHeight hat sich geändert" )]
        public event EventHandler<TrackingEventArgs> TrackingFontHeightChanged {
            add {
                trackingFontHeightChanged = (EventHandler<TrackingEventArgs>) Delegate.Combine( trackingFontHeightChanged, value );
            }
            remove {
                trackingFontHeightChanged = (EventHandler<TrackingEventArgs>) Delegate.Remove( trackingFontHeightChanged, value );
            }
        }


        /// <summary>
        /// Löst Event TrackingFontHeightChanged aus
        /// </summary>
        /// <param name="e">Event-Argumente</param>
        protected virtual void OnTrackingFontHeight( TrackingEventArgs e ) {
            // While tracking subscribers run, selection changes they cause are not reported as
            // SelectedFontHeightChanged; finally restores the counter even if a handler throws.
            try {
                DisableNotifyCount++;
                if(trackingFontHeightChanged != null)
                    trackingFontHeightChanged( this, e );
            }
            finally {
                DisableNotifyCount--;
            }
        }
        #endregion
        #endregion


        #region _______ WindowManager - Interface _______
        /// <summary>
        /// Only called from the WindowManager setter; replaces the item list and fixes the
        /// drop-down width.
        /// </summary>
        private void InitCombobox() {
            BuildComboboxItems();

            if(CurCombobox != null)
                CurCombobox.DropDownWidth = 60;
        }
        #endregion


        #region _______ Combobox Combobox-Editor _______
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        private ComboBox.ObjectCollection Items {
            get {
                // Null when no combo is attached; every list helper checks for this and returns
                // early.
                return ( CurCombobox != null ) ? CurCombobox.Items : null;
            }
        }
        #endregion


        #region _______ List-Management _______
        /// <summary>
        /// Scans from the end; if no item matches, the loop stops with idx at -1, which is the
        /// not-found result. Example: 12.34 is rounded to 12.3 and compared with each item.
        /// </summary>
        private int FindItemIndexOf( decimal value ) {
            if(Items == null)
                return -1;

            value = RoundValue( value );

            int idx = Items.Count;
            while(--idx >= 0)
                if(GetItemValue( idx ) == value)
                    break;
            return idx;
        }


        /// <summary>
        /// Keeps the list ascending: scans down to the last item smaller than the value and inserts
        /// after it. Example: items 10, 15, 20 and value 17 stop at 15 (index 1), so 17 goes to
        /// index 2; value 5 ends at -1 and goes to index 0.
        /// </summary>
        private int InsertItem( decimal value ) {
            if(Items == null)
                return -1;

            value = RoundValue( value );

            int idx = Items.Count;
            while(--idx >= 0)
                if(GetItemValue( idx ) < value)
                    break;
            idx++;

            Items.Insert( idx, value );
            return idx;
        }


        /// <summary>
        /// Items hold boxed decimals, so the unboxing cast assumes nothing else was added to the
        /// list.
        /// </summary>
        private decimal GetItemValue( int index ) {
            if(Items == null)
                return 1;

            return (decimal) Items[index];
        }


        /// <summary>
        /// The preset heights are ascending, which InsertItem relies on; any existing items,
        /// including inserted custom ones, are cleared.
        /// </summary>
        private void BuildComboboxItems() {
            decimal[] InterestingFontHeights = { 10, 15, 20, 25, 30, 35, 40, 45, 50, 60, 70, 80, 90, 100, 120, 140, 160, 180, 200, 250, 300, 350, 400, 500, 600, 700, 800, 1000, 1500, 2000 };

            if(Items == null)
                return;

            Items.Clear();

            foreach(decimal h in InterestingFontHeights) {
                Items.Add( h );
            }
        }


        private decimal RoundValue( decimal value ) {
            // Uses the default decimal rounding, which is to even at the midpoint: 12.25 becomes
            // 12.2, 12.35 becomes 12.4.
            return Math.Round( value, 1 );
        }


        /// <summary>
        /// Returns true for empty text, which clears the selection, and for any parsable number;
        /// false only when parsing with the current culture fails. Matching before inserting keeps
        /// the list free of duplicates.
        /// </summary>
        private bool SelectFontHeight( string txt ) {
            if(String.IsNullOrEmpty( txt )) {
                SetSelectedIndexWithoutNotify( -1 );
                return true;
            }

            decimal v;
            if(!decimal.TryParse( txt, out v ))
                return false;

            int idx = FindItemIndexOf( v );
            if(idx >= 0) {
                SetSelectedIndexWithoutNotify( idx );
            }
            else {
                idx = InsertItem( v );
                SetSelectedIndexWithoutNotify( idx );
            }

            return true;
        }
        #endregion


        #region _______ User Accessor Info _______
        /// <summary>
        /// WindowManager
        /// </summary>
        [Browsable( false )]
        public WindowManager WindowManager {
            // The list is only built when both a manager and a combo are present at the moment
            // this is set.
            get { return mWindowManager; }
            set {
                mWindowManager = value;

                if(mWindowManager != null && CurCombobox != null) {
                    InitCombobox();
                }
            }
        }


        /// <summary>
        /// WindowManagerComponent
        /// </summary>
        public WindowManagerComponent WindowManagerComponent {
            get { return mWindowManagerComponent; }
            set {
                // Unregisters from the previous manager component before registering with the new
                // one, so this instance is listed in at most one through this property.
                if(mWindowManagerComponent != null)
                    mWindowManagerComponent.Remove( this );

                mWindowManagerComponent = value;

                if(mWindowManagerComponent != null)
                    mWindowManagerComponent.Add( this );
            }
        }


        /// <summary>
        /// Combobox
        /// </summary>
        public ComponentFactory.Krypton.Toolkit.KryptonComboBox ComboBox {
            get { return mComboBox; }
            set {
                // Swapping combos moves the handlers from the old one to the new one.
                if(mComboBox != null) {
                    Uninstall( mComboBox );
                }

                mComboBox = value;

                if(mComboBox != null) {
                    Install( mComboBox );
                }
            }
        }


        public ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox RibbonComboBox {
            get { return mRibbonComboBox; }
            set {
                if(mRibbonComboBox != null) {
                    // Install and Uninstall act on the ribbon group's inner combo box and skip it
                    // if it is null.
                    Uninstall( mRibbonComboBox.ComboBox );
                }

                mRibbonComboBox = value;

                if(mRibbonComboBox != null) {
                    Install( mRibbonComboBox.ComboBox );
                }
            }
        }







        /// <summary>
        /// Returns false without a combo, while the drop-down is tracking, or outside
        /// Minumum..Maximum. Otherwise it returns true even when the text path or the selection
        /// step changes nothing.
        /// </summary>
        public bool SetFontHeight( decimal value ) {
            if(CurCombobox == null)
                return false;

            if(Tracked)
                return false;

            if(value < Minumum || value > Maximum)
                return false;

            // With an empty list the value is only written as text; otherwise it is formatted and
            // parsed back in the current culture and selected or inserted.
            if(Items == null || Items.Count == 0)
                CurCombobox.Text = value.ToString();
            else
                SelectFontHeight( value.ToString() );

            return true;
        }


        public bool SetFontHeight( string value ) {
            return SelectFontHeight( value );
        }


        public bool SetFontHeight( float value ) {
            // This coarse range check runs before the decimal conversion; the decimal overload
            // then applies the narrower bounds, so 0.5f passes here and is rejected there.
            if(value < 0 || value > 1e6)
                return false;

            return SetFontHeight( (decimal) value );
        }








        /// <summary>
        /// Reads the height under the hot-tracked drop-down item, not the committed text.
        /// </summary>
        private decimal GetTrackingFontHeight() {
            if(CurCombobox == null)
                return DefaultFontHeight;

            if(CurCombobox.TrackingIndex < 0)
                return DefaultFontHeight;

            return GetItemValue( CurCombobox.TrackingIndex );
        }


        /// <summary>
        /// Parses the current text and clamps it: "abc" gives 12, "0.5" gives 1, "250000" gives
        /// 100000.
        /// </summary>
        public decimal GetFontHeight() {
            if(CurCombobox == null)
                return DefaultFontHeight;

            decimal height;
            if(!decimal.TryParse( CurCombobox.Text, out height ))
                height = DefaultFontHeight;

            if(height < Minumum)
                height = Minumum;

            if(height > Maximum)
                height = Maximum;

            return height;
        }


        public float GetTrackingFontHeightFloat() {
            return (float) GetTrackingFontHeight();
        }


        public float GetFontHeightFloat() {
            return (float) GetFontHeight();
        }


        /// <summary>
        /// Returns the raw text without parsing or clamping, or an empty string when no combo is
        /// attached.
        /// </summary>
        public string GetFontHeightString() {
            if(CurCombobox == null)
                return "";

            return CurCombobox.Text;
        }





        /// <summary>
        /// SelectedFontHeight
        /// </summary>
        [Browsable( false )]
        public decimal SelectedFontHeight {
            get {
                return GetFontHeight();
            }
            set {
                // Rejected values are ignored silently because the setter discards SetFontHeight's
                // result.
                SetFontHeight( value );
            }
        }





        /// <summary>
        /// TrackingFontHeight
        /// </summary>
        [Browsable( false )]
        public decimal TrackingFontHeight {
            get {
                return GetTrackingFontHeight();
            }
        }


        /// <summary>
        /// Enabled
        /// </summary>
        [Browsable( false )]
        public bool Enabled {
            // Reports false when no combo is attached; setting it then has no effect.
            get { return ( ( CurCombobox != null ) ? CurCombobox.Enabled : false ); }
            set {
                if(CurCombobox != null)
                    CurCombobox.Enabled = value;
            }
        }
        #endregion





        #region _______ Component Designer generierter Code _______
        /// <summary>
        /// Disposes the designer container; the detaching work runs in the Disposed handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
