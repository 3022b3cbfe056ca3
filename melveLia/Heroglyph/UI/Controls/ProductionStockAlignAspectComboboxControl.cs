/*
 * Shows a drop-down of three stock alignment modes and keeps it in sync with the alignment string
 * of the stock being edited. UpdateValue reads that string and selects the matching mode. When the
 * user picks a mode, the handler strips every listed mode from the string and appends the chosen
 * one. InnerEditCounter makes the handler ignore selection changes the control makes itself, and
 * ProtectStockCounter also blocks writes. The combo stays disabled until a non-null stock arrives.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using melveLia.Heroglyph.UI.Productions;

namespace melveLia.Heroglyph.UI.Controls
{
    public partial class ProductionStockAlignAspectComboboxControl : ProductionStockUserControl
    {
        /// <summary>
        /// Pairs a mode with the text the combo shows through DisplayMember "Name"; Localize
        /// overwrites that text in place.
        /// </summary>
        class AlignItem
        {
            public StockAligment Mode;
            public string Name { get; set; }

            public AlignItem(StockAligment m)
            {
                this.Mode = m;
                this.Name = m.ToString();
            }
        }
               

        public ProductionStockAlignAspectComboboxControl()
        {
            AlignItems = new[] 
            {
                new AlignItem(StockAligment.None),
                new AlignItem(StockAligment.Keep_Texture_Aspect),
                new AlignItem(StockAligment.Keep_Form_Aspect)                 
            };

            InitializeComponent();
			comboBox.Enabled = false;

            // While the counter is non-zero, comboBox_SelectedIndexChanged returns early, so
            // filling the list writes nothing to a stock.
            InnerEditCounter++;

            comboBox.Items.AddRange(AlignItems);
            comboBox.DisplayMember = "Name";
            
            InnerEditCounter--;
        }

        #region Combobox

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StockAligment SelectedAlign
        {
            [DebuggerStepThrough]
            get 
            {
                AlignItem i = this.SelectedAlignItem;
                // With nothing selected, the getter reports the default Keep_Form_Aspect rather
                // than None.
                return (i != null)    ? i.Mode    : this.DefaultAlign;
            }
            set 
            {
                // A value that matches no item leaves the current selection unchanged.
                foreach (AlignItem align in AlignItems)
                {
                    if (align.Mode == value)
                    {
                        this.SelectedAlignItem = align;
                        break;
                    }
                }
            }
        }

        private AlignItem SelectedAlignItem
        {
            get { return (AlignItem)comboBox.SelectedItem; }
            set { comboBox.SelectedItem = value; }
        }
                
        #endregion

        protected override void Localize()
        {
            foreach (AlignItem align in AlignItems)
            {
                align.Name = WindowManager.LocalizedText(align.Mode);
            }
        }

        protected override void ChangeStockValue(Stock stock)
        {
            // A null stock only disables the combo, but a stock whose Behavior is null is
            // rejected.
            if (stock != null && stock.Behavior == null) throw new NullReferenceException("Stock.Behavior");

			this.comboBox.Enabled = (stock != null);
        }

        protected override void UpdateValue()
        {
            if (this.StockEdit != null)
            {
                StockAligment align = this.DefaultAlign;

                // No break, so if the string holds several modes the last item wins:
                // Keep_Texture_Aspect plus Keep_Form_Aspect yields Keep_Form_Aspect, and no match
                // keeps the default.
                foreach (AlignItem i in this.AlignItems)
                    if (Stock.ContainsAlignment(StockEdit.Alignment, i.Mode))
                        align = i.Mode;

                this.SelectedAlign = align;
            }
            else
                this.SelectedAlign = this.DefaultAlign;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode ||              
                StockEdit == null ||
                InnerEditCounter != 0 ||
                ProtectStockCounter != 0)  
                return;

            InnerEditCounter++;

            List<string> aligns = new List<string>();
            foreach (AlignItem a in this.AlignItems)
                aligns.Add(Stock.AligmentToString(a.Mode));

            // Removing all three mode tokens first leaves only one aspect mode in the string after
            // the selected one is added.
            string alignment = Stock.RemoveAlignment(StockEdit.Alignment, aligns.ToArray());
            alignment = Stock.AddAlignment(alignment, SelectedAlign);
            StockEdit.Alignment = alignment;
            
            InnerEditCounter--;
        }

        StockAligment DefaultAlign = StockAligment.Keep_Form_Aspect;
        AlignItem[] AlignItems = null;
    }
}
