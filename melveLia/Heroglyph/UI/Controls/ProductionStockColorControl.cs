/*
 * Links a color button to the Texture string of the stock being edited. Picking a color writes a
 * texture back to the stock, and UpdateValue turns the stock's texture into the button's color.
 * Transparent stands for "no texture" in both directions. Counters from the base class decide when
 * a button change may write to the stock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Heroglyph.UI.Productions;

namespace melveLia.Heroglyph.UI.Controls
{
    public partial class ProductionStockColorControl : ProductionStockUserControl
    {
        public ProductionStockColorControl()
        {
            InitializeComponent();
        }

        #region events

        private void colorButton_SelectedColorChanged(object sender, ComponentFactory.Krypton.Toolkit.ColorEventArgs e)
        {
            // Changes are ignored in the designer, when no stock is bound, or while either counter
            // is nonzero. Raising InnerEditCounter around the write marks the Texture change as
            // coming from this control.
            if (DesignMode || StockEdit == null || InnerEditCounter != 0 || ProtectStockCounter != 0) return;
            InnerEditCounter++;
            // Werte von Color-Button an das Stock-Objekt übergeben
            if (colorButton.SelectedColor == System.Drawing.Color.Transparent)
            {
                // Transparent is the no-color choice and is stored as an empty texture, the same
                // case UpdateValue shows as Transparent.
                StockEdit.Texture = "";
            }
            else
            {
                StockEdit.Texture = Stock.TextureFrom(colorButton.SelectedColor);
            }
            InnerEditCounter--;
        }

        #endregion events

        #region protected funcs

        protected override void Localize()
        {
            colorButton.Strings.NoColor = WindowManager.LocalizedText(EnumTxt.RibbonNoColor);
            colorButton.Strings.RecentColors = WindowManager.LocalizedText(EnumTxt.RibbonRecentColors);
            colorButton.Strings.StandardColors = WindowManager.LocalizedText(EnumTxt.RibbonStandardColors);
            colorButton.Strings.ThemeColors = WindowManager.LocalizedText(EnumTxt.RibbonThemeColors);
            colorButton.Strings.MoreColors = WindowManager.LocalizedText(EnumTxt.MoreColors);
        }

        /// <summary>
        /// Throws for a stock without a Behavior or whose Behavior type is not a preset. A null
        /// stock is accepted and only disables the button.
        /// </summary>
        protected override void ChangeStockValue(Stock stock)
        {
            if (stock != null)
            {
                if (stock.Behavior == null)
                {
                    throw new NullReferenceException("Stock.Behavior");
                }
                // only special Behavior must to be eddited with this controll
                if (!Behavior.ContainsPreset(stock.Behavior.Type))
                {
                    throw new NotSupportedException("Not supported Behavior.Type: " + stock.Behavior.Type);
                }
            }
            // Benutzeroberfläche con Wert aktualisieren
            colorButton.Enabled = stock != null;
        }

        protected override void UpdateValue()
        {
            if (StockEdit != null)
            {
                Color color;
                // A texture that does not parse as a color, an empty one included, is shown as
                // Transparent.
                if (Stock.TryColorFromTexture(StockEdit.Texture, out color))
                {
                    colorButton.SelectedColor = color;
                }
                else
                {
                    colorButton.SelectedColor = Color.Transparent;
                }
            }
            else
            {
                colorButton.SelectedColor = Color.Transparent;
            }
        }

        #endregion protected funcs
    }
}
