/*
 * Stock control contract: SetStocks supplies the stocks, and events report a modified stock
 * property or changed stocks.
 */
namespace melveLia.Heroglyph.UI.Productions
{
    using System;
    using System.Collections.Generic;

    public interface IStockBehaviorControl
    {
        event EventHandler StockPropertyModified;
        event EventHandler StocksChanged;

        void SetStocks(System.Collections.Generic.IEnumerable<Stock> stocks);
    }
}
