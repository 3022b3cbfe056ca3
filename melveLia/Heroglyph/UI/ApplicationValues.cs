using System;
using System.IO;
using System.Xml;
using melveLiaIntuiUiV1;

namespace melveLia.Heroglyph.UI
{
	/// <summary>
	/// The engine's application values at start, its template data (the wizards' collections):
	/// read from the plain data file shipped with the program, ApplicationValues.xml, into the
	/// window manager's application values, each under the key its element names. An element
	/// holding elements is a directory, an "item" element one of its unnamed entries, and the text
	/// of any other element a value. The engine's list of the installed fonts comes with them.
	/// </summary>
	public static class ApplicationValues
	{
		const string ResourceName = "melveLia.Heroglyph.UI.ApplicationValues.xml";

		internal static void Load(WindowManager wm)
		{
			XmlDocument document = new XmlDocument();
			using (Stream stream = typeof(ApplicationValues).Assembly.GetManifestResourceStream(ResourceName))
				document.Load(stream);
			foreach (XmlNode node in document.DocumentElement.ChildNodes)
			{
				if (node.NodeType != XmlNodeType.Element)
					continue;
				IGenomeValue value = wm.MakeValue();
				Read((XmlElement)node, value);
				wm.ValuesApplication.Store((EnumValues)Enum.Parse(typeof(EnumValues), node.Name), value);
			}
		}

		static void Read(XmlElement element, IGenomeValue into)
		{
			foreach (XmlNode node in element.ChildNodes)
			{
				if (node.NodeType != XmlNodeType.Element)
					continue;
				bool entry = node.Name == "item";
				string name = entry ? "." : node.Name;
				if (((XmlElement)node).SelectSingleNode("*") == null)
				{
					into.SetString(name, node.InnerText);
					continue;
				}
				into.MakeDir(name);
				using (IGenomeValue dir = into.GetValue(entry ? ">#" : name))
					Read((XmlElement)node, dir);
			}
		}
	}
}
