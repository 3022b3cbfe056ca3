/*
 * Hosts a strip of filter controls, one per AssortmentFilterDescription in FilterDescription, plus
 * a fixed text-search box bound to FilterTextDescription, and keeps each control and its
 * description in sync both ways through PropertyChanged events. Inserts and removes in the
 * collection restart a short timer, and its tick rebuilds the flow panel, restyles the group and
 * sets the rack's visibility, so a burst of changes leads to one rebuild. Edits made in a child
 * control are copied into its description and queued as this control's own PropertyChanged events,
 * which a second timer delivers later. DisableNotifyCount keeps copies made by this class from
 * being echoed back or re-announced.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI
{
    public class AssortmentWizardFilterControl : UserControl, INotifyPropertyChanged
    {
        public AssortmentWizardFilterControl()
        {
            this.InitializeComponent();
            // The Disposed handler unhooks the collection events, stops the rebuild timer and
            // removes the child controls.
            this.Disposed += new EventHandler( AssortmentWizardFilterControl_Disposed );

            mFilterDescription.Cleared += new EventHandler( mFilterDescription_Cleared );
            mFilterDescription.Inserted += new TypedHandler<AssortmentFilterDescription>( mFilterDescription_Inserted );
            mFilterDescription.Removed += new TypedHandler<AssortmentFilterDescription>( mFilterDescription_Removed );

            // The text description is marked as a text search, and the Tag link lets UpdateControl
            // and UpdateDescription treat the search box like any rack control.
            this.mFilterTextDescription.Type = AssortmentFilterType.TextSearch;

            this.filterText.Text = "";
            this.filterText.Checked = true;
            this.filterText.Tag = this.mFilterTextDescription;
            this.filterText.TabIndex = 99;
            this.mFilterTextDescription.PropertyChanged += new PropertyChangedEventHandler( mFilterTextDescription_PropertyChanged );

            // Turned on only after setup, so HideEmptyFilterRack and UpdateControls skip their
            // layout work while InitializeComponent is still running.
            IsOnline = true;
        }

        private void  AssortmentWizardFilterControl_Disposed(object sender, EventArgs e)
        {
            // Cleared before teardown so later property sets no longer touch the layout.
            IsOnline = false;

            StopDelayedUpdate();

            mFilterDescription.Cleared -= new EventHandler( mFilterDescription_Cleared );
            mFilterDescription.Inserted -= new TypedHandler<AssortmentFilterDescription>( mFilterDescription_Inserted );
            mFilterDescription.Removed -= new TypedHandler<AssortmentFilterDescription>( mFilterDescription_Removed );
            this.mFilterTextDescription.Dispose();
            this.mFilterDescription.Dispose();

            this.RemoveAllControls();
        }

        private void  mFilterDescription_Removed(object sender, TypedCollectionEventArgs<AssortmentFilterDescription> e)
        {
            // Inserts and removes only restart the timer; the rebuild itself happens in
            // delayedUpdateTimer_Tick.
            StartDelayedUpdate();
        }

        private void  mFilterDescription_Inserted(object sender, TypedCollectionEventArgs<AssortmentFilterDescription> e)
        {
            StartDelayedUpdate();
        }

        private void  mFilterDescription_Cleared(object sender, EventArgs e)
        {
            // Unlike inserts and removes, a clear takes effect at once, without waiting for the
            // timer.
            RemoveAllControls();
            UpdateGroupStyle();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [Category("Filter")]
        public AssortmentFilterDescriptionCollection FilterDescription
        {
            get
            {
                return mFilterDescription;
            }
        }

        Control ContainerControl
        {
            get
            {
                return flowLayoutPanel;
            }
        }

        [TypeConverter( typeof( ExpandableObjectConverter ) )]
        public AssortmentFilterDescription FilterTextDescription
        {
            get
            {
                return mFilterTextDescription;
            }
        }

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public string PackageText
        {
            get
            {
                return this.packageLabel.Text;
            }
            set
            {
                this.packageLabel.Text = value;
            }
        }

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public string SearchText
        {
            get
            {
                return this.filterText.SearchText;
            }
            set
            {
                this.filterText.SearchText = value;
            }
        }

        [DefaultValue( typeof( bool ), "true" )]
        [Browsable( true )]
        public bool HideEmptyFilterRack
        {
            get
            {
                return mHideEmptyFilterRack;
            }
            set
            {
                // Only a real change does work, and the panel and label are shown or hidden here
                // only once the control is online.
                if( mHideEmptyFilterRack != value )
                {
                    mHideEmptyFilterRack = value;

                    if( IsOnline )
                    {
                        UpdateFilterRackVisibleState();
                    }
                }
            }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public PaletteBackStyle GroupBackStyle
        {
            get
            {
                return this.group.GroupBackStyle;
            }
            set
            {
                this.group.GroupBackStyle = value;
            }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public PaletteBorderStyle GroupBorderStyle
        {
            get
            {
                return this.group.GroupBorderStyle;
            }
            set
            {
                this.group.GroupBorderStyle = value;
            }
        }

        void  UpdateControl(Control ctrl)
        {
            if( ctrl != null )
            {
                AssortmentFilterDescription dsc = ctrl.Tag as AssortmentFilterDescription;
                IAssortmentFilterControl filter = ctrl as IAssortmentFilterControl;

                if( null != filter && null != dsc )
                {
                    // The count is raised so that PropertyChanged events the control fires while
                    // being set are not copied back into dsc or queued as outward notifications.
                    DisableNotifyCount++;

                    // Copies four values from the description to the control, while
                    // UpdateDescription copies only Checked and Text the other way.
                    filter.Text = dsc.Text;
                    filter.Checked = dsc.Checked;
                    filter.Highlight = dsc.Highlight;
                    filter.PrintColors = dsc.PrintColors;                    

                    DisableNotifyCount--;
                }
            }
        }

        void  UpdateDescription(Control ctrl)
        {
            if( ctrl != null )
            {
                AssortmentFilterDescription dsc = ctrl.Tag as AssortmentFilterDescription;
                IAssortmentFilterControl filter = ctrl as IAssortmentFilterControl;

                if( null != filter && null != dsc )
                {
                    // Same guard as in UpdateControl, so that description events raised here do
                    // not write the values back into the control.
                    DisableNotifyCount++;

                    dsc.Checked = filter.Checked;
                    dsc.Text = filter.Text;

                    DisableNotifyCount--;
                }
            }
        }

        Control  GetControlBy(AssortmentFilterDescription dsc)
        {
            // The text description is matched by reference to the search box, which is placed in
            // the table layout and not in the flow panel.
            if( ( object )FilterTextDescription == dsc )
            {
                return this.filterText;
            }

            // Other controls are found by reference equality of their Tag; null comes back when no
            // control has this description.
            foreach( Control ctrl in ContainerControl.Controls )
            {
                if( ctrl.Tag == dsc )
                {
                    return ctrl;
                }
            }

            return null;
        }

        Control CreateControlFrom( AssortmentFilterDescription dsc )
        {
            Control ctrl = null;

            // Checkbox and ColorValue get their own controls; any other type, TextSearch included,
            // gets a plain Button.
            switch( dsc.Type )
            {
                default:
                    {
                        ctrl = new Button();
                    } break;

                case AssortmentFilterType.Checkbox:
                    {
                        ctrl = new Controls.AssortmentFilterCheckboxControl();
                    } break;

                case AssortmentFilterType.ColorValue:
                    {
                        ctrl = new Controls.AssortmentFilterColorValueControl();
                    } break;
            }

            if( null != ctrl )
            {
                ctrl.Tag = dsc;
            }

            // The new control starts with the description's current text, checked state, highlight
            // and print colors.
            UpdateControl( ctrl );
            return ctrl;
        }

        void  AddControl( Control ctrl )
        {
            // Check for notify event source

            INotifyPropertyChanged notifysrc = ctrl as INotifyPropertyChanged;

            if( null != notifysrc )
            {
                // Control to description: user edits flow through FilterControl_PropertyChanged
                // into UpdateDescription.
                notifysrc.PropertyChanged += new PropertyChangedEventHandler( FilterControl_PropertyChanged );
            }

            // Check for notify event target

            AssortmentFilterDescription dsc = ctrl.Tag as AssortmentFilterDescription;

            if( null != dsc )
            {
                // Description to control: outside changes to the description flow through
                // FilterDescription_PropertyChanged into UpdateControl.
                dsc.PropertyChanged += new PropertyChangedEventHandler( FilterDescription_PropertyChanged );
            }

            // Add somewhat

            ContainerControl.Controls.Add( ctrl );
        }

        /// <summary>
        /// Undoes both subscriptions made in AddControl, then takes the control out of the panel,
        /// drops its Tag and disposes it; null is ignored.
        /// </summary>
        void  RemoveControl(Control ctrl)
        {
            if( ctrl != null )
            {
                // Check for notify event source

                INotifyPropertyChanged notify = ctrl as INotifyPropertyChanged;

                if( null != notify )
                {
                    notify.PropertyChanged -= new PropertyChangedEventHandler( FilterControl_PropertyChanged );
                }

                // Check for notify event target

                AssortmentFilterDescription dsc = ctrl.Tag as AssortmentFilterDescription;

                if( null != dsc )
                {
                    dsc.PropertyChanged -= new PropertyChangedEventHandler( FilterDescription_PropertyChanged );
                }

                // Remove&Destroy to somewhat

                ContainerControl.Controls.Remove( ctrl );
                // Clearing Tag before disposal means GetControlBy can no longer match this control
                // to its description.
                ctrl.Tag = null;
                ctrl.Dispose();
            }
        }

        void  RemoveAllControls()
        {
            while( ContainerControl.Controls.Count > 0 )
            {
                // Index 0 is taken each time because every RemoveControl shrinks the collection,
                // so the loop ends when the panel is empty.
                RemoveControl( ContainerControl.Controls[0] );
            }
        }

        /// <summary>
        /// Brings the flow panel into line with FilterDescription in three passes: drop controls
        /// whose description is gone, create controls for descriptions that have none, then put the
        /// children in collection order. For example, a collection [A, B, C] and a panel [C, X]
        /// give [C] after pass one, [C, A, B] after pass two and [A, B, C] after pass three.
        /// </summary>
        void  UpdateControls()
        {
            if( IsOnline )
            {
                ContainerControl.SuspendLayout();
            }

            // Remove non-listed controls first
            for( int iControl = ContainerControl.Controls.Count - 1; iControl >= 0; iControl-- )
            {
                Control ctrl = ContainerControl.Controls[iControl];

                if( this.FilterDescription.IndexOf( ( AssortmentFilterDescription )ctrl.Tag ) < 0 )
                {
                    RemoveControl( ctrl );
                    continue;
                }
            }

            // Add mentioned but unused controls
            for( int iDescription = 0; iDescription < this.FilterDescription.Count; iDescription++ )
            {
                if( null == GetControlBy( this.FilterDescription[iDescription] ) )
                {
                    AddControl( CreateControlFrom( this.FilterDescription[iDescription] ) );
                    continue;
                }
            }

            // Reorganize
            for( int iDescription = 0; iDescription < this.FilterDescription.Count; iDescription++ )
            {
                // Every description has a control by now, so GetControlBy finds one for each
                // index.
                ContainerControl.Controls.SetChildIndex( GetControlBy( this.FilterDescription[iDescription] ), iDescription );
            }

            if( IsOnline )
            {
                ContainerControl.ResumeLayout( true );
            }
        }

        void  UpdateGroupStyle()
        {
            // Active styling (app-menu palette, normal label) is used when at least one filter is
            // unchecked, and the plain ribbon palette with a title label when all are checked.
            if( GetFilterActiveStatus() )
            {
                GroupBackStyle = PaletteBackStyle.ControlRibbonAppMenu;
                GroupBorderStyle = PaletteBorderStyle.ControlRibbonAppMenu;
                packageLabel.LabelStyle = LabelStyle.NormalControl;
            }
            else
            {
                GroupBackStyle = PaletteBackStyle.ControlRibbon;
                GroupBorderStyle = PaletteBorderStyle.ControlRibbon;
                packageLabel.LabelStyle = LabelStyle.TitleControl;
            }

            packageLabel.Invalidate();
        }

        /// <summary>
        /// Returns true as soon as the text description or any collection description is unchecked,
        /// and false when all of them are checked, including when the collection is empty.
        /// </summary>
        bool  GetFilterActiveStatus()
        {
            bool should_skip = false;

            if( false == this.FilterTextDescription.Checked )
            {
                return true;
            }

            foreach( AssortmentFilterDescription dsc in FilterDescription )
            {
                if( false == dsc.Checked )
                {
                    return true;
                }
            }

            return should_skip;
        }

        void  UpdateFilterRackVisibleState()
        {
            bool isVisible;

            if( HideEmptyFilterRack )
            {
                // With one description or none the panel and the package label are hidden; the
                // search box keeps its visibility in either case.
                isVisible = FilterDescription.Count > 1; //At least two filters for recognize this UserControl as rack
            }
            else
            {
                isVisible = true;
            }

            flowLayoutPanel.Visible = isVisible;
            packageLabel.Visible = isVisible;
        }

        void  StopDelayedUpdate()
        {
            delayedUpdateTimer.Stop();
        }

        void  StartDelayedUpdate()
        {
            // Stop before Start restarts the countdown, so the 50 ms interval is counted from the
            // last collection change.
            delayedUpdateTimer.Stop();
            delayedUpdateTimer.Start();
        }

        void  SendNotifyProperty(string propertyName)
        {
            SendNotifyProperty( new PropertyChangedEventArgs( propertyName ) );
        }

        /// <summary>
        /// Adds the event to the queue unless it repeats the name of the last queued entry, then
        /// restarts notifyTimer. For example, changes to Text, Text, Checked, Text queue Text,
        /// Checked, Text.
        /// </summary>
        void  SendNotifyProperty(PropertyChangedEventArgs args)
        {
            if( NotifyPropertyList.Count > 0 && NotifyPropertyList.Last.Value.PropertyName == args.PropertyName )
            {
                return;
            }

            NotifyPropertyList.AddLast( args );
            notifyTimer.Stop();
            notifyTimer.Start();
        }

        void  PerformDelayedNotify()
        {
            // Sends the queued events oldest first and empties the queue even when nobody is
            // subscribed.
            while( NotifyPropertyList.Count > 0 )
            {
                if( null != PropertyChanged )
                {
                    PropertyChanged( this, NotifyPropertyList.First.Value );
                }

                NotifyPropertyList.RemoveFirst();
            }
        }

        /// <summary>
        /// Greater than zero while UpdateControl or UpdateDescription are copying values; the event
        /// handlers check it to avoid echoing.
        /// </summary>
        private int DisableNotifyCount = 0;

        private bool IsOnline = false;
        bool mHideEmptyFilterRack = true;
        AssortmentFilterDescriptionCollection mFilterDescription = new AssortmentFilterDescriptionCollection();
        AssortmentFilterDescription mFilterTextDescription = new AssortmentFilterDescription();

        /// <summary>
        /// Pending outgoing PropertyChanged events, delivered in order by PerformDelayedNotify on
        /// the notifyTimer tick.
        /// </summary>
        LinkedList<PropertyChangedEventArgs> NotifyPropertyList = new LinkedList<PropertyChangedEventArgs>();

        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup group;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel packageLabel;
        private System.Windows.Forms.Timer delayedUpdateTimer;
        private melveLia.Heroglyph.UI.Controls.AssortmentFilterTextControl filterText;
        private System.Windows.Forms.Timer notifyTimer;

        /// <summary>
        /// The order matters: the description is updated first, a Type change then rebuilds, then
        /// the outward event is queued, then a Checked change restyles the group. Only the copy and
        /// the queuing depend on DisableNotifyCount.
        /// </summary>
        void FilterControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Control ctrl = ( Control )sender;

            if( DisableNotifyCount == 0 )
            {
                UpdateDescription( ctrl );
            }

            if( e.PropertyName == "Type" )
            {
                // A Type change disposes the current control; UpdateControls then finds the
                // description without a control and builds a new one of the new type.
                RemoveControl( ctrl );
                UpdateControls();
            }

            if( DisableNotifyCount == 0 )
            {
                SendNotifyProperty( e.PropertyName );
            }

            if( e.PropertyName == "Checked" )
            {
                UpdateGroupStyle();
            }
        }

        /// <summary>
        /// Applies outside edits of a collection description to its control, without queuing an
        /// outward notification.
        /// </summary>
        private void FilterDescription_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            AssortmentFilterDescription dsc = ( AssortmentFilterDescription )sender;

            if( DisableNotifyCount == 0 )
            {
                UpdateControl( GetControlBy( dsc ) );
            }

            if( e.PropertyName == "Checked" )
            {
                UpdateGroupStyle();
            }
        }

        void delayedUpdateTimer_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer is stopped here and only started again by the next insert or
            // remove.
            this.delayedUpdateTimer.Stop();
            UpdateControls();
            UpdateGroupStyle();
            UpdateFilterRackVisibleState();
        }

        private void mFilterTextDescription_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            AssortmentFilterDescription dsc = ( AssortmentFilterDescription )sender;

            if( DisableNotifyCount == 0 )
            {
                // Outside edits to FilterTextDescription are pushed into the search box.
                UpdateControl( filterText );
            }

            if( e.PropertyName == "Checked" )
            {
                UpdateGroupStyle();
            }
        }

        private void filterText_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            // The search box goes through the same handling as the rack controls; its Tag is
            // FilterTextDescription, so UpdateDescription writes into that.
            FilterControl_PropertyChanged( sender, e );
        }

        void notifyTimer_Tick( object sender, EventArgs e )
        {
            notifyTimer.Stop();
            PerformDelayedNotify();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && this.components != null)
            {
                // components holds the two timers, so they are disposed here along with the
                // control.
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places packageLabel in column 0, the stretching flow panel in column 1 and the search
        /// box in column 3, sets the rebuild timer to 50 ms and leaves notifyTimer at the WinForms
        /// default interval of 100 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.group = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.packageLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.delayedUpdateTimer = new System.Windows.Forms.Timer( this.components );
            this.notifyTimer = new System.Windows.Forms.Timer( this.components );
            this.filterText = new melveLia.Heroglyph.UI.Controls.AssortmentFilterTextControl();
            ((System.ComponentModel.ISupportInitialize)(this.group)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.group.Panel)).BeginInit();
            this.group.Panel.SuspendLayout();
            this.group.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // group
            // 
            this.group.AutoSize = true;
            this.group.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlRibbon;
            this.group.Location = new System.Drawing.Point(0, 0);
            this.group.Name = "group";
            // 
            // group.Panel
            // 
            this.group.Panel.Controls.Add( this.tableLayoutPanel );
            this.group.Size = new System.Drawing.Size(373, 28);
            this.group.StateCommon.Border.Color1 = System.Drawing.Color.DimGray;
            this.group.StateCommon.Border.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Dashed;
            this.group.StateCommon.Border.DrawBorders = ( ( ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)( ( ( ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right ) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom ) ) );
            this.group.TabIndex = 0;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.tableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.tableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.tableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.tableLayoutPanel.Controls.Add( this.flowLayoutPanel, 1, 0 );
            this.tableLayoutPanel.Controls.Add( this.packageLabel, 0, 0 );
            this.tableLayoutPanel.Controls.Add( this.filterText, 3, 0 );
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tableLayoutPanel.Size = new System.Drawing.Size(371, 27);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Location = new System.Drawing.Point(64, 3);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(139, 20);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // packageLabel
            // 
            this.packageLabel.Location = new System.Drawing.Point(3, 3);
            this.packageLabel.Name = "packageLabel";
            this.packageLabel.Size = new System.Drawing.Size(55, 19);
            this.packageLabel.TabIndex = 1;
            this.packageLabel.Values.Text = "Package:";
            // 
            // delayedUpdateTimer
            // 
            this.delayedUpdateTimer.Interval = 50;
            this.delayedUpdateTimer.Tick += new System.EventHandler( this.delayedUpdateTimer_Tick );
            // 
            // notifyTimer
            // 
            this.notifyTimer.Tick += new System.EventHandler(this.notifyTimer_Tick);
            // 
            // filterText
            // 
            this.filterText.AutoSize = true;
            this.filterText.BackColor = System.Drawing.Color.Transparent;
            this.filterText.Highlight = System.Drawing.Color.Empty;
            this.filterText.Location = new System.Drawing.Point(229, 3);
            this.filterText.MinimumSize = new System.Drawing.Size(120, 0);
            this.filterText.Name = "filterText";
            this.filterText.Size = new System.Drawing.Size(120, 21);
            this.filterText.TabIndex = 2;
            this.filterText.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.filterText_PropertyChanged);
            // 
            // AssortmentWizardFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add( this.group );
            this.Name = "AssortmentWizardFilterControl";
            this.Size = new System.Drawing.Size(373, 28);
            ((System.ComponentModel.ISupportInitialize)(this.group.Panel)).EndInit();
            this.group.Panel.ResumeLayout( false );
            this.group.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group)).EndInit();
            this.group.ResumeLayout( false );
            this.tableLayoutPanel.ResumeLayout( false );
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
    }
}
