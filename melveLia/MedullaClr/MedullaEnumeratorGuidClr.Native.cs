using System;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// Runs through the keys a value set held when the enumerator was made.
	/// </summary>
	public sealed partial class MedullaEnumeratorGuidClr
	{
		private readonly Guid[] mKeys;

		private int mIndex = -1;

		public MedullaEnumeratorGuidClr(Guid[] keys)
		{
			mKeys = keys ?? new Guid[0];
		}

		private Guid GetCurrent()
		{
			if (mIndex < 0 || mIndex >= mKeys.Length)
				throw new InvalidOperationException();
			return mKeys[mIndex];
		}

		public bool MoveNext()
		{
			if (mIndex < mKeys.Length)
				mIndex++;
			return mIndex < mKeys.Length;
		}

		public void Reset()
		{
			mIndex = -1;
		}

		private void HandledDispose()
		{
			mIndex = mKeys.Length;
		}
	}
}
