using System;
using System.ComponentModel;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// The inpainting service of a project: it links the source media bin and the media property,
	/// and keeps the list of places that still need editing. Here only what the built controls use.
	/// </summary>
	public class VidInpaintMediaServiceComponent : Component, ISupportInitialize
	{
		private IContainer components;
		private MediaPropertyComponent mMediaProperty;
		private MediaBinComponent mSourceMediaBin;
		private readonly ContainerCollection<NeedEditItem> mNeedEditItems = new ContainerCollection<NeedEditItem>();

		public VidInpaintMediaServiceComponent()
		{
			components = new Container();
		}

		public VidInpaintMediaServiceComponent(IContainer container) : this()
		{
			container.Add(this);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
				mNeedEditItems.Dispose();
				RedrawRequired = null;
			}
			base.Dispose(disposing);
		}

		[Category("Linking")]
		[DefaultValue(typeof(MediaPropertyComponent), "null")]
		public MediaPropertyComponent MediaProperty
		{
			get { return mMediaProperty; }
			set { mMediaProperty = value; }
		}

		[Category("Linking")]
		[DefaultValue(typeof(MediaBinComponent), "null")]
		public MediaBinComponent SourceMediaBin
		{
			get { return mSourceMediaBin; }
			set { mSourceMediaBin = value; }
		}

		[Browsable(false)]
		public IContainerCollection<NeedEditItem> NeedEditItems
		{
			get { return mNeedEditItems; }
		}

		/// <summary>
		/// Raised when the frame shown must be drawn again.
		/// </summary>
		public event EventHandler RedrawRequired;

		/// <summary>
		/// Brings the view up to the current clip and time at once, without waiting for the timer.
		/// </summary>
		public void TriggerTimerUpdate()
		{
			if (RedrawRequired != null)
				RedrawRequired(this, EventArgs.Empty);
		}
	}
}
