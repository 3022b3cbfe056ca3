using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.Heroglyph.UI.Productions;

namespace melveLia.Heroglyph.UI.Controls
{
	/// <summary>
	/// A text and its design: the text stock in a text box with its scale, the design stocks of the
	/// same group in a design control beside it.
	/// </summary>
	[System.ComponentModel.DesignerCategory("code")]
	public class ProductionStockGroupTextboxControl : ProductionStockGroupUserControl
	{
		private IContainer components = null;
		private TableLayoutPanel tableLayoutPanel;
		private ProductionStockTextboxControl textControl;
		private ProductionStockTextScaleControl scaleControl;
		private ProductionStockGroupDesignControl designControl;

		/// <summary>
		/// Starts at 1 so child events raised during InitializeComponent are not passed on; the
		/// constructor sets it to 0 after setup.
		/// </summary>
		private int DisableNotifyCount = 1;

		public ProductionStockGroupTextboxControl()
		{
			InitializeComponent();
			textControl.WindowManagerComponent = WindowManagerPersitentComponent;
			scaleControl.WindowManagerComponent = WindowManagerPersitentComponent;
			designControl.WindowManagerComponent = WindowManagerPersitentComponent;
			DisableNotifyCount = 0;
		}

		public override void SetStocksCore(IList<Stock> collection)
		{
			// Handing stocks to the children can raise StockPropertyModified, and the count keeps
			// that from being reported as a user edit.
			DisableNotifyCount++;
			// The last text stock is edited; the design control takes the design stocks itself.
			Stock text = null;
			bool design = false;
			// The last text stock wins. The design part is shown if any entry's behavior contains
			// a preset.
			foreach (Stock entry in collection)
			{
				if (Behavior.ContainsText(entry.Behavior.Type))
					text = entry;
				else if (Behavior.ContainsPreset(entry.Behavior.Type))
					design = true;
			}
			textControl.Stock = text;
			scaleControl.Stock = text;
			// Gets the whole collection, not only the design stocks, and picks its own.
			designControl.SetStocks(collection);

			// Text box and scale are hidden when the group has no text stock.
			textControl.Visible = text != null;
			scaleControl.Visible = text != null;
			designControl.Visible = design;
			DisableNotifyCount--;
		}

		private void stocks_StockPropertyModified(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0)
			{
				// Raised while notifying, so events the children raise in response are dropped
				// instead of re-entering.
				DisableNotifyCount++;
				OnStockPropertyModified(e);
				DisableNotifyCount--;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanel = new TableLayoutPanel();
			this.textControl = new ProductionStockTextboxControl();
			this.scaleControl = new ProductionStockTextScaleControl();
			this.designControl = new ProductionStockGroupDesignControl();
			this.tableLayoutPanel.SuspendLayout();
			((ISupportInitialize)(this.textControl)).BeginInit();
			((ISupportInitialize)(this.scaleControl)).BeginInit();
			((ISupportInitialize)(this.designControl)).BeginInit();
			((ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.AutoSize = true;
			this.tableLayoutPanel.BackColor = Color.Transparent;
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.textControl, 0, 0);
			this.tableLayoutPanel.SetColumnSpan(this.textControl, 2);
			this.tableLayoutPanel.Controls.Add(this.scaleControl, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.designControl, 1, 1);
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.Size = new Size(280, 114);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// textControl
			// 
			this.textControl.Dock = DockStyle.Fill;
			this.textControl.Name = "textControl";
			this.textControl.TabIndex = 0;
			this.textControl.WindowManagerComponent = null;
			this.textControl.StockPropertyModified += new EventHandler(this.stocks_StockPropertyModified);
			// 
			// scaleControl
			// 
			this.scaleControl.Anchor = AnchorStyles.Left;
			this.scaleControl.Name = "scaleControl";
			this.scaleControl.TabIndex = 1;
			this.scaleControl.WindowManagerComponent = null;
			this.scaleControl.StockPropertyModified += new EventHandler(this.stocks_StockPropertyModified);
			// 
			// designControl
			// 
			this.designControl.Anchor = AnchorStyles.Left;
			this.designControl.Name = "designControl";
			this.designControl.TabIndex = 2;
			this.designControl.WindowManagerComponent = null;
			this.designControl.StockPropertyModified += new EventHandler(this.stocks_StockPropertyModified);
			// 
			// ProductionStockGroupTextboxControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.AutoSize = true;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ProductionStockGroupTextboxControl";
			this.Size = new Size(280, 114);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((ISupportInitialize)(this.textControl)).EndInit();
			((ISupportInitialize)(this.scaleControl)).EndInit();
			((ISupportInitialize)(this.designControl)).EndInit();
			((ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
