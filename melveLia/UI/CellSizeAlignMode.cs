namespace melveLia.UI
{
	/// <summary>How a picture is fitted into a cell of a video wall or a map page.</summary>
	public enum CellSizeAlignMode
	{
		Original,
		X2,
		FouceOutX2,
		Fit,
		Fill,
		Stretch,
		CenterCrop
	}
}
