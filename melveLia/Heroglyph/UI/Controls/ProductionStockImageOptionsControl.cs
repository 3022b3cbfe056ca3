/*
 * Shows four child stock editors (scale, aspect ratio, style preset and translation) beside
 * localized labels. Setting Stock or calling SetStocksCore binds all four children to the same
 * image stock. Each child's StockPropertyModified event is forwarded as this control's own event.
 * DisableNotifyCount suppresses that forwarding during construction, while the children are being
 * rebound, and while an event is already being forwarded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.UI.Controls;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.UI.Productions;
using melveLia.Heroglyph.UI.Components;

namespace melveLia.Heroglyph.UI.Controls
{
    public partial class ProductionStockImageOptionsControl : ProductionStockGroupUserControl
    {
        private Stock mStock;
        /// <summary>
        /// The count starts at 1 so that events raised during InitializeComponent and the child
        /// wiring are not forwarded. The constructor lowers it to 0 at the end.
        /// </summary>
        private int DisableNotifyCount = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductionStockImageOptionsControl"/> class.
        /// </summary>
        public ProductionStockImageOptionsControl()
        {
            InitializeComponent();

            scaleControl.WindowManagerComponent = this.WindowManagerPersitentComponent;
            ratioControl.WindowManagerComponent = this.WindowManagerPersitentComponent;
            styleControl.WindowManagerComponent = this.WindowManagerPersitentComponent;
            translationControl.WindowManagerComponent = this.WindowManagerPersitentComponent;

            DisableNotifyCount = 0;
        }

        /// <summary>
        /// Gets or sets the stock.
        /// </summary>
        /// <value>The stock.</value>
        [DefaultValue((String)null)]
        [Category("Linking")]
        public Productions.Stock Stock
        {
            get { return mStock; }
            set
            {
                // A null stock is turned into an empty array, so SetStocks always receives a
                // collection.
                mStock = value;
                if (mStock != null)
                {
                    this.SetStocks(new Stock[] { mStock });
                }
                else
                {
                    this.SetStocks(new Stock[] { });
                }
            }
        }

        protected override void Online(bool set)
        {
            if (set)
            {
                // The labels are set only when going online, each as localized text followed by a
                // colon.
                scaleLabel.Values.Text = this.WindowManager.LocalizedText(EnumTxt.Scale) + ":";
                ratioLabel.Values.Text = this.WindowManager.LocalizedText(EnumTxt.AspectRatio) + ":";
                styleLabel.Values.Text = this.WindowManager.LocalizedText(EnumTxt.Style) + ":";
                translateLabel.Values.Text = this.WindowManager.LocalizedText(EnumTxt.Translate) + ":";
            }
        }

        public override void SetStocksCore(System.Collections.Generic.IList<Productions.Stock> collection)
        {
            Stock stock = null;

            // The count is raised here so that change events the children raise while being
            // rebound are not forwarded.
            DisableNotifyCount++;

            // The last item whose behavior type carries an image wins. For example, [text, imageA,
            // imageB] gives imageB, and if no item matches, every child gets null. Each item must
            // have a non-null Behavior.
            foreach (Stock item in collection)
            {
                if (Behavior.ContainsImage(item.Behavior.Type))
                {
                    stock = item;
                }
            }

            scaleControl.Stock = stock;
            ratioControl.Stock = stock;
            styleControl.Stock = stock;
            translationControl.Stock = stock;

            DisableNotifyCount--;
        }

        private void stocks_StockPropertyModified(object sender, EventArgs e)
        {
            // The count is raised during forwarding, so a child event triggered by a handler of
            // this control's event is not forwarded a second time.
            if (DisableNotifyCount == 0)
            {
                DisableNotifyCount++;
                this.OnStockPropertyModified(e);
                DisableNotifyCount--;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
