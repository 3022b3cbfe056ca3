using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.KryptonEx
{
	/// <summary>
	/// What the keyframed value controls share: a title with the keyframe gadget over the value's
	/// own controls, the links to the value's editor and the media property, and the neutral
	/// value the group header resets to. The value is read again when the editor's ModifyCount
	/// changed; while it is shown, the controls' change events are not passed on.
	/// </summary>
	public abstract class InstantKeyframeValueControl : UserControl, ISupportInitialize, IInstantKeyframeControl, IInstantKeyframeElement
	{
		protected int DisableNotifyCount;
		protected bool Initialized = true;
		private uint LastModifyCount = 0xffffffffu;
		private IInstantManager RegisteredManager;
		private IMediaKeyframeInstantEditorService mInstantEditorService;
		private MediaPropertyComponent mMediaProperty;
		private TripleBoolean mNeutralized = TripleBoolean.True;
		private readonly TableLayoutPanel titlePanel = new TableLayoutPanel { AutoSize = true, Dock = DockStyle.Top, ColumnCount = 2, RowCount = 1, Padding = new Padding(1) };
		protected readonly KryptonLabel titleLabel = new KryptonLabel { Anchor = AnchorStyles.Left, LabelStyle = LabelStyle.BoldControl, Text = "Text" };
		protected readonly InstantKeyframeGadgetControl keyframeGadget = new InstantKeyframeGadgetControl { Anchor = AnchorStyles.Right };
		protected readonly TableLayoutPanel valuePanel = new TableLayoutPanel { AutoSize = true, Dock = DockStyle.Top, ColumnCount = 2 };

		protected InstantKeyframeValueControl()
		{
			titlePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			titlePanel.ColumnStyles.Add(new ColumnStyle());
			titlePanel.Controls.Add(titleLabel, 0, 0);
			titlePanel.Controls.Add(keyframeGadget, 1, 0);
			valuePanel.ColumnStyles.Add(new ColumnStyle());
			valuePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			Controls.Add(valuePanel);
			Controls.Add(titlePanel);
			AutoSize = true;
			BackColor = Color.DimGray;
			Margin = new Padding(0, 0, 0, 1);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				InstantEditorService = null;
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
			if (!DesignMode)
				Update(true);
		}

		[DefaultValue("Text"), Category("Conf")]
		public string LabelText
		{
			[DebuggerStepThrough]
			get { return titleLabel.Text; }
			set { titleLabel.Text = value; }
		}

		[DefaultValue(typeof(IMediaKeyframeInstantEditorService), "null"), Category("Linking")]
		public IMediaKeyframeInstantEditorService InstantEditorService
		{
			[DebuggerStepThrough]
			get { return mInstantEditorService; }
			set
			{
				mInstantEditorService = value;
				keyframeGadget.InstantEditorService = value;
				LastModifyCount = 0xffffffffu;
				if (Initialized && !DesignMode)
					Update(true);
			}
		}

		/// <summary>
		/// The media time the value is shown for; a time change while paused shows it again.
		/// </summary>
		[DefaultValue(typeof(MediaPropertyComponent), "null"), Category("Linking")]
		public MediaPropertyComponent MediaProperty
		{
			[DebuggerStepThrough]
			get { return mMediaProperty; }
			set
			{
				if (mMediaProperty != value)
				{
					if (mMediaProperty != null)
					{
						mMediaProperty.MediaTimeChanged -= mMediaProperty_Changed;
						mMediaProperty.PlayingChanged -= mMediaProperty_Changed;
					}
					mMediaProperty = value;
					keyframeGadget.MediaProperty = value;
					if (mMediaProperty != null)
					{
						mMediaProperty.MediaTimeChanged += mMediaProperty_Changed;
						mMediaProperty.PlayingChanged += mMediaProperty_Changed;
					}
				}
			}
		}

		private void mMediaProperty_Changed(object sender, EventArgs e)
		{
			if (Initialized && !MediaProperty.Playing)
				Update();
		}

		[Browsable(false)]
		public TripleBoolean Neutralized
		{
			[DebuggerStepThrough]
			get { return mNeutralized; }
			private set
			{
				if (mNeutralized != value)
				{
					mNeutralized = value;
					if (RegisteredManager != null)
						RegisteredManager.TouchState();
				}
			}
		}

		public void Register(IInstantManager manager)
		{
			RegisteredManager = manager;
		}

		public void Unregister(IInstantManager manager)
		{
			RegisteredManager = null;
		}

		/// <summary>
		/// Shows the keyframe gadget's state, and the value when the editor changed since.
		/// </summary>
		public new void Update()
		{
			keyframeGadget.Update();
			Update(false);
		}

		public void Update(bool force)
		{
			ValueEditor editor = InstantEditorService as ValueEditor;
			if (editor == null)
				return;
			uint count = InstantEditorService.ModifyCount;
			if (LastModifyCount != count || force)
			{
				LastModifyCount = count;
				try
				{
					++DisableNotifyCount;
					SetNeutralState(ShowValue(editor));
				}
				finally
				{
					--DisableNotifyCount;
				}
			}
		}

		/// <summary>
		/// Puts the editor's value (or the neutral one when it holds none) into the controls; true
		/// when it is the neutral value.
		/// </summary>
		protected abstract bool ShowValue(ValueEditor editor);

		protected abstract void WriteNeutralValue(ValueEditor editor);

		/// <summary>
		/// True while a change of the value's controls is the user's, to be written.
		/// </summary>
		protected bool Notifying
		{
			get { return Initialized && DisableNotifyCount == 0 && !DesignMode; }
		}

		/// <summary>
		/// Writes through the editor; its new count is kept, so the next Update does not read the
		/// change back as one from outside.
		/// </summary>
		protected void Apply(Action<ValueEditor> write)
		{
			ValueEditor editor = InstantEditorService as ValueEditor;
			if (editor == null)
				return;
			write(editor);
			LastModifyCount = InstantEditorService.ModifyCount;
			keyframeGadget.Update();
		}

		protected void SetNeutralState(bool neutral)
		{
			Neutralized = neutral ? TripleBoolean.True : TripleBoolean.False;
			titleLabel.StateNormal.ShortText.Color1 = neutral ? Color.Silver : Color.White;
			titleLabel.ForeColor = neutral ? Color.Silver : Color.White;
		}

		/// <summary>
		/// Sets the neutral value for all times.
		/// </summary>
		public void Reset()
		{
			if (InstantEditorService == null)
				return;
			InstantEditorService.TimeInvariant = true;
			Apply(WriteNeutralValue);
			Update(true);
		}

		bool IInstantKeyframeControl.Enabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}
	}
}
