/*
 * One selectable entry with text, large and small images, a preview image reference, a preset
 * count and filter tags, plus an attached object it may dispose.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;


namespace melveLia.UI.KryptonWizard.Assortment
{
	[DebuggerDisplay("Text={Text}")]
	public class AssortmentItem : IDisposable
	{
		public AssortmentItem()
			: this("Item")
		{ }
		public AssortmentItem(string text)
			: this(text, null)
		{ }
		public AssortmentItem(string text, Image image)
		{
			this.Text = text;
			this.LargeImage = image;
		}

		/// <summary>
		/// The attached object is disposed only when DisposeObject is set and it implements
		/// IDisposable; the tag, group link and object reference are cleared in every case.
		/// </summary>
		public virtual void Dispose()
		{
			if( DisposeObject && Object != null )
			{
				IDisposable id = Object as IDisposable;
				if( id != null )
					id.Dispose();
			}

			this.Tag = null;
			this.Group = null;
			this.Object = null;
		}

		/// <summary>
		/// Set by the owning item collection on insert and cleared on removal or clear.
		/// </summary>
		public AssortmentGroup Group { get; internal set; }

		public string Text { get; set; }

		public bool DisposeObject { get; set; }
		
		public object Object { get; set; }

		public Image LargeImage { get; set; }

		public Image SmallImage { get; set; }
		
		public object Tag { get; set; }

		public IImageList PreviewImageList { get; set; }
		[DefaultValue( -1 )]
		public int PreviewImageIndex { get; set; }

		public int PresetCount { get; set; }

		public string FilterTags { get; set; }
	}
}
