/*
 * Holds a production's definition collections: project presets, behaviors, result products and
 * stocks. It raises DefinitionsChanged after reloading definitions. ReadDefinitionsFrom empties
 * the preset and behavior collections, then reads behaviors first and project presets second,
 * giving the presets the loaded behaviors. It disposes the sub-values it fetched. Disposing the
 * component runs a Disposed handler that drops all DefinitionsChanged subscribers and disposes all
 * four collections.
 */
using System;
using System.Collections.Generic;
using melveLiaIntuiUiV1;

namespace melveLia.Heroglyph.UI.Productions
{
	public class Production : System.ComponentModel.Component
	{
		private System.EventHandler DefinitionsChangedEvent;
		private System.ComponentModel.IContainer components;

		private Productions.PresetProjectCollection mProjectPresets = new Productions.PresetProjectCollection();
		private Productions.ResultProjectCollection mResultProducts = new Productions.ResultProjectCollection();
		private Productions.BehaviorCollection mBehaviors = new Productions.BehaviorCollection();
		private StockCollection mStocks = new StockCollection();

		public Production()
		{
			InitializeComponent();
			Init();
		}

		public Production(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			
			InitializeComponent();
			Init();
		}

		private void Init()
		{
			// Component.Dispose raises Disposed, so the collections are released through this
			// handler rather than in the Dispose override.
			Disposed += new EventHandler(Production_Disposed);
		}

		void Production_Disposed(object sender, EventArgs e)
		{
			Disposed -= new EventHandler(Production_Disposed);
			DefinitionsChangedEvent = null;

			ProjectPresets.Dispose();
			Behaviors.Dispose();
			ResultProducts.Dispose();
			Stocks.Dispose();
		}

		public event System.EventHandler DefinitionsChanged
		{
			// Synchronized accessors lock the instance, so concurrent subscribe or unsubscribe
			// calls cannot lose a delegate while combining.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
                DefinitionsChangedEvent = (EventHandler)System.Delegate.Combine(DefinitionsChangedEvent, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
                DefinitionsChangedEvent = (EventHandler)System.Delegate.Remove(DefinitionsChangedEvent, value);
			}
		}

		public virtual void OnDefinitionsChanged(System.EventArgs e)
		{
			if (DefinitionsChangedEvent != null)
				DefinitionsChangedEvent(this, e);
		}

		public Productions.PresetProjectCollection ProjectPresets
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mProjectPresets; }
		}

		public Productions.BehaviorCollection Behaviors
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mBehaviors; }
		}

		public Productions.ResultProjectCollection ResultProducts
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mResultProducts; }
		}

		public StockCollection Stocks
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mStocks; }
		}
        
		public void ReadDefinitionsFrom(IGenomeValue value)
		{
			// Only presets and behaviors are replaced; result products and stocks are kept. A null
			// value therefore leaves both collections empty and still raises DefinitionsChanged.
			ProjectPresets.ClearDispose();
			Behaviors.ClearDispose();

			if (value != null)
			{
				IGenomeValue projects = null;
				IGenomeValue behaviors = null;
				try
				{
					// Behaviors must be loaded before projects, because ProjectPresets.ReadFrom
					// receives the Behaviors collection.
					if (value.IsDir("behaviors"))
					{
						behaviors = value.GetValue("behaviors");
						if (behaviors != null)
						{
							Behaviors.ReadFrom(behaviors, null);
						}
					}
					if (value.IsDir("projects"))
					{
						projects = value.GetValue("projects");
						if (projects != null)
						{
							ProjectPresets.ReadFrom(projects, Behaviors);
						}
					}
					
				}
				finally
				{
					// The fetched sub-values are disposed even when reading throws. In that case
					// OnDefinitionsChanged is not reached.
					if (projects != null)
						projects.Dispose();
					if (behaviors != null)
						behaviors.Dispose();
				}
			}

			OnDefinitionsChanged(EventArgs.Empty);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
