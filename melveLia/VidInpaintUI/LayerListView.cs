using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.VidInpaintServive;

namespace melveLia.VidInpaintUI
{
	/// <summary>
	/// The layers of the clip shown as a list: number, kind, range and states. Selecting rows
	/// selects the layers in the inpainting service.
	/// </summary>
	public class LayerListView : UserControl, System.ComponentModel.ISupportInitialize
	{
		public void BeginInit() { }

		public void EndInit() { }

		private readonly ListView listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
		private VidInpaintMediaServiceComponent mService;
		/// <summary>
		/// Above zero while the rows are rebuilt or their selection is handed to the service. It is
		/// a counter, not a flag, so guards that nest unwind correctly.
		/// </summary>
		private int Filling;

		public LayerListView()
		{
			listView.Columns.Add("#", 40);
			listView.Columns.Add("Layer", 100);
			listView.Columns.Add("Start", 90);
			listView.Columns.Add("Duration", 90);
			listView.Columns.Add("State", 120);
			Controls.Add(listView);
			listView.SelectedIndexChanged += ListView_SelectedIndexChanged;
		}

		[Browsable(false)]
		public ListView ListView
		{
			get { return listView; }
		}

		[Category("Linking"), DefaultValue(null)]
		public VidInpaintMediaServiceComponent VidInpaintMediaService
		{
			get { return mService; }
			set
			{
				if (mService == value)
					return;
				if (mService != null)
					mService.LayerModified -= Service_Changed;
				mService = value;
				if (mService != null)
					mService.LayerModified += Service_Changed;
				Fill();
			}
		}

		private void Service_Changed(object sender, EventArgs e)
		{
			if (Filling == 0)   // not the rows' own selection handed on
				Fill();
		}

		private void Fill()
		{
			Filling++;
			listView.BeginUpdate();
			try
			{
				listView.Items.Clear();
				// Returning here still runs the finally block, so EndUpdate and the counter are
				// always restored. With no service the list stays empty.
				if (mService == null)
					return;
				int n = 0;
				foreach (var layer in mService.GetLayerTracks())
				{
					// A group shows as a group whatever AddMode says.
					string kind = layer.IsGroup ? "Group" : layer.AddMode ? "Effect" : "Protected";
					var states = new List<string>();
					if (!layer.Enabled) states.Add("disabled");
					if (layer.Locked) states.Add("locked");
					if (layer.IsMember) states.Add("member");
					var item = new ListViewItem(new[] { (++n).ToString(), kind, layer.Start.ToString("0.00"), layer.Duration.ToString("0.00"), string.Join(", ", states) });
					// The selection handler casts this back to Guid, so every row must carry its
					// layer id.
					item.Tag = layer.LayerID;
					// Setting Selected raises SelectedIndexChanged, and Filling keeps that from
					// being sent back to the service.
					item.Selected = layer.Selected;
					listView.Items.Add(item);
				}
			}
			finally
			{
				listView.EndUpdate();
				Filling--;
			}
		}

		private void ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Filling > 0 || mService == null)
				return;
			var select = new List<Guid>();
			var unselect = new List<Guid>();
			// Every row is sent, selected or not, so the service receives the complete selection
			// in one call.
			foreach (ListViewItem item in listView.Items)
				(item.Selected ? select : unselect).Add((Guid)item.Tag);
			Filling++;
			try
			{
				mService.SelectOnlyLayers(select.ToArray(), unselect.ToArray());
			}
			finally
			{
				Filling--;
			}
		}
	}
}
