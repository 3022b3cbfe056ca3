using System;
using System.Collections.Generic;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// A list of clips that tells when it changes (Modifiled), as bins and services hand them on.
	/// </summary>
	public interface IMediaClipCollection : IContainerCollection<MediaClip>
	{
		MediaClip FindByGID(Guid gid);

		bool ContainsGID(Guid gid);

		/// <summary>
		/// Raises Modifiled (after changes made while its events were held back).
		/// </summary>
		void OnModifiled(EventArgs e);

		MediaClip FindByFileName(string fileName);

		bool ContainsFileName(string fileName);

		/// <summary>
		/// Puts newItem in oldItem's place.
		/// </summary>
		void ExchangeItem(MediaClip oldItem, MediaClip newItem);
	}

	public class MediaClipCollection : ContainerCollection<MediaClip>, IMediaClipCollection, IModifyTrigger
	{
		public bool ContainsGID(Guid gid)
		{
			return FindByGID(gid) != null;
		}

		public new void OnModifiled(EventArgs e)
		{
			base.OnModifiled(e);
		}

		public MediaClip FindByGID(Guid gid)
		{
			foreach (MediaClip clip in this)
				if (clip.GID == gid)
					return clip;
			return null;
		}

		/// <summary>
		/// File names compare without regard to case, as on Windows.
		/// </summary>
		public MediaClip FindByFileName(string fileName)
		{
			foreach (MediaClip clip in this)
				if (string.Equals(clip.FileName, fileName, StringComparison.OrdinalIgnoreCase))
					return clip;
			return null;
		}

		public bool ContainsFileName(string fileName)
		{
			return FindByFileName(fileName) != null;
		}

		public void ExchangeItem(MediaClip oldItem, MediaClip newItem)
		{
			int i = IndexOf(oldItem);
			if (i < 0)
				Add(newItem);
			else
				this[i] = newItem;
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// A named part of a clip's time: its slice and mark ranges. A folder only groups slices.
	/// </summary>
	public class MediaTimeSlice
	{
		public Guid ID = Guid.NewGuid();
		public bool IsFolder;
		public TimeBounds SliceTimeRange = TimeBounds.Disabled;
		public TimeBounds MarkTimeRange = TimeBounds.Disabled;
	}

	public class MediaTimeSliceCollection : List<MediaTimeSlice>
	{
		public MediaTimeSlice FindByID(Guid id)
		{
			return Find(s => s.ID == id);
		}
	}

	/// <summary>
	/// The export settings of one target clip, by name. A value type: a copy changed with
	/// SetValue leaves the one it was copied from as it was.
	/// </summary>
	public struct TargetClipProperties
	{
		private Dictionary<string, object> mValues;

		public TargetClipProperties(int version)
		{
			Version = version;
			mValues = null;
		}

		public int Version;

		/// <summary>
		/// The value set under the name, or null.
		/// </summary>
		public object GetValue(string name)
		{
			object v;
			return mValues != null && mValues.TryGetValue(name, out v) ? v : null;
		}

		public void SetValue(string name, object value)
		{
			mValues = mValues == null ? new Dictionary<string, object>() : new Dictionary<string, object>(mValues);
			mValues[name] = value;
		}

		/// <summary>
		/// Adds each named value of p to its list in values, once per distinct value.
		/// </summary>
		public static void AddValueCollection(Dictionary<string, object[]> values, string[] names, TargetClipProperties p)
		{
			foreach (string name in names)
			{
				object v = p.GetValue(name);
				object[] list;
				if (!values.TryGetValue(name, out list))
					values[name] = new object[] { v };
				else if (Array.IndexOf(list, v) < 0)
				{
					Array.Resize(ref list, list.Length + 1);
					list[list.Length - 1] = v;
					values[name] = list;
				}
			}
		}
	}

	public interface IMediaProjectTargetClipProperties
	{
		TargetClipProperties GetTargetClipProperties(Guid clipID);

		bool TryGetTargetClipProperties(Guid clipID, out TargetClipProperties p);

		void SetTargetClipProperties(Guid clipID, TargetClipProperties pValue);
	}

	/// <summary>
	/// The media part of a project: its clips.
	/// </summary>
	public interface IMediaProjectExt
	{
		IMediaClipCollection Clips { get; }
	}

	public class MediaProjectExt : IMediaProjectExt, IDisposable
	{
		private MediaClipCollection mClips = new MediaClipCollection();

		public IMediaClipCollection Clips
		{
			get { return mClips; }
		}

		public void ObjectDispose()
		{
			Dispose();
		}

		public void Dispose()
		{
			if (mClips != null)
				mClips.Clear();
		}
	}

	/// <summary>
	/// What a kind of clip unit needs of its clip.
	/// </summary>
	public class MediaClipUnitRequirement
	{
		public MediaClipUnitRequirement(bool clipDurationRequired, Func<MediaClip, object> create)
		{
			ClipDurationRequired = clipDurationRequired;
			Create = create;
		}

		/// <summary>
		/// The clip's media must be read (for its duration) before the unit is made.
		/// </summary>
		public bool ClipDurationRequired { get; private set; }

		public Func<MediaClip, object> Create { get; private set; }
	}

	/// <summary>
	/// Keeps one unit object of each registered type per clip, made on first request.
	/// </summary>
	public class MediaClipUnitManagerComponent : System.ComponentModel.Component
	{
		private readonly Dictionary<Type, MediaClipUnitRequirement> mRequirements = new Dictionary<Type, MediaClipUnitRequirement>();
		private readonly Dictionary<Guid, Dictionary<Type, object>> mUnits = new Dictionary<Guid, Dictionary<Type, object>>();

		public MediaClipUnitManagerComponent()
		{
		}

		public MediaClipUnitManagerComponent(System.ComponentModel.IContainer container)
		{
			container.Add(this);
		}

		public MediaClipUnitRequirement ClipUnitObjectRequirement(Type objectType)
		{
			MediaClipUnitRequirement r;
			return mRequirements.TryGetValue(objectType, out r) ? r : null;
		}

		public object ObtainClipUnitObject(MediaClip clip, Type objectType)
		{
			MediaClipUnitRequirement r = ClipUnitObjectRequirement(objectType);
			if (r == null)
				return null;
			Dictionary<Type, object> units;
			if (!mUnits.TryGetValue(clip.GID, out units))
				mUnits[clip.GID] = units = new Dictionary<Type, object>();
			object unit;
			if (!units.TryGetValue(objectType, out unit))
				units[objectType] = unit = r.Create(clip);
			return unit;
		}
	}

	public enum AppKeyCodeHandlerResult
	{
		NotHandled,
		Handled
	}

	/// <summary>
	/// A receiver of the application's key codes (see AppKeysComponent).
	/// </summary>
	public interface IAppKeyCodeHandler
	{
		void OnKeyCode(AppKeyCodeEventArgs args);
	}

	/// <summary>
	/// One control of an input device (a MIDI knob): its value and the step since the last one.
	/// </summary>
	public class MediaInputDeviceEventItem
	{
		private int? mValue;

		public MediaInputDeviceEventItem(Guid id)
		{
			ID = id;
		}

		public Guid ID { get; private set; }

		public string Name { get; set; }

		public int Value
		{
			get { return mValue ?? 0; }
		}

		/// <summary>
		/// The change of the value by the last event (0 for the first one).
		/// </summary>
		public int Delta { get; private set; }

		public event EventHandler Changed;

		public void SetValue(int value)
		{
			Delta = mValue.HasValue ? value - mValue.Value : 0;
			mValue = value;
		}

		public void ResetValue()
		{
			mValue = null;
			Delta = 0;
		}

		public void OnChanged(EventArgs e)
		{
			if (Changed != null)
				Changed(this, e);
		}
	}

	/// <summary>
	/// Tells the transcode service what target clip a source clip becomes, and whether it must
	/// be transcoded again.
	/// </summary>
	public interface IMediaExportClipRequest
	{
		void SetExportIdentity(Guid id, byte[] identity, string name);

		MediaClip NewTranscodeTargetClipFrom(MediaClip sourceClip, string targetFileName);

		bool TranscodeRequired(MediaClip sourceClip, MediaClip targetClip);

		void TranscodeFinished(MediaClip sourceClip, MediaClip targetClip);
	}
}

namespace melveLia.MedullaClr.MediaClr.ExportClr
{
	using System.Drawing;

	/// <summary>
	/// A named id (a container, codec or format of an export).
	/// </summary>
	public class ExportFormatItem
	{
		public Guid ID;
		public string Name;
		public string Suffix;
	}

	/// <summary>
	/// The file an export writes: container, codecs and sizes; a codec left null leaves that
	/// stream out.
	/// </summary>
	public class ExportFileFormat
	{
		public ExportFormatItem Container;
		public Guid EncodeProfile;
		public ExportFormatItem VideoCodec;
		public ExportFormatItem VideoFormat;
		public Size VideoSize;
		public ExportFormatItem AudioCodec;
		public ExportFormatItem AudioFormat;
	}
}

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// The quality an export encodes at.
	/// </summary>
	public enum MediaTranscodeProfile
	{
		Unknown,
		Low,
		Medium,
		High
	}
}

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// Opens a media on demand (the source of a transcode).
	/// </summary>
	public interface IMediaSourceOpenable
	{
		int OpenMedia(out IMedia media);
	}
}
