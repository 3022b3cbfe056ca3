using System;
using System.Collections.Generic;

namespace melveLia.MedullaClr
{
	public partial class MedullaUndoServiceComponentClr
	{
		/// <summary>
		/// Opens a bracket around what a dialog records, so it becomes one step under the name.
		/// </summary>
		public Parenthese OpenDialogParenthese(string name)
		{
			return new Parenthese(Current, name, RecordEmptySection);
		}

		/// <summary>
		/// A bracket around the entries recorded while it is open: closed, they stay in the history
		/// under its name; aborted (or disposed while open), they are dropped.
		/// </summary>
		public sealed class Parenthese : IDisposable
		{
			private List<string> mHistory;
			private readonly int mStart;
			private readonly string mName;
			private readonly bool mRecordEmpty;

			internal Parenthese(List<string> history, string name, bool recordEmpty)
			{
				mHistory = history;
				mStart = history.Count;
				mName = name;
				mRecordEmpty = recordEmpty;
			}

			public void Close()
			{
				if (mHistory == null)
					return;
				if (mHistory.Count > mStart || mRecordEmpty)
					mHistory.Insert(mStart, "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "] " + mName);
				mHistory = null;
			}

			public void Abort()
			{
				if (mHistory == null)
					return;
				mHistory.RemoveRange(mStart, mHistory.Count - mStart);
				mHistory = null;
			}

			public void Dispose()
			{
				Abort();
			}
		}
	}
}
