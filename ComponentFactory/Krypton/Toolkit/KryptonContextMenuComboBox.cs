using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ComponentFactory.Krypton.Toolkit
{
	/// <summary>
	/// Specialist Krypton ContextMenu ToolStripControlHost that hosts a KryptonComboBox control.
	/// </summary>
	public class KryptonContextMenuComboBox : KryptonToolStripControlHost
	{
        #region Instance Fields

    /// <summary>
    /// Backing stores for the public events, exposed through explicit add and remove accessors.
    /// Dispose sets them to null to release subscribers.
    /// </summary>
    private EventHandler _dropDown;
    private EventHandler _dropDownClosed;
    private EventHandler _selectedIndexChanged;
    private EventHandler _selectionChangeCommitted;
    private EventHandler _textUpdate;
    
    #endregion
    
    #region Identity

        /// <summary>
        /// Initializes a new instance of the KryptonContextMenuComboBox class.
        /// </summary>
        public KryptonContextMenuComboBox()
            : base(new KryptonComboBox())
        {
            // Cache the combo box instance
            KryptonComboBox cb = ComboBox;

            // Hook into the events of the combo box
            cb.DropDown += new EventHandler(CB_DropDown);
            // The hosted combo box is the event source. Each of its events is forwarded through an
            // On... method, so the sender seen by subscribers is this menu item, not the inner
            // control.
            cb.DropDownClosed += new EventHandler(CB_DropDownClosed);
            cb.SelectedIndexChanged += new EventHandler(CB_SelectedIndexChanged);
            cb.SelectionChangeCommitted += new EventHandler(CB_SelectionChangeCommitted);
            cb.TextUpdate += new EventHandler(CB_TextUpdate);
            // Mouse tracking drives the border highlight. Enter selects the highlighted border
            // style, and leave or drop-down close restores the standalone style.
            cb.TrackMouseEnter += new EventHandler(CB_TrackMouseEnter);
            cb.TrackMouseLeave += new EventHandler(CB_TrackMouseLeave);
            cb.MouseDown += new MouseEventHandler(CB_MouseDown);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only on an explicit dispose. On the finalizer path the hosted
            // combo box may already be collected and must not be touched.
            if (disposing)
            {
                // Cache the combo box instance
                KryptonComboBox cb = ComboBox;

                // Unhook events from the combo box control
                cb.DropDown -= new EventHandler(CB_DropDown);
                // Removing a freshly created delegate works because delegates compare equal when
                // their target and method match. Every handler hooked in the constructor must have
                // a matching removal here, or the combo box keeps this item alive.
                cb.DropDownClosed -= new EventHandler(CB_DropDownClosed);
                cb.SelectedIndexChanged -= new EventHandler(CB_SelectedIndexChanged);
                cb.SelectionChangeCommitted -= new EventHandler(CB_SelectionChangeCommitted);
                cb.TextUpdate -= new EventHandler(CB_TextUpdate);
                cb.TrackMouseEnter -= new EventHandler(CB_TrackMouseEnter);
                cb.TrackMouseLeave -= new EventHandler(CB_TrackMouseLeave);
                cb.MouseDown -= new MouseEventHandler(CB_MouseDown);

                // Clearing the backing delegates releases every subscriber to this item's own
                // events, so a disposed item keeps nothing it was handed alive. Any later raise
                // finds null and does nothing.
                _dropDown = null;
                _dropDownClosed = null;
                _selectedIndexChanged = null;
                _selectionChangeCommitted = null;
                _textUpdate = null;
            }

            // The base is disposed after the handlers are detached, so the hosted control can
            // raise no more events into this item during teardown.
            base.Dispose(disposing);
        }
		#endregion

        #region Public

        /// <summary>
        /// Gets the KryptonComboBox instance hosted by this host control.
        /// </summary>
        public KryptonComboBox ComboBox
        {
            // DebuggerStepThrough keeps the debugger from stepping into these one-line forwarding
            // accessors.
            [System.Diagnostics.DebuggerStepThrough()]
            get { return (KryptonComboBox)Control; }
        }
        
        #endregion

        #region Event Handlers

        private void CB_TextUpdate(object sender, EventArgs e)
        {
            OnTextUpdate(e);
        }

        private void CB_SelectionChangeCommitted(object sender, EventArgs e)
        {
            OnSelectionChangeCommitted(e);
        }

        private void CB_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectedIndexChanged(e);
        }

        /// <summary>
        /// The border is reset before subscribers are notified, so a handler that reads or changes
        /// the style sees the inactive state.
        /// </summary>
        private void CB_DropDownClosed(object sender, EventArgs e)
        {
            // Restore the border to inactive
            ComboBox.StateCommon.ComboBox.BorderStyle = PaletteBorderStyle.InputControlStandalone;
            
            OnDropDownClosed(e);
        }

        private void CB_DropDown(object sender, EventArgs e)
        {
            OnDropDown(e);
        }
        
        private void CB_TrackMouseLeave(object sender, EventArgs e)
        {
            // This is the same style that the drop-down close handler restores. The two must stay
            // in step, or the border can remain highlighted after the mouse leaves.
            ComboBox.StateCommon.ComboBox.BorderStyle = PaletteBorderStyle.InputControlStandalone;
        }

        private void CB_TrackMouseEnter(object sender, EventArgs e)
        {
            // The highlighted border applies only while the pointer is over the control. Leave or
            // close always sets it back.
            ComboBox.StateCommon.ComboBox.BorderStyle = PaletteBorderStyle.ButtonInputControl;
        }

        private void CB_MouseDown(object sender, MouseEventArgs e)
        {
        }

        #endregion
        #region Public Events

        /// <summary>
        /// Occurs when the drop-down portion of the KryptonComboBox is shown.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when the drop-down portion of the KryptonComboBox is shown.")]
        public event EventHandler DropDown
        {
            add
            {
                _dropDown += value;
            }

            remove
            {
                _dropDown -= value;
            }
        }
     
        /// <summary>
        /// Indicates that the drop-down portion of the KryptonComboBox has closed.
        /// </summary>
        [Category("Behavior")]
        [Description("Indicates that the drop-down portion of the KryptonComboBox has closed.")]
        public event EventHandler DropDownClosed
        {
            add
            {
                _dropDownClosed += value;
            }

            remove
            {
                _dropDownClosed -= value;
            }
        }
     
        /// <summary>
        /// Occurs when the value of the SelectedIndex property changes.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when the value of the SelectedIndex property changes.")]
        public event EventHandler SelectedIndexChanged
        {
            add
            {
                _selectedIndexChanged += value;
            }

            remove
            {
                _selectedIndexChanged -= value;
            }
        }
     
        /// <summary>
        /// Occurs when an item is chosen from the drop-down list and the drop-down list is closed.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when an item is chosen from the drop-down list and the drop-down list is closed.")]
        public event EventHandler SelectionChangeCommitted
        {
            add
            {
                _selectionChangeCommitted += value;
            }

            remove
            {
                _selectionChangeCommitted -= value;
            }
        }

        /// <summary>
        /// Occurs when the KryptonComboBox text has changed.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when the KryptonComboBox text has changed.")]
        public event EventHandler TextUpdate
        {
            add
            {
                _textUpdate += value;
            }

            remove
            {
                _textUpdate -= value;
            }
        }			
        #endregion
        #region Virtual
		
		/// <summary>
		/// Raises the TextUpdate event.
		/// </summary>
		/// <param name="e">An EventArgs containing the event data.</param>
		protected virtual void OnTextUpdate(EventArgs e)
		{
			// The null test skips raising when there are no subscribers. The field is read once
			// per check, so a handler removed on another thread between the test and the call is
			// not guarded against.
			if (_textUpdate != null) _textUpdate(this, e);
		}   
		
		/// <summary>
		/// Raises the SelectionChangeCommit event.
		/// </summary>
		/// <param name="e">An EventArgs containing the event data.</param>
		protected virtual void OnSelectionChangeCommitted(EventArgs e)
		{
			if (_selectionChangeCommitted != null) _selectionChangeCommitted(this, e);
		} 
		
		/// <summary>
		/// Raises the SelectedIndexChanged event.
		/// </summary>
		/// <param name="e">An EventArgs containing the event data.</param>
		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			if (_selectedIndexChanged != null) _selectedIndexChanged(this, e);
		} 
		
		/// <summary>
		/// Raises the DropDownClosed event.
		/// </summary>
		/// <param name="e">An EventArgs containing the event data.</param>
		protected virtual void OnDropDownClosed(EventArgs e)
		{
			// Raises DropDownClosed after the border has already been reset by the forwarding
			// handler.
			if (_dropDownClosed != null) _dropDownClosed(this, e);
		} 
		
		/// <summary>
		/// Raises the DropDown event.
		/// </summary>
		/// <param name="e">An EventArgs containing the event data.</param>
		protected virtual void OnDropDown(EventArgs e)
		{
			// Raises DropDown with this item as the sender.
			if (_dropDown != null) _dropDown(this, e);
		} 
		#endregion

        #region Public
        
        /// <summary>
        /// Gets and sets the Text associated with this control
        /// </summary>
        public new string Text
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get 
            {
                // The text falls back to an empty string when the cast Control yields no combo
                // box, so callers never receive null from this path.
                if (ComboBox != null)
                    return ComboBox.Text;
                else
                    return "";
            }

            set 
            { 
                // A set with no hosted combo box is silently ignored.
                if (ComboBox != null)
                    ComboBox.Text = value; 
            }
        }
        #endregion
        #region Public

        /// <summary>
        /// Gets and sets the currently selected item in the ComboBox.
        /// </summary>
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object SelectedItem
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.SelectedItem; }
            set { ComboBox.SelectedItem = value; }
        }

        /// <summary>
        /// Gets or sets currently selected text in the combo box.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SelectedText
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.SelectedText; }
            set { ComboBox.SelectedText = value; }
        }

    /// <summary>
    /// Indexed zero-based index of the currently selected item in a ComboBox.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int SelectedIndex
    {
        [System.Diagnostics.DebuggerStepThrough()]
        get { if (ComboBox != null) return ComboBox.SelectedIndex;else return -1; }
        // A set is forwarded only when a combo box is present. Range checks on the value are left
        // to the combo box.
        set { if (ComboBox != null) ComboBox.SelectedIndex = value; }
    }

        /// <summary>
        /// Gets or sets the value of the member property specified by the ValueMember property.
        /// Gets the value of the member property of the first item selected. 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(true)]
        [DefaultValue(null)]
        public object SelectedValue
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.SelectedValue; }
            set { ComboBox.SelectedValue = value; }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the combo box is displaying its drop-down portion.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DroppedDown
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ((ComboBox == null) ? false : ComboBox.DroppedDown); }
            set { if (ComboBox != null) ComboBox.DroppedDown = value; }
        }

        /// <summary>
        /// Gets or sets the number of characters selected in the editable portion of the combo box.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionLength
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.SelectionLength; }
            set { ComboBox.SelectionLength = value; }
        }

        /// <summary>
        /// Gets or sets the starting index of text selected in the combo box.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionStart
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.SelectionStart; }
            set { ComboBox.SelectionStart = value; }
        }
        
        /// <summary>
        /// Gets or sets a value indicating if mnemonic characters in specs and texts are interpreted as accelerator keys.
        /// </summary>
        [Category("Appearance")]
        [Description("Defines if mnemonic characters generate click events for button specs.")]
        [DefaultValue(true)]
        public bool UseMnemonic
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.UseMnemonic; }
            set { ComboBox.UseMnemonic = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the style of ComboBox to use.
        /// </summary>
        [Category("Appearance")]
        [Description("Controls the appearance and functionality of the KryptonComboBox.")]
        [DefaultValue(ComboBoxStyle.DropDown)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public ComboBoxStyle DropDownStyle
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.DropDownStyle; }
            set { ComboBox.DropDownStyle = value; }
        }

        /// <summary>
        /// Gets or sets the height, in pixels, of the drop-down box in a ComboBox.
        /// </summary>
        [Category("Behavior")]
        [Description("The height, in pixels, of the drop down box in a KryptonComboBox.")]
        [DefaultValue(200)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public int DropDownHeight
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.DropDownHeight; }
            set { ComboBox.DropDownHeight = value; }
        }

        /// <summary>
        /// Gets or sets the width of the drop-down portion of a combo box.
        /// </summary>
        [Category("Behavior")]
        [Description("The width, in pixels, of the drop down box in a KryptonComboBox.")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public int DropDownWidth
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.DropDownWidth; }
            set { ComboBox.DropDownWidth = value; }
        }

        /// <summary>
        /// Gets or sets the maximum number of items to be shown in the drop-down portion of the ComboBox.
        /// </summary>
        [Category("Behavior")]
        [Localizable(true)]
        [DefaultValue(8)]
        [Description("The maximum number of entries to display in the drop-down list.")]
        public int MaxDropDownItems
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.MaxDropDownItems; }
            set { ComboBox.MaxDropDownItems = value; }
        }
   
        /// <summary>
        /// Gets or sets the maximum number of characters the user can type or paste into the text box control.
        /// </summary>
        [Category("Behavior")]
        [Localizable(true)]
        [DefaultValue(0)]
        [Description("Specifies the maximum number of characters that can be entered into the edit control.")]
        public int MaxLength
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.MaxLength; }
            set { ComboBox.MaxLength = value; }
        }
          
        /// <summary>
        /// Gets or sets a value indicating whether to sort the items
        /// in the ComboBox.
        /// </summary>
        [Category("Behavior")]
        [Description("Specifies whether the items in the list portion of the KryptonComboBox are sorted.")]
        [DefaultValue(false)]
        public bool Sorted
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.Sorted; }
            set { ComboBox.Sorted = value; }
        }

        /// <summary>
        /// Gets the items that are associated to the control.
        /// </summary>
        [Category("Data")]
        [Localizable(true)]
        [Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("The items in the KryptonComboBox.")]
        [MergableProperty(false)]
        public ComboBox.ObjectCollection Items
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.Items; }
        }      
        
        /// <summary>
        /// Gets or sets the input control
        /// </summary>
        [Category("Visuals")]
        [Description("Input control style.")]
        public InputControlStyle InputControlStyle
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.InputControlStyle; }
            set { ComboBox.InputControlStyle = value; }
        }

        /// <summary>
        /// Gets and sets whether the item background is rendered or not.
        /// </summary>
        [Category("Visuals")]
        [Description("Item style.")]
        public ButtonStyle ItemStyle
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.ItemStyle; }
            
            set { ComboBox.ItemStyle = value; }
        }

        /// <summary>
        /// Gets or sets the dropbutton style.
        /// </summary>
        [Category("Visuals")]
        [Description("DropButton style.")]
        public ButtonStyle DropButtonStyle
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.DropButtonStyle; }
            set { ComboBox.DropButtonStyle = value; }
        }

        /// <summary>
        /// Gets or sets the dropbutton style.
        /// </summary>
        [Category("Visuals")]
        [Description("DropButton style.")]
        public PaletteBackStyle DropBackStyle
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.DropBackStyle; }
            set { ComboBox.DropBackStyle = value; }
        }

        /// <summary>
        /// Gets and sets whether tool tips should be displayed or not.
        /// </summary>
        [Category("Visuals")]
        [Description("Should tooltips be displayed for button specs.")]
        [DefaultValue(false)]
        public bool AllowButtonSpecToolTips
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.AllowButtonSpecToolTips; }
            set { ComboBox.AllowButtonSpecToolTips = value; }
        }
        
        /// <summary>
        /// Gets access to the collection of button specification provided by the control.
        /// </summary>
        [Category("Visuals")]
        [Description("Collection of button specifications.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public KryptonComboBox.ComboBoxButtonSpecCollection ButtonSpecs
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ComboBox.ButtonSpecs; }
        }
        
        /// <summary>
        /// Finds the first item in a ComboBox that begins with the specified string. 
        /// </summary>
        /// <param name="str">Text to search for</param>
        /// <returns>Index of matching item</returns>
        public int FindString(string str) 
        {
            // Returns the combo box's result unchanged, including its value when nothing matches.
            return ComboBox.FindString(str);
        }

        /// <summary>
        /// Finds the first item in the ComboBox starting just after the start index specified that begins with the specified string.
        /// </summary>
        /// <param name="str">Test to search for</param>
        /// <param name="startIndex">Index starting position.</param>
        /// <returns>Index of matching item.</returns>
        public int FindString(string str, int startIndex) 
        {
            // The search starts after startIndex, as the combo box defines it.
            return ComboBox.FindString(str, startIndex);
        }

        /// <summary>
        /// Finds the first item in the ComboBox that exactly matches the specified string. 
        /// </summary>
        /// <param name="str">Test to search for</param>
        /// <returns>Index of matching item</returns>
        public int FindStringExact(string str) 
        {
            // Exact-match lookup, forwarded as is.
            return ComboBox.FindStringExact(str);
        }

        /// <summary>
        /// Finds the first item in the ComboBox starting just after the start index specified that matches the specified string exactly. 
        /// </summary>
        /// <param name="str">Test to search for</param>
        /// <param name="startIndex">Index starting position.</param>
        /// <returns>Index of matching item</returns>
        public int FindStringExact(string str, int startIndex) 
        {
            return ComboBox.FindStringExact(str, startIndex);
        }

        /// <summary>
        /// Gets the height of an item in the ComboBox
        /// </summary>
        /// <param name="index">Zero base index into items collection</param>
        /// <returns>Height of specified item</returns>
        public int GetItemHeight(int index) 
        {
            // The index is zero based into Items and is not validated here.
            return ComboBox.GetItemHeight(index);
        }

        /// <summary>
        /// Gets the text associated with the specified item.
        /// </summary>
        /// <param name="item">Item to interogate</param>
        /// <returns>Text of specified item</returns>
        public string GetItemText(object item) 
        {
            return ComboBox.GetItemText(item);
        }

        /// <summary>
        /// Selects a range of text in the editable portion of the combo box.
        /// </summary>
        /// <param name="start">Index of first character to select</param>
        /// <param name="length">Number of characters to select.</param>
        public void Select(int start, int length) 
        {
            // start and length address characters in the edit portion. Validation is left to the
            // combo box.
            ComboBox.Select(start, length);
        }

        /// <summary>
        /// Selects all the text in the editable portion of the combo box.
        /// </summary>
        public void SelectAll() 
        {
            ComboBox.SelectAll();
        }

        /// <summary>
        /// Maintain performance while items are added to the ComboBox one at a time.
        /// </summary>
        public void BeginUpdate() 
        {
            // Pair each call with EndUpdate, or drawing of the list stays suspended.
            ComboBox.BeginUpdate();
        }

        /// <summary>
        /// Resume drawing of the Listbox after drawing is suspended by the BeginUpdate method.
        /// </summary>
        public void EndUpdate() 
        {
            // Resumes drawing that was suspended by BeginUpdate.
            ComboBox.EndUpdate();
        }

        /// <summary>
        /// Set the state to active or normal.
        /// </summary>
        /// <param name="active">Should the state be active.</param>
        public void SetFixedState(bool active)
        {
            // Forwards the fixed active or normal state to the hosted control.
            ComboBox.SetFixedState(active);                        
        }

        #endregion

        #region IRenderInfo

        /// <summary>
        /// Gets a value indicating if the button is in the active state.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsActive
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return ((ComboBox == null) ? false : ComboBox.IsActive); }
        }
        #endregion

        #region Operator Overloads

        /// <summary>
        /// This member overrides the base Focus() so that we can call the combo child.
        /// </summary>
        /// <returns>True if the control got the focus.</returns>
        public bool Focus()
        {
            // Declared with new rather than override, so focus goes to the combo box only when
            // called through this type. Returns false when there is no combo box.
            return ((ComboBox != null) ? ComboBox.Focus() : false);
        }

        /// <summary>
        /// Selects all text in the Text member.
        /// </summary>
        public void Select()
        {
            // Moves selection to the hosted combo box, and does nothing when none is present.
            if (ComboBox != null)
                ComboBox.Select();
        }
        #endregion        		
	}
}
