using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// The history of what was done, in sections of text entries. A branch records apart from
	/// the main history until it is discarded; a media history is the open branch's entries (or
	/// the main history's) written beside the media file.
	/// </summary>
	public partial class MedullaUndoServiceComponentClr : Component, System.ComponentModel.ISupportInitialize
	{
		public void BeginInit() { }

		public void EndInit() { }

		private readonly List<string> mHistory = new List<string>();
		private readonly Stack<Branch> mBranches = new Stack<Branch>();
		private readonly Dictionary<Guid, string> mTexts = new Dictionary<Guid, string>();
		private List<string> mSection;
		private string mSectionName;

		public MedullaUndoServiceComponentClr()
		{
		}

		public MedullaUndoServiceComponentClr(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// A history of its own, recorded while it is open.
		/// </summary>
		public class Branch
		{
			private readonly MedullaUndoServiceComponentClr mService;
			internal readonly List<string> Entries = new List<string>();

			internal Branch(MedullaUndoServiceComponentClr service)
			{
				mService = service;
			}

			public void Open()
			{
				mService.mBranches.Push(this);
			}

			public void Discard()
			{
				if (mService.mBranches.Count > 0 && mService.mBranches.Peek() == this)
					mService.mBranches.Pop();
				Entries.Clear();
			}
		}

		/// <summary>
		/// A section is kept even when it holds no entry.
		/// </summary>
		public bool RecordEmptySection { get; set; }

		public bool EnableFusionSection { get; set; }

		/// <summary>
		/// No PDF writer is part of this build.
		/// </summary>
		public bool PdfSaveable
		{
			get { return false; }
		}

		public string[] History
		{
			get { return Current.ToArray(); }
		}

		private List<string> Current
		{
			get { return mBranches.Count > 0 ? mBranches.Peek().Entries : mHistory; }
		}

		public Branch NewBranch()
		{
			return new Branch(this);
		}

		public void BeginSection(string name)
		{
			mSectionName = name;
			mSection = new List<string>();
			RecordEmptySection = false;
		}

		/// <summary>
		/// The name an entry of that text id is recorded under.
		/// </summary>
		public void SetText(Guid textID, string name)
		{
			mTexts[textID] = name;
		}

		public void AddTextCmd(Guid textID, string text)
		{
			if (mSection == null)
				BeginSection("");
			string name;
			mSection.Add(mTexts.TryGetValue(textID, out name) ? name + ": " + text : text);
		}

		public void CommitSection()
		{
			if (mSection == null)
				return;
			if (mSection.Count > 0 || RecordEmptySection)
			{
				Current.Add("[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "] " + mSectionName);
				foreach (string line in mSection)
					Current.Add("  " + line);
			}
			mSection = null;
		}

		public void Clear()
		{
			mHistory.Clear();
			mSection = null;
		}

		/// <summary>
		/// Writes the history beside the media file; returns the name written.
		/// </summary>
		public string SaveMediaHistory(string mediaFileName)
		{
			string logFileName = mediaFileName + ".log.txt";
			File.WriteAllLines(logFileName, Current);
			return logFileName;
		}

		public void SavePDF(string logFileName)
		{
			throw new NotSupportedException("PDF");
		}

		public void SaveProjectHistory(string projectFileName)
		{
			File.WriteAllLines(projectFileName + ".history.txt", mHistory);
		}

		public void LoadProjectHistory(string projectFileName)
		{
			mHistory.Clear();
			string file = projectFileName + ".history.txt";
			if (File.Exists(file))
				mHistory.AddRange(File.ReadAllLines(file));
		}
	}
}
