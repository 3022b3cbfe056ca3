/*
 * Lets an object hold a settable reference to a WindowManager.
 */
namespace melveLia.Heroglyph.UI
{
    public interface IWindowManagerRef
    {
        WindowManager WindowManager { get; set; }
    }

}
