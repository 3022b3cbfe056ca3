/*
 * Runs DirectShowLib helpers and conversion classes against real DirectShow graphs. The static
 * constructor reloads the default Observer from a temporary protocol file before any test runs, so
 * the encode graph builder has somewhere to log. AviWriterGraph builds a graph whose AVI mux is
 * already wired to a file writer; the pin, naming and graph-map tests share it. The remaining
 * tests check string formatting, filter configuration and merit order, encode errors, codec
 * choice, K-Lite detection and TimeMetric conversions.
 */
using System;
using System.IO;
using System.Linq;
using DirectShowLib;
using DirectShowLib.Conversion;
using melveLia.Mercalli.Core;
using Xunit;

namespace Games.Tests {
  public class DirectShowTests {
    static DirectShowTests() {
      // The encode graph builder protocols into the default observer, here reloaded from a saved
      // protocol as the program reloads one: an empty observer would first read the host
      // program's assembly, which a test runner's app domain has none of.
      string protocol = Path.GetTempFileName();
      // The file must be written before the load below, because ReplaceByLoadFromFile takes only
      // its path.
      File.WriteAllText(protocol, "<Observer><Sequences><ObserverSequence><Text>Root</Text></ObserverSequence></Sequences></Observer>");
      Observer.Default.ReplaceByLoadFromFile(protocol);
    }

    // An AVI mux connected to a file writer, as the capture graph builder sets them up.
    static DSGraphBuilder AviWriterGraph(out IBaseFilter mux, out IFileSinkFilter sink) {
      DSGraphBuilder gb = DSGraphBuilder.NewGraph();
      // ICaptureGraphBuilder2.SetOutputFileName adds both the mux (picked by the AVI subtype) and
      // a file writer and connects them, handing both back through the out parameters.
      int hr = gb.ICaptureGraphBuilder2.SetOutputFileName(DsGuid.FromGuid(MediaSubType.Avi), Path.GetTempFileName(), out mux, out sink);
      // A failing HRESULT throws here, so no test goes on with a half-built graph.
      DsError.ThrowExceptionForHR(hr);
      return gb;
    }

    [Fact]
    public void DsConnectDisconnectsBothSidesAndConnectsPinsByName() {
      IBaseFilter mux; IFileSinkFilter sink;
      using (DSGraphBuilder gb = AviWriterGraph(out mux, out sink)) {
        IPin muxOut = DsFindPin.ByName(mux, "AVI Out");
        IPin sinkIn = DsFindPin.ByName((IBaseFilter)sink, "in");
        IPin peer;
        // ConnectedTo returns 0 only for a connected pin, which establishes that the builder left
        // mux and writer joined.
        Assert.Equal(0, muxOut.ConnectedTo(out peer));

        DsConnect.DisconnectPin(muxOut);
        // Disconnecting only the mux side must leave both pins unconnected, hence the check on
        // each.
        Assert.NotEqual(0, muxOut.ConnectedTo(out peer));
        Assert.NotEqual(0, sinkIn.ConnectedTo(out peer));

        Assert.Equal(0, DsConnect.ConnectPin(gb.IGraphBuilder, mux, "AVI Out", (IBaseFilter)sink, "in", false, true));
        Assert.Equal(0, sinkIn.ConnectedTo(out peer));
        // The writer's peer must be the very pin found by name, not just some output pin of the
        // mux.
        Assert.Same(muxOut, peer);

        // A pin name that the filter lacks gives the not-found code, or throws when asked to.
        Assert.Equal(unchecked((int)0x80040216), DsConnect.ConnectPin(gb.IGraphBuilder, mux, "none", (IBaseFilter)sink, "in", false, false));
        // Same bad name as above but with the last flag set, which turns the returned code into an
        // exception.
        Assert.ThrowsAny<Exception>(() => DsConnect.ConnectPin(gb.IGraphBuilder, mux, "none", (IBaseFilter)sink, "in", false, true));
      }
    }

    [Fact]
    public void DsToStringRules() {
      Assert.Equal("YUY2", DsToString.BmhCompression(0x32595559));
      Assert.Equal("RGB", DsToString.BmhCompression(0));
      Assert.Equal("1F", DsToString.BmhCompression(0x1F));
      // Control characters are dropped, yet a string of nothing but CR LF yields the marker text
      // below, spelled as the method returns it.
      Assert.Equal("ab", DsToString.XmlString("a\tb\n"));
      Assert.Equal("-Illegnal Chars--", DsToString.XmlString("\r\n"));
      // An unnamed FOURCC subtype reads as its four characters, another guid as its text.
      Assert.Equal("H263", DsToString.MediaSubTypeToString(new Guid("33363248-0000-0010-8000-00AA00389B71")));
      // A fresh random guid matches no known name, so the fallback to Guid.ToString is what gets
      // checked.
      Guid other = Guid.NewGuid();
      Assert.Equal(other.ToString(), DsToString.MediaSubTypeToString(other));
      Assert.Equal("MediaType.Video", DsToString.GuidToString(DirectShowLib.MediaType.Video));
    }

    [Fact]
    public void DsToStringNamesPinWithDirectionAndFilter() {
      IBaseFilter mux; IFileSinkFilter sink;
      using (AviWriterGraph(out mux, out sink)) {
        Assert.Equal("Output Pin \"AVI Out\" from Filter \"AVI Mux\"", DsToString.PinToString(DsFindPin.ByName(mux, "AVI Out")));
        Assert.Equal("*null-pointer*", DsToString.BaseFilterToString(null));
      }
    }

