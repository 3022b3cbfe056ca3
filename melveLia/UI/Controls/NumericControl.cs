/*
 * A WinForms user control that pairs a Krypton numeric up-down with a unit label, plus a
 * close-style button spec that sets the value back to a stored reset value. Every change of the
 * inner value goes through numericUpDown_ValueChanged. That handler refreshes the reset button's
 * visibility and passes the change on to ValueChanged subscribers only while CanRaiseEvent is true
 * and DisableNotifyCount is zero. Setting Value or ResetValue also calls UpdateStat directly.
 * OnHandleCreated moves the inner value away and back once, with notification suppressed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
 
namespace melveLia.UI.Controls
{
	[
	DefaultEvent("ValueChanged")
	]
	public class NumericControl : UserControl
	{		
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel unitLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numericUpDown;
 
		/// <summary>
		/// A counter rather than a flag, so nested suppression sections each add and remove one.
		/// While it is above zero, value changes still update the reset button but reach no
		/// subscriber.
		/// </summary>
		int DisableNotifyCount;

		#region [ Dispose ]

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
 
		#region [ Component Designer Generated Code ]
 
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.numericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.unitLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.numericUpDown, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.unitLabel, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(83, 24);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // numericUpDown
            // 
            this.numericUpDown.AlwaysActive = false;
            this.numericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDown.Location = new System.Drawing.Point(1, 1);
            this.numericUpDown.Margin = new System.Windows.Forms.Padding(1);
            this.numericUpDown.MinimumSize = new System.Drawing.Size(50, 0);
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Size = new System.Drawing.Size(60, 22);
            this.numericUpDown.StateDisabled.Back.Color1 = System.Drawing.Color.Gray;
            this.numericUpDown.StateDisabled.Border.Color1 = System.Drawing.Color.DimGray;
            this.numericUpDown.StateDisabled.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.numericUpDown.StateNormal.Back.Color1 = System.Drawing.Color.Silver;
            this.numericUpDown.TabIndex = 1;
            this.numericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // unitLabel
            // 
            this.unitLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.unitLabel.Location = new System.Drawing.Point(63, 1);
            this.unitLabel.Margin = new System.Windows.Forms.Padding(1);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(19, 22);
            this.unitLabel.StateCommon.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.unitLabel.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.unitLabel.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.unitLabel.TabIndex = 0;
            this.unitLabel.Values.Text = "unit";
            // 
            // NumericControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "NumericControl";
            this.Size = new System.Drawing.Size(83, 24);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
 
		#endregion
 
		#region [ Constructor and Destructor ]

		public NumericControl()
		{
			InitializeComponent();
			// The bool field starts false, so events are enabled only once designer setup has
			// finished.
			this.mCanRaiseEvent = true;

			this.Disposed += new EventHandler( NumericControl_Disposed );

			// The reset button is built here rather than in InitializeComponent and attached to
			// the up-down's ButtonSpecs. ResetVisible and UpdateStat both use it, so it must exist
			// before they run.
			this.mResetButtonSpec = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
			this.mResetButtonSpec.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.Close;
			this.mResetButtonSpec.Click += new System.EventHandler(this.ResetButtonSpec_Click);
			this.numericUpDown.ButtonSpecs.Add(this.mResetButtonSpec);
		}

		private void NumericControl_Disposed(object sender, EventArgs e)
		{
			// After this handler mResetButtonSpec is null and subscribers are dropped, so
			// ResetVisible and UpdateStat must not be used after disposal.
			this.Disposed -= new EventHandler( NumericControl_Disposed );

			this.mResetButtonSpec.Click -= new System.EventHandler(this.ResetButtonSpec_Click);
			this.numericUpDown.ButtonSpecs.Clear();
			this.mResetButtonSpec = null;
            this.mValueChanged = null;
		}

		#endregion
		#region [ public Event  - ValueChanged ]

		[
		Category("Numeric") 
		]
		public event EventHandler ValueChanged
		{
            add
            {
                // Handlers are stored in the private mValueChanged delegate under a lock on this
                // instance. numericUpDown_ValueChanged is the only place that invokes it.
                lock (this)
                {
                    this.mValueChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this.mValueChanged -= value;
                }
            }
		}

		#endregion

		#region [ public CanRaiseEvent ]

		[Browsable(false),
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)
		]
		public bool CanRaiseEvent
		{
			[
			DebuggerStepThrough
			]
			get
			{
				return this.mCanRaiseEvent;
			}
			set
			{
				this.mCanRaiseEvent = value;
			}
		}

		#endregion

		#region [ public UnitVisible ]

		[
		Category("Customize"),
		DefaultValue(true)
		]
		public bool UnitVisible
		{
			[DebuggerStepThrough]
			get
			{
				return this.unitLabel.Visible;
			}
			set
			{
				this.unitLabel.Visible = value;
			}
		}

		#endregion

		#region [ public ResetVisible ]

		[
		DefaultValue(true),
		Category("Customize")
		]
		public bool ResetVisible
		{
			[DebuggerStepThrough]
			get
			{
				return this.mResetButtonSpec.Visible;
			}
			set
			{
				this.mResetButtonSpec.Visible = value;
			}
		}

		#endregion

		#region [ public LabelStyle ]

		[
		Category("Customize"),
		DefaultValue(ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl)
		]
		public ComponentFactory.Krypton.Toolkit.LabelStyle LabelStyle
		{
			[DebuggerStepThrough]
			get
			{
				return unitLabel.LabelStyle;
			}
			set
			{
				unitLabel.LabelStyle = value;
			}
		}

		#endregion

		
		#region [ public Value ]

		[
		DefaultValue(typeof(decimal), "0"),
		Category("Numeric")
		]
		public decimal Value
		{
			[DebuggerStepThrough]
			get
			{
				return this.numericUpDown.Value;
			}
			set
			{
                this.numericUpDown.Value = value;
                // UpdateStat also runs here, so the button state follows the new value even when
                // the inner control raises no change event.
                UpdateStat();
			}
		}
		#endregion
		#region [ public Minimum ]

		[
		DefaultValue(typeof(decimal), "0"),
		Category("Numeric")
		]
		public decimal Minimum
		{
			[DebuggerStepThrough]
			get
			{
				return this.numericUpDown.Minimum;
			}
			set
			{
				this.numericUpDown.Minimum = value;
			}
		}

		#endregion
		#region [ public Maximum ]

		[
		Category("Numeric"),
		DefaultValue(typeof(decimal), "100")
		]
		public decimal Maximum
		{
			[DebuggerStepThrough]
			get
			{
				return this.numericUpDown.Maximum;
			}
			set
			{
				this.numericUpDown.Maximum = value;
			}
		}

		#endregion
		#region [ public Increment ]

		[
		Category("Numeric"),
		DefaultValue(typeof(decimal), "1")
		]
		public decimal Increment
		{
			[DebuggerStepThrough]
			get
			{
				return this.numericUpDown.Increment;
			}
			set
			{
				this.numericUpDown.Increment = value;
			}
		}

		#endregion
		#region [ public DecimalPlaces ]

		[
		Category("Numeric"),
		DefaultValue(typeof(int), "0")
		]
		public int DecimalPlaces
		{
			[DebuggerStepThrough]
			get
			{
				return this.numericUpDown.DecimalPlaces;
			}
			set
			{
                this.numericUpDown.DecimalPlaces = value;
			}
		}

		#endregion

		#region [ public ResetValue ]

		[
		Category("Numeric"),
		DefaultValue(typeof(decimal), "0")
		]
		public decimal ResetValue
		{
			[DebuggerStepThrough]
			get
			{
				return this.mResetValue;
			}
			set
			{
				this.mResetValue = value;
				// A new reset target can make the current value equal or unequal to it, so the
				// button is recomputed. No ValueChanged is raised.
				UpdateStat();
			}
		}

		#endregion
		#region [ public UnitText ]

		[
		Category("Customize"),
		DefaultValue(typeof(string), "unit"),
		AmbientValue("")
		]
		public string UnitText
		{
			[DebuggerStepThrough]
			get
			{
                return this.unitLabel.Text;
			}
			set
			{
                this.unitLabel.Text = value;
			}
		}

		public void ResetUnitText()
		{
			this.unitLabel.Text = "unit";
		}
		/// <summary>
		/// The designer writes UnitText only when it differs from "unit", which matches
		/// ResetUnitText and the DefaultValue.
		/// </summary>
		private bool ShouldSerializeUnitText()
		{
			return this.unitLabel.Text != "unit";
		}

		#endregion

		#region [ ValueReset ]

		/// <summary>
		/// Saves CanRaiseEvent, replaces it with raiseEvent, assigns ResetValue through Value, then
		/// restores the saved setting. Example: Value 5, ResetValue 0, ValueReset(false) gives
		/// Value 0 and a hidden button, and no subscriber is notified.
		/// </summary>
		public void ValueReset( bool raiseEvent )
		{
			bool temp = CanRaiseEvent;
			CanRaiseEvent = raiseEvent;
			Value = this.ResetValue;
			CanRaiseEvent = temp;
		}

		/// <summary>
		/// Notifies subscribers; the reset button click uses this overload.
		/// </summary>
		public void ValueReset()
		{
			ValueReset(true);
		}

        #endregion

        #region [ Protected Methods ]

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            try
            {
                // Incremented instead of set, so any outer suppression still holds after the
                // decrement in finally.
                DisableNotifyCount++;

                decimal value = numericUpDown.Value;

                // Assigning Maximum and then the saved value makes the inner control end at its
                // original value. Both changes reach UpdateStat only, since the counter is above
                // zero.
                numericUpDown.Value = numericUpDown.Maximum;
                numericUpDown.Value = value;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so handle creation continues.
                Protocol.WriteException(ex);
            }
            finally
            {
                // Runs even on failure, so the counter always returns to its earlier level.
                DisableNotifyCount--;
            }
        }

        #endregion

        #region [ Event ]

        private void ResetButtonSpec_Click(object sender, System.EventArgs e)
		{
			ValueReset();
		}

		private decimal mResetValue;

		private ComponentFactory.Krypton.Toolkit.ButtonSpecAny mResetButtonSpec;

		private void UpdateStat()
		{
			// Example: Value 5 and ResetValue 0 show the button; after a reset to 0 it hides. This
			// replaces any ResetVisible setting on every value change.
			this.mResetButtonSpec.Visible = (Value != ResetValue);
		}

		#endregion

        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateStat();

            // Both checks must pass. Subscribers receive this control as sender, together with the
            // inner control's event args.
            if (CanRaiseEvent)
            {
                if (DisableNotifyCount == 0)
                {
                    if (null != this.mValueChanged)
                    {
                        this.mValueChanged(this, e);
                    }
                }
            }
        }

        private bool mCanRaiseEvent;

        private System.EventHandler mValueChanged;
	}

}
