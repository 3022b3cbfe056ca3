/*
 * Control contract: events ask to activate the next or previous item, with a settable enabled flag
 * for each direction.
 */
namespace melveLia.Heroglyph.UI.Controls
{
    using System;

    public interface IRoutePathOptionControl
    {
        event EventHandler ActivateNextItem;
        event EventHandler ActivatePrevItem;

        bool NextItemEnabled { get; set; }
        bool PrevItemEnabled { get; set; }
    }
}
