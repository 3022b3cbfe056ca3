// VideoWallGridPresetsControl names this namespace in a using; none of its types is called.
namespace melveLia.UI.Drawing
{
}
