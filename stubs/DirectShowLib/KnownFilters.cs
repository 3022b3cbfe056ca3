// Stand-in for DirectShowLib: the filter classes that the project creates by name. The system
// ones are the stand-in graph's filters; the vendors' encoders, muxers and splitters are not
// installed here, so creating one fails as creating an unregistered class does.
using System;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    [Guid("93bf6b55-111a-5985-831c-fee5df492dd2")]
    public class AsyncReader : StandInSourceFilter
    {
        static AsyncReader() { ComStandInFactory.Register(); }
        public AsyncReader() : base(FilterCatalog.SourceName, FilterCatalog.SourceClsid) { }
    }

    [Guid("797ddb93-7a5a-5fbf-ac4e-38b78ef8efb0")]
    public class WMAsfReader : StandInSourceFilter
    {
        static WMAsfReader() { ComStandInFactory.Register(); }
        public WMAsfReader() : base("WM ASF Reader", typeof(WMAsfReader).GUID) { }
    }

    public class FileWriter : StandInFileWriter
    {
        static FileWriter() { ComStandInFactory.Register(); }
        public FileWriter() : base("File writer", FilterCatalog.Find("File writer").Clsid) { }
    }

    /// <summary>An empty property bag.</summary>
    public class MediaPropertyBag : StandInObject, IMediaPropertyBag
    {
        static MediaPropertyBag() { ComStandInFactory.Register(); }

        public int EnumProperty(int iProperty, out object pvarPropertyName, out object pvarPropertyValue)
        {
            pvarPropertyName = pvarPropertyValue = null;
            // Every index gives E_INVALIDARG with a null name and value, so this bag never yields
            // a property, unlike the system bag, which holds what was written to it.
            return DsResults.E_INVALIDARG;
        }
    }

    /// <summary>A class that is not registered on this system: its constructor fails.</summary>
    public abstract class NotInstalledFilter
    {
        protected NotInstalledFilter()
        {
            // Construction always throws, with the HRESULT for a class that is not registered; on
            // a system where the vendor's filter is installed, creating the class succeeds.
            throw new COMException("Class not registered: " + GetType().Name, unchecked((int)0x80040154));
        }
    }

    public class ATIMPEGVideoEncoder : NotInstalledFilter { }
    public class ATIMPEGAudioEncoder : NotInstalledFilter { }
    public class ATIMPEGMultiplexer : NotInstalledFilter { }
    public class ATIMPEGFileWriter : NotInstalledFilter { }
    public class MainConceptMP4Multiplexer : NotInstalledFilter { }
    public class MainConceptH264VideoEncoder : NotInstalledFilter { }
    public class MainConceptH264CudaVideoEncoder : NotInstalledFilter { }
    public class MainConceptVC1VideoEncoder : NotInstalledFilter { }
    public class MainConceptACCEncoder : NotInstalledFilter { }
    public class UleadMPEGEncoder : NotInstalledFilter { }
    public class UleadMPEG4Encoder : NotInstalledFilter { }
    public class NVidiaVideoEncoder : NotInstalledFilter { }
    public class IntelMediaSdkMPEG2Muxer : NotInstalledFilter { }
    public class IntelMediaSdkMP4Muxer : NotInstalledFilter { }
    public class IntelMediaSdkH264Encoder : NotInstalledFilter { }
    public class IntelMediaSdkMPEG2Encoder : NotInstalledFilter { }
    public class IntelMediaSdkAACEncoder : NotInstalledFilter { }
    public class IntelMediaSdkMP3Encoder : NotInstalledFilter { }
    [Guid("732e7162-eea0-5bbf-96db-c074deb98638")]
    public class HaaliSplitterFileReader : NotInstalledFilter { }
}
