// Stand-in for the native Medulla engine (not the real library): the inpainting engine's track
// builder and its decryption of encrypted profile files. Scene detection, the object detector
// (a network named by the profile's files) and tracking are native work that is not rebuilt:
// each media range counts as one scene, the ranges and scenes are marked walked on the
// builder's own thread, and no objects are found, so no tracks are made. The engine's cipher is
// the maker's: no encrypted file decrypts here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace melveLia.Medulla.SDK.VidInpaint
{
	public sealed class TrackBuilderStandIn
	{
		/// <summary>
		/// A range of a clip to examine (seconds), and how far it was walked (0 to 1).
		/// </summary>
		public sealed class Item
		{
			public Guid ID = Guid.NewGuid();
			public Guid GID;
			public string Path;
			public double Start, End;
			public float Progress;
		}

		/// <summary>
		/// An object followed through a scene: its boxes (one a frame) over its range.
		/// </summary>
		public sealed class Track
		{
			public Guid GID;
			public int Index;
			public int BoxCount;
			public double Start, End;
			public float Progress;
		}

		public enum StateType { Idle, Running, Finished, Failed }

		private readonly List<Item> mMedia = new List<Item>();
		private readonly List<Item> mScenes = new List<Item>();
		private readonly Dictionary<Guid, IntPtr> mUnits = new Dictionary<Guid, IntPtr>();
		private Thread mThread;
		private volatile bool mStop;
		private volatile StateType mState;

		public StateType State
		{
			get { return mState; }
		}

		public void AddMedia(Guid gid, string path, double start, double end)
		{
			lock (mMedia)
				mMedia.Add(new Item { GID = gid, Path = path, Start = start, End = end });
		}

		public void ClearMedia()
		{
			Stop();
			lock (mMedia)
			{
				mMedia.Clear();
				mScenes.Clear();
				mUnits.Clear();
			}
			mState = StateType.Idle;
		}

		/// <summary>
		/// The unit of a clip, which takes the tracks found in it as layers.
		/// </summary>
		public void SetUnit(Guid gid, IntPtr unit)
		{
			lock (mMedia)
				mUnits[gid] = unit;
		}

		public Item[] Media
		{
			get { lock (mMedia) return Copy(mMedia); }
		}

		public Item[] Scenes
		{
			get { lock (mMedia) return Copy(mScenes); }
		}

		/// <summary>
		/// The objects tracked so far: there is no detector here, so none.
		/// </summary>
		public Track[] Tracks
		{
			get { return new Track[0]; }
		}

		private static Item[] Copy(List<Item> items)
		{
			return items.ConvertAll(i => new Item { ID = i.ID, GID = i.GID, Path = i.Path, Start = i.Start, End = i.End, Progress = i.Progress }).ToArray();
		}

		public void Start()
		{
			Stop();
			mStop = false;
			mState = StateType.Running;
			mThread = new Thread(Run) { IsBackground = true, Name = "VidInpaint track builder" };
			mThread.Start();
		}

		public void Stop()
		{
			Thread thread = mThread;
			if (thread == null)
				return;
			mStop = true;
			thread.Join();
			mThread = null;
			if (mState == StateType.Running)
				mState = StateType.Idle;
		}

		private void Run()
		{
			foreach (Item media in Media)
			{
				// a file that can't be read, or a clip without a unit for its tracks, fails the build
				bool hasUnit;
				lock (mMedia)
					hasUnit = mUnits.ContainsKey(media.GID);
				if (!File.Exists(media.Path) || !hasUnit)
				{
					mState = StateType.Failed;
					return;
				}
				if (!Walk(media, mMedia))
					return;
				Item scene = new Item { GID = media.GID, Path = media.Path, Start = media.Start, End = media.End };
				lock (mMedia)
					mScenes.Add(scene);
			}
			foreach (Item scene in Scenes)
			{
				if (!Walk(scene, mScenes))
					return;
			}
			mState = StateType.Finished;
		}

		/// <summary>
		/// Marks the item (as kept in the list) walked; false when stopped.
		/// </summary>
		private bool Walk(Item item, List<Item> list)
		{
			if (mStop)
				return false;
			lock (mMedia)
				list.Find(i => i.ID == item.ID).Progress = 1;
			return true;
		}
	}

	/// <summary>
	/// The engine's decryption of its encrypted files: its cipher is the maker's, so no file
	/// decrypts (below 0, no hash).
	/// </summary>
	public static class CryptFileStandIn
	{
		public static int Decrypt(string fileName, string targetFileName, string key, out string hash)
		{
			hash = "";
			return -1;
		}
	}
}
