/*
 * Three WinForms user controls edit production stocks. The first is a preset drop-down bound to
 * one stock's PresetID. The second is a three-column In/Total/Out effect group that sorts stocks
 * by effect level. The third is a colored group box that wraps a cluster control and relays its
 * changes. Each control receives stock data through overridden base hooks (ChangeStockValue,
 * UpdateValue or SetStocksCore) and reports edits by writing to the stock or raising
 * OnStockPropertyModified. Counters (InnerEditCounter, ProtectStockCounter, DisableNotifyCount)
 * stop changes the control makes itself from being written back or raised again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using melveLia.Heroglyph.UI.Productions;
using melveLia.Heroglyph.UI.Forms;
using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.UI.Properties;
using melveLia.Heroglyph.UI.Controls;

namespace melveLia.Heroglyph.UI.Controls
{
	[System.ComponentModel.DesignerCategory("code")]
	public class ProductionStockPresetDropDownControl : ProductionStockUserControl
	{

		#region Designer
		
		private IContainer components;

		private KryptonImageSelectDropButton presetDropButton;
		private PresetDropButtonGearComponent presetGear;

		private void InitializeComponent()
		{
			this.components = new Container();
			this.presetDropButton = new KryptonImageSelectDropButton();
			this.presetGear = new PresetDropButtonGearComponent(this.components);
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();

			((ComponentFactory.Krypton.Toolkit.KryptonDropButton)(this.presetDropButton)).ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.NavigatorMini;
			this.presetDropButton.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
			((ComponentFactory.Krypton.Toolkit.KryptonDropButton)(this.presetDropButton)).DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Top;
			this.presetDropButton.ButtonImageSize = new System.Drawing.Size(50, 36);
			this.presetDropButton.LineItems = 8;
			this.presetDropButton.Location = new System.Drawing.Point(0, 0);
			this.presetDropButton.Name = "presetDropButton";
			this.presetDropButton.RootImage = melveLia.Heroglyph.UI.Properties.Resources.FavRoot16;
			this.presetDropButton.RootText = "";
			this.presetDropButton.SelectedGroup = null;
			this.presetDropButton.ShowImageToopTips = true;
			this.presetDropButton.Size = new System.Drawing.Size(72, 46);
			((ComponentFactory.Krypton.Toolkit.KryptonDropButton)(this.presetDropButton)).Splitter = false;
			((ComponentFactory.Krypton.Toolkit.KryptonDropButton)(this.presetDropButton)).Anchor = AnchorStyles.None;
			this.presetDropButton.TabIndex = 1;
			this.presetDropButton.UnselectedImage = null;

			this.presetGear.DropButton = this.presetDropButton;
			this.presetGear.NormalImageSize = new System.Drawing.Size(48, 32);
			this.presetGear.Preset = EnumValues.PresetTitelGlyphDesign;
			this.presetGear.ResetButtonVisible = true;
			this.presetGear.TooltipImageSize = new System.Drawing.Size(160, 120);
			this.presetGear.SelectedPresetChanged += new EventHandler(this.presetGear_SelectedPresetChanged);

			// User Interface Controls

			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.presetDropButton);
			this.BackColor = System.Drawing.Color.Transparent;
			this.Name = "ProductionStockPresetDropDownControl";
			this.Size = new System.Drawing.Size(72, 46);
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Preset source used when a stock's behavior has PresetSource Undefined.
		/// </summary>
		private EnumValues mDefaultPresets = EnumValues.PresetTitelGlyphDesign;

		public ProductionStockPresetDropDownControl()
		{
			InitializeComponent();
			// The gear only exists after InitializeComponent, so the window manager can only be
			// handed to it here.
			this.presetGear.WindowManagerComponent = WindowManagerPersitentComponent;
			// base class enables us when stock is set
			this.presetDropButton.Enabled = false;
		}

		[Category("Button")]
		[DefaultValue(typeof(Size), "50; 36")]
		public Size ButtonImageSize
		{
            [DebuggerStepThrough]
            get { return presetDropButton.ButtonImageSize; }
			set { presetDropButton.ButtonImageSize = value; }
		}

		[Category("Button")]
		[DefaultValue(typeof(Size), "72, 46")]
		public Size ButtonSize
		{
            [DebuggerStepThrough]
            get { return presetDropButton.Size; }
			set { presetDropButton.Size = value; }
		}

		[Category("Button")]
		[DefaultValue(typeof(DockStyle), "None")]
		public DockStyle ButtonDock
		{
            [DebuggerStepThrough]
            get { return presetDropButton.Dock; }
			set { presetDropButton.Dock = value; }
		}

		[Category("Behavior")]
		[DefaultValue(typeof(EnumValues), "PresetTitelGlyphDesign")]
		[Browsable(true)]
		public EnumValues DefaultPresets
		{
            [DebuggerStepThrough]
            get { return mDefaultPresets; }
			set { mDefaultPresets = value; }
		}

		/// <summary>
		/// Checks the stock and picks the gear's preset list: the stock's own PresetSource, or
		/// DefaultPresets when that is Undefined. A missing Behavior or a behavior type without
		/// presets throws. A null stock skips every check and only disables the button.
		/// </summary>
		protected override void ChangeStockValue(Stock stock)
		{
			if ( stock != null )
			{
				if ( stock.Behavior == null )
				{
					throw new NullReferenceException("Stock.Behavior");
				}
				if ( !Behavior.ContainsPreset(stock.Behavior.Type) )
				{
					throw new NotSupportedException("Not supported Behavior.Type: " + stock.Behavior.Type.ToString());
				}
				if ( stock.Behavior.PresetSource != EnumValues.Undefined )
				{
					this.presetGear.Preset = stock.Behavior.PresetSource;
				}
				else
				{
					this.presetGear.Preset = DefaultPresets;
				}
			}
			this.presetDropButton.Enabled = stock != null;
		}

		/// <summary>
		/// Mirrors StockEdit.PresetID into the gear's selection, and clears the selection when
		/// there is no StockEdit.
		/// </summary>
		protected override void UpdateValue()
		{
			if ( StockEdit != null )
			{
				presetGear.SelectedPreset = StockEdit.PresetID;
				return;
			}
			presetGear.SelectedPreset = "";
		}

		/// <summary>
		/// Writes the user's pick back to StockEdit.PresetID. It is skipped in the designer,
		/// without a stock, while the stock is protected, or while an inner edit is running, so a
		/// change caused by the write itself cannot loop back.
		/// </summary>
		private void presetGear_SelectedPresetChanged(object sender, EventArgs e)
		{
			if ( DesignMode || StockEdit == null || InnerEditCounter != 0 ||  ProtectStockCounter != 0 )
			{
				return;
			}
			InnerEditCounter++;
			StockEdit.PresetID = this.presetGear.SelectedPreset;
			InnerEditCounter--;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	}

	[System.ComponentModel.DesignerCategory("code")]
	public class ProductionStockGroupEffectsControl : ProductionStockGroupUserControl
	{

		#region Designer

		private IContainer components;

		private melveLia.Heroglyph.UI.Controls.ProductionStockEffectControl stockInEffect;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox inEffectLabel;

		private melveLia.Heroglyph.UI.Controls.ProductionStockEffectControl stockTotalEffect;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox totalEffectLabel;

		private melveLia.Heroglyph.UI.Controls.ProductionStockEffectControl stockOutEffect;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox outEffectLabel;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.inEffectLabel = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.totalEffectLabel = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.outEffectLabel = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.stockInEffect = new melveLia.Heroglyph.UI.Controls.ProductionStockEffectControl();
			this.stockTotalEffect = new melveLia.Heroglyph.UI.Controls.ProductionStockEffectControl();
			this.stockOutEffect = new melveLia.Heroglyph.UI.Controls.ProductionStockEffectControl();
			this.tableLayoutPanel1.SuspendLayout();

			((System.ComponentModel.ISupportInitialize)(this.stockInEffect)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stockTotalEffect)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stockOutEffect)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();

			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.inEffectLabel, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.totalEffectLabel, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.outEffectLabel, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.stockInEffect, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.stockTotalEffect, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.stockOutEffect, 3, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(333, 121);
			this.tableLayoutPanel1.TabIndex = 0;

			// Krypton Controls

			this.inEffectLabel.Anchor = AnchorStyles.Top;
			this.inEffectLabel.LabelStyle = LabelStyle.NormalControl;
			this.inEffectLabel.Location = new System.Drawing.Point(27, 3);
			this.inEffectLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.inEffectLabel.Name = "inEffectLabel";
			this.inEffectLabel.Size = new System.Drawing.Size(66, 19);
			this.inEffectLabel.TabIndex = 0;
			this.inEffectLabel.Values.Text = "In-Effect";
			this.inEffectLabel.CheckedChanged += new System.EventHandler(this.effect_CheckedChanged);

			this.totalEffectLabel.Anchor = AnchorStyles.Top;
			this.totalEffectLabel.LabelStyle = LabelStyle.NormalControl;
			this.totalEffectLabel.Location = new System.Drawing.Point(125, 3);
			this.totalEffectLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.totalEffectLabel.Name = "totalEffectLabel";
			this.totalEffectLabel.Size = new System.Drawing.Size(82, 19);
			this.totalEffectLabel.TabIndex = 1;
			this.totalEffectLabel.Values.Text = "Total-Effect";
			this.totalEffectLabel.CheckedChanged += new System.EventHandler(this.effect_CheckedChanged);

            this.outEffectLabel.Anchor = AnchorStyles.Top;
			this.outEffectLabel.LabelStyle = LabelStyle.NormalControl;
			this.outEffectLabel.Location = new System.Drawing.Point(234, 3);
			this.outEffectLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.outEffectLabel.Name = "outEffectLabel";
			this.outEffectLabel.Size = new System.Drawing.Size(76, 19);
			this.outEffectLabel.TabIndex = 2;
			this.outEffectLabel.Values.Text = "Out-Effect";
			this.outEffectLabel.CheckedChanged += new System.EventHandler(this.effect_CheckedChanged);

			// User Controls

			this.stockInEffect.AutoSize = true;
			this.stockInEffect.BackColor = System.Drawing.Color.Transparent;
			this.stockInEffect.Location = new System.Drawing.Point(10, 23);
			this.stockInEffect.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
			this.stockInEffect.Name = "stockInEffect";
			this.stockInEffect.Size = new System.Drawing.Size(100, 93);
			this.stockInEffect.TabIndex = 3;
			this.stockInEffect.WindowManagerComponent = null;
			this.stockInEffect.StockPropertyModified += new System.EventHandler(this.stocks_StockPropertyModified);

			this.stockTotalEffect.AutoSize = true;
			this.stockTotalEffect.BackColor = System.Drawing.Color.Transparent;
			this.stockTotalEffect.Location = new System.Drawing.Point(116, 23);
			this.stockTotalEffect.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
			this.stockTotalEffect.Name = "stockTotalEffect";
			this.stockTotalEffect.Size = new System.Drawing.Size(100, 93);
			this.stockTotalEffect.TabIndex = 4;
			this.stockTotalEffect.WindowManagerComponent = null;
			this.stockTotalEffect.StockPropertyModified += new System.EventHandler(this.stocks_StockPropertyModified);

			this.stockOutEffect.AutoSize = true;
			this.stockOutEffect.BackColor = System.Drawing.Color.Transparent;
			this.stockOutEffect.Location = new System.Drawing.Point(222, 23);
			this.stockOutEffect.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
			this.stockOutEffect.Name = "stockOutEffect";
			this.stockOutEffect.Size = new System.Drawing.Size(100, 93);
			this.stockOutEffect.TabIndex = 5;
			this.stockOutEffect.WindowManagerComponent = null;
			this.stockOutEffect.StockPropertyModified += new System.EventHandler(this.stocks_StockPropertyModified);

			// User Interface Control

			this.AutoSize = true;
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ProductionStockGroupEffectsControl";
			this.Size = new System.Drawing.Size(333, 121);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();

			((System.ComponentModel.ISupportInitialize)(this.stockInEffect)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stockTotalEffect)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stockOutEffect)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// One stock per effect level, found by SetStocksCore; each stays null when the collection
		/// has no stock of that level.
		/// </summary>
		private Stock InFxStock;
		private Stock OutFxStock;
		private Stock TotalFxStock;

		public ProductionStockGroupEffectsControl()
		{
			InitializeComponent();
			this.stockInEffect.WindowManagerComponent = WindowManagerPersitentComponent;
			this.stockTotalEffect.WindowManagerComponent = WindowManagerPersitentComponent;
			this.stockOutEffect.WindowManagerComponent = WindowManagerPersitentComponent;
			// The field initializer sets DisableNotifyCount to 1, so handlers fired while
			// InitializeComponent runs are ignored; setting it to zero here opens them to user
			// edits.
			DisableNotifyCount = 0;
		}

		/// <summary>
		/// Only going online replaces the check box captions with localized text; going offline
		/// leaves them unchanged.
		/// </summary>
		protected override void Online(bool set)
		{
			if ( set )
			{
				this.inEffectLabel.Text = WindowManager.LocalizedText(EnumTxt.InEffect);
				this.outEffectLabel.Text = WindowManager.LocalizedText(EnumTxt.OutEffect);
				this.totalEffectLabel.Text = WindowManager.LocalizedText(EnumTxt.TotalEffect);
			}
		}

		private int DisableNotifyCount = 1;

		/// <summary>
		/// Sorts the stocks by the FxLevel of their preset source, skipping behavior types without
		/// presets; a later stock of the same level replaces an earlier one. The raised counter
		/// keeps the Checked assignments below from writing back into the stocks. Example: a
		/// collection with one In and one Out stock hides the Total column and label, and ticks the
		/// In and Out boxes to match each stock's Enabled.
		/// </summary>
		public override void SetStocksCore(IList<Stock> collection)
		{
			// reset
			InFxStock = null;
			OutFxStock = null;
			TotalFxStock = null;

			DisableNotifyCount++;
			foreach( Stock iter in collection )
			{
				if ( Behavior.ContainsPreset(iter.Behavior.Type) )
				{
					FxLevel fxLevel = EffectLevel.FxLevelFromEffectPreset(iter.Behavior.PresetSource);
					switch( fxLevel )
					{
						case FxLevel.In:
							InFxStock = iter;
							break;
						case FxLevel.Total:
							TotalFxStock = iter;
							break;
						case FxLevel.Out:
							OutFxStock = iter;
							break;
					}
				}
			}

			stockInEffect.Stock = InFxStock;
			stockTotalEffect.Stock = TotalFxStock;
			stockOutEffect.Stock = OutFxStock;

			stockInEffect.Visible = InFxStock != null;
			inEffectLabel.Visible = InFxStock != null;
			// The Total column never shows the time part, whichever stock it holds.
			stockTotalEffect.TimeVisible = false;
			stockTotalEffect.Visible = TotalFxStock != null;
			totalEffectLabel.Visible = TotalFxStock != null;
			stockOutEffect.Visible = OutFxStock != null;
			outEffectLabel.Visible = OutFxStock != null;
            
			if ( InFxStock != null )
			{
				inEffectLabel.Checked = InFxStock.Enabled;
			}
			if ( TotalFxStock != null )
			{
				totalEffectLabel.Checked = TotalFxStock.Enabled;
			}
			if ( OutFxStock != null )
			{
				outEffectLabel.Checked = OutFxStock.Enabled;
			}

			DisableNotifyCount--;
			// Runs after the counter drops, so each editor's Enabled matches its stock once
			// loading ends.
			UpdateControlStatus();

			return;
		}

		/// <summary>
		/// An editor whose stock is null keeps its current Enabled; it is hidden by SetStocksCore
		/// in that case.
		/// </summary>
		private void UpdateControlStatus()
		{
			if ( InFxStock != null )
			{
				stockInEffect.Enabled = InFxStock.Enabled;
			}
			if ( TotalFxStock != null )
			{
				stockTotalEffect.Enabled = TotalFxStock.Enabled;
			}
			if ( OutFxStock != null )
			{
				stockOutEffect.Enabled = OutFxStock.Enabled;
			}
		}

		/// <summary>
		/// Forwards a child editor's change only when no load or other notification is in progress;
		/// the counter blocks re-entry while the event is raised.
		/// </summary>
		private void stocks_StockPropertyModified(object sender, EventArgs e)
		{
			if ( DisableNotifyCount == 0 )
			{
				DisableNotifyCount++;
				OnStockPropertyModified(e);
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// Any one box copies all three boxes' states into their stocks, not only the sender's,
		/// then refreshes editor states and raises one modification.
		/// </summary>
		private void effect_CheckedChanged(object sender, EventArgs e)
		{
			if ( DisableNotifyCount == 0 )
			{
				DisableNotifyCount++;
				if ( InFxStock != null )
				{
					InFxStock.Enabled = inEffectLabel.Checked;
				}
				if ( TotalFxStock != null )
				{
					TotalFxStock.Enabled = totalEffectLabel.Checked;
				}
				if ( OutFxStock != null )
				{
					OutFxStock.Enabled = outEffectLabel.Checked;
				}
				UpdateControlStatus();
				OnStockPropertyModified(e);
				DisableNotifyCount--;
			}
		}
	}

	[System.ComponentModel.DesignerCategory("code")]
	public class ProductionStockClusterPanelControl : ProductionStockGroupUserControl
	{
		#region Designer

		private IContainer components;

		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox groupBox;
		private ProductionStockClusterControl stockCluster;

		/// <summary>
		/// Palette that SetBgIndexColor cycles through.
		/// </summary>
		private static readonly Color[] BgColors = new Color[] {
			Color.Yellow,
			Color.FromArgb(0, 255, 0),
			Color.Magenta,
			Color.Cyan,
			Color.Red,
			Color.Blue
		};

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.groupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.stockCluster = new ProductionStockClusterControl();
			((System.ComponentModel.ISupportInitialize)(this.groupBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox.Panel)).BeginInit();
			this.groupBox.Panel.SuspendLayout();
			this.groupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stockCluster)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox
			// 
			this.groupBox.AutoSize = true;
			this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox.Location = new System.Drawing.Point(0, 0);
			this.groupBox.Name = "groupBox";
			// 
			// groupBox.Panel
			// 
			this.groupBox.Panel.Controls.Add(this.stockCluster);
			this.groupBox.Size = new System.Drawing.Size(80, 44);
			this.groupBox.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.groupBox.StateCommon.Border.Color1 = System.Drawing.Color.Green;
			this.groupBox.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.groupBox.StateCommon.Border.Rounding = 6;
			this.groupBox.StateCommon.Border.Width = 4;
			this.groupBox.StateCommon.Content.Padding = new System.Windows.Forms.Padding(16, -1, 16, -1);
			this.groupBox.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
			this.groupBox.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox.TabIndex = 0;
			// 
			// stockCluster
			// 
			this.stockCluster.AutoSize = true;
			this.stockCluster.BackColor = System.Drawing.Color.Transparent;
			this.stockCluster.Dock = DockStyle.Fill;
			this.stockCluster.Location = new System.Drawing.Point(0, 0);
			this.stockCluster.Name = "stockCluster";
			this.stockCluster.Size = new System.Drawing.Size(68, 17);
			this.stockCluster.TabIndex = 0;
			this.stockCluster.WindowManagerComponent = null;
			this.stockCluster.StockPropertyModified += new System.EventHandler(this.stocks_StockPropertyModified);
			// 
			// ProductionStockClusterPanelControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.groupBox);
			this.Name = "ProductionStockClusterPanelControl";
			this.Size = new System.Drawing.Size(80, 44);
			((System.ComponentModel.ISupportInitialize)(this.groupBox.Panel)).EndInit();
			this.groupBox.Panel.ResumeLayout(false);
			this.groupBox.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox)).EndInit();
			this.groupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stockCluster)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Designer

		public ProductionStockClusterPanelControl()
		{
			InitializeComponent();
			this.stockCluster.WindowManagerComponent = WindowManagerPersitentComponent;
			// Replaces the designer's green colors with the first palette entry.
			SetBgIndexColor(0);
		}

		/// <summary>
		/// Takes the heading from the first stock's Headline; an empty collection keeps the
		/// previous heading. Every stock is passed on to the cluster.
		/// </summary>
		public override void SetStocksCore(IList<Stock> collection)
		{
			if(collection.Count > 0)
			{
				groupBox.Values.Heading = collection[0].Behavior.Headline;
			}
			this.stockCluster.SetStocks(collection);
		}

		/// <summary>
		/// Linear blend truncated toward zero: FadeValue(0, 255, 0.25f) is 63.75, giving 63.
		/// </summary>
		private static int FadeValue(int a, int b, float f)
		{		
			return (int)((float)a+((float)(b-a))*f);
		}
		
		private static Color FadeColor(Color a, Color b, float f)
		{
			return Color.FromArgb(
				FadeValue(a.R, b.R, f),
				FadeValue(a.G, b.G, f),
				FadeValue(a.B, b.B, f)
				);
		}
		private void SetBgBorderColor(Color bgColor, Color borderColor)
		{
			this.groupBox.StateCommon.Border.Color1 = borderColor;
			this.groupBox.StateCommon.Back.Color1 = bgColor;
		}

		/// <summary>
		/// The background is 25% of the way from black to the color and the border 60%, so
		/// Color.Red gives background (63,0,0) and border (153,0,0).
		/// </summary>
		public void SetBgColor(Color color)
		{
			SetBgBorderColor( 
				FadeColor(Color.Black, color, 0.25f), 
				FadeColor(Color.Black, color, 0.6f)
				);
		}

		/// <summary>
		/// A negative index counts as 0, and larger ones wrap, so index 7 becomes 7 % 6 = 1, the
		/// green entry.
		/// </summary>
		public void SetBgIndexColor(int i)
		{
			if ( i < 0 )
			{
				i = 0;
			}
			i %= BgColors.Length;
			SetBgColor(BgColors[i]);
		}

		/// <summary>
		/// Relays cluster edits to this control's own listeners.
		/// </summary>
		private void stocks_StockPropertyModified(object sender, EventArgs e)
		{
			OnStockPropertyModified(e);
		}
	}
}
