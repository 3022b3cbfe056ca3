/*
 * Shows a style label, a preset drop-down and a colour control in one row, and binds both controls
 * to one stock picked from a list. Setting Stock or calling SetStocksCore passes that stock to
 * both child controls. Edits in either child are passed up as StockPropertyModified, but only
 * while a counter shared by the constructor, SetStocksCore and the handler is zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.Renderer;
using melveLia.Heroglyph.UI.Productions;

namespace melveLia.Heroglyph.UI.Controls
{
	public class ProductionStockGroupDesignControl : ProductionStockGroupUserControl
	{
		private IContainer components = null;
		private TableLayoutPanel tableLayoutPanel1;
		private KryptonLabel styleLabel;
		private ProductionStockPresetDropDownControl presetControl;
		private ProductionStockColorControl textureControl;
		private KryptonLabel kryptonLabel1;

		public ProductionStockGroupDesignControl()
		{
			this.InitializeComponent();

			presetControl.WindowManagerComponent = WindowManagerPersitentComponent;
			textureControl.WindowManagerComponent = WindowManagerPersitentComponent;
			
			// The field starts at 1, so child events during InitializeComponent are ignored; zero
			// turns notification on.
			DisableNotifyCount = 0;
		}
		Stock mStock = null;
		int DisableNotifyCount = 1;

		[DefaultValue(null)]
		[Category("Linking")]
		public Stock Stock
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mStock;
			}
			set
			{
				mStock = value;
				if (mStock != null)
				{
					SetStocks(new Stock[] { mStock });
				}
				else
				{
					// A null stock becomes an empty list, which leaves both children with a null
					// stock.
					SetStocks(new Stock[0]);
				}
			}
		}

		protected override void Online(bool set)
		{
			if (set)
			{
				styleLabel.Text = this.WindowManager.LocalizedText(EnumTxt.Style) + ":";
			}
		}

		public override void SetStocksCore(IList<Stock> collection)
		{
			// Raising the counter stops the stock assignments below from being reported back as
			// user edits.
			DisableNotifyCount++;

			Stock stock = null;
			// If several entries have a preset behaviour, the last one wins; if none do, the
			// children get null.
			foreach (Stock entry in collection)
			{
				if (Behavior.ContainsPreset(entry.Behavior.Type))
				{
					stock = entry;
				}
			}
			presetControl.Stock = stock;
			textureControl.Stock = stock;

			DisableNotifyCount--;
		}


		#region event handlers
		private void stocks_StockPropertyModified(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0)
			{
				// Raising the counter during the call keeps a listener's nested change from firing
				// the event again.
				DisableNotifyCount++;
				OnStockPropertyModified(e);
				DisableNotifyCount--;
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.styleLabel = new KryptonLabel();
			this.presetControl = new ProductionStockPresetDropDownControl();
			this.kryptonLabel1 = new KryptonLabel();
			this.textureControl = new ProductionStockColorControl();
			this.tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)(this.presetControl)).BeginInit();
			((ISupportInitialize)(this.textureControl)).BeginInit();
			((ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.styleLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.presetControl, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.kryptonLabel1, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.textureControl, 3, 0);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.Size = new Size(190, 48);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// styleLabel
			// 
			this.styleLabel.Dock = DockStyle.Left;
			this.styleLabel.LabelStyle = LabelStyle.NormalPanel;
			this.styleLabel.Location = new Point(3, 3);
			this.styleLabel.Name = "styleLabel";
			this.styleLabel.Size = new Size(34, 42);
			this.styleLabel.StateCommon.Padding = new Padding(1);
			this.styleLabel.TabIndex = 0;
			this.styleLabel.Values.Text = "Style:";
			// 
			// presetControl
			// 
			this.presetControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.presetControl.BackColor = Color.Transparent;
			this.presetControl.ButtonImageSize = new Size(56, 38);
			this.presetControl.ButtonSize = new Size(72, 44);
			this.presetControl.Location = new Point(43, 3);
			this.presetControl.Name = "presetControl";
			this.presetControl.Size = new Size(72, 42);
			this.presetControl.TabIndex = 1;
			this.presetControl.WindowManagerComponent = null;
			this.presetControl.StockPropertyModified += new EventHandler(this.stocks_StockPropertyModified);
			// 
			// kryptonLabel1
			// 
			this.kryptonLabel1.Dock = DockStyle.Left;
			this.kryptonLabel1.LabelStyle = LabelStyle.NormalPanel;
			this.kryptonLabel1.Location = new Point(121, 3);
			this.kryptonLabel1.Name = "kryptonLabel1";
			this.kryptonLabel1.Size = new Size(18, 42);
			this.kryptonLabel1.StateCommon.Padding = new Padding(1);
			this.kryptonLabel1.TabIndex = 3;
			this.kryptonLabel1.Values.Image = melveLia.Heroglyph.UI.Properties.Resources.Linked16;
			this.kryptonLabel1.Values.Text = "";
			// 
			// textureControl
			// 
			this.textureControl.Anchor = AnchorStyles.Left;
			this.textureControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.textureControl.BackColor = Color.Transparent;
			this.textureControl.Location = new Point(145, 13);
			this.textureControl.Name = "textureControl";
			this.textureControl.Size = new Size(42, 22);
			this.textureControl.TabIndex = 2;
			this.textureControl.WindowManagerComponent = null;
			this.textureControl.StockPropertyModified += new EventHandler(this.stocks_StockPropertyModified);
			// 
			// ProductionStockGroupDesignControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.AutoSize = true;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ProductionStockGroupDesignControl";
			this.Size = new Size(190, 48);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)(this.presetControl)).EndInit();
			((ISupportInitialize)(this.textureControl)).EndInit();
			((ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
