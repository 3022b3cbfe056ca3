// Stand-in for the native Medulla engine (not the real library): the values a video inpainting
// unit keeps of each layer for the parameters that have no keyframes (those with keyframes are
// in the keyframes' values).
namespace melveLia.Medulla.SDK.VidInpaint
{
	public sealed unsafe partial class VidInpaintUnitStandIn
	{
		public sealed partial class Layer
		{
			public ValueSetStandIn Parameters = new ValueSetStandIn();

			partial void CloneParts(Layer copy)
			{
				copy.Parameters = new ValueSetStandIn();
				copy.Parameters.CopyFrom(Parameters);
			}
		}
	}
}
