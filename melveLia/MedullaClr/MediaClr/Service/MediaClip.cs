using System;
using System.Collections.Generic;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// A media file in a bin: its id, its file parts, cut and mark ranges, time-code offset,
	/// encryption and the stream infos read from the media.
	/// </summary>
	public class MediaClip
	{
		/// <summary>
		/// A clip starts as Offline and keeps that status until something sets Status.
		/// </summary>
		public enum StatusType
		{
			Error,
			Offline,
			Ready
		}

		/// <summary>
		/// Keys of the clip's own properties (handed to the engine when the media opens).
		/// </summary>
		public static readonly Guid Property_FramePacking = new Guid("c7a1e0d2-5b3f-4e6a-8d90-1f2e3a4b5c61");
		public static readonly Guid Property_CameraType = new Guid("c7a1e0d2-5b3f-4e6a-8d90-1f2e3a4b5c62");
		public static readonly Guid Property_DisplayOrientation = new Guid("c7a1e0d2-5b3f-4e6a-8d90-1f2e3a4b5c63");

		/// <summary>
		/// SerializeValue stores the clip under these keys. If a key changes, clips written earlier
		/// read that value back as empty, null or Disabled.
		/// </summary>
		private static readonly Guid Key_GID = new Guid("c7a1e0d2-5b3f-4e6a-8d90-1f2e3a4b5c70");
		private static readonly Guid Key_CryptType = new Guid("c7a1e0d2-5b3f-4e6a-8d90-1f2e3a4b5c71");
		private static readonly Guid Key_CryptKey = new Guid("c7a1e0d2-5b3f-4e6a-8d90-1f2e3a4b5c72");
		private static readonly Guid Key_CutIn = new Guid("c7a1e0d2-5b3f-4e6a-8d90-1f2e3a4b5c73");
		private static readonly Guid Key_CutOut = new Guid("c7a1e0d2-5b3f-4e6a-8d90-1f2e3a4b5c74");
		private static readonly Guid Key_MarkIn = new Guid("c7a1e0d2-5b3f-4e6a-8d90-1f2e3a4b5c75");
		private static readonly Guid Key_MarkOut = new Guid("c7a1e0d2-5b3f-4e6a-8d90-1f2e3a4b5c76");
		private static readonly Guid Key_Parts = new Guid("c7a1e0d2-5b3f-4e6a-8d90-1f2e3a4b5c77");

		/// <summary>
		/// Any object can be kept here. SerializeValue writes only the Guid values, and
		/// DeserializeValue reads back only the three Property_ keys.
		/// </summary>
		private readonly Dictionary<Guid, object> mProperties = new Dictionary<Guid, object>();

		public MediaClip()
		{
			// Every construction gets a fresh id. The (fileName, gid) constructor and
			// ForceOverwriteGID replace it afterwards.
			GID = Guid.NewGuid();
			Parts = new MediaClipPartCollection();
			// Disabled means no cut or mark range is set. ReadTimeCode gives the same value when a
			// key is absent.
			CutInTimeCode = CutOutTimeCode = TimeCode.Disabled;
			MarkInTimeCode = MarkOutTimeCode = TimeCode.Disabled;
			TimeSlices = new MediaTimeSliceCollection();
			Status = StatusType.Offline;
		}

		public MediaClip(string fileName) : this()
		{
			FileName = fileName;
		}

		public MediaClip(string fileName, Guid gid) : this(fileName)
		{
			GID = gid;
		}

		public Guid GID { get; private set; }

		/// <summary>
		/// The clip is among its bin's selected clips.
		/// </summary>
		public bool Selected { get; set; }

		public bool HasVideoStream
		{
			get { return VideoStreamInf != null; }
		}

		/// <summary>
		/// Gives the clip the id it had before (a clip read back from a project).
		/// </summary>
		public void ForceOverwriteGID(Guid gid)
		{
			GID = gid;
		}

		public MediaClipPartCollection Parts { get; private set; }

		/// <summary>
		/// The name lives on Parts.Main, so it follows whatever Parts holds.
		/// </summary>
		public string FileName
		{
			get { return Parts.Main.FileName; }
			set { Parts.Main.FileName = value; }
		}

		/// <summary>
		/// The name the clip's exports are named after.
		/// </summary>
		public string OutputFileName
		{
			get { return GetFullFileName(); }
		}

		public string GetFullFileName()
		{
			return Parts.Main.GetFullFileName();
		}

		public Guid CryptType { get; private set; }

		public string CryptKey { get; private set; }

		/// <summary>
		/// The type and key are always set together. A null key is not written by SerializeValue,
		/// so it reads back as null.
		/// </summary>
		public void SetCryptType(Guid cryptType, string cryptKey)
		{
			CryptType = cryptType;
			CryptKey = cryptKey;
		}

		public TimeCode CutInTimeCode { get; set; }

		public TimeCode CutOutTimeCode { get; set; }

		public TimeCode MarkInTimeCode { get; set; }

		public TimeCode MarkOutTimeCode { get; set; }

		public void SetCutInOut(TimeCode cutIn, TimeCode cutOut)
		{
			CutInTimeCode = cutIn;
			CutOutTimeCode = cutOut;
		}

		public void SetMarkInOut(TimeCode markIn, TimeCode markOut)
		{
			MarkInTimeCode = markIn;
			MarkOutTimeCode = markOut;
		}

		/// <summary>
		/// The offset is kept on the main part, so it travels with Parts and not with the
		/// properties.
		/// </summary>
		public TimeCode OffsetTimeCode
		{
			get { return Parts.Main.TimeCodeOffset; }
			set { Parts.Main.TimeCodeOffset = value; }
		}

		public StatusType Status { get; set; }

		public object Tag { get; set; }

		public MediaTimeSliceCollection TimeSlices { get; private set; }

		public Guid SelectedSlice { get; set; }

		public MediaFileInfo MediaFileInf { get; private set; }

		public VideoStreamInfo VideoStreamInf { get; private set; }

		public AudioStreamInfo AudioStreamInf { get; private set; }

		public void SetMediaInfos(MediaFileInfo mediaFileInf, VideoStreamInfo videoStreamInf, AudioStreamInfo audioStreamInf)
		{
			MediaFileInf = mediaFileInf;
			VideoStreamInf = videoStreamInf;
			AudioStreamInf = audioStreamInf;
		}

		public Dictionary<Guid, object> Properties
		{
			get { return mProperties; }
		}

		public bool TryGetProperty(Guid key, out object value)
		{
			return mProperties.TryGetValue(key, out value);
		}

		/// <summary>
		/// Copies the cut and mark ranges and the time-code offset onto target.
		/// </summary>
		public void CopyTimeValuesTo(MediaClip target)
		{
			target.SetCutInOut(CutInTimeCode, CutOutTimeCode);
			target.SetMarkInOut(MarkInTimeCode, MarkOutTimeCode);
			target.OffsetTimeCode = OffsetTimeCode;
		}

		public bool TryGetFramePacking(out Guid value)
		{
			return TryGetGuid(Property_FramePacking, out value);
		}

		public bool TryGetCameraType(out Guid value)
		{
			return TryGetGuid(Property_CameraType, out value);
		}

		public bool TryGetDisplayOrientation(out Guid value)
		{
			return TryGetGuid(Property_DisplayOrientation, out value);
		}

		private bool TryGetGuid(Guid key, out Guid value)
		{
			object v;
			// A value under the key that is not a Guid counts as not found, and value is then
			// Guid.Empty.
			bool found = mProperties.TryGetValue(key, out v) && v is Guid;
			value = found ? (Guid)v : Guid.Empty;
			return found;
		}

		public ValueItem[] PropertiesToArray()
		{
			List<ValueItem> items = new List<ValueItem>();
			foreach (KeyValuePair<Guid, object> p in mProperties)
				items.Add(new ValueItem(p.Key, p.Value));
			return items.ToArray();
		}

		/// <summary>
		/// Copies the clip's own properties, parts aside, onto target.
		/// </summary>
		public void CopyPropertiesTo(MediaClip target)
		{
			// Keys the source has overwrite the target's. The target's other keys stay.
			foreach (KeyValuePair<Guid, object> p in mProperties)
				target.mProperties[p.Key] = p.Value;
			// The offset is copied as well, so a transcode target made from a source keeps that
			// source's offset.
			target.OffsetTimeCode = OffsetTimeCode;
		}

		/// <summary>
		/// A copy of the clip; newGID gives the copy an id of its own.
		/// </summary>
		public MediaClip NewInstance(bool newGID)
		{
			// Clone keeps the same GID. Only newGID gives the copy an id of its own.
			MediaClip c = Clone();
			if (newGID)
				c.GID = Guid.NewGuid();
			return c;
		}

		public MediaClip Clone()
		{
			MediaClip c = new MediaClip();
			c.GID = GID;
			// Parts has to be replaced before CopyPropertiesTo, because that call writes the
			// offset into Parts.Main. Done in the other order, the offset would land on parts that
			// are then dropped.
			c.Parts = Parts.Clone();
			CopyPropertiesTo(c);
			c.SetCryptType(CryptType, CryptKey);
			c.SetCutInOut(CutInTimeCode, CutOutTimeCode);
			c.SetMarkInOut(MarkInTimeCode, MarkOutTimeCode);
			c.SetMediaInfos(MediaFileInf, VideoStreamInf, AudioStreamInf);
			// TimeSlices, SelectedSlice, Selected and Tag are not copied; they start fresh on the
			// copy.
			c.Status = Status;
			return c;
		}

		public void SerializeValue(ValueSet elements)
		{
			elements.SetGuid(Key_GID, GID);
			elements.SetGuid(Key_CryptType, CryptType);
			if (CryptKey != null)
				elements.SetString(Key_CryptKey, CryptKey);
			MedullaMedia.SetTimeCode(elements, Key_CutIn, CutInTimeCode);
			MedullaMedia.SetTimeCode(elements, Key_CutOut, CutOutTimeCode);
			MedullaMedia.SetTimeCode(elements, Key_MarkIn, MarkInTimeCode);
			MedullaMedia.SetTimeCode(elements, Key_MarkOut, MarkOutTimeCode);
			// Only Guid-valued properties are written. Other values are lost on a round trip.
			foreach (KeyValuePair<Guid, object> p in mProperties)
				if (p.Value is Guid)
					elements.SetGuid(p.Key, (Guid)p.Value);
			// The nested set is stored under Key_Parts before the using block releases this
			// wrapper.
			using (ValueSetObject parts = new ValueSetObject())
			{
				parts.Create();
				Parts.SerializeValue(parts);
				elements.SetValueSet(Key_Parts, parts);
			}
		}

		public void DeserializeValue(ValueSet elements)
		{
			GID = elements.GetGuid(Key_GID);
			// A missing key gives Guid.Empty and a null key.
			SetCryptType(elements.GetGuid(Key_CryptType), elements.GetString(Key_CryptKey));
			CutInTimeCode = ReadTimeCode(elements, Key_CutIn);
			CutOutTimeCode = ReadTimeCode(elements, Key_CutOut);
			MarkInTimeCode = ReadTimeCode(elements, Key_MarkIn);
			MarkOutTimeCode = ReadTimeCode(elements, Key_MarkOut);
			// Only these three keys are read back. Any other Guid property that SerializeValue
			// wrote stays unread.
			foreach (Guid key in new Guid[] { Property_FramePacking, Property_CameraType, Property_DisplayOrientation })
				if (elements.ContainsGuid(key))
					mProperties[key] = elements.GetGuid(key);
			// If Key_Parts is missing, Parts keeps what it held before.
			using (ValueSet parts = elements.GetValueSet(Key_Parts))
				if (parts != null)
					Parts.DeserializeValue(parts);
		}

		private static TimeCode ReadTimeCode(ValueSet elements, Guid key)
		{
			return MedullaMedia.ContainsTimeCode(elements, key) ? MedullaMedia.GetTimeCode(elements, key) : TimeCode.Disabled;
		}

		public override string ToString()
		{
			return FileName;
		}
	}
}
