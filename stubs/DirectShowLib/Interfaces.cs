// Stand-in for DirectShowLib: the DirectShow interfaces that the project calls, with the members
// it calls. Methods return an HRESULT (0 = S_OK, 1 = S_FALSE, negative = failure) as the callers
// expect. Implemented by the stand-in graph in FilterGraph.cs and Filters.cs.
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace DirectShowLib
{
    public interface IPersist
    {
        int GetClassID(out Guid pClassID);
    }

    public interface IMediaFilter : IPersist
    {
        int Stop();
        int Pause();
        int Run(long tStart);
        int GetState(int dwMilliSecsTimeout, out FilterState filtState);
        int SetSyncSource(IReferenceClock pClock);
    }

    /// <summary>
    /// Empty in this stub, unlike DirectShow's IReferenceClock, which has GetTime, AdviseTime,
    /// AdvisePeriodic and Unadvise.
    /// </summary>
    public interface IReferenceClock
    {
    }

    /// <summary>
    /// These are plain .NET interfaces with no ComImport attribute, unlike DirectShowLib's COM
    /// interfaces, so the Guid here only tags the type and no real DirectShow object implements
    /// them.
    /// </summary>
    [Guid("97a64435-f594-5490-bb99-8364ab58678b")]
    public interface IBaseFilter : IMediaFilter
    {
        int EnumPins(out IEnumPins ppEnum);
        int FindPin(string Id, out IPin ppPin);
        int QueryFilterInfo(out FilterInfo pInfo);
        int QueryVendorInfo(out string pVendorInfo);
    }

    public interface IPin
    {
        int Connect(IPin pReceivePin, AMMediaType pmt);
        int ReceiveConnection(IPin pReceivePin, AMMediaType pmt);
        int Disconnect();
        int ConnectedTo(out IPin ppPin);
        int ConnectionMediaType(AMMediaType pmt);
        int QueryPinInfo(out PinInfo pInfo);
        int QueryId(out string Id);
        int QueryAccept(AMMediaType pmt);
        int EnumMediaTypes(out IEnumMediaTypes ppEnum);
    }

    public interface IEnumPins
    {
        int Next(int cPins, IPin[] ppPins, IntPtr pcFetched);
        int Skip(int cPins);
        int Reset();
        int Clone(out IEnumPins ppEnum);
    }

    public interface IEnumFilters
    {
        int Next(int cFilters, IBaseFilter[] ppFilter, IntPtr pcFetched);
        int Skip(int cFilters);
        int Reset();
        int Clone(out IEnumFilters ppEnum);
    }

    public interface IEnumMediaTypes
    {
        int Next(int cMediaTypes, AMMediaType[] ppMediaTypes, IntPtr pcFetched);
        int Skip(int cMediaTypes);
        int Reset();
        int Clone(out IEnumMediaTypes ppEnum);
    }

    public interface IFilterGraph
    {
        int AddFilter(IBaseFilter pFilter, string pName);
        int RemoveFilter(IBaseFilter pFilter);
        int EnumFilters(out IEnumFilters ppEnum);
        int ConnectDirect(IPin ppinOut, IPin ppinIn, AMMediaType pmt);
        int Disconnect(IPin ppin);
        int SetDefaultSyncSource();
    }

    public interface IGraphBuilder : IFilterGraph
    {
        int Connect(IPin ppinOut, IPin ppinIn);
        int Render(IPin ppinOut);
        int RenderFile(string lpcwstrFile, string lpcwstrPlayList);
        int AddSourceFilter(string lpcwstrFileName, string lpcwstrFilterName, out IBaseFilter ppFilter);
        int Abort();
    }

    public interface IFilterGraph2 : IGraphBuilder
    {
        int AddSourceFilterForMoniker(IMoniker pMoniker, IBindCtx pCtx, string lpcwstrFilterName, out IBaseFilter ppFilter);
    }

    public interface ICaptureGraphBuilder2
    {
        int SetFiltergraph(IGraphBuilder pfg);
        int SetOutputFileName(DsGuid pType, string lpstrFile, out IBaseFilter ppbf, out IFileSinkFilter ppSink);
        int RenderStream(DsGuid PinCategory, DsGuid MediaType, object pSource, IBaseFilter pfCompressor, IBaseFilter pfRenderer);
    }

    public interface IMediaControl
    {
        int Run();
        int Pause();
        int Stop();
        int GetState(int msTimeout, out FilterState pfs);
        int RenderFile(string strFilename);
        int StopWhenReady();
    }

    public interface IMediaSeeking
    {
        int GetCapabilities(out AMSeekingSeekingCapabilities pCapabilities);
        int SetTimeFormat(Guid pFormat);
        int GetTimeFormat(out Guid pFormat);
        int GetDuration(out long pDuration);
        int GetStopPosition(out long pStop);
        int GetCurrentPosition(out long pCurrent);
        int SetPositions(DsLong pCurrent, AMSeekingSeekingFlags dwCurrentFlags, DsLong pStop, AMSeekingSeekingFlags dwStopFlags);
        int SetRate(double dRate);
        int GetRate(out double pdRate);
        int GetPreroll(out long pllPreroll);
    }

    public interface IMediaPosition
    {
        int get_Duration(out double plength);
        int get_CurrentPosition(out double pllTime);
        int get_StopTime(out double pllTime);
        int put_Rate(double dRate);
        int put_PrerollTime(double llTime);
    }

    public interface IMediaEventEx
    {
        int GetEvent(out EventCode lEventCode, out IntPtr lParam1, out IntPtr lParam2, int msTimeout);
        int FreeEventParams(EventCode lEvCode, IntPtr lParam1, IntPtr lParam2);
    }

    public interface IVideoWindow
    {
        int put_WindowStyle(WindowStyle windowStyle);
        int put_AutoShow(OABool autoShow);
        int put_Visible(OABool visible);
        int put_Owner(IntPtr owner);
        int SetWindowPosition(int left, int top, int width, int height);
        int get_WindowState(out WindowState windowState);
    }

    public interface IBasicVideo
    {
        int get_AvgTimePerFrame(out double pAvgTimePerFrame);
        int GetVideoSize(out int pWidth, out int pHeight);
        int GetSourcePosition(out int left, out int top, out int width, out int height);
        int GetDestinationPosition(out int left, out int top, out int width, out int height);
    }

    public interface IBasicVideo2 : IBasicVideo
    {
        int GetPreferredAspectRatio(out int plAspectX, out int plAspectY);
    }

    public interface IBasicAudio
    {
        int put_Volume(int lVolume);
        int get_Volume(out int plVolume);
        int get_Balance(out int plBalance);
    }

    public interface IVideoFrameStep
    {
        int Step(int dwFrames, object pStepObject);
    }

    public interface IFileSinkFilter
    {
        int SetFileName(string pszFileName, AMMediaType pmt);
    }

    public interface IFileSinkFilter2 : IFileSinkFilter
    {
        int SetMode(AMFileSinkFlags dwFlags);
    }

    public interface IFileSourceFilter
    {
        int Load(string pszFileName, AMMediaType pmt);
    }

    public interface IFilterMapper2
    {
        int EnumMatchingFilters(out IEnumMoniker ppEnum, int dwFlags, bool bExactMatch, Merit dwMerit,
            bool bInputNeeded, int cInputTypes, Guid[] pInputTypes, RegPinMedium pMedIn, DsGuid pPinCategoryIn,
            bool bRender, bool bOutputNeeded, int cOutputTypes, Guid[] pOutputTypes, RegPinMedium pMedOut, DsGuid pPinCategoryOut);
    }

    public interface IConfigAviMux
    {
        int SetMasterStream(int iStream);
        int SetOutputCompatibilityIndex(bool fOldIndex);
    }

    public interface IConfigInterleaving
    {
        int put_Mode(InterleavingMode mode);
    }

    public interface ISpecifyPropertyPages
    {
        int GetPages(out DsCAUUID pPages);
    }

    public interface IAMVfwCompressDialogs
    {
        int ShowDialog(VfwCompressDialogs iDialog, IntPtr hwnd);
    }

    public interface IPersistStream : IPersist
    {
        int Load(IStream pStm);
        int Save(IStream pStm, bool fClearDirty);
    }

    public interface ICodecAPI
    {
        int GetValue(Guid Api, out object Value);
        int SetValue(Guid Api, ref object Value);
        int SetAllDefaults();
        int GetAllSettings(IStream pStream);
        int SetAllSettings(IStream pStream);
    }

    public interface IMemInputPin
    {
        int GetAllocator(out IMemAllocator ppAllocator);
    }

    public interface IMemAllocator
    {
        int GetProperties(AllocatorProperties pProps);
    }

    public interface IMediaPropertyBag
    {
        int EnumProperty(int iProperty, out object pvarPropertyName, out object pvarPropertyValue);
    }

    public interface IPersistMediaPropertyBag : IPersist
    {
        int Load(IMediaPropertyBag pPropBag, object pErrorLog);
        int Save(IMediaPropertyBag pPropBag, bool fClearDirty, bool fSaveAllProperties);
    }

}
