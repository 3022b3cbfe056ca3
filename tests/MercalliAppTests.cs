using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using DirectShowLib.Conversion;
using melveLia.Mercalli.Core;
using melveLia.Mercalli.DShow;
using melveLia.Mercalli.UI;
using MercalliRibbon20SAL;
using Xunit;

namespace Games.Tests {
  // The stabiliser's window (011) runs its jobs: open a clip, analyse it, show the stabilised view
  // and export it, as its ribbon buttons and its start do.
  public class MercalliAppTests {
    static MercalliAppTests() {
      string protocol = Path.GetTempFileName();
      File.WriteAllText(protocol, "<Observer><Sequences><ObserverSequence><Text>Root</Text></ObserverSequence></Sequences></Observer>");
      Observer.Default.ReplaceByLoadFromFile(protocol);
    }

    static string MakeClip() {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
      var p = Process.Start(new ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=duration=1:size=160x120:rate=25 -pix_fmt yuv420p " + file) { UseShellExecute = false });
      p.WaitForExit();
      return file;
    }

    static void PumpUntil(Func<bool> done, int seconds) {
      Stopwatch sw = Stopwatch.StartNew();
      while (!done() && sw.Elapsed.TotalSeconds < seconds) {
        Application.DoEvents();
        System.Threading.Thread.Sleep(20);
      }
    }

    static T Field<T>(MercalliRibbonForm form, string name) {
      return (T)typeof(MercalliRibbonForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    static object Call(MercalliRibbonForm form, string name, params object[] args) {
      foreach (MethodInfo m in typeof(MercalliRibbonForm).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
        if (m.Name == name && m.GetParameters().Length == args.Length)
          return m.Invoke(form, args);
      throw new MissingMethodException(name);
    }

    // The window as its Load leaves it, without the start dialogs (codec check, licence).
    static MercalliRibbonForm OpenWindow() {
      Application.DoEvents();
      var form = new MercalliRibbonForm();
      typeof(MercalliRibbonForm).GetField("IsInitializing", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, false);
      return form;
    }

    static MercalliRibbonForm OpenAndAnalyse(string clip) {
      MercalliRibbonForm form = OpenWindow();
      Assert.True((bool)Call(form, "OpenMedia", clip));
      Field<KryptonRibbonGroupButton>(form, "startAnalysisRibbonGroupButton").PerformClick();
      var workflow = Field<WorkflowComponent>(form, "workflow");
      var export = Field<ExportComponent>(form, "export");
      PumpUntil(() => workflow.Status == WorkflowStatus.Deshake && export.CanConfigureExport, 20);
      return form;
    }

    [Fact]
    public void OpensAClipAnalysesItAndShowsTheStabilisedView() {
      string clip = MakeClip();
      using (MercalliRibbonForm form = OpenAndAnalyse(clip)) {
        var workflow = Field<WorkflowComponent>(form, "workflow");
        Assert.Equal(WorkflowStatus.Deshake, workflow.Status);
        Assert.True(workflow.DeshakeAvailable);
        Assert.False(workflow.AnalysisRequired);   // the analysis stays valid in the stabilised view
        Assert.False(Field<DeshakeComponent>(form, "deshake").DeshakeDesc.Bypass);
        Assert.Equal(clip, Field<ExportComponent>(form, "export").SourceFileName);
        Assert.Same(Field<KryptonPage>(form, "deshakePage"), Field<KryptonNavigator>(form, "workflowNavigator").SelectedPage);
        Assert.Equal(PathologyChartType.TranslationXYCorrection, Field<PathologyChartControl>(form, "pathologyChartControl").Chart);
        Assert.StartsWith(Path.GetFileName(clip) + " -- ", form.Text);
        Assert.StartsWith("160x120", Field<ToolStripStatusLabel>(form, "formatSizeToolStripStatusLabel").Text);
      }
    }

    [Fact]
    public void ExportsTheStabilisedClipThenGoesBackToTheView() {
      string clip = MakeClip();
      using (MercalliRibbonForm form = OpenAndAnalyse(clip)) {
        var export = Field<ExportComponent>(form, "export");
        var navigator = Field<KryptonNavigator>(form, "workflowNavigator");
        var ribbon = Field<KryptonRibbon>(form, "kryptonRibbon");
        export.SelectedExporter = export.AvailableExporters.Find(e => e.Suffix == "avi");
        export.ExportFileName = Path.ChangeExtension(clip, ".export.avi");

        ribbon.SelectedTab = Field<KryptonRibbonTab>(form, "exportRibbonTab");
        Assert.Same(Field<KryptonPage>(form, "exportPage"), navigator.SelectedPage);
        Field<KryptonRibbonGroupButton>(form, "exportStartRibbonGroupButton").PerformClick();
        Assert.True(export.Running);
        PumpUntil(() => navigator.SelectedPage == Field<KryptonPage>(form, "exportFinishedPage"), 30);

        Assert.Same(Field<KryptonPage>(form, "exportFinishedPage"), navigator.SelectedPage);
        Assert.False(ribbon.Enabled);
        Assert.True(new FileInfo(export.ExportFileName).Length > 0);

        Call(form, "exportFinishedControl_ForwardClick", form, EventArgs.Empty);
        Assert.True(ribbon.Enabled);
        Assert.Equal(WorkflowStatus.Deshake, Field<WorkflowComponent>(form, "workflow").Status);
      }
    }

    [Fact]
    public void SettingsRaiseTheirEventsOnlyOnAChangeAndWhileEventsAreOn() {
      var settings = new AppComponent();
      int raised = 0;
      settings.ShowQualityWarningsChanged += (s, e) => raised++;
      settings.ShowFligthAmaturesChanged += (s, e) => raised++;
      settings.ShowQualityWarnings = true;
      Assert.Equal(0, raised);
      settings.ShowQualityWarnings = false;
      settings.ShowFligthAmatures = false;
      Assert.Equal(2, raised);
      settings.RaisEvents = false;
      settings.ShowFligthAmatures = true;
      Assert.Equal(2, raised);
      Assert.True(settings.ShowFligthAmatures);
    }

    [Fact]
    public void RunsInTryoutModeWithoutTheFilterLibrary() {
      Assert.False(MercalliBaseFilterComponent.Licensed);
    }
  }
}
