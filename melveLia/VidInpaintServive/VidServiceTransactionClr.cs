using System;
using System.Collections.Generic;
using melveLia.Medulla.SDK.VidInpaint;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// An undoable change of the layers of the clip shown, opened by the service's
	/// CreateTransaction. Until Commit or Abort it is the service's open transaction: what the
	/// service changes is noted in it, whether the change was handed the transaction or not.
	/// Commit writes the section (its name and the notes) to the undo protocol; Abort puts the
	/// layers back as they were when it was opened. A transaction opened inside another hands
	/// its notes on to the outer one.
	/// </summary>
	public partial class VidServiceTransactionClr
	{
		internal readonly VidInpaintMediaServiceComponent Service;
		private readonly VidInpaintUnitStandIn mUnit;
		private readonly VidInpaintUnitStandIn.Layer[] mSnapshot;
		private readonly List<string> mCommands = new List<string>();
		private string mSectionName;

		internal VidServiceTransactionClr(VidInpaintMediaServiceComponent service, VidInpaintUnitStandIn unit)
		{
			Service = service;
			mUnit = unit;
			mSnapshot = unit == null ? null : unit.Snapshot();
			IsOpen = true;
		}

		/// <summary>
		/// True until Commit or Abort.
		/// </summary>
		public bool IsOpen { get; private set; }

		/// <summary>
		/// The name the changes are shown under in the undo protocol.
		/// </summary>
		public string SectionName
		{
			get { return mSectionName; }
		}

		public void BeginSection(string name)
		{
			mSectionName = name;
		}

		/// <summary>
		/// Notes a change for the undo protocol.
		/// </summary>
		public void AddCommand(string text)
		{
			mCommands.Add(text);
		}

		public void Commit()
		{
			if (!IsOpen)
				return;
			IsOpen = false;
			Service.EndTransaction(this, mSectionName, mCommands);
		}

		public void Abort()
		{
			if (!IsOpen)
				return;
			IsOpen = false;
			if (mUnit != null)
				mUnit.Restore(mSnapshot);
			Service.EndTransaction(this, null, null);
		}
	}
}
