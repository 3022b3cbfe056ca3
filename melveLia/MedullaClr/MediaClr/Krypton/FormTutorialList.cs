using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// The list of the program's tutorials; a double click opens one. With LoadConfig the list is
	/// read from tutorials.xml beside the program (entries &lt;Tutorial Title=".." Link=".."/&gt;);
	/// the maker's list is not shipped, so without that file the list is empty.
	/// </summary>
	public class FormTutorialList : Form
	{
		private readonly ListView listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

		public FormTutorialList()
		{
			Text = "Tutorials";
			listView.Columns.Add("Tutorial", 360);
			Controls.Add(listView);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			Width = 420;
			Height = 320;
			listView.ItemActivate += ListView_ItemActivate;
			if (LoadConfig)
				ReadConfig(ConfigFileName);
		}

		/// <summary>Whether a new list reads the tutorials from the config file.</summary>
		public static bool LoadConfig { get; set; }

		public static string ConfigFileName
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tutorials.xml"); }
		}

		private void ReadConfig(string fileName)
		{
			if (!File.Exists(fileName))
				return;
			var doc = new XmlDocument();
			doc.Load(fileName);
			foreach (XmlElement e in doc.GetElementsByTagName("Tutorial"))
				listView.Items.Add(new ListViewItem(e.GetAttribute("Title")) { Tag = e.GetAttribute("Link") });
		}

		private void ListView_ItemActivate(object sender, EventArgs e)
		{
			foreach (ListViewItem item in listView.SelectedItems)
				if (!string.IsNullOrEmpty(item.Tag as string))
					Process.Start((string)item.Tag);
		}
	}
}
