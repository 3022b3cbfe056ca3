/*
 * Shows a project duration field and a video-background checkbox, and exposes them as the
 * ProjectDuration and RemoveProjectBackground properties. Changes made through either control
 * raise the Modified event. Modified is not raised between BeginInit and EndInit, or while
 * DisableNotifyCount is above zero; Localize raises that count while it sets texts. Setting
 * WindowManager replaces the label, unit and checkbox texts with localized ones. Setting
 * WindowManagerComponent registers this control with that component. The static
 * HideDurationControl is read only in the constructor, so it must be set before the control is
 * created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Heroglyph.UI.Components;
using melveLia.UI.Controls;
using ComponentFactory.Krypton.Toolkit;


namespace melveLia.Heroglyph.UI.Controls
{
    /// <summary>
    /// Project options: duration and video background.
    /// </summary>
    public class ProductionProjectOptionControl : UserControl, System.ComponentModel.ISupportInitialize, IWindowManagerRef
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel projectTableLayoutPanel;
        private NumericControl projectDurationNumeric;
        private KryptonCheckBox removeBackgroundCheckBox;
        private KryptonLabel durationLabel;
        private KryptonPanel projectPanel;

        // if this field is set to true, the duration controls are hidden
        // when the control is constructed.
        public static bool HideDurationControl = false;
        /// <summary>
        /// A counter rather than a flag, so suppressing sections can nest: each increment is paired
        /// with a decrement, and the change handlers raise Modified only when it is back at zero.
        /// </summary>
        private int DisableNotifyCount = 0;
        /// <summary>
        /// True between BeginInit and EndInit. The handlers skip Modified while it is set, so
        /// values applied during initialization are not reported as edits.
        /// </summary>
        private bool Initializing = false;

        public ProductionProjectOptionControl()
        {
          // This call is required by the Windows.Forms Designer.
          InitializeComponent();

          //sets the initial visibility values of the duration properties.
          if (HideDurationControl)
          { 
            // The static flag is checked only here, so changing it later does not show or hide the
            // duration controls of controls already created.
            projectDurationNumeric.Visible = false;
            durationLabel.Visible = false;
          }

          // Event Subscribtions					
          this.Disposed += new EventHandler(ProductionBehaviorControl_Disposed);
        }

        private void ProductionBehaviorControl_Disposed(object sender, EventArgs e)
        {
          // Detaches the handler and drops all Modified subscribers, so the disposed control no
          // longer holds references to them.
          this.Disposed -= new EventHandler(ProductionBehaviorControl_Disposed);			
          Modified = null;
        }

        
        #region ISupportInitialize Members
        //
        //############################################################################
        //
        public void BeginInit()
        {
          Initializing = true;
        }
        //
        //############################################################################
        //
        public void EndInit()
        {
          Initializing = false;
        }
        //
        #region members in product specialization
        //----------------------------------------------------------------------------
        public event EventHandler Modified;

        /// <summary>
        /// Raises the Modified event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data</param>
        public virtual void OnModified(EventArgs e)
        {
          // With no subscribers the event is simply not raised.
          if (Modified != null)
            Modified(this, e);
        }
        #endregion

        #endregion
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
          if( disposing )
          {
            if(components != null)
            {
              components.Dispose();
            }
          }
          base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.projectPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.projectTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.durationLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.projectDurationNumeric = new melveLia.UI.Controls.NumericControl();
            this.removeBackgroundCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.projectPanel)).BeginInit();
            this.projectPanel.SuspendLayout();
            this.projectTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // projectPanel
            // 
            this.projectPanel.AutoSize = true;
            this.projectPanel.Controls.Add(this.projectTableLayoutPanel);
            this.projectPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectPanel.Location = new System.Drawing.Point(0, 0);
            this.projectPanel.Name = "projectPanel";
            this.projectPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridHelpHeader;
            this.projectPanel.Size = new System.Drawing.Size(654, 210);
            this.projectPanel.TabIndex = 1;
            // 
            // projectTableLayoutPanel
            // 
            this.projectTableLayoutPanel.AutoSize = true;
            this.projectTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.projectTableLayoutPanel.ColumnCount = 5;
            this.projectTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.projectTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.projectTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.projectTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.projectTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.projectTableLayoutPanel.Controls.Add(this.durationLabel, 1, 0);
            this.projectTableLayoutPanel.Controls.Add(this.projectDurationNumeric, 2, 0);
            this.projectTableLayoutPanel.Controls.Add(this.removeBackgroundCheckBox, 3, 0);
            this.projectTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.projectTableLayoutPanel.Name = "projectTableLayoutPanel";
            this.projectTableLayoutPanel.RowCount = 1;
            this.projectTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.projectTableLayoutPanel.Size = new System.Drawing.Size(654, 210);
            this.projectTableLayoutPanel.TabIndex = 0;
            // 
            // durationLabel
            // 
            this.durationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.durationLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.durationLabel.Location = new System.Drawing.Point(193, 1);
            this.durationLabel.Margin = new System.Windows.Forms.Padding(1);
            this.durationLabel.Name = "durationLabel";
            this.durationLabel.Size = new System.Drawing.Size(58, 208);
            this.durationLabel.TabIndex = 2;
            this.durationLabel.Values.Text = "Duration:";
            // 
            // projectDurationNumeric
            // 
            this.projectDurationNumeric.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.projectDurationNumeric.AutoSize = true;
            this.projectDurationNumeric.BackColor = System.Drawing.Color.Transparent;
            this.projectDurationNumeric.DecimalPlaces = 1;
            this.projectDurationNumeric.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.projectDurationNumeric.Location = new System.Drawing.Point(253, 91);
            this.projectDurationNumeric.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.projectDurationNumeric.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.projectDurationNumeric.Name = "projectDurationNumeric";
            this.projectDurationNumeric.ResetValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.projectDurationNumeric.ResetVisible = false;
            this.projectDurationNumeric.Size = new System.Drawing.Size(73, 28);
            this.projectDurationNumeric.TabIndex = 0;
            this.projectDurationNumeric.UnitText = "s";
            this.projectDurationNumeric.UnitVisible = false;
            this.projectDurationNumeric.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.projectDurationNumeric.ValueChanged += new System.EventHandler(this.numeric_ValueChanged);
            // 
            // removeBackgroundCheckBox
            // 
            this.removeBackgroundCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.removeBackgroundCheckBox.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.removeBackgroundCheckBox.Location = new System.Drawing.Point(341, 3);
            this.removeBackgroundCheckBox.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.removeBackgroundCheckBox.Name = "removeBackgroundCheckBox";
            this.removeBackgroundCheckBox.Size = new System.Drawing.Size(118, 204);
            this.removeBackgroundCheckBox.TabIndex = 1;
            this.removeBackgroundCheckBox.Values.Text = "Video Background";
            this.removeBackgroundCheckBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // ProductionProjectOptionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.projectPanel);
            this.Name = "ProductionBehaviorControl";
            this.Size = new System.Drawing.Size(654, 210);
            ((System.ComponentModel.ISupportInitialize)(this.projectPanel)).EndInit();
            this.projectPanel.ResumeLayout(false);
            this.projectPanel.PerformLayout();
            this.projectTableLayoutPanel.ResumeLayout(false);
            this.projectTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private WindowManagerComponent mWindowManagerComponent;

        private WindowManager mWindowManager;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowManager WindowManager
        {
          [global::System.Diagnostics.DebuggerStepThrough()]
          get { return this.mWindowManager; }
          set
          {
            // The value is stored first because Localize reads it through the WindowManager
            // property.
            mWindowManager = value;

            // A null manager skips localization and leaves the current texts as they are.
            if (mWindowManager != null)
            { //localize form and menus with keyboard shortcuts
              Localize();
            }
          }
        }

        public WindowManagerComponent WindowManagerComponent
        {
            [global::System.Diagnostics.DebuggerStepThrough()]
            get { return this.mWindowManagerComponent; }
            set
            {
                // The control is removed from the previous component before the switch, so it is
                // never registered with two components. Assigning the same component removes it
                // and then adds it again.
                if (mWindowManagerComponent != null)
                  mWindowManagerComponent.Remove(this);

                mWindowManagerComponent = value;

                if (mWindowManagerComponent != null)
                  mWindowManagerComponent.Add(this);
            }
        }

        [Category("Behavior")]
        [DefaultValue(typeof(Decimal), "5")]
        [Browsable(true)]
        public decimal ProjectDuration
        {
          [global::System.Diagnostics.DebuggerStepThrough()]
          get { return projectDurationNumeric.Value;  }
          set 
          { 
            // Only a different value is assigned. That assignment fires numeric_ValueChanged,
            // which raises Modified unless notifications are suppressed. The default of 5 matches
            // the designer's Value and ResetValue.
            if (projectDurationNumeric.Value != value)
              projectDurationNumeric.Value = value;
          }
        }

        [Category("Behavior")]
        [DefaultValue(typeof(bool), "false")]
        [Browsable(true)]
        public bool RemoveProjectBackground
        {
          [global::System.Diagnostics.DebuggerStepThrough()]
          get { return removeBackgroundCheckBox.Checked; }
          set
          {
            // As with ProjectDuration, only a real change is assigned; it fires
            // checkBox_CheckedChanged and so may raise Modified.
            if (removeBackgroundCheckBox.Checked != value)
              removeBackgroundCheckBox.Checked = value;
          }
        }

        //
        //############################################################################
        //
        private void Localize()
        {
          // Raised around the text updates so that any change events they trigger do not raise
          // Modified.
          DisableNotifyCount++;

          projectDurationNumeric.UnitText = WindowManager.LocalizedText(EnumTxt.Sec);
          // A colon is appended to the localized word, for example "Duration" becomes "Duration:".
          durationLabel.Text = WindowManager.LocalizedText(EnumTxt.Duration) + ":";
          removeBackgroundCheckBox.Values.Text = WindowManager.LocalizedText(EnumTxt.VideoBackground);

          DisableNotifyCount--;
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
          // Both handlers use the same guard: no Modified while initializing or while suppressed.
          if (!Initializing && DisableNotifyCount == 0)
            OnModified(EventArgs.Empty);
        }

        private void numeric_ValueChanged(object sender, EventArgs e)
        {
          if (!Initializing && DisableNotifyCount == 0)
            OnModified(EventArgs.Empty);
        }

    }
}