    [Fact]
    public void DsMatchingFilterConfigurationRules() {
      var conf = new DsMatchingFilter.Configuration();
      Assert.False(conf.InputNeeded);
      // An empty configuration gives null rather than an empty array.
      Assert.Null(conf.MakeInputTypeArray());
      conf.AddVideoInputType();
      conf.AddAudioInputType();
      Assert.True(conf.InputNeeded);
      Assert.Equal(2, conf.InputTypePairCount);
      // The array flattens the pairs in the order added, major type then subtype: two pairs become
      // four entries.
      Assert.Equal(new[] { DirectShowLib.MediaType.Video, MediaSubType.Null, DirectShowLib.MediaType.Audio, MediaSubType.Null }, conf.MakeInputTypeArray());
      Assert.True(DsMatchingFilter.Configuration.Multiplexer.OutputNeeded);
    }

    [Fact]
    public void DsMatchingFilterFindsRenderersSortedByMerit() {
      DsMatchingFilter[] renderers = DsMatchingFilter.GetFilters(DsMatchingFilter.Configuration.VideoRenderer);
      Assert.Equal(new[] { "Video Renderer" }, renderers.Select(f => f.Name));
      Assert.Equal((uint)Merit.Normal, renderers[0].Merit);

      DsMatchingFilter[] sorted = DsMatchingFilter.SortMerit(DsMatchingFilter.GetAllFilters());
      // Each filter is zipped with its successor, so n filters give n-1 comparisons and all must
      // be non-increasing in merit.
      Assert.True(sorted.Zip(sorted.Skip(1), (a, b) => a.Merit >= b.Merit).All(x => x));
      using (DsBaseFilterList made = DsMatchingFilter.InstanceFilters(renderers)) {
        Assert.Single(made);
      }
    }

    [Fact]
    public void GraphMapListsTheGraphsFilters() {
      IBaseFilter mux; IFileSinkFilter sink;
      using (DSGraphBuilder gb = AviWriterGraph(out mux, out sink)) {
        DirectShowLib.GraphMap.FilterGraph map = DirectShowLib.GraphMap.CaptureMap.FromGraph(gb.IFilterGraph);
        // Names are sorted first so the check ignores the order in which the graph enumerates its
        // filters.
        Assert.Equal(new[] { "AVI Mux", "File writer" }, map.Filters.Select(f => f.Name).OrderBy(n => n));
      }
    }

    [Fact]
    public void EncodeGraphWithoutVideoSourceReportsVideoNotEncodable() {
      using (DSGraphBuilder gb = DSGraphBuilder.NewGraph())
      using (var enc = new EncodeGraphBuilder(gb)) {
        // With both devices null the build does not throw: it records the failure in LastError,
        // and ThrowException then raises it as a ConversionException.
        enc.BuildAviGraph(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".avi"), (DsDevice)null, (DsDevice)null);
        Assert.Equal(ConversionError.VideoNotEncodable, enc.LastError);
        var ex = Assert.ThrowsAny<Exceptions.ConversionException>(() => enc.ThrowException());
        Assert.Equal(ConversionError.VideoNotEncodable, ex.Error);
      }
    }

    // The codecs named to the string overload, installed ones, go into the graph.
    [Fact]
    public void AviGraphTakesTheCodecsNamedToIt() {
      using (DSGraphBuilder gb = DSGraphBuilder.NewGraph())
      using (var enc = new EncodeGraphBuilder(gb)) {
        enc.BuildAviGraph(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".avi"), "MJPEG Compressor", "PCM");
        Assert.NotNull(enc.VideoCodecFilter);
        Assert.NotNull(enc.AudioCodecFilter);
      }
    }

    // None of K-Lite's parts is there (the stand-in lacks Haali and the others): K-Lite counts as
    // not installed, not as an obsolete version installed.
    [Fact]
    public void KLiteWithNoneOfItsPartsCountsAsNotInstalled() {
      // With no parts found the result is KLiteNotInstalled, with InstalledButNotAvailable false.
      var info = DirectShowLib.Conversion.Diagnostics.CheckInstalled.GetKLiteInfo();
      Assert.False(info.InstalledButNotAvailable);
      Assert.Equal(ConversionError.KLiteNotInstalled, info.Error);
    }

    [Fact]
    public void TimeMetricRules() {
      Assert.Equal(50M, TimeMetric.TimeStep(100, 10, 0, 370));
      Assert.Equal(0.05M, TimeMetric.TimeStep(100, 10, 0, 0.37M));
      Assert.Equal(1M, TimeMetric.TimeStep(100, 10, 5, 5));
      // Time 5 is halfway through 0..10, so it lands at 60.5 on the span 10..110; pixel 60 maps
      // back to time 5.
      Assert.Equal(60.5f, TimeMetric.TimeToPixelPosition(5, 0, 10, 10, 110));
      Assert.Equal(5M, TimeMetric.PixelPositionToTime(60, 0, 10, 10, 110));
      // At 25 fps frames are 0.04 s apart: 1.02 / 0.04 = 25.5 rounds to 26, and 26 × 0.04 = 1.04.
      // A rate of 0 leaves the time unchanged.
      Assert.Equal(1.04M, TimeMetric.SnapTimeToNearFrame(1.02M, 25));
      Assert.Equal(1.02M, TimeMetric.SnapTimeToNearFrame(1.02M, 0));
    }
  }
}
