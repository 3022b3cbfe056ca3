using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// The user's handling of the timeline, kept in the program's media settings: the direction
	/// the mouse wheel moves the time, and whether the timeline shows time spans.
	/// </summary>
	public class PropPageUserCustomize : PropPageRows
	{
		private readonly CheckBox wheelForwardCheck = new CheckBox { Text = "Mouse wheel forward moves the time forward", AutoSize = true };
		private readonly CheckBox showTimeSpanCheck = new CheckBox { Text = "Show time spans on the timeline", AutoSize = true };

		private bool mEditMouseWheelForward, mEditShowTimeSpan;

		public PropPageUserCustomize()
		{
			Text = "Customize";
			AddRow(null, wheelForwardCheck);
			AddRow(null, showTimeSpanCheck);
			ShowRow(wheelForwardCheck, false);
			ShowRow(showTimeSpanCheck, false);
		}

		[DefaultValue(false)]
		public bool EditMouseWheelForward { get { return mEditMouseWheelForward; } set { ShowRow(wheelForwardCheck, mEditMouseWheelForward = value); } }

		/// <summary>
		/// The number block always navigates the time here; the page has no option for it.
		/// </summary>
		[DefaultValue(false)]
		public bool EditNumBlockNavigation { get; set; }

		[DefaultValue(false)]
		public bool EditShowTimeSpan { get { return mEditShowTimeSpan; } set { ShowRow(showTimeSpanCheck, mEditShowTimeSpan = value); } }

		private static MediaSingletonComponent Settings
		{
			get { return MediaSingletonComponent.Singleton; }
		}

		public override bool Modified
		{
			get { return Settings != null && (wheelForwardCheck.Checked != Settings.MouseWheelForward || showTimeSpanCheck.Checked != Settings.TimelineShowTimeSpan); }
		}

		public override void Setup()
		{
			if (Settings == null)
				return;
			wheelForwardCheck.Checked = Settings.MouseWheelForward;
			showTimeSpanCheck.Checked = Settings.TimelineShowTimeSpan;
		}

		public override bool Apply()
		{
			if (Settings == null || !Modified)
				return true;
			Settings.MouseWheelForward = wheelForwardCheck.Checked;
			Settings.TimelineShowTimeSpan = showTimeSpanCheck.Checked;
			Settings.OnPropertyChanged(System.EventArgs.Empty);
			return true;
		}
	}
}
