/*
 * Owns the mask layer collection and raises LayersChanged when that collection is replaced or
 * reports Modifiled. These automatic notifications are suppressed between BeginInit and EndInit,
 * in design mode, and while DisableNotifyCount is nonzero. OnLayersChanged itself raises the event
 * without any checks, and editors call it after finishing a stroke. Loading XML goes through the
 * Layers setter, so listeners are notified.
 */
using System;
using System.ComponentModel;

namespace melveLia.SDK.VidInpaintClr.Mask {
	public class VidInpaintMaskServiceComponent : Component, ISupportInitialize {
		private System.ComponentModel.IContainer components;

		int DisableNotifyCount = 0;

		#region Initialize

		public VidInpaintMaskServiceComponent() {
			InitializeComponent();
			PrvInit();
		}
		public VidInpaintMaskServiceComponent(IContainer container) {
			container.Add(this);
			InitializeComponent();
			PrvInit();
		}
		void PrvInit() {
			// Both constructors create the initial layer collection.
			Layers = new VidInpaintMaskLayers();
		}
		void PrvDispose() {
			// Removes every subscriber, so the event reaches no one after disposal.
			LayersChanged = null;
		}
		public void BeginInit() {
			Initialized = false;
		}
		public void EndInit() {
			Initialized = true;
		}
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
				PrvDispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}

		#endregion
		#region LayersChanged

		[
			Description("Anzahl bzw. Anordnung der Layers wurde verändert"),
		]
		public event System.EventHandler LayersChanged;

		public void OnLayersChanged(EventArgs e) {
			if(LayersChanged != null) LayersChanged(this,e);
		}

		#endregion
		#region Layers

		bool Initialized = true;
		VidInpaintMaskLayers mLayers = null;

		[
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		]
		public VidInpaintMaskLayers Layers { 
			get { return mLayers; }
			set { 
				if(mLayers != value) {
					// The Modifiled handler moves with the collection, so changes to a replaced
					// collection are no longer passed on.
					if(mLayers != null) mLayers.Modifiled -= mLayers_Modifiled;
					mLayers = value;
					if(mLayers != null) mLayers.Modifiled += mLayers_Modifiled;
					if(Initialized && DisableNotifyCount == 0 && !DesignMode) OnLayersChanged(EventArgs.Empty);
				}
			}
		}
		private void mLayers_Modifiled(object sender,EventArgs e) {
			if(Initialized && DisableNotifyCount == 0 && !DesignMode) OnLayersChanged(EventArgs.Empty);
		}

		#endregion
		#region Load / Save

		public void XmlSaveLayers(string fileName) {
			Layers.SaveXmlFile(fileName);
		}
		public void XmlLoadLayers(string fileName) {
			VidInpaintMaskLayers layers = VidInpaintMaskLayers.LoadFromFile(fileName);
			// If reading or deserializing throws, Layers is left unchanged.
			Layers = layers;
		}

		#endregion
	}
}
