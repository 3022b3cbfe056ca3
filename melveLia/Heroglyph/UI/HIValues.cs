/*
 * Wraps IGenomeValue records exchanged with the WindowManager into typed views: play status,
 * project status, zoom, time cursor and time locator. Current wraps the manager's entry in Values
 * for the matching EnumValues key. The writable views also offer Empty, which takes a fresh value
 * from MakeValue, and SendAndDispose, which hands that value to the manager under the same key.
 * Each property reads or writes one named key, and flags are stored as Int32.
 */
using System;

namespace melveLia.Heroglyph.UI
{
	public class PlayStatus
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public PlayStatus(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		public static PlayStatus Current(WindowManager wm)
		{
			return new PlayStatus(wm.Values[EnumValues.PlayStatus]);
		}

		public bool Playing	{
			get { 
				// Any nonzero value counts as true, and the same rule holds for AtFirst, AtLast,
				// Forward and Backward.
				return GenomeValue.ReadInt32("Play") != 0; 
			}
		}

		public bool AtFirst	{
			get { 
				return GenomeValue.ReadInt32("AtFirst") != 0; 
			}
		}

		public bool AtLast {
			get { 
				return GenomeValue.ReadInt32("AtLast") != 0; 
			}
		}

		public bool Forward	{
			get { 
				return GenomeValue.ReadInt32("Forward") != 0; 
			}
		}

		public bool Backward {
			get { 
				return GenomeValue.ReadInt32("Backward") != 0; 
			}
		}
	}

	public class ProjectStatus
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public ProjectStatus(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		public static ProjectStatus Current(WindowManager wm)
		{
			return new ProjectStatus(wm.Values[EnumValues.ProjectStatus]);
		}

		/// <summary>
		/// Unlike Current, this flushes the ProjectStatus entry in Values before reading it.
		/// </summary>
		public static ProjectStatus CurrentNoCached(WindowManager wm)
		{
			wm.Values.Flush(EnumValues.ProjectStatus);
			return new ProjectStatus(wm.Values[EnumValues.ProjectStatus]);
		}

		public bool CmdOpenProjectEnabled {
			get{
				// These command and state flags need a value above zero, so a negative value reads
				// as false. Plugin instead tests for nonzero.
				return GenomeValue.ReadInt32("OpenProject") > 0;
			}
		}

		public bool CmdSaveProjectEnabled {
			get{
				return GenomeValue.ReadInt32("SaveProject") > 0;
			}
		}

		public bool CmdSaveAsProjectEnabled {
			get{
				return GenomeValue.ReadInt32("SaveAsProject") > 0;
			}
		}


		public bool Modified { 
			get { 
				return GenomeValue.ReadInt32("Modified") > 0; 
			} 
		}

		public bool Created { 
			get { 
				return GenomeValue.ReadInt32("Created") > 0; 
			} 
		}

		public String Filename { 
			get { 
				return GenomeValue.ReadString("Filename"); 
			} 
		}

		public bool Plugin { 
			get { 
				return GenomeValue.ReadInt32("Plugin") != 0; 
			} 
		}

	}


	public class RgvsZoomInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public RgvsZoomInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		public static RgvsZoomInfo Current(WindowManager wm)
		{
			return new RgvsZoomInfo(wm.Values[EnumValues.RgvsZoomInfo]);
		}

		public static RgvsZoomInfo Empty(WindowManager wm)
		{
			return new RgvsZoomInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			// The manager receives the value and the wrapper drops its reference, so any property
			// used afterwards fails on a null GenomeValue. TimeCursor and TimeLocator behave the
			// same way.
			wm.SendAndDisposeValue(EnumValues.RgvsZoomInfo,this.GenomeValue);
			this.GenomeValue = null;
		}

		public float Zoom {
			get {
				// Stored values at or below 0.01 read as 1.0; for example, 0 gives 1.0 while 0.5
				// stays 0.5.
				float ret = (float)GenomeValue.ReadFloat("Zoom");
				if (ret <= 0.01f) {
					ret = 1.0f;
				}
				return ret;
			}
			set {

				GenomeValue.SetFloat("Zoom", value);
			}
		}
	}

	public class TimeCursor
	{
		/// <summary>
		/// Sent through Duty by name, such as "ToPieceIfStoped", not by number.
		/// </summary>
		public enum EnumDuty {
			Playback=0,
			ToPieceIfStoped=1,
		}

		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public TimeCursor(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		public static TimeCursor Current(WindowManager wm)
		{
			return new TimeCursor(wm.Values[EnumValues.TimeCursor]);
		}

		public static TimeCursor Empty(WindowManager wm)
		{
			return new TimeCursor(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.TimeCursor,this.GenomeValue);
			this.GenomeValue = null;
		}

		public float Time {
			get {
				return (float)GenomeValue.ReadFloat("Time");
			}
			set {
				GenomeValue.SetFloat("Time", value);
			}
		}

		/// <summary>
		/// Write-only: the enum's name string is stored under "Duty".
		/// </summary>
		public EnumDuty Duty
		{
			set {
				GenomeValue.SetString( "Duty", value.ToString() );
			}
		}

		/// <summary>
		/// Write-only: stored under "undo" as 1 for true and 0 for false.
		/// </summary>
		public bool UndoAble
		{
			set {
				GenomeValue.SetInt32( "undo", value ? 1 : 0 );
			}
		}

	}



	public class TimeLocator
	{
		public enum EnumDuty {
			FX=0,
			Piece=1,
			InnerPiece=2,
		}

		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public TimeLocator(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		public static TimeLocator Current(WindowManager wm)
		{
			return new TimeLocator(wm.Values[EnumValues.TimeLocator]);
		}

		public static TimeLocator Empty(WindowManager wm)
		{
			return new TimeLocator(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.TimeLocator, GenomeValue);
			GenomeValue = null;
		}

		public float StartTime {
			get {
				return (float)GenomeValue.ReadFloat("StartTime");
			}
			set {
				GenomeValue.SetFloat("StartTime", value);
			}
		}

		public float DurationTime {
			get {
				return (float)GenomeValue.ReadFloat("DurationTime");
			}
			set {
				GenomeValue.SetFloat("DurationTime", value);
			}
		}

		public EnumDuty Duty
		{
			set {
				GenomeValue.SetString( "Duty", value.ToString() );
			}
		}

		public bool UndoAble
		{
			set {
				GenomeValue.SetInt32( "undo", value ? 1 : 0 );
			}
		}
	}
}
