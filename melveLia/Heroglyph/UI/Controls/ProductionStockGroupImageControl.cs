using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.Heroglyph.UI.Productions;

namespace melveLia.Heroglyph.UI.Controls
{
	/// <summary>
	/// A picture: the image stock's picture chosen or loaded in the image drop-down, and its
	/// options (scale, aspect, style, translation) in a drop button beside it.
	/// </summary>
	[System.ComponentModel.DesignerCategory("code")]
	public class ProductionStockGroupImageControl : ProductionStockGroupUserControl
	{
		private IContainer components = null;
		private TableLayoutPanel tableLayoutPanel;
		private ProductionStockImageDropDownControl imageControl;
		private ProductionStockDropButtonControl optionsButton;
		private ProductionStockImageOptionsControl optionsControl;

		/// <summary>
		/// Starts at 1 so child events raised during InitializeComponent are not passed on; the
		/// constructor sets it to 0 after setup.
		/// </summary>
		private int DisableNotifyCount = 1;

		public ProductionStockGroupImageControl()
		{
			InitializeComponent();
			imageControl.WindowManagerComponent = WindowManagerPersitentComponent;
			optionsButton.WindowManagerComponent = WindowManagerPersitentComponent;
			optionsButton.DropDownControl = optionsControl;
			// Only from here on do child notifications pass on.
			DisableNotifyCount = 0;
		}

		public override void SetStocksCore(IList<Stock> collection)
		{
			// Handing stocks to the children can raise StockPropertyModified, and the count keeps
			// that from being reported as a user edit.
			DisableNotifyCount++;
			// The last image stock is edited.
			Stock stock = null;
			// With no image stock in the list, the stock stays null and the options button is
			// disabled. Every entry must have a Behavior.
			foreach (Stock entry in collection)
			{
				if (Behavior.ContainsImage(entry.Behavior.Type))
					stock = entry;
			}
			imageControl.Stock = stock;
			optionsControl.Stock = stock;
			optionsButton.Enabled = stock != null;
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
			// The options live in the drop button's menu, outside this control's children.
			if (disposing)
				optionsControl.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.tableLayoutPanel = new TableLayoutPanel();
			this.imageControl = new ProductionStockImageDropDownControl();
			this.optionsButton = new ProductionStockDropButtonControl();
			this.optionsControl = new ProductionStockImageOptionsControl();
			this.tableLayoutPanel.SuspendLayout();
			((ISupportInitialize)(this.imageControl)).BeginInit();
			((ISupportInitialize)(this.optionsControl)).BeginInit();
			((ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.AutoSize = true;
			this.tableLayoutPanel.BackColor = Color.Transparent;
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel.Controls.Add(this.imageControl, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.optionsButton, 1, 0);
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 1;
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.Size = new Size(160, 97);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// imageControl
			// 
			this.imageControl.Name = "imageControl";
			this.imageControl.TabIndex = 0;
			this.imageControl.WindowManagerComponent = null;
			this.imageControl.StockPropertyModified += new EventHandler(this.stocks_StockPropertyModified);
			// 
			// optionsButton
			// 
			this.optionsButton.Anchor = AnchorStyles.Top;
			this.optionsButton.Name = "optionsButton";
			this.optionsButton.TabIndex = 1;
			// 
			// optionsControl
			// 
			this.optionsControl.Name = "optionsControl";
			this.optionsControl.WindowManagerComponent = null;
			this.optionsControl.StockPropertyModified += new EventHandler(this.stocks_StockPropertyModified);
			// 
			// ProductionStockGroupImageControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.AutoSize = true;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ProductionStockGroupImageControl";
			this.Size = new Size(160, 97);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((ISupportInitialize)(this.imageControl)).EndInit();
			((ISupportInitialize)(this.optionsControl)).EndInit();
			((ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
