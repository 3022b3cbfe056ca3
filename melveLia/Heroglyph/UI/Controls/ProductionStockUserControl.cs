/*
 * Base control bound to at most one Stock. The Stock is wrapped in a StockEdit, and that wrapper's
 * PropertyChanged event refreshes the display through the UpdateValue hook and raises
 * StockPropertyModified. Subclasses plug in through ChangeStockValue, ChangeStockEditValue,
 * UpdateValue and Localize. Refreshes are skipped in design mode and between BeginInit and
 * EndInit. Outside those states a WindowManager is required, and EndInit or assigning a manager
 * triggers the refresh that was held back. ProtectStockCounter is raised around every hook call
 * that changes the stock or the value. A nonzero InnerEditCounter suppresses refreshes.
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

	public class ProductionStockUserControl : UserControl, IStockBehaviorControl, ISupportInitialize, IWindowManagerRef
	{
		private System.ComponentModel.IContainer components;
		private WindowManagerComponent windowManagerComponent;
		private WindowManagerComponent mWindowManagerComponent;
		private Stock mStock;
		private StockEdit mStockEdit;


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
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
			// ProductionStockUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "ProductionStockUserControl";
			this.ResumeLayout(false);

		}
		

		#endregion
		protected int InnerEditCounter;
		protected int ProtectStockCounter;

		protected bool Initializing;

		public ProductionStockUserControl()
		{
			InitializeComponent();
			Disposed += new EventHandler(ProductionStockUserControl_Disposed);
		}

		void ProductionStockUserControl_Disposed(object sender, EventArgs e)
		{
			mStock = null;
			// Clearing through the property goes to SetStockEditCore, which disposes the current
			// StockEdit.
			StockEdit = null;
			WindowManagerComponent = null;
			StocksChanged = null;
			StockPropertyModified = null;
			Dispose2();
		}

		public void BeginInit()
		{
			Initializing = true;
		}

		public void EndInit()
		{
			Initializing = false;
			// The refresh skipped during initialization runs here, but only when a manager is
			// present, because UpdateValueCore throws without one.
			if (WindowManager != null)
			{
				UpdateValueCore();
			}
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
			get { return windowManagerComponent.WindowManager; }
			set
			{
				windowManagerComponent.WindowManager = value;
				// Clearing the manager does nothing further. Assigning one localizes the control
				// first and then refreshes the value.
				if (windowManagerComponent.WindowManager != null)
				{
					Localize();
					UpdateValueCore();
				}
			}
		}

		[Category("Linking")]
		public WindowManagerComponent WindowManagerComponent
		{
			get { return mWindowManagerComponent; }
			set
			{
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

		[Category("Linking")]
		[DefaultValue(null)]
		public Stock Stock
		{
			get { return mStock; }
			set
			{
				SetStockCore(value);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StockEdit StockEdit
		{
			get { return mStockEdit; }
			// Only SetStockCore assigns this, creating a new StockEdit for each new Stock.
			private set
			{
				SetStockEditCore(value);
			}
		}

		void mStockEdit_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// While the control is initializing or in design mode, edits neither refresh the
			// display nor raise StockPropertyModified.
			if (!DesignMode && !Initializing)
			{
				UpdateValueCore();
				OnStockPropertyModified(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Example: an empty list clears the stock, a single item becomes the stock, and two items
		/// throw NotSupportedException.
		/// </summary>
		private void SetStocksCore(IList<Stock> collection)
		{
			if (collection.Count == 0)
			{
				SetStockCore(null);
				return;
			}
			if (collection.Count > 1) {
				throw new NotSupportedException("Multi-Stock not supported by Textbox");
			}
			SetStockCore(collection[0]);
		}

		private void SetStockCore(Stock value)
		{
			// Reference comparison means that assigning the same object again neither rebuilds the
			// StockEdit nor raises StocksChanged.
			if (!ReferenceEquals(value, mStock))
			{
				ProtectStockCounter++;
				// The hook runs before mStock changes, so an override can still read the old value
				// through Stock while receiving the new one as the argument.
				ChangeStockValue(value);
				mStock = value;
				ProtectStockCounter--;
				StockEdit = ((mStock == null) ? null : new StockEdit(mStock));
				// While initializing, StocksChanged is not raised, and EndInit does not raise it
				// later either.
				if (!DesignMode && !Initializing)
				{
					OnStocksChanged(EventArgs.Empty);
					UpdateValueCore();
				}
			}
		}

		private void SetStockEditCore(StockEdit value)
		{
			if (!ReferenceEquals(mStockEdit, value))
			{
				ProtectStockCounter++;
				// The hook sees the outgoing StockEdit still in mStockEdit and the incoming one as
				// the argument.
				ChangeStockEditValue(value);
				ProtectStockCounter--;
				if (mStockEdit != null)
				{
					// The outgoing StockEdit is disposed here; the new one gets the
					// PropertyChanged handler below.
					mStockEdit.Dispose();
				}
				mStockEdit = value;
				if (mStockEdit != null)
				{
					mStockEdit.PropertyChanged += mStockEdit_PropertyChanged;
				}
			}
		}

		private void UpdateValueCore()
		{
			// Design mode and initialization return silently, before the manager check.
			if (DesignMode || Initializing)
			{
				return;
			}
			if (WindowManager == null)
			{
				// Outside design mode and initialization, a refresh without a WindowManager is an
				// error.
				throw new NullReferenceException("WindowManager == null");
			}
			// A nonzero InnerEditCounter skips the refresh entirely.
			if (InnerEditCounter == 0)
			{
				ProtectStockCounter++;
				UpdateValue();
				ProtectStockCounter--;
			}
		}

		public void SetStocks(IEnumerable<Stock> stocks)
		{
			if (stocks == null)
			{
				// Unlike the group control, this method never raises StocksChanged itself;
				// SetStockCore raises it only when the stock reference actually changes.
				SetStockCore(null);
			}
			else
			{
				SetStocksCore(new List<Stock>(stocks));
			}
		}

		protected virtual void Dispose2()
		{
		}
		protected virtual void Localize() { }
		protected virtual void ChangeStockEditValue(StockEdit value) { }
		protected virtual void ChangeStockValue(Stock value) { }
		protected virtual void UpdateValue() { }
	}
}
