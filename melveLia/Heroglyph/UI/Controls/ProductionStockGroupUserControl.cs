/*
 * Base control for editing a group of stocks. SetStocks turns null into an empty list or copies
 * the given sequence, passes the list to the overridable SetStocksCore, then raises StocksChanged.
 * Assigning WindowManager stores it on a private WindowManagerComponent owned by this control and
 * reports the result to the Online hook. The separate linked WindowManagerComponent registers this
 * control with whichever component is assigned. When the control is disposed, it unlinks itself,
 * drops every event subscriber and calls the Dispose2 hook.
 */
namespace melveLia.Heroglyph.UI.Controls
{
	using ComponentFactory.Krypton.Toolkit;
	using melveLia.Base.Helper;
	using melveLia.Heroglyph.UI.Components;
	using melveLia.Heroglyph.UI.Productions;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;

	public class ProductionStockGroupUserControl : UserControl, IStockBehaviorControl, ISupportInitialize, IWindowManagerRef
	{
		protected int InnerEditCounter;
		protected int ProtectStockCounter;

		protected bool Initializing;

		private WindowManagerComponent mWindowManagerComponent;
		private System.ComponentModel.IContainer components;
		private WindowManagerComponent windowManagerComponent;

		public ProductionStockGroupUserControl()
		{
			InitializeComponent();
			// Cleanup runs from the Disposed event, after the control has been disposed.
			Disposed += new EventHandler(ProductionStockTextboxGroupControl_Disposed);
		}

		void ProductionStockTextboxGroupControl_Disposed(object sender, EventArgs e)
		{
			// Going through the property setter removes this control from the linked component
			// before the reference is cleared.
			WindowManagerComponent = null;
			StocksChanged = null;
			StockPropertyModified = null;
			Dispose2();
		}

		public void BeginInit()
		{
			// Here BeginInit and EndInit only toggle this flag, which subclasses can read.
			Initializing = true;
		}

		public void EndInit()
		{
			Initializing = false;
		}

		public event EventHandler StockPropertyModified;

		public event EventHandler StocksChanged;

		public virtual void OnStocksChanged(EventArgs e)
		{
			if (StocksChanged != null)
			{
				StocksChanged(this, e);
			}
		}

		public virtual void OnStockPropertyModified(EventArgs e)
		{
			if (StockPropertyModified != null)
			{
				StockPropertyModified(this, e);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowManager WindowManager
		{
			// The manager lives on the privately owned windowManagerComponent, not on the linked
			// mWindowManagerComponent.
			get { return windowManagerComponent.WindowManager; }
			set
			{
				windowManagerComponent.WindowManager = value;
				// Online receives true when a manager is assigned and false when it is cleared.
				Online(windowManagerComponent.WindowManager != null);
			}
		}

		[Category("Linking")]
		public WindowManagerComponent WindowManagerComponent
		{
			get { return mWindowManagerComponent; }
			set
			{
				// The control is removed from the old component first, so it is never registered
				// with two components at once.
				if (mWindowManagerComponent != null)
				{
					mWindowManagerComponent.Remove(this);
				}
				mWindowManagerComponent = value;
				if (mWindowManagerComponent != null)
				{
					mWindowManagerComponent.Add(this);
				}
			}
		}

		[Browsable(false)]
		public WindowManagerComponent WindowManagerPersitentComponent
		{
			get { return windowManagerComponent; }
		}

		public void SetStocks(IEnumerable<Stock> stocks)
		{
			// A null argument is treated as an empty list, so SetStocksCore never receives null.
			if (stocks == null)
			{
				SetStocksCore(new List<Stock>());
			}
			else
			{
				SetStocksCore(new List<Stock>(stocks));
			}
			// StocksChanged is raised after every SetStocks call, even when the stocks are the
			// same as before.
			OnStocksChanged(EventArgs.Empty);
		}

		protected virtual void Dispose2()
		{
		}

		protected virtual void Online(bool set)
		{ }
		/// <summary>
		/// Hook that receives a new list owned by this control; the base implementation ignores it.
		/// </summary>
		public virtual void SetStocksCore(IList<Stock> collection) { }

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
			this.components = new System.ComponentModel.Container();
			this.windowManagerComponent = new melveLia.Heroglyph.UI.Components.WindowManagerComponent(this.components);
			this.SuspendLayout();
			// 
			// windowManagerComponent
			// 
			this.windowManagerComponent.WindowManager = null;
			// 
			// ProductionStockGroupUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "ProductionStockGroupUserControl";
			this.Size = new System.Drawing.Size(296, 205);
			this.ResumeLayout(false);

		}
	}
}
