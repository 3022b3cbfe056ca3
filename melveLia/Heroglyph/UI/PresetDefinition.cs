/*
 * Reads preset definitions from a genome value tree arranged as groups, then items, then presets.
 * A callback runs once for every preset found. A second overload finds the root node for an
 * EnumValues key in the window manager's application values and sends any error to
 * WindowManager.HandleError.
 */
using System;

namespace melveLia.Heroglyph.UI
{
	public static class PresetDefinition
	{
		public delegate void Preset( Data value );

		/// <summary>
		/// Data holds the three cursor objects themselves, not copies. They point at the current
		/// preset only while the handler runs, because Next moves them on and the using blocks
		/// dispose them afterwards.
		/// </summary>
		public class Data
		{
			private melveLiaIntuiUiV1.IGenomeValue mPreset;
			private melveLiaIntuiUiV1.IGenomeValue mItem;
			private melveLiaIntuiUiV1.IGenomeValue mGroup;

			public Data( melveLiaIntuiUiV1.IGenomeValue group, melveLiaIntuiUiV1.IGenomeValue item, melveLiaIntuiUiV1.IGenomeValue preset )
			{
				mGroup = group;
				mItem = item;
				mPreset = preset;
			}

			public melveLiaIntuiUiV1.IGenomeValue Group
			{
				get { return mGroup; }
			}

			public melveLiaIntuiUiV1.IGenomeValue Item
			{
				get { return mItem; }
			}

			public melveLiaIntuiUiV1.IGenomeValue Preset
			{
				get { return mPreset; }
			}
		}
		
		public static void Read( melveLiaIntuiUiV1.IGenomeValue root, PresetDefinition.Preset presetHandler )
		{
			if( root != null )
			{
				using( melveLiaIntuiUiV1.IGenomeValue groups = root.GetValue( "groups" ) )
				{
					// A null result, or a Begin that returns false, skips that level, so empty
					// groups or items produce no calls. A null root produces none at all.
					if( groups != null && groups.Begin() )
						do
						{
							using( melveLiaIntuiUiV1.IGenomeValue items = groups.GetValue( "items" ) )
							{
								if( items != null && items.Begin() )
									do
									{
										using( melveLiaIntuiUiV1.IGenomeValue presets = items.GetValue( "presets" ) )
										{
											if( presets != null && presets.Begin() )
												do
												{
													presetHandler( new Data( groups, items, presets ) );
												}
												while( presets.Next() );
										}
									}
									while( items.Next() );
							}
						}
						while( groups.Next() );
				}
			}
		}
		
		public static bool Read( WindowManager wm, EnumValues presetValue, Preset presetHandler )
		{
			// The method returns true only when the node exists and the whole walk finishes. A
			// missing node, or an exception thrown by the lookup, the walk or the handler, makes
			// it return false.
			bool isRead = false;
			
			try
			{
				melveLiaIntuiUiV1.IGenomeValue presetNode = wm.ValuesApplication[presetValue];
				if( presetNode != null )
				{
					Read( presetNode, presetHandler );
					isRead = true;
				}
			}
			catch( Exception e )
			{
				WindowManager.HandleError( e );
			}

			return isRead;
		}
	}
}
