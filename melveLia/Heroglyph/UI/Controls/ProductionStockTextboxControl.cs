/*
 * Edits a stock's text in a multiline box that is enabled only while a stock is set. When the
 * stock text is empty and the box is unfocused, the box shows a localized placeholder. Entering
 * the box clears that placeholder, and leaving restores it if no visible characters remain. User
 * edits are copied back to StockEdit.Text, but only when neither ProtectStockCounter nor
 * InnerEditCounter is raised and the text is not the placeholder.
 */
using melveLia.Heroglyph.UI.Controls;
using melveLia.Heroglyph.UI.FormsExt;
using melveLia.Heroglyph.UI.Productions;
using melveLia.UI;
using melvelia.UI.Extras;
using System;
using System.Windows.Forms;

namespace melveLia.Heroglyph.UI.Controls {

    public partial class ProductionStockTextboxControl : ProductionStockUserControl {

        /// <summary>
        /// The begin and end marks wrap the placeholder so that the exact Equals checks in
        /// textBox_Enter and textBox_TextChanged can tell it apart from typed text.
        /// </summary>
        private static readonly string TextEnterHereBeginMark = "\r\n\r\n\t·<<· ";
        private static readonly string TextEnterHereEndMark = " ·>>·";
        private string TextEnterHere = TextEnterHereBeginMark + "Enter Text here" + TextEnterHereEndMark;

        //Constructor
        public ProductionStockTextboxControl() {
            InitializeComponent();
            this.textBox.Enabled = false;
        }

        //Override English Default
        protected override void Localize() {
            // Rebuilt from the localized text with the same marks, because the enter and change
            // handlers compare the box text against this field.
            this.TextEnterHere = TextEnterHereBeginMark + this.WindowManager.LocalizedText(EnumTxt.EnterTextHere) + TextEnterHereEndMark;
        }

        //Override events
        protected override void ChangeStockValue(Stock stock) {

            // A null stock is allowed and simply disables the box; a non-null stock needs a
            // Behavior whose type holds text.
            if (stock != null) {
                if (stock.Behavior == null) {
                    throw new NullReferenceException("Stock.Behavior");
                }
                if (!Behavior.ContainsText(stock.Behavior.Type)) {
                    throw new NotSupportedException("Not supported Behavior.Type: " + stock.Behavior.Type);
                }
            }
            this.textBox.Enabled = (stock != null);
        }

        protected override void UpdateValue() {
            // text valid?
            if (StockEdit != null) {
                // The placeholder is shown only while the box is unfocused and enabled, so an
                // emptied box being typed into is not overwritten.
                if (string.IsNullOrEmpty(StockEdit.Text) && !this.textBox.Focused && this.textBox.Enabled) {
                    this.textBox.Text = this.TextEnterHere;
                }
                else {
                    this.textBox.Text = StockEdit.Text;
                }
            }
            else {
                this.textBox.Text = "No Stock";
            }
        }

        //Private methodes
        private void textBox_Enter(object sender, EventArgs e) {
            if (this.DesignMode) {
                return;
            }

            // Raising the counter makes textBox_TextChanged return early, so clearing the
            // placeholder does not write an empty string into the stock.
            base.ProtectStockCounter++;
            if (this.TextEnterHere.Equals(this.textBox.Text)) {
                this.textBox.Text = "";
            }
            else {
                this.textBox.SelectAll();
            }
            textBox.StateCommon.Border.Color1 = System.Drawing.Color.Red;
            base.ProtectStockCounter--;
        }

        private void textBox_Leave(object sender, EventArgs e) {
            if (this.DesignMode) {
                return;
            }

            if (!Ut.ContainsVisibleChars(textBox.Text)) {
                base.ProtectStockCounter++;
                // The counter is raised here so that the placeholder itself is never stored as the
                // stock text.
                this.textBox.Text = this.TextEnterHere;
                base.ProtectStockCounter--;
            }
            textBox.StateCommon.Border.Color1 = System.Drawing.Color.Gray;
        }

        private void textBox_TextChanged(object sender, EventArgs e) {
            if (this.DesignMode || StockEdit == null || InnerEditCounter != 0 || base.ProtectStockCounter != 0) {
                return;
            }

            // Held for the assignment, so any TextChanged raised while StockEdit.Text is being set
            // returns without writing back again.
            base.InnerEditCounter++;

            if (!TextEnterHere.Equals(textBox.Text)) {
                this.StockEdit.Text = this.textBox.Text;
            }

            base.InnerEditCounter--;
        }

    }
}
