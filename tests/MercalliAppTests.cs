using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using DirectShowLib.Conversion;
using melveLia.Mercalli.Core;
using melveLia.Mercalli.DShow;
using melveLia.Mercalli.UI;
using MercalliRibbon20SAL;
using Xunit;

namespace Games.Tests {
  // The stabiliser's window runs its jobs: open a clip, analyse it, show the stabilised view
  // and export it, as its ribbon buttons and its start do.
  public class MercalliAppTests {
    static MercalliAppTests() {
      string protocol = Path.GetTempFileName();
      File.WriteAllText(protocol, "<Observer><Sequences><ObserverSequence><Text>Root</Text></ObserverSequence></Sequences></Observer>");
      Observer.Default.ReplaceByLoadFromFile(protocol);
    }

    static string MakeClip(bool sound = false) {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
      var p = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i testsrc=duration=1:size=160x120:rate=25 "
        + (sound ? "-f lavfi -i sine=duration=1 " : "") + "-pix_fmt yuv420p " + file) { UseShellExecute = false });
      p.WaitForExit();
      return file;
    }

    // The kinds of the file's streams, as ffprobe reads them ("video,audio").
    static string Streams(string file) {
      var p = Process.Start(new ProcessStartInfo("ffprobe", "-v error -show_entries stream=codec_type -of default=nw=1:nk=1 \"" + file + "\"")
        { UseShellExecute = false, RedirectStandardOutput = true });
      string kinds = string.Join(",", p.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
      p.WaitForExit();
      return kinds;
    }

    // Starts the export from the Export tab, as set, and waits for the finished page.
    static void ExportFromTheRibbon(MercalliRibbonForm form, string exporter, string file) {
      var export = Field<ExportComponent>(form, "export");
      export.SelectedExporter = export.AvailableExporters.Find(e => e.Name == exporter);
      export.ExportFileName = file;
      Field<KryptonRibbon>(form, "kryptonRibbon").SelectedTab = Field<KryptonRibbonTab>(form, "exportRibbonTab");
      Field<KryptonRibbonGroupButton>(form, "exportStartRibbonGroupButton").PerformClick();
      PumpUntil(() => Field<KryptonNavigator>(form, "workflowNavigator").SelectedPage == Field<KryptonPage>(form, "exportFinishedPage"), 30);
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

    static T Member<T>(object owner, string name) {
      return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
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

    // Started from the clip's folder with the clip named alone (the README's start): the export
    // file proposed after the analysis lies in that folder.
    [Fact]
    public void AClipNamedWithoutItsFolderIsExportedIntoItsFolder() {
      string clip = MakeClip();
      string cwd = Environment.CurrentDirectory;
      Environment.CurrentDirectory = Path.GetDirectoryName(clip);
      try {
        using (MercalliRibbonForm form = OpenAndAnalyse(Path.GetFileName(clip))) {
          var export = Field<ExportComponent>(form, "export");
          Assert.Equal(Path.ChangeExtension(clip, null) + "_stabilized." + export.SelectedExporter.Suffix, export.ExportFileName);
        }
      } finally {
        Environment.CurrentDirectory = cwd;
      }
    }

    // A second clip opened after the first was analysed: the stabilised view shows and plays the
    // new clip, and the ribbon asks for its analysis again (and after it, offers bypass instead).
    [Fact]
    public void OpensASecondClipAfterTheFirstWasAnalysedAndAnalysesIt() {
      using (MercalliRibbonForm form = OpenAndAnalyse(MakeClip())) {
        var workflow = Field<WorkflowComponent>(form, "workflow");
        var deshake = Field<DeshakeComponent>(form, "deshake");
        var analyse = Field<KryptonRibbonGroupButton>(form, "startAnalysisRibbonGroupButton");
        var bypass = Field<KryptonRibbonGroupCustomControl>(form, "bypassRibbonGroupCustomControl");
        var ribbon = Field<KryptonRibbon>(form, "kryptonRibbon");
        Assert.False(analyse.Enabled);
        Assert.True(bypass.Enabled);

        string second = MakeClip();
        Assert.True((bool)Call(form, "OpenMedia", second));
        Assert.Equal(second, deshake.Graph.FileName);
        Assert.True(deshake.DeshakeDesc.Bypass);
        Assert.True(workflow.AnalysisRequired);
        Assert.True(analyse.Enabled);
        Assert.False(bypass.Enabled);
        Assert.Equal("", ribbon.SelectedContext);   // the Export tab waits for the analysis
        Call(form, "playButton_Click", form, EventArgs.Empty);
        Assert.True(deshake.Playing);

        analyse.PerformClick();
        PumpUntil(() => workflow.Status == WorkflowStatus.Deshake && !deshake.DeshakeDesc.Bypass, 20);
        Assert.Equal(second, deshake.Graph.FileName);
        Assert.False(analyse.Enabled);
        Assert.True(bypass.Enabled);
        Assert.Equal("Export", ribbon.SelectedContext);
      }
    }

    // An analysis that runs to the clip's end takes each of its frames: the working range ends at
    // the clip's end. The filter component's polling is held from half-way, so no poll of the
    // scanned frames falls between the clip's end and the analysis' own count.
    [Fact]
    public void AnalysisToTheEndSetsTheRangeToTheClipsEnd() {
      using (MercalliRibbonForm form = OpenWindow()) {
        var analysis = Field<AnalysisComponent>(form, "analysis");
        Assert.True((bool)Call(form, "OpenMedia", MakeClip()));
        Field<KryptonRibbonGroupButton>(form, "startAnalysisRibbonGroupButton").PerformClick();
        PumpUntil(() => analysis.CurrentTime >= 0.5m, 20);
        Member<Timer>(analysis.Deshaker, "notifyTimer").Stop();
        PumpUntil(() => !analysis.Running, 20);
        Assert.EndsWith(" 1.00s", Field<ToolStripStatusLabel>(form, "rangeToolStripStatusLabel").Text);
      }
    }

    // Disabling and enabling audio on the Format page reopens the clip with or without its sound,
    // and the reopened clip asks for its analysis again.
    [Fact]
    public void DisablingAndEnablingAudioReopensTheClipForANewAnalysis() {
      string clip = MakeClip();
      using (MercalliRibbonForm form = OpenAndAnalyse(clip)) {
        var filterGraph = Field<FilterGraphComponent>(form, "filterGraph");
        var workflow = Field<WorkflowComponent>(form, "workflow");
        Call(form, "formatInfoControl_AudioDisabled", form, EventArgs.Empty);
        Assert.False(filterGraph.AudioEnabled);
        Assert.True(filterGraph.Loaded);
        Assert.True(workflow.AnalysisRequired);
        Assert.True(Field<KryptonRibbonGroupButton>(form, "startAnalysisRibbonGroupButton").Enabled);
        Call(form, "formatInfoControl_AudioEnabled", form, EventArgs.Empty);
        Assert.True(filterGraph.AudioEnabled);
        Assert.Equal(clip, Field<DeshakeComponent>(form, "deshake").Graph.FileName);
      }
    }

    // A clip with sound exported as Microsoft MPEG-2 ends on the finished page, its sound in the file.
    [Fact]
    public void ExportsAClipWithSoundAsMpeg2() {
      string clip = MakeClip(true);
      using (MercalliRibbonForm form = OpenAndAnalyse(clip)) {
        ExportFromTheRibbon(form, "Microsoft MPEG-2", Path.ChangeExtension(clip, ".export.mpg"));
        Assert.Same(Field<KryptonPage>(form, "exportFinishedPage"), Field<KryptonNavigator>(form, "workflowNavigator").SelectedPage);
        Assert.Equal("video,audio", Streams(Path.ChangeExtension(clip, ".export.mpg")));
      }
    }

    // Sound turned off on the Format page stays out of the exported file.
    [Fact]
    public void SoundTurnedOffStaysOutOfTheExport() {
      string clip = MakeClip(true);
      using (MercalliRibbonForm form = OpenWindow()) {
        Assert.True((bool)Call(form, "OpenMedia", clip));
        Call(form, "formatInfoControl_AudioDisabled", form, EventArgs.Empty);
        Field<KryptonRibbonGroupButton>(form, "startAnalysisRibbonGroupButton").PerformClick();
        PumpUntil(() => Field<ExportComponent>(form, "export").CanConfigureExport, 20);
        ExportFromTheRibbon(form, "Video For Windows", Path.ChangeExtension(clip, ".export.avi"));
        Assert.Equal("video", Streams(Path.ChangeExtension(clip, ".export.avi")));
      }
    }

    // The export page lists each format by its own name; after the name, folder and format are
    // changed there, the WMV export writes its file under the new name.
    [Fact]
    public void ExportPageListsTheFormatsAndWritesAWmvFileAfterChanges() {
      using (MercalliRibbonForm form = OpenAndAnalyse(MakeClip())) {
        var export = Field<ExportComponent>(form, "export");
        var navigator = Field<KryptonNavigator>(form, "workflowNavigator");
        Field<KryptonRibbon>(form, "kryptonRibbon").SelectedTab = Field<KryptonRibbonTab>(form, "exportRibbonTab");
        var page = Field<KryptonExportMediaFileControl>(form, "exportMediaFileControl");
        var formats = Member<KryptonComboBox>(page, "containerComboBox");
        Assert.True(formats.Items.Count > 1);
        foreach (DirectShowLib.Conversion.Export.Exporter exporter in formats.Items)
          Assert.Equal(exporter.Name, formats.GetItemText(exporter));

        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        formats.SelectedItem = export.AvailableExporters.Find(e => e.Suffix == "avi");
        formats.SelectedItem = export.AvailableExporters.Find(e => e.Suffix == "wmv");
        Member<KryptonTextBox>(page, "exportFileNameTextBox").Text = "walk.wmv";
        page.GetType().GetMethod("exportFileNameTextBox_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, new CancelEventArgs() });
        Member<KryptonTextBox>(page, "exportFolderTextBox").Text = folder;
        page.GetType().GetMethod("exportFolderTextBox_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, new CancelEventArgs() });
        Assert.True(export.ExportGraphAvailable);

        Field<KryptonRibbonGroupButton>(form, "exportStartRibbonGroupButton").PerformClick();
        PumpUntil(() => navigator.SelectedPage == Field<KryptonPage>(form, "exportFinishedPage"), 30);
        byte[] asfHeader = { 0x30, 0x26, 0xB2, 0x75 };
        byte[] written = File.ReadAllBytes(Path.Combine(folder, "walk.wmv"));
        Assert.Equal(asfHeader, new ArraySegment<byte>(written, 0, 4));
      }
    }

    // General > Border: the border mode control sits in the group box's panel, its inputs laid out,
    // and its mode box sets the profile's border handling.
    [Fact]
    public void BorderOptionsShowTheirInputsAndSetTheProfile() {
      using (MercalliRibbonForm form = OpenWindow()) {
        Assert.True((bool)Call(form, "OpenMedia", MakeClip()));
        var border = Field<KryptonBorderModeControl>(form, "kryptonBorderModeControl1");
        Assert.Same(Field<KryptonGroupBox>(form, "borderHandlingGroupBox").Panel, border.Parent);
        var mode = Member<KryptonComboBox>(border, "modeComboBox");
        var zoom = Member<Control>(border, "zoomSliderControl");
        var fill = Member<KryptonCheckBox>(border, "blackBorderCheckBox");
        Assert.True(mode.Width > 0 && zoom.Width > 0 && zoom.Height > 0);
        Assert.True(mode.Bottom <= zoom.Top && zoom.Bottom <= fill.Top + 2);
        mode.SelectedIndex = mode.Items.Count - 1;
        Assert.Equal(melveLia.Mercalli.Core.BorderMode.Crop, Field<ProfileComponent>(form, "profile").Border);
      }
    }

    // The tips' arrow collapses the tips and turns down; a second click expands them again.
    [Fact]
    public void TipsArrowCollapsesAndExpandsTheTips() {
      using (MercalliRibbonForm form = OpenWindow()) {
        var tips = Field<KryptonHeaderGroup>(form, "deshakeTipHeaderGroup");
        var arrow = Field<ButtonSpecHeaderGroup>(form, "mTipExpandButtonSpec");
        arrow.PerformClick();
        Assert.True(tips.Collapsed);
        Assert.Equal(PaletteButtonSpecStyle.ArrowDown, arrow.Type);
        arrow.PerformClick();
        Assert.False(tips.Collapsed);
        Assert.Equal(PaletteButtonSpecStyle.ArrowUp, arrow.Type);
      }
    }

    // An unlicensed start prompts for a licence code, with the program's texts, and refuses the
    // code typed in: OK leaves the prompt open and the program unlicensed.
    [Fact]
    public void UnlicensedStartPromptsForALicenceAndRefusesACode() {
      using (MercalliRibbonForm form = OpenWindow()) {
        string caption = null;
        bool openAfterOk = false;
        EventHandler idle = null;
        idle = (s, e) => {
          var prompt = Application.OpenForms.OfType<CustomDialogForm>().FirstOrDefault();
          if (prompt == null) return;
          Application.Idle -= idle;
          caption = prompt.Headline;
          prompt.LicenseCode = "ABCD-1234-EFGH";
          Member<KryptonButton>(prompt, "okButton").PerformClick();
          openAfterOk = prompt.Visible;
          Member<KryptonButton>(prompt, "cancelButton").PerformClick();
        };
        Application.Idle += idle;
        Call(form, "ShowExtraStartupInfoDialog");
        Assert.Equal("Mercalli is not licensed", caption);
        Assert.True(openAfterOk);
        Assert.False(MercalliBaseFilterComponent.Licensed);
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
