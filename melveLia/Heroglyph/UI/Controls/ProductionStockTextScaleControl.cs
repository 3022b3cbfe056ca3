/*
 * Edits a production stock's TextScale as a percentage through a numeric control. ChangeStockValue
 * checks that the stock's behavior type supports text scale or images and enables the control.
 * UpdateValue shows the model value, and ValueChanged writes user edits back.
 */
using System;
using System.Windows.Forms;

namespace melveLia.Heroglyph.UI.Controls
{
	public partial class ProductionStockTextScaleControl : ProductionStockUserControl
	{
		public ProductionStockTextScaleControl()
		{
			InitializeComponent();
			// Stays disabled until ChangeStockValue receives a non-null stock.
			this.textScaleNumericControl.Enabled = false;
		}

		protected override void ChangeStockValue(Productions.Stock stock)
		{
			if (stock != null)
			{
				if (stock.Behavior == null)
					throw new NullReferenceException("Stock.Behavior");
				if (!Productions.Behavior.ContainsTextScale(stock.Behavior.Type) &&
					!Productions.Behavior.ContainsImage(stock.Behavior.Type))
					throw new NotSupportedException("Not supported Behavior.Type: " + stock.Behavior.Type.ToString());
			}
			this.textScaleNumericControl.Enabled = (stock != null);
		}

		protected override void UpdateValue()
		{
			if (StockEdit != null)
				this.textScaleNumericControl.Value = Math.Max(this.textScaleNumericControl.Minimum, Math.Min(this.textScaleNumericControl.Maximum, StockEdit.TextScale * 100));
			else
				this.textScaleNumericControl.Value = 100;
		}

		private void textScaleNumericControl_ValueChanged(object sender, EventArgs e)
		{
			if (!this.DesignMode && StockEdit != null && this.InnerEditCounter == 0 && this.ProtectStockCounter == 0)
			{
				// The counter is raised during the write, so a ValueChanged that arrives meanwhile
				// fails the InnerEditCounter == 0 test and is not written back again.
				this.InnerEditCounter++;
				this.StockEdit.TextScale = (decimal)this.textScaleNumericControl.Value / 100;
				this.InnerEditCounter--;
			}
		}
	}
}
