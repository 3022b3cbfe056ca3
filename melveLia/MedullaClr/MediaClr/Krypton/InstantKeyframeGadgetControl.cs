using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// The keyframe switches of an edited value: keyframe mode (off, the value holds for all
	/// times; on, values set are keyframes at the media time), and whether the frame shown holds a
	/// keyframe (checking adds one with the value there, unchecking deletes it).
	/// </summary>
	public class InstantKeyframeGadgetControl : UserControl, ISupportInitialize
	{
		private readonly FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Dock = DockStyle.Fill, Margin = new Padding(0) };
		private readonly KryptonCheckButton modeButton = new KryptonCheckButton { Text = "Keys", AutoSize = true, Margin = new Padding(0, 0, 2, 0) };
		private readonly KryptonCheckButton keyButton = new KryptonCheckButton { Text = "+", Size = new Size(24, 24), Margin = new Padding(0) };
		private readonly ToolTip toolTip = new ToolTip();
		private IMediaKeyframeInstantEditorService mInstantEditorService;
		private bool mEditTimeInvariantEnabled = true;
		private int DisableNotifyCount;
		private bool Initialized = true;

		public InstantKeyframeGadgetControl()
		{
			panel.Controls.Add(modeButton);
			panel.Controls.Add(keyButton);
			Controls.Add(panel);
			AutoSize = true;
			toolTip.SetToolTip(modeButton, "Keyframe mode");
			toolTip.SetToolTip(keyButton, "Keyframe at the current frame");
			modeButton.CheckedChanged += modeButton_CheckedChanged;
			keyButton.CheckedChanged += keyButton_CheckedChanged;
			UpdateControls();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				toolTip.Dispose();
				mInstantEditorService = null;
				MediaProperty = null;
			}
			base.Dispose(disposing);
		}

		public void BeginInit()
		{
			Initialized = false;
		}

		public void EndInit()
		{
			Initialized = true;
			UpdateControls();
		}

		[DefaultValue(typeof(IMediaKeyframeInstantEditorService), "null"), Category("Linking")]
		public IMediaKeyframeInstantEditorService InstantEditorService
		{
			[DebuggerStepThrough]
			get { return mInstantEditorService; }
			set
			{
				mInstantEditorService = value;
				if (Initialized)
					UpdateControls();
			}
		}

		/// <summary>
		/// The media time the keyframe switch is for.
		/// </summary>
		[DefaultValue(typeof(MediaPropertyComponent), "null"), Category("Linking")]
		public MediaPropertyComponent MediaProperty { get; set; }

		/// <summary>
		/// False keeps the keyframe mode as the value has it.
		/// </summary>
		[DefaultValue(true), Category("Conf")]
		public bool EditTimeInvariantEnabled
		{
			get { return mEditTimeInvariantEnabled; }
			set
			{
				mEditTimeInvariantEnabled = value;
				if (Initialized)
					UpdateControls();
			}
		}

		/// <summary>
		/// Shows the value's keyframe mode and whether the frame shown holds a keyframe.
		/// </summary>
		public new void Update()
		{
			if (Initialized && !DesignMode)
				UpdateControls();
		}

		/// <summary>
		/// The frame shown, as a range of no length.
		/// </summary>
		private ValueSetObject CurrentFrame()
		{
			TimeCode now = MediaProperty.MediaTimeCode;
			ValueSetObject vs = new ValueSetObject();
			vs.Create();
			new TimeBounds(now, TimeCode.From(0, now.Step, now.Scale)).WriteTo(vs);
			return vs;
		}

		private void UpdateControls()
		{
			IMediaKeyframeInstantEditorService s = InstantEditorService;
			bool keyMode = s != null && !s.TimeInvariant;
			bool atKey = false;
			if (keyMode && MediaProperty != null)
			{
				using (ValueSetObject vs = CurrentFrame())
				{
					Guid status;
					s.ContainsKeyframes(vs, out status);
					atKey = status != Medulla.ValueStatusParam_False;
				}
			}
			try
			{
				DisableNotifyCount++;
				modeButton.Checked = keyMode;
				modeButton.Enabled = s != null && EditTimeInvariantEnabled;
				keyButton.Checked = atKey;
				keyButton.Text = atKey ? "-" : "+";
				keyButton.Enabled = keyMode && MediaProperty != null;
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		private void modeButton_CheckedChanged(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0 && InstantEditorService != null)
			{
				InstantEditorService.TimeInvariant = !modeButton.Checked;
				UpdateControls();
			}
		}

		private void keyButton_CheckedChanged(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0 && InstantEditorService != null && MediaProperty != null)
			{
				using (ValueSetObject vs = CurrentFrame())
				{
					if (keyButton.Checked)
						InstantEditorService.AddKeyframes(vs);
					else
						InstantEditorService.DeleteKeyframes(vs);
				}
				UpdateControls();
			}
		}
	}
}
