using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.Heroglyph.UI.Productions;

namespace melveLia.Heroglyph.UI.Controls
{
	/// <summary>
	/// One effect stock: the effect preset chosen from the behavior's preset list, and the
	/// effect's time in seconds within the behavior's range.
	/// </summary>
	[System.ComponentModel.DesignerCategory("code")]
	public class ProductionStockEffectControl : ProductionStockUserControl
	{
		private IContainer components;
		private TableLayoutPanel tableLayoutPanel;
		private ProductionStockPresetDropDownControl presetControl;
		private melveLia.UI.Controls.NumericControl timeNumeric;

		public ProductionStockEffectControl()
		{
			InitializeComponent();
			// Set after InitializeComponent, which leaves the preset control's window manager
			// component null.
			presetControl.WindowManagerComponent = WindowManagerPersitentComponent;
			// base class enables us when stock is set
			timeNumeric.Enabled = false;
		}

		/// <summary>Whether the effect's time is shown (a total effect spans the whole title).</summary>
		[Category("Behavior")]
		[DefaultValue(true)]
		public bool TimeVisible
		{
			get { return timeNumeric.Visible; }
			set { timeNumeric.Visible = value; }
		}

		protected override void Localize()
		{
			timeNumeric.UnitText = WindowManager.LocalizedText(EnumTxt.Sec);
		}

		protected override void ChangeStockValue(Stock stock)
		{
			if (stock != null)
			{
				// A null stock skips these checks and just clears the preset and disables the
				// time.
				if (stock.Behavior == null)
					throw new NullReferenceException("Stock.Behavior");
				if (stock.Behavior.Type != BehaviorType.Effect)
					throw new NotSupportedException("Not supported Behavior.Type: " + stock.Behavior.Type.ToString());
				// The time range comes from the behavior, and UpdateValue clamps the stock's time
				// into it.
				timeNumeric.Maximum = stock.Behavior.MaxTime;
				timeNumeric.Minimum = stock.Behavior.MinTime;
			}
			presetControl.Stock = stock;
			timeNumeric.Enabled = stock != null;
		}

		protected override void UpdateValue()
		{
			if (StockEdit != null)
				timeNumeric.Value = Math.Max(timeNumeric.Minimum, Math.Min(timeNumeric.Maximum, StockEdit.Time));
			else
			{
				// With no stock, the minimum is lowered so 0 can be shown. A range of 0.5 to 10
				// becomes 0 to 10.
				timeNumeric.Minimum = Math.Min(timeNumeric.Minimum, 0);
				timeNumeric.Value = 0;
			}
		}

		private void timeNumeric_ValueChanged(object sender, EventArgs e)
		{
			// Skips changes this control makes itself and changes made while the stock is
			// protected, so only user edits reach the stock.
			if (DesignMode || StockEdit == null || InnerEditCounter != 0 || ProtectStockCounter != 0)
				return;
			// Raised around the write so the stock's change notification is seen as coming from
			// this control.
			InnerEditCounter++;
			StockEdit.Time = timeNumeric.Value;
			InnerEditCounter--;
		}

		private void presetControl_StockPropertyModified(object sender, EventArgs e)
		{
			OnStockPropertyModified(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.tableLayoutPanel = new TableLayoutPanel();
			this.presetControl = new ProductionStockPresetDropDownControl();
			this.timeNumeric = new melveLia.UI.Controls.NumericControl();
			this.tableLayoutPanel.SuspendLayout();
			((ISupportInitialize)(this.presetControl)).BeginInit();
			((ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.AutoSize = true;
			this.tableLayoutPanel.BackColor = Color.Transparent;
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel.Controls.Add(this.presetControl, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.timeNumeric, 0, 1);
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.Size = new Size(100, 93);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// presetControl
			// 
			this.presetControl.Anchor = AnchorStyles.Top;
			this.presetControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.presetControl.BackColor = Color.Transparent;
			this.presetControl.DefaultPresets = EnumValues.PresetTitelInEffect;
			this.presetControl.Name = "presetControl";
			this.presetControl.Size = new Size(72, 46);
			this.presetControl.TabIndex = 0;
			this.presetControl.WindowManagerComponent = null;
			this.presetControl.StockPropertyModified += new EventHandler(this.presetControl_StockPropertyModified);
			// 
			// timeNumeric
			// 
			this.timeNumeric.AutoSize = true;
			this.timeNumeric.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.timeNumeric.BackColor = Color.Transparent;
			this.timeNumeric.DecimalPlaces = 1;
			this.timeNumeric.Dock = DockStyle.Fill;
			this.timeNumeric.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
			this.timeNumeric.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
			this.timeNumeric.Name = "timeNumeric";
			this.timeNumeric.ResetVisible = false;
			this.timeNumeric.Size = new Size(100, 24);
			this.timeNumeric.TabIndex = 1;
			this.timeNumeric.UnitText = "sec.";
			this.timeNumeric.ValueChanged += new EventHandler(this.timeNumeric_ValueChanged);
			// 
			// ProductionStockEffectControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ProductionStockEffectControl";
			this.Size = new Size(100, 93);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((ISupportInitialize)(this.presetControl)).EndInit();
			((ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
