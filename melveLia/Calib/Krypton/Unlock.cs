using System.IO;
using System.Xml.Serialization;

namespace melveLia.Calib.Krypton
{
    /// <summary>
    /// The purchase texts of the unlock dialog, read from an XML file beside the program; texts
    /// the file leaves out are filled with the standard ones.
    /// </summary>
    public class Unlock
    {
        public string PurchaseTitle;
        public string PurchaseInfoText;
        public string PurchaseLinkText;
        public string PurchaseLink;

        public static Unlock LoadFromFile(string fileName)
        {
            using (StreamReader reader = new StreamReader(fileName))
            {
                return (Unlock)new XmlSerializer(typeof(Unlock)).Deserialize(reader);
            }
        }

        public void AutoComplete()
        {
            if (string.IsNullOrEmpty(PurchaseTitle))
                PurchaseTitle = Localize.Txt_Title_PurchaseFullVersion_2343FD030C87485CB8E23D3C5EF03CD3;
            if (string.IsNullOrEmpty(PurchaseInfoText))
                PurchaseInfoText = Localize.Txt_Info_ActivationUnlocksDemo_2B30D7B2A18D434CBFE70750B3A5A68F;
            if (string.IsNullOrEmpty(PurchaseLinkText))
                PurchaseLinkText = Localize.Txt_Button_ClickEnterShop_B5D75A34529E47648D51453DE2D23DCA;
            if (string.IsNullOrEmpty(PurchaseLink))
                PurchaseLink = "http://www.vendor.example";
        }
    }
}
