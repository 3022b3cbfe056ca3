// Stand-in for DirectShowLib's Windows Media helpers (DirectShowLib.WmStub01) and the ASF
// writer's configuration: a profile is kept as the XML it was loaded from, and the writer
// keeps the profile it is configured with. The advanced writer and header interfaces do not
// exist here, so asking for them fails as on a system without them.
using System;

namespace DirectShowLib
{
    public interface IConfigAsfWriter2
    {
        int ConfigureFilterUsingProfile(WmStub01.IWMProfile pProfile);
        int SetIndexMode(bool bIndexFile);
    }

    public interface IAMWMBufferPass
    {
        int SetNotify(IAMWMBufferPassCallback pCallback);
    }

    public interface IAMWMBufferPassCallback
    {
    }

    public partial class WMAsfWriter : IConfigAsfWriter2
    {
        internal WmStub01.IWMProfile Profile { get; set; }
        internal bool IndexFile { get; set; } = true;

        public int ConfigureFilterUsingProfile(WmStub01.IWMProfile pProfile) { Profile = pProfile; return 0; }
        public int SetIndexMode(bool bIndexFile) { IndexFile = bIndexFile; return 0; }
    }
}

namespace DirectShowLib.WmStub01
{
    public interface IWMProfile
    {
        int GetStream(int dwStreamIndex, out IWMStreamConfig ppConfig);
    }

    public interface IWMStreamConfig
    {
    }

    public interface IWMStreamConfig2 : IWMStreamConfig
    {
        int AddDataUnitExtension(Guid guidExtensionSystemID, short cbExtensionDataSize, byte[] pbExtensionSystemInfo, int cbExtensionSystemInfo);
    }

    public interface IWMProfileManager
    {
        int LoadProfileByData(string pwszProfile, out IWMProfile ppProfile);
    }

    public interface IWMProfileManager2 : IWMProfileManager
    {
    }

    public interface IWMWriterAdvanced2
    {
        int SetInputSetting(int dwInputNum, string pszName, int type, byte[] pValue, short cbLength);
    }

    public interface IWMHeaderInfo3
    {
        int SetAttribute(short wStreamNum, string pszName, int type, byte[] pValue, short cbLength);
    }

    /// <summary>A profile loaded from XML: the streams are the XML's streamconfig elements.</summary>
    internal class StandInProfile : StandInObject, IWMProfile, IWMProfileManager2
    {
        static StandInProfile() { ComStandInFactory.Register(); }

        internal string Xml { get; set; }

        public int LoadProfileByData(string pwszProfile, out IWMProfile ppProfile)
        {
            ppProfile = null;
            // Any well-formed XML is accepted as a profile here, while the Windows Media profile
            // manager also rejects XML that is not a valid profile.
            try { System.Xml.Linq.XDocument.Parse(pwszProfile); }
            catch (System.Xml.XmlException) { return unchecked((int)0xC00D0BC4); }
            ppProfile = new StandInProfile { Xml = pwszProfile };
            return 0;
        }


        public int GetStream(int dwStreamIndex, out IWMStreamConfig ppConfig)
        {
            int count = Xml == null ? 0 : System.Linq.Enumerable.Count(System.Xml.Linq.XDocument.Parse(Xml).Descendants("streamconfig"));
            ppConfig = dwStreamIndex < count ? new StandInStreamConfig((short)(dwStreamIndex + 1)) : null;
            return ppConfig == null ? DsResults.E_INVALIDARG : 0;
        }
    }

    internal class StandInStreamConfig : StandInObject, IWMStreamConfig2
    {
        static StandInStreamConfig() { ComStandInFactory.Register(); }

        private readonly short number;
        internal System.Collections.Generic.List<Guid> Extensions { get; } = new System.Collections.Generic.List<Guid>();

        internal StandInStreamConfig(short number) { this.number = number; }


        public int AddDataUnitExtension(Guid guidExtensionSystemID, short cbExtensionDataSize, byte[] pbExtensionSystemInfo, int cbExtensionSystemInfo)
        {
            // Only the GUID is kept: the size and system info arguments are ignored in this stub,
            // whereas the real stream config stores them with the extension.
            Extensions.Add(guidExtensionSystemID);
            return 0;
        }
    }

    /// <summary>Wraps a loaded profile.</summary>
    public class Profile
    {
        private readonly IWMProfile profile;

        public Profile(IWMProfile profile) { this.profile = profile; }

        public IWMProfile WMProfile { get { return profile; } }

        public int GetStreamConfig(int index, out IWMStreamConfig config) { return profile.GetStream(index, out config); }
    }

    public static class WM
    {
        public static readonly Guid WM_SampleExtensionGUID_ContentType = GuidOf.Name("WM.SampleExtension.ContentType");
        public static readonly Guid WM_SampleExtensionGUID_PixelAspectRatio = GuidOf.Name("WM.SampleExtension.PixelAspectRatio");

        public static IWMProfileManager ProfileManager { get { return new StandInProfile(); } }

        public static IWMProfileManager2 SystemProfiles { get { return new StandInProfile(); } }

        public static int GetIWMWriterAdvanced2(object writer, out IWMWriterAdvanced2 advanced)
        {
            advanced = writer as IWMWriterAdvanced2;
            return advanced == null ? DsResults.E_NoInterface : 0;
        }

        public static int GetIWMHeaderInfo3(object writer, out IWMHeaderInfo3 header)
        {
            header = writer as IWMHeaderInfo3;
            return header == null ? DsResults.E_NoInterface : 0;
        }

        public static int SetInputSettingDWord(IWMWriterAdvanced2 writer, int input, string name, int value)
        {
            return writer.SetInputSetting(input, name, 0, BitConverter.GetBytes(value), 4);
        }

        public static int SetInputSettingBool(IWMWriterAdvanced2 writer, int input, string name, bool value)
        {
            return writer.SetInputSetting(input, name, 2, BitConverter.GetBytes(value ? 1 : 0), 4);
        }

        public static int SetInputSettingDWord(IWMHeaderInfo3 header, ushort stream, string name, ushort language, int value, out int index)
        {
            index = 0;
            return header.SetAttribute((short)stream, name, 0, BitConverter.GetBytes(value), 4);
        }
    }
}
