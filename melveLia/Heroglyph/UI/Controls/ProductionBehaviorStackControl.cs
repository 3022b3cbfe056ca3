using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.Heroglyph.UI.Productions;

namespace melveLia.Heroglyph.UI.Controls
{
	/// <summary>
	/// The stocks of one page of a production, stacked from the top: the stocks that follow each
	/// other under one headline share a cluster panel, each panel in the next colour. An edit in
	/// any panel is reported as Modified.
	/// </summary>
	[System.ComponentModel.DesignerCategory("code")]
	public class ProductionBehaviorStackControl : ProductionStockGroupUserControl
	{
		private Panel stackPanel;
		private IList<Stock> mStocks;

		public ProductionBehaviorStackControl()
		{
			stackPanel = new Panel();
			stackPanel.AutoScroll = true;
			stackPanel.BackColor = Color.Transparent;
			stackPanel.Dock = DockStyle.Fill;
			Controls.Add(stackPanel);
		}

		public event EventHandler Modified;

		public virtual void OnModified(EventArgs e)
		{
			if (Modified != null)
				Modified(this, e);
		}

		/// <summary>The stocks of the page; null or none empties the stack.</summary>
		public override void SetStocksCore(IList<Stock> collection)
		{
			mStocks = collection;
			MakePanels();
		}

		protected override void Online(bool set)
		{
			// The panels build their controls through the window manager, so the stack is made
			// once one is there.
			MakePanels();
		}

		protected override void Dispose2()
		{
			RemovePanels();
			Modified = null;
		}

		void RemovePanels()
		{
			while (stackPanel.Controls.Count > 0)
				stackPanel.Controls[0].Dispose();
		}

		void MakePanels()
		{
			stackPanel.SuspendLayout();
			RemovePanels();
			if (mStocks != null && WindowManager != null)
			{
				List<List<Stock>> clusters = new List<List<Stock>>();
				string headline = null;
				foreach (Stock stock in mStocks)
				{
					if (clusters.Count == 0 || stock.Behavior.Headline != headline)
						clusters.Add(new List<Stock>());
					headline = stock.Behavior.Headline;
					clusters[clusters.Count - 1].Add(stock);
				}
				for (int i = clusters.Count; --i >= 0; )
				{
					// Docked to the top in reverse, so the first cluster stands highest.
					ProductionStockClusterPanelControl panel = new ProductionStockClusterPanelControl();
					panel.Dock = DockStyle.Top;
					panel.AutoSize = true;
					panel.WindowManager = WindowManager;
					panel.SetBgIndexColor(i);
					panel.SetStocks(clusters[i]);
					panel.StockPropertyModified += panel_StockPropertyModified;
					stackPanel.Controls.Add(panel);
				}
			}
			stackPanel.ResumeLayout(true);
		}

		private void panel_StockPropertyModified(object sender, EventArgs e)
		{
			OnModified(e);
		}
	}
}
