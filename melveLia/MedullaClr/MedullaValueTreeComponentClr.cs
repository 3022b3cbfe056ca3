using System;
using System.ComponentModel;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// A tree of values (folders and entries, such as presets) that the engine keeps in the file
	/// FileID names.
	/// </summary>
	public class MedullaValueTreeComponentClr : Component, System.ComponentModel.ISupportInitialize
	{
		public void BeginInit() { }

		public void EndInit() { }

		public MedullaValueTreeComponentClr() { }

		public MedullaValueTreeComponentClr(IContainer container) : this()
		{
			container?.Add(this);
		}

		/// <summary>The id of the file the tree is kept in.</summary>
		public Guid FileID { get; set; }
	}
}
