/*
 * Preset selector contract: a read-only selected index with its change event, plus a double-click
 * event.
 */
namespace melveLia.Heroglyph.UI.Productions
{
    using System;

    public interface IPresetController
    {
        event EventHandler SelectedPresetIndexChanged;
        event EventHandler DoubleClick;

        int SelectedPresetIndex { get; }
    }
}
