/*
 * Builds a serializable snapshot of live DirectShow COM objects: filters, pins, media types,
 * connections and graph-level playback values. Each public From* or RegisteredFilters entry point
 * creates a short-lived CaptureMap inside a using block. It fills the Filters and Pins wrapper
 * lists, either by walking a graph's filters and their pins or from matching-filter records.
 * BuildFilterGraph then links connected pins, attaches pins to their filters and reads graph-wide
 * values. The two lists are the shared state: reference lookups against them keep AddBaseFilter
 * from recording a filter or pin twice, and a connection is linked only when both pins are in
 * Pins. Dispose or the finalizer disposes every wrapper and empties both lists.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.IO;
using DirectShowLib;
using DirectShowLib.Diagnostics;
using melveLia.Util.Progress;

namespace DirectShowLib.GraphMap
{
    public class CaptureMap : IDisposable
    {
        /// <summary>
        /// Every filter wrapper created by this instance, in the order found. BuildFilterGraph
        /// copies each MapFilter into the result in this order, and Cleanup disposes each wrapper.
        /// </summary>
        private List<CaptureMapFilter>  Filters = new List<CaptureMapFilter>();
        /// <summary>
        /// Every pin wrapper created by this instance. SolvePinConnections can only link two pins
        /// when both are in this list.
        /// </summary>
        private List<CaptureMapPin>     Pins    = new List<CaptureMapPin>();

        /// <summary>
        /// Runs Cleanup if Dispose was never called. Cleanup clears both lists, so a run after
        /// Dispose finds nothing left to dispose.
        /// </summary>
        ~CaptureMap()
        {
            Cleanup();
        }

        /// <summary>
        /// Private, so instances only come from the static entry points below, each of which
        /// disposes its instance before returning.
        /// </summary>
        private CaptureMap()
            : base() { }




        /// <summary>
        /// Every string taken from COM, the registry or file version data goes through this before
        /// it is stored in the map.
        /// </summary>
        public static string XmlString (string txt)
        {
            return DsToString.XmlString(txt);
        }

        /// <summary>
        /// The mask is 1+2+...+256 = 511, so only the nine lowest bits survive. For example, a
        /// value of 527 (512 + 15) becomes 527 &amp; 511 = 15.
        /// </summary>
        private static AMSeekingSeekingCapabilities XmlSeekingCapabilities (AMSeekingSeekingCapabilities cap)
        {
            AMSeekingSeekingCapabilities    mask    = (AMSeekingSeekingCapabilities)(1+2+4+8+16+32+64+128+256);
            return                                  cap & mask;
        }

        /// <summary>
        /// Converts the AMMediaType format block through DsVanilla.MediaTypeVideoInfo.From. When
        /// that yields null, the result is null too, so MediaType.VideoInfo may be null.
        /// </summary>
        public static MediaTypeVideoInfo NewVideoInfo (AMMediaType mt)
        {
            return  NewVideoInfo(DsVanilla.MediaTypeVideoInfo.From(mt));
        }
        /// <summary>
        /// Copies each header, rate and rectangle field one by one into a new map object. A null
        /// input returns null and creates nothing.
        /// </summary>
        public static MediaTypeVideoInfo NewVideoInfo (DsVanilla.MediaTypeVideoInfo mtvi)
        {
            MediaTypeVideoInfo  vi      = null;

            if (null != mtvi)
            {
                vi                              = new MediaTypeVideoInfo();

                vi.AvgTimePerFrame              = mtvi.AvgTimePerFrame;
                vi.BitErrorRate                 = mtvi.BitErrorRate;
                vi.BitRate                      = mtvi.BitRate;
                vi.BmiHeaderBitCount            = mtvi.BmiHeaderBitCount;
                vi.BmiHeaderClrImportant        = mtvi.BmiHeaderClrImportant;
                vi.BmiHeaderClrUsed             = mtvi.BmiHeaderClrUsed;
                vi.BmiHeaderCompression         = mtvi.BmiHeaderCompression;
                vi.BmiHeaderHeight              = mtvi.BmiHeaderHeight;
                vi.BmiHeaderImageSize           = mtvi.BmiHeaderImageSize;
                vi.BmiHeaderPlanes              = mtvi.BmiHeaderPlanes;
                vi.BmiHeaderSize                = mtvi.BmiHeaderSize;
                vi.BmiHeaderWidth               = mtvi.BmiHeaderWidth;
                vi.BmiHeaderXPelsPerMeter       = mtvi.BmiHeaderXPelsPerMeter;
                vi.BmiHeaderYPelsPerMeter       = mtvi.BmiHeaderYPelsPerMeter;
                vi.ControlFlags                 = mtvi.ControlFlags;
                vi.CopyProtectFlags             = mtvi.CopyProtectFlags;
                vi.InterlaceFlags               = mtvi.InterlaceFlags;
                vi.PictAspectRatioX             = mtvi.PictAspectRatioX;
                vi.PictAspectRatioY             = mtvi.PictAspectRatioY;

                vi.SourceRect                   = mtvi.SourceRect;
                vi.TargetRect                   = mtvi.TargetRect;
            }
            return  vi;
        }

        /// <summary>
        /// mt is dereferenced directly, so it must not be null. Only header fields are copied; the
        /// format block is read solely through NewVideoInfo. The caller keeps ownership of mt and
        /// must still free it.
        /// </summary>
        public static MediaType NewMediaType (AMMediaType   mt)
        {
            MediaType       tm  = new MediaType();

            tm.MajorType            = mt.majorType ;
            tm.SubType              = mt.subType ;
            tm.FormatType           = mt.formatType ;
            tm.SampleSize           = mt.sampleSize ;
            tm.FormatSize           = mt.formatSize ;
            tm.FixedSizeSamples     = mt.fixedSizeSamples ;
            tm.TemporalCompression  = mt.temporalCompression ;
            tm.VideoInfo            = NewVideoInfo(mt);

            return  tm;
        }
 
         /// <summary>
         /// Returns null instead of throwing when any step fails, for example when the file cannot
         /// be found or its version resource cannot be read.
         /// </summary>
         public static VersionInfo NewVersionInfo (string fileName)
        {
            try
            {
                VersionInfo     vi  = new VersionInfo();

                // Only a relative name that does not exist relative to the current directory is
                // retried under the system directory. A bare name such as x.dll found there is
                // replaced by its full path. Rooted paths are used unchanged.
                if
                (
                         (false == File.Exists(fileName))
                    &&  (false == Path.IsPathRooted(fileName))
                )
                {
                    string  sysdir  = Path.Combine(Environment.SystemDirectory, fileName);
                    if (File.Exists(sysdir))
                    {
                        fileName    = sysdir;
                    }
                }

                // FileVersionInfo.GetVersionInfo throws FileNotFoundException for a missing file,
                // which the catch below turns into a null result.
                System.Diagnostics.FileVersionInfo  fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(fileName);

                vi.Comments         = XmlString(fvi.Comments);
                vi.CompanyName      = XmlString(fvi.CompanyName);
                vi.FileDescription  = XmlString(fvi.FileDescription);
                vi.FileVersion      = XmlString(fvi.FileVersion);
                vi.InternalName     = XmlString(fvi.InternalName);
                vi.IsDebug          = fvi.IsDebug;
                vi.IsPatched        = fvi.IsPatched;
                vi.IsPreRelease     = fvi.IsPreRelease;
                vi.IsPrivateBuild   = fvi.IsPrivateBuild;
                vi.IsSpecialBuild   = fvi.IsSpecialBuild;
                vi.Language         = XmlString(fvi.Language);
                vi.LegalCopyright   = XmlString(fvi.LegalCopyright);
                vi.LegalTrademarks  = XmlString(fvi.LegalTrademarks);
                vi.OriginalFilename = XmlString(fvi.OriginalFilename);
                vi.PrivateBuild     = XmlString(fvi.PrivateBuild);
                vi.ProductName      = XmlString(fvi.ProductName);
                vi.ProductVersion   = XmlString(fvi.ProductVersion);
                vi.SpecialBuild     = XmlString(fvi.SpecialBuild);
                
                // Stored in UTC, so the value does not depend on the local time zone of the
                // machine taking the snapshot.
                vi.ModifiedAt       = File.GetLastWriteTimeUtc(fileName);

                return  vi;
            }
            catch
            {
            }
            // Reached only after an exception, since the try block returns on success.
            return  null;
        }

        /// <summary>
        /// Records one matching-filter entry in cp. If a COM instance can be created, AddBaseFilter
        /// captures it fully and the name is then taken from mf. Otherwise a placeholder without a
        /// COM object is recorded, with the CLSID from mf and a " (?)" suffix on the name. Merit
        /// and version come from mf in both cases. Any exception yields null.
        /// </summary>
        public static CaptureMapFilter NewFilter (CaptureMap cp, DsMatchingFilter mf)
        {
            CaptureMapFilter    fltr    = null;
            IBaseFilter         basFlt  = null;

            try
            {
                if (null != cp)
                {
                    // With a null cp no instance is created, so basFlt stays null and the
                    // placeholder branch below runs.
                    mf.CreateBaseFilter(out basFlt);
                }

                if (null != basFlt)
                {
                    // AddBaseFilter returns null when QueryFilterInfo or GetClassID fails. fltr
                    // then stays null, and merit and version are not set.
                    fltr                        = cp.AddBaseFilter(basFlt, mf.Name);
                    if (null != fltr)
                    {
                        fltr.MapFilter.Name     = XmlString(mf.Name);
                    }
                }
                else
                {
                    // The placeholder wraps a null COM filter, so it has no pins and later
                    // reference lookups never match it.
                    fltr                        = new CaptureMapFilter(null, new Filter());
                    if (null != cp)
                    {
                        cp.Filters.Add(fltr);   // required for the pin-connections
                    }
                    // The " (?)" suffix marks entries whose filter could not be instantiated, for
                    // example a name "Foo" becomes "Foo (?)".
                    fltr.MapFilter.Name         = XmlString(mf.Name) + " (?)";
                    fltr.MapFilter.ClassID      = mf.CLSID;
                }

                if (null != fltr)
                {
                    fltr.MapFilter.Merit        = mf.Merit;
                    fltr.MapFilter.Version      = mf.Version;
                }
            }
            catch
            {
                // Any failure while creating or reading the filter discards the partial result.
                fltr                    = null;
            }
            finally
            {
                // The locally created COM reference is released on every path: success,
                // placeholder and exception.
                if (null != basFlt)
                {
                    Marshal.ReleaseComObject(basFlt);
                }
            }
            return  fltr;
        }

        /// <summary>
        /// Linear search using == on the interface references. It matches only the wrapper that
        /// holds the same runtime-callable wrapper object, so a given COM filter is recorded once.
        /// </summary>
        private CaptureMapFilter FindFilterFromBaseAddr (IBaseFilter basFlt)
        {
            foreach (CaptureMapFilter cmf in Filters)
            {
                if (cmf.BaseFilter == basFlt)
                {
                    return cmf;
                }
            }
            return  null;
        }
        /// <summary>
        /// Same reference-based linear search over Pins. SolvePinConnections uses it to turn a peer
        /// pin returned by ConnectedTo into its wrapper.
        /// </summary>
        private CaptureMapPin FindPinFromBaseAddr (IPin basPin)
        {
            foreach (CaptureMapPin cmp in Pins)
            {
                if (cmp.BasePin == basPin)
                {
                    return cmp;
                }
            }
            return  null;
        }

        /// <summary>
        /// Creates the wrapper and names it from QueryFilterInfo. A failing HRESULT returns null
        /// before anything is added to Filters, so the caller gets no wrapper at all.
        /// </summary>
        private CaptureMapFilter AddCaptureMapFilter (IBaseFilter   basFlt)
        {
            CaptureMapFilter    cmf     = new CaptureMapFilter(basFlt, new Filter());
            FilterInfo          fltInfo;

            fltInfo = new FilterInfo();
            try
            {
                int hr  = basFlt.QueryFilterInfo(out fltInfo);
                if (0 != hr)
                {
                    return  null;
                }
                DsError.ThrowExceptionForHR (hr);

                cmf.MapFilter.Name              = XmlString(fltInfo.achName);
            }
            finally
            {
                // Runs on the early return too, releasing what QueryFilterInfo placed in fltInfo.
                DsUtils.FreeFilterInfo(fltInfo);
            }

            // Added before the pins are enumerated, so the filter is in Filters before any of its
            // pin wrappers refer to it.
            Filters.Add(cmf);   // required for the pin-connections

            return  cmf;
        }


        /// <summary>
        /// needReleasePinComObject goes to the wrapper: true when the pin was detached from an
        /// enumerator, false when the caller still owns it (FromPin). A QueryPinInfo failure throws
        /// out of this method after pnInfo is freed, and the pin is not added. Media-type, seeking
        /// and allocator failures are only printed.
        /// </summary>
        private CaptureMapPin AddCaptureMapPin
        (
            CaptureMapFilter    capFilter,
            IPin                basePn,
            bool                needReleasePinComObject
        )
        {
            CaptureMapPin   cmp     = new CaptureMapPin(capFilter, new Pin(), basePn, needReleasePinComObject);
            PinInfo         pnInfo;                 

            pnInfo = new PinInfo();
            try
            {
                int             hr;

                // QueryPinInfo
                {
                    hr                              = basePn.QueryPinInfo(out pnInfo);
                    DsError.ThrowExceptionForHR (hr);

                    cmp.MapPin.Name                 = XmlString(pnInfo.name);
                    // Any direction other than Input is mapped to Output.
                    cmp.MapPin.Direction            =
                        ( DirectShowLib.PinDirection.Input  == pnInfo.dir ) ? DirectShowLib.GraphMap.PinDirection.Input : DirectShowLib.GraphMap.PinDirection.Output;
                }

                // only if connected
                {
                    AMMediaType     mediaType   = new AMMediaType();
                    try
                    {
                        // Fails on an unconnected pin, which leaves ConectedMediaType unset. That
                        // difference is how the map tells connected pins from unconnected ones.
                        hr                      =  basePn.ConnectionMediaType (mediaType);
                        if (0 == hr)
                        {
                            cmp.MapPin.ConectedMediaType
                                                    =   NewMediaType (mediaType);
                        }
                    }
                    finally
                    {
                        // Frees the format block that ConnectionMediaType filled in, whether or
                        // not the call succeeded.
                        DsUtils.FreeAMMediaType (mediaType);
                    }
                }

                // all
                try
                {
                    using   (DsEnumertor.AMMediaTypeEnumerator   amt = new DsEnumertor.AMMediaTypeEnumerator (basePn))
                    {
                        while (amt.MoveNext())
                        {
                            // Adds every media type the pin offers, in enumeration order,
                            // including any types already added before an exception.
                            cmp.MapPin.MediaTypes.Add (NewMediaType (amt.Current));
                        }
                    }
                }
                // ignore errors
                catch (Exception    x)
                {
                    // capFilter is dereferenced here for the message, and types already added
                    // before the failure are kept.
                    DsDebug.PrintException (x, capFilter.MapFilter.Name);
                }

                // IMediaSeeking on Pin
                try
                {
                    // The cast queries the pin for IMediaSeeking and yields null when the pin does
                    // not support it. Each getter below is independent: a failing one leaves only
                    // its own field at its default.
                    IMediaSeeking   ims = basePn as IMediaSeeking;
                    if (null != ims)
                    {
                        long                            durantion;
                        long                            curPosition;
                        long                            stopPosition;
                        long                            preroll;
                        Guid                            timeFormat;
                        double                          rate;
                        AMSeekingSeekingCapabilities    caps;

                        {

                            hr                              = ims.GetCapabilities(out caps);
                            if (0 == hr)
                            {
                                cmp.MapPin.SeekingCapabilities      = XmlSeekingCapabilities(caps);
                            }

                            hr                              = ims.GetTimeFormat (out timeFormat);
                            if (0 == hr)
                            {
                                cmp.MapPin.TimeFormat               = timeFormat;
                            }

                            hr                              = ims.GetDuration (out durantion);
                            if (0 == hr)
                            {
                                cmp.MapPin.Durantion                = durantion;
                            }

                            hr                              =  ims.GetCurrentPosition(out curPosition);
                            if (0 == hr)
                            {
                                cmp.MapPin.CurrentPosition          = curPosition;
                            }

                            hr                              = ims.GetStopPosition(out stopPosition);
                            if (0 == hr)
                            {
                                cmp.MapPin.StopPosition             = stopPosition;
                            }

                            hr                              = ims.GetPreroll (out preroll);
                            if (0 == hr)
                            {
                                cmp.MapPin.Preroll                  = preroll;
                            }

                            hr                              = ims.GetRate (out rate);
                            if (0 == hr)
                            {
                                cmp.MapPin.Rate                     = rate;
                            }
                        }
                    }

                    // IMemInputPin on Pin
                    IMemInputPin        mip     = basePn as IMemInputPin;
                    if (null != mip)
                    {
                        IMemAllocator       ma  = null;
                        AllocatorProperties ap  = new AllocatorProperties();

                        // Allocator properties are read only when GetAllocator succeeds and
                        // returns an allocator. Unconnected input pins usually report failure
                        // here.
                        hr                      = mip.GetAllocator (out ma);
                        if ((0 == hr) && (null != ma))
                        {
                            hr                      = ma.GetProperties (ap);
                            if (0 == hr)
                            {
                                cmp.MapPin.APcbBuffer   =   ap.cbBuffer;
                                cmp.MapPin.APcbAlign    =   ap.cbAlign;
                                cmp.MapPin.APcbPrefix   =   ap.cbPrefix;
                                cmp.MapPin.APcBuffers   =   ap.cBuffers;
                            }

                            // Releases the allocator reference obtained just above once its
                            // properties have been copied.
                            Marshal.ReleaseComObject (ma);
                        }
                    }
                }
                // ignore any error
                catch (Exception    x)
                {
                    // An exception here skips the remaining seeking and allocator reads, but the
                    // pin is still recorded below.
                    DsDebug.PrintException (x, capFilter.MapFilter.Name);
                }
            }
            finally
            {
                // Releases the filter reference that QueryPinInfo stores in pnInfo, including when
                // QueryPinInfo itself threw.
                DsUtils.FreePinInfo(pnInfo);
            }

            // The pin is recorded even when some optional reads failed, so SolvePinConnections can
            // still link it.
            Pins.Add(cmp);  // required for the pin-connections

            return  cmp;
        }


        /// <summary>
        /// An already recorded filter is returned as it is, without reading it again, and
        /// filterName is ignored. The name falls back in this order: the QueryFilterInfo name, then
        /// the registry friendly name for the CLSID, then filterName. For example, an empty graph
        /// name and no registry name give filterName.
        /// </summary>
        private CaptureMapFilter AddBaseFilter (IBaseFilter   basFlt, string filterName)
        {
            int                 hr;
            CaptureMapFilter    cmf     = FindFilterFromBaseAddr(basFlt);
            if (null == cmf)
            {
                cmf                                 = AddCaptureMapFilter (basFlt);
                if (null == cmf)
                {
                    // The filter was not added to Filters, so no pins are enumerated for it.
                    return  null;
                }

                // Filter vendor infos
                {
                    string  vendorInfo;
                    // Vendor info is optional. Many filters return a failure code here, which
                    // leaves VendorInfo unset.
                    hr                              = basFlt.QueryVendorInfo(out vendorInfo);
                    if (0 == hr)
                    {
                        cmf.MapFilter.VendorInfo    = XmlString(vendorInfo);
                    }
                }

                {
                    Guid    clsid;
                    hr                              = basFlt.GetClassID(out clsid);
                    if (0 != hr)
                    {
                        // The wrapper is already in Filters at this point. Returning here leaves
                        // it without a CLSID or pins.
                        return  null;
                    }
                    DsError.ThrowExceptionForHR (hr);

                    cmf.MapFilter.ClassID           = clsid;

                    // The module file is looked up in the registry by CLSID. Version data is read
                    // only when a file name was found.
                    cmf.MapFilter.FileName          = XmlString(DsRegistry.FileNameOfGuidObject(clsid));
                    if (false == string.IsNullOrEmpty(cmf.MapFilter.FileName))
                    {
                        cmf.MapFilter.FileVersion   = NewVersionInfo (cmf.MapFilter.FileName);
                    }

                    if (string.IsNullOrEmpty(cmf.MapFilter.Name))
                    {
                        cmf.MapFilter.Name          = DsRegistry.FriendlyNameOfGuidObject(clsid);
                    }

                    if (string.IsNullOrEmpty(cmf.MapFilter.Name) && false == string.IsNullOrEmpty(filterName))
                    {
                        cmf.MapFilter.Name          = filterName;
                    }
                }


                // Pins
                using   (DsEnumertor.PinEnumerator   pe = new DsEnumertor.PinEnumerator(basFlt))
                {
                    // Pins already in Pins are skipped. DetachCurrentPin hands the pin reference
                    // to the new wrapper, which is why true is passed so the wrapper releases it.
                    while (pe.MoveNext())
                    {
                        CaptureMapPin   cmp     = FindPinFromBaseAddr (pe.Current);

                        if (null == cmp)
                        {
                            cmp                 = AddCaptureMapPin (cmf, pe.DetachCurrentPin(), true);
                        }
                    }
                }

                {
                    // Only the capability flags are read at filter level; positions and rates are
                    // read per pin and per graph.
                    IMediaSeeking   ims     = basFlt as IMediaSeeking;
                    if (null != ims)
                    {
                        AMSeekingSeekingCapabilities    caps;

                        hr                              = ims.GetCapabilities(out caps);
                        if (0 == hr)
                        {
                            cmf.MapFilter.SeekingCapabilities   = XmlSeekingCapabilities(caps);
                        }
                    }

                    {
                        IMediaControl   imc     = basFlt as IMediaControl;

                        if (null != imc)
                        {
                            FilterState     state;

                            // Waits at most 5 ms. Any result other than 0, including a transition
                            // still in progress, leaves FilterState unset.
                            hr                              = imc.GetState (5, out state);
                            if (0 == hr)
                            {
                                cmf.MapFilter.FilterState       = state;
                            }
                        }
                    }
                }
            }
            return  cmf;
        }
        /// <summary>
        /// Records every filter the graph enumerates. The enumerator's name for each filter is only
        /// the last fallback in AddBaseFilter.
        /// </summary>
        private void AddBaseFilters (IFilterGraph fltGraph)
        {
            using   (DsEnumertor.FilterEnumerator   fe = new DsEnumertor.FilterEnumerator(fltGraph))
            {
                while (fe.MoveNext())
                {
                    AddBaseFilter(fe.Current, fe.CurrentFilterName);
                }
            }
        }

        /// <summary>
        /// Must run after all filters and pins are recorded. For each pin it asks for the connected
        /// peer and, if the peer is also in Pins, links both wrappers to each other. Peers outside
        /// Pins stay unlinked. Errors are printed per pin and do not stop the loop.
        /// </summary>
        private void SolvePinConnections()
        {
            foreach (CaptureMapPin  cmp in Pins)
            {
                IPin            basePnConnected = null;
                try
                {
                    // The HRESULT is ignored; an unconnected pin leaves basePnConnected null,
                    // which the next check handles.
                    cmp.BasePin.ConnectedTo(out basePnConnected);
                    if (null != basePnConnected)
                    {
                        CaptureMapPin   connection  = FindPinFromBaseAddr(basePnConnected);
                        if (null != connection)
                        {
                            cmp.ConnectedPin        = connection;
                            connection.ConnectedPin = cmp;
                        }
                    }
                }
                catch (Exception x)
                {
                    DsDebug.PrintException (x, cmp.MapFilter.Name);
                }
                finally
                {
                    // The peer reference from ConnectedTo is released once the lookup is done,
                    // including after an exception.
                    if (null != basePnConnected)
                        Marshal.ReleaseComObject(basePnConnected);
                }
            }
        }

        /// <summary>
        /// Order matters: connections are resolved first, then filters are copied, then pins are
        /// attached to their filters with a back-link, and finally each connected pair becomes a
        /// PinConnection. Graph-level values are read only for a non-null fltGraph, and Validate
        /// runs on the result on every path.
        /// </summary>
        private FilterGraph BuildFilterGraph (IFilterGraph fltGraph)
        {
            FilterGraph     capGraph    = new FilterGraph();

            SolvePinConnections();

            // just assign
            foreach (CaptureMapFilter      cmf in Filters)
            {
                capGraph.Filters.Add(cmf.MapFilter);
            }

            // pins of filter
            // assign pins and double-linking
            foreach (CaptureMapPin      cmp in Pins)
            {
                // The back-link from a pin to its filter is set only here, so a pin that never
                // passes through this method has no Filter.
                cmp.CapFilter.MapFilter.Pins.Add(cmp.MapPin);
                cmp.MapPin.Filter       = cmp.CapFilter.MapFilter;
            }

            // make pin-connections
            // only if pin is conencted
            foreach (CaptureMapPin      cmp in Pins)
            {
                // Both ends of a pair reach this loop, for example A.out while A.out is linked to
                // B.in. The lookup by Unique is the only guard against adding the pair a second
                // time from B.in.
                CaptureMapPin   cmp1    = cmp;
                CaptureMapPin   cmp2    = cmp.ConnectedPin;

                if ((null != cmp1) && (null != cmp2))
                {
                    // already added ?
                    PinConnection   pinCon  
                        = capGraph.FindConnectionFromPinUnique (cmp1.MapPin.Unique);
                    if (null == pinCon)
                    {
                        pinCon      = new PinConnection();
                        pinCon.SetPins (cmp1.MapPin, cmp2.MapPin);
                        capGraph.PinConnections.Add(pinCon);
                    }
                }
            }


            // FromFilter and FromMatchingFilters pass null here, so their results carry no
            // graph-wide seeking, video, audio or state values.
            if (null != fltGraph)
            {
                try
                {
                    {
                        int                             hr;
                        IMediaSeeking                   ims;
                        long                            durantion;
                        long                            curPosition;
                        long                            stopPosition;
                        long                            preroll;
                        Guid                            timeFormat;
                        double                          rate;
                        AMSeekingSeekingCapabilities    caps;

                        // Same independent per-getter pattern as for pins: a failing getter leaves
                        // only its own graph field unset.
                        ims                     = fltGraph as IMediaSeeking;
                        if (null != ims)
                        {
                            hr                              = ims.GetCapabilities(out caps);
                            if (0 == hr)
                            {
                                capGraph.SeekingCapabilities    = XmlSeekingCapabilities(caps);
                            }

                            hr                              = ims.GetTimeFormat (out timeFormat);
                            if (0 == hr)
                            {
                                capGraph.TimeFormat             = timeFormat;
                            }

                            hr                              = ims.GetDuration (out durantion);
                            if (0 == hr)
                            {
                                capGraph.Durantion              = durantion;
                            }

                            hr                              =  ims.GetCurrentPosition(out curPosition);
                            if (0 == hr)
                            {
                                capGraph.CurrentPosition        = curPosition;
                            }

                            hr                              = ims.GetStopPosition(out stopPosition);
                            if (0 == hr)
                            {
                                capGraph.StopPosition           = stopPosition;
                            }

                            hr                              = ims.GetPreroll (out preroll);
                            if (0 == hr)
                            {
                                capGraph.Preroll                = preroll;
                            }

                            hr                              = ims.GetRate (out rate);
                            if (0 == hr)
                            {
                                capGraph.Rate                   = rate;
                            }
                        }

                        {
                            IBasicVideo2            bv              = fltGraph as IBasicVideo2;
                            if (null != bv)
                            {
                                double                  avgTimePerFrame;
                                int                     left, top, width, height;

                                // Vid

                                hr                              = bv.get_AvgTimePerFrame (out avgTimePerFrame);
                                if (0 != hr)
                                {
                                    avgTimePerFrame                 = 0;
                                }
                                capGraph.VidAvgTimePerFrame     = avgTimePerFrame;


                                // width and height are reused as out variables by the following
                                // calls. Each result is stored only when its own call succeeds.
                                hr                              = bv.GetVideoSize (out width, out height);
                                if (0 == hr)
                                {
                                    capGraph.VidSize   = new System.Drawing.Size (width, height);
                                }

                                hr                              = bv.GetSourcePosition  (out left, out top, out width, out height);
                                if (0 == hr)
                                {
                                    capGraph.VidSource   = new System.Drawing.Rectangle (left, top, width, height);
                                }

                                hr                              = bv.GetDestinationPosition  (out left, out top, out width, out height);
                                if (0 == hr)
                                {
                                    capGraph.VidTarget   = new System.Drawing.Rectangle (left, top, width, height);
                                }

                                hr                              = bv.GetPreferredAspectRatio  (out width, out height);
                                if (0 == hr)
                                {
                                    capGraph.VidAspectRatio   = new System.Drawing.Size (width, height);
                                }
                            }

                            IBasicAudio             ba              = fltGraph as IBasicAudio;
                            if (null != ba)
                            {
                                // Aud
                                int         balance;
                                int         volume;
                                
                                // A failing balance or volume read stores 0, so these two fields
                                // are always assigned when the graph supports IBasicAudio.
                                hr                  = ba.get_Balance (out balance);
                                if (0 != hr)
                                {
                                    balance             = 0;
                                }
                                capGraph.AudBalance = balance;

                                hr                  = ba.get_Volume (out volume);
                                if (0 != hr)
                                {
                                    volume              = 0;
                                }
                                capGraph.AudVolume  = volume;
                            }

                            IMediaControl            mc              = fltGraph as IMediaControl;
                            if (null != mc)
                            {
                                FilterState         state;

                                // Same 5 ms wait as at filter level; a non-zero result leaves
                                // FilterState unset.
                                hr                              = mc.GetState (5, out state);
                                if (0 == hr)
                                {
                                    capGraph.FilterState            = state;
                                }
                            }
                        }
                    }
                }
                catch (Exception   x)
                {
                    // An exception stops the remaining graph-level reads, but the graph built so
                    // far is still validated and returned.
                    DsDebug.PrintException (x);
                }
            }

            // clean up the result
            capGraph.Validate();

            return  capGraph;
        }



        /// <summary>
        /// Collects every filter and pin of the graph, then builds the snapshot. The CaptureMap and
        /// its wrappers are disposed before the result is returned.
        /// </summary>
        public static FilterGraph FromGraph (IFilterGraph fltGraph)
        {
            FilterGraph     fltGraphMap     = null;

            using (CaptureMap   capMap = new CaptureMap())
            {
                capMap.AddBaseFilters(fltGraph);
                fltGraphMap     = capMap.BuildFilterGraph (fltGraph);
            }

            return  fltGraphMap;
        }

        /// <summary>
        /// The FilterGraph built here is discarded. BuildFilterGraph is called to link the filter's
        /// own pin connections and to attach its pins to MapFilter.Pins with their back-links.
        /// Returns null when AddBaseFilter fails.
        /// </summary>
        public static Filter FromFilter (IBaseFilter filter)
        {
            CaptureMapFilter    fltMap  = null;

            using (CaptureMap   capMap = new CaptureMap())
            {
                fltMap     = capMap.AddBaseFilter (filter, null);
                capMap.BuildFilterGraph (null);
            }

            return  (null != fltMap) ? fltMap.MapFilter : null;
        }

        /// <summary>
        /// false is passed because the caller still owns pin. The capture filter is null and
        /// BuildFilterGraph is not called, so the returned Pin has no Filter and no connection.
        /// </summary>
        public static Pin FromPin (IPin pin)
        {
            CaptureMapPin           cpn = null;

            using (CaptureMap   capMap = new CaptureMap())
            {
                cpn     = capMap.AddCaptureMapPin (null, pin, false);
            }

            return  cpn.MapPin;
        }

        /// <summary>
        /// Gives the same result as NewMediaType; mt stays owned by the caller.
        /// </summary>
        public static MediaType FromMediaType (AMMediaType mt)
        {
            MediaType   tm  = null;

            tm              = CaptureMap.NewMediaType (mt);

            return  tm;
        }



        /// <summary>
        /// Captures one matching-filter entry. The result is null when NewFilter fails.
        /// </summary>
        public static CaptureMapFilter FromMatchingFilter (DsMatchingFilter mfa)
        {
            CaptureMapFilter    cmf = null;

            using (CaptureMap  cp = new CaptureMap())
            {
                cmf = CaptureMap.NewFilter (cp, mfa);
            }

            return  cmf;
        }
        /// <summary>
        /// notify receives (i, Length) before each entry and a final (Length, Length). For 3
        /// entries: (0,3), (1,3), (2,3), (3,3). An empty array sends only (0,0). The return value
        /// of NewFilter is ignored, because each entry is already recorded in cp.Filters.
        /// </summary>
        public static FilterGraph FromMatchingFilters (DsMatchingFilter[] mfa, ProgressNotify notify)
        {
            FilterGraph         capGraph    = null;
            using (CaptureMap  cp = new CaptureMap())
            {
                for (int i = 0; i < mfa.Length; i++)
                {
                    DsMatchingFilter    mf  = mfa[i];
                    if (null != notify)
                    {
                        notify (new ProgressNotifyArgs (i, mfa.Length));
                    }
                    CaptureMap.NewFilter (cp, mf);
                }
                if (null != notify)
                {
                    notify (new ProgressNotifyArgs (mfa.Length, mfa.Length));
                }

                // No live graph exists here, so only the filters, pins and links collected by
                // NewFilter go into the result.
                capGraph    = cp.BuildFilterGraph(null);
            }

            return  capGraph;
        }
        /// <summary>
        /// Same as the overload above, without progress reporting.
        /// </summary>
        public static FilterGraph FromMatchingFilters (DsMatchingFilter[] mfa)
        {
            return  CaptureMap.FromMatchingFilters (mfa, null);
        }

        public static FilterGraph RegisteredFilters(ProgressNotify notify)
        {
            // Enumerates all registered filters and creates an instance of each through NewFilter,
            // so this can take long; hence the progress overload.
            DsMatchingFilter[]  dsMatches   = DsMatchingFilter.GetAllFilters();
            return  CaptureMap.FromMatchingFilters (dsMatches, notify);
        }
        public static FilterGraph RegisteredFilters()
        {
            // Same as the overload above, without progress reporting.
            return  CaptureMap.RegisteredFilters (null);
        }



        /// <summary>
        /// Filters are disposed before pins. Each wrapper's Dispose decides what it releases, for
        /// pins according to needReleasePinComObject. Clearing the lists makes a second call do
        /// nothing.
        /// </summary>
        void Cleanup()
        {
            foreach (CaptureMapFilter cmf in Filters)
            {
                cmf.Dispose();
            }
            Filters.Clear();

            foreach (CaptureMapPin cmp in Pins)
            {
                cmp.Dispose();
            }
            Pins.Clear();
        }
        #region IDisposable Member

        /// <summary>
        /// Does not suppress finalization, so the finalizer will also call Cleanup later, on the
        /// already emptied lists.
        /// </summary>
        public void Dispose()
        {
            Cleanup();
        }

        #endregion
    }
}
