namespace melveLia.Heroglyph.UI
{
	/// <summary>The kinds of filter an assortment wizard offers.</summary>
	public enum AssortmentFilterType
	{
		TextSearch,
		Checkbox,
		ColorValue
	}

	/// <summary>The colours a filter's matches are printed in; a filter hands them on as set.</summary>
	public class AssortmentFilterPrintColor
	{
	}
}
