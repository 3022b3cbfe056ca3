using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DirectShowLib.Conversion;
using melveLia.Mercalli.Core;
using melveLia.Mercalli.DShow;
using Xunit;

namespace Games.Tests {
  public class MercalliTests {
    static MercalliTests() {
      // Graph builders protocol into the default observer: load one as the program does.
      string protocol = Path.GetTempFileName();
      File.WriteAllText(protocol, "<Observer><Sequences><ObserverSequence><Text>Root</Text></ObserverSequence></Sequences></Observer>");
      Observer.Default.ReplaceByLoadFromFile(protocol);
    }

    static string MakeClip(string name) {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + name);
      var p = Process.Start(new ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=duration=1:size=160x120:rate=25 -pix_fmt yuv420p " + file) { UseShellExecute = false });
      p.WaitForExit();
      Assert.Equal(0, p.ExitCode);
      return file;
    }

    static void PumpUntil(Func<bool> done, int seconds) {
      Stopwatch sw = Stopwatch.StartNew();
      while (!done() && sw.Elapsed.TotalSeconds < seconds) {
        Application.DoEvents();
        System.Threading.Thread.Sleep(20);
      }
    }

    // The components of the workflow, linked as the program links them.
    sealed class Workflow : IDisposable {
      public readonly Container Container = new Container();
      public readonly MercalliBaseFilterComponent Mercalli;
      public readonly FilterGraphComponent FilterGraph;
      public readonly AnalysisComponent Analysis;
      public readonly DeshakeComponent Deshake;
      public readonly ExportComponent Export;
      public readonly WorkflowComponent Flow;

      public Workflow() {
        // The components follow their graphs with Windows Forms timers, which tick only on a
        // thread with a message queue, as a program's UI thread has.
        Application.DoEvents();
        Mercalli = new MercalliBaseFilterComponent(Container);
        FilterGraph = new FilterGraphComponent(Container) { MercalliComponent = Mercalli };
        Analysis = new AnalysisComponent(Container) { FilterGraphComponent = FilterGraph, Deshaker = Mercalli };
        Deshake = new DeshakeComponent(Container) { FilterGraphComponent = FilterGraph };
        Export = new ExportComponent(Container) { FilterGraphComponent = FilterGraph };
        Flow = new WorkflowComponent(Container) { Mercalli = Mercalli, FilterGraphComponent = FilterGraph, Analysis = Analysis, Deshake = Deshake, Export = Export };
      }

      public void Dispose() { Container.Dispose(); }
    }

    [Fact]
    public void WorkflowAnalysesAClipThroughTheFilterThenPreviewsIt() {
      string clip = MakeClip(".mp4");
      using (var w = new Workflow()) {
        CancelEventArgs analized = null;
        w.Flow.Analized += (s, e) => analized = e;
        w.Flow.OpenMedia(clip);
        Assert.True(w.Flow.AnalysisRequired);

        w.Flow.PerformAnalysis();
        Assert.Equal(WorkflowStatus.Analysis, w.Flow.Status);
        Assert.True(w.Analysis.Running);
        Assert.Equal(1M, Math.Round(w.Analysis.Graph.DurationTime, 1));
        Assert.Equal(25M, Math.Round(w.Analysis.Graph.Fps));
        Assert.Equal(new System.Drawing.Size(160, 120), w.Analysis.Graph.PixelVideoSize);
        PumpUntil(() => analized != null, 15);

        Assert.NotNull(analized);
        Assert.False(analized.Cancel);
        Assert.True(w.Analysis.AnalysedFrames >= 20);
        Assert.True(w.Flow.DeshakeAvailable);
        Assert.False(w.Flow.AnalysisRequired);

        w.Flow.ActivateStatus(WorkflowStatus.Deshake);
        Assert.Equal(WorkflowStatus.Deshake, w.Flow.Status);
        Assert.NotNull(w.Deshake.Graph);
        Assert.Null(w.Analysis.Graph);
        Assert.False(w.Deshake.DeshakeDesc.Bypass);
      }
    }
  }
}
