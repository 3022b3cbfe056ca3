/*
 * Supplies the constants and nested helper types for the partial MainForm. Fixed Guids name a
 * workspace, display toggles, tool windows and a list view. TextLocalizer serves Guid-keyed
 * strings through ITextLocalizerClr. Small data holders and private enums carry project export
 * details, effect parameter names and UI modes.
 */
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using System;
using System.Collections.Generic;

namespace AppStudio
{
	/// <summary>
	/// Main user interface form.
	/// </summary>
	public partial class MainForm : ComponentFactory.Krypton.Toolkit.KryptonForm, IAppKeyCodeHandler
	{
		#region -  Public section  -

		#region Constants

		/// <summary>
		/// Each Guid is fixed at compile time, so it keeps the same value across runs; keep every
		/// value unique within this set.
		/// </summary>
		static readonly Guid WorkspaceID_DataFinder = new Guid( "{0B6BBAB7-74A7-46d1-AA5E-A086850F397C}" );

		static readonly Guid ID_ShowKeyframes = new Guid( "{D0FB2767-3D9C-4ec5-8EDE-9810EADE7A78}" );
		static readonly Guid ID_ShowCompactTracks = new Guid( "{EF588143-1862-4f0a-9DF3-104BC173C90C}" );
		static readonly Guid ID_AlwaysShowGadget = new Guid( "{90345BAF-178A-4aa1-A1A4-154114617378}" );
		static readonly Guid ID_ShowSolidGadget = new Guid( "{3ADBEEDA-E1AE-4809-A064-6D0F86AFBC98}" );
		static readonly Guid ID_OnlySelectedLayerVisible = new Guid( "{F8175687-6198-498a-8A36-8FB8FA96A339}" );

		static readonly Guid ID_ShowFxParameterID = new Guid( "{7A99F48D-255E-4dc0-81BE-FE6D70C93028}" );

		static readonly Guid ToolWindowID_EffectKeyframes = new Guid( "D1E1E847-2F52-4851-A399-A8F07AC89E28" );

		static readonly Guid ToolWindowID_FrameView = new Guid( "37283B80-72F6-4491-AE4C-23895695EF01" );

		static readonly Guid ToolWindowID_AILayers = new Guid( "7DDA0950-4679-4716-8888-C8951A7DB420" );

		static readonly Guid WindowID_SourceMediaBinListView = new Guid( "7151268D-9DF1-426f-8048-5CF86ED4685F" );

		private class TextLocalizer :
				ITextLocalizerClr
		{
			#region -  ITextLocalizerClr  -
			/// <summary>
			/// Copies the keys into a new array on each call, so callers can change the result
			/// without touching the dictionary; order follows the dictionary's enumeration.
			/// </summary>
			public Guid[] IDs
			{
				get
				{
					var t = new Guid[Text.Keys.Count];
					Text.Keys.CopyTo( t, 0 );

					return t;
				}
			}

			public bool Contains( Guid id )
			{
				return Text.ContainsKey( id );
			}

			/// <summary>
			/// Indexes directly, so an unknown id throws KeyNotFoundException; call Contains first
			/// when the id may be absent.
			/// </summary>
			public string GetText( Guid id )
			{
				return Text[id];
			}
			#endregion -  ITextLocalizerClr  -

			/// <summary>
			/// Public field, so entries can also be added or removed directly, bypassing Add.
			/// </summary>
			public Dictionary<Guid, string> Text = new Dictionary<Guid, string>();

			/// <summary>
			/// new Guid(string) accepts forms with or without braces, such as "{0B6B...}" or
			/// "D1E1...". A malformed string throws FormatException, and a duplicate id makes
			/// Dictionary.Add throw ArgumentException.
			/// </summary>
			internal void Add( string id, string text )
			{
				Text.Add( new Guid( id ), text );
			}
		} // TextLocalizer

		/// <summary>
		/// Adds the master and slave project file names and a team project path to the inherited
		/// export settings; nothing here validates them.
		/// </summary>
		public class CreateTeamProjectInfo :
			 ExportMediaClipCollectionInfo
		{
			public string MasterProjectFileName;
			public string SlaveProjectFileName;
			public string TeamProjectPath;
		} // CreateTeamProjectInfo

		#endregion Constants

		#endregion -  Public section  -


		#region -  Private section  -

		class FxParamIDDsc
		{
			public Guid ID;
			public String Name;
		}

		#region -  AppPropID  -
		/// <summary>
		/// Members take implicit values 0, 1 and 2, so Default is also the zero value of an
		/// uninitialised field.
		/// </summary>
		enum AppPropID
		{
			Default,
			Layer,
			Device
		}
		#endregion -  AppPropID  -


		#region -  ModesEnum  -
		public enum ModesEnum
		{
			None, Mosaic, Inpainter
		}
		#endregion -  ModesEnum  -


		#region -  OverlayControlType -
		enum OverlayControlType
		{
			None,
			NoMedia,
			NoLayer
		}
		#endregion -  OverlayControlType -


		#region -  UseTipID  -
		enum UseTipID
		{
			None,
			TrackingNavigation,
		}
		#endregion -  UseTipID  -


		#endregion -  Private section  -

	} // class MainForm
} // namespace AppStudio
