namespace melveLia.Mercalli.UI
{
	/// <summary>Checkbox bound to the ZRotationCompensation setting of a ProfileComponent.</summary>
	public class KryptonZRotationCompensationCheckboxControl : KryptonRotationCompensationCheckboxControl
	{
		public KryptonZRotationCompensationCheckboxControl() : base("Z-Axis Compensation") { }

		protected override bool Compensation
		{
			get { return Profile.ZRotationCompensation; }
			set { Profile.ZRotationCompensation = value; }
		}
	}
}
