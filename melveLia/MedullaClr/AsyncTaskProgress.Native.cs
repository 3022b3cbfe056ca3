using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// The progress of a task the engine runs: pending until it ends, with the part done when
	/// the task can tell it.
	/// </summary>
	public unsafe partial class AsyncTaskProgress
	{
		public AsyncTaskProgress(System.IntPtr obj) : this((IUnknown*)obj.ToPointer())
		{
		}

		/// <summary>
		/// Whatever object was held before is released first, so passing null just drops the
		/// current one. The interface pointers are set only when the object targets a TaskStandIn.
		/// Otherwise Task stays null, Pending and Assessable read false, and progress reads 0 of 0.
		/// </summary>
		private void InternalObtain(IUnknown* obj)
		{
			InternalRelease();
			if (obj == null)
				return;
			// Pairs with the single Release in InternalRelease.
			NativeObject.AddRef(obj);
			mRootObject = obj;
			if (NativeObject.Target<TaskStandIn>(obj) != null)
			{
				mStatus = (ITaskStatus*)obj;
				mProgressable = (ITaskProgressable*)obj;
				mDetermineProgress = (ITaskDetermineProgress*)obj;
				mAbortable = (ITaskAbortable*)obj;
			}
		}

		private void InternalRelease()
		{
			// Every field is cleared before Release, so none keeps pointing at a released object.
			IUnknown* root = mRootObject;
			mRootObject = null;
			mStatus = null;
			mProgressable = null;
			mDetermineProgress = null;
			mAbortable = null;
			NativeObject.Release(root);
		}

		private TaskStandIn Task
		{
			get { return NativeObject.Target<TaskStandIn>(mStatus); }
		}

		public bool Pending
		{
			get { TaskStandIn t = Task; return t != null && t.Pending; }
		}

		public bool Assessable
		{
			get { TaskStandIn t = Task; return t != null && t.Assessable; }
		}

		public void GetProgress(out long current, out long maximum)
		{
			TaskStandIn t = Task;
			current = t == null ? 0 : t.Current;
			maximum = t == null ? 0 : t.Maximum;
		}
	}
}
