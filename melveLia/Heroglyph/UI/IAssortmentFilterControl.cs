/*
 * Filter control contract with text, check state, highlight color and print colors, raising
 * PropertyChanged notifications.
 */
using System.ComponentModel;

namespace melveLia.Heroglyph.UI
{
    public interface IAssortmentFilterControl : INotifyPropertyChanged
    {
        string Text { get; set; }
        bool Checked { get; set; }
        System.Drawing.Color Highlight { get; set; }
        AssortmentFilterPrintColor PrintColors { get; set;}
    }

}
