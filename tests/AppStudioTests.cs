using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppStudio;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;
using melveLia.VidInpaintServive;
using melveLia.VidInpaintUI;
using Xunit;

namespace Games.Tests {
  /// <summary>
  /// xUnit runs the tests of one collection one after another, so these tests never overlap on the
  /// engine's static state, such as Medulla._IsInDesigner and the program's singleton settings.
  /// </summary>
  [Collection("Engine")]
  public class AppStudioTests : IDisposable {
    // The studio runs as a program, not in the forms designer.
    readonly int designer = Medulla._IsInDesigner;
    /// <summary>
    /// The field initialiser runs before this body, so designer holds the value from before the
    /// test, and Dispose puts it back.
    /// </summary>
    public AppStudioTests() { Medulla._IsInDesigner = -1; }
    public void Dispose() { Medulla._IsInDesigner = designer; }

    static string MakeClip(int seconds) {
      return VidTriAppTests.MakeClip(seconds);
    }

    /// <summary>
    /// GetField gives null for a wrong or renamed field, so a typo fails here with a
    /// NullReferenceException, not with a failed assertion.
    /// </summary>
    static T Field<T>(MainForm form, string name) {
      return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    /// <summary>
    /// A throw inside the invoked method comes out wrapped in a TargetInvocationException. An
    /// overloaded name makes GetMethod throw AmbiguousMatchException.
    /// </summary>
    static object Call(MainForm form, string name, params object[] args) {
      return typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
    }

    /// <summary>The main window as Program opens it, with the program's settings read first.</summary>
    static MainForm Open(params string[] clips) {
      RibbonMediaTranscodeUIGrearComponent.LoadProgramSettings();
      var form = new MainForm();
      // The window is shown and its queued messages are run before any import, so the import finds
      // a loaded window.
      form.Show();
      Application.DoEvents();
      if (clips.Length > 0)
        Gear(form).AutoImportMediaFolder(clips, false);
      Application.DoEvents();
      return form;
    }

    /// <summary>Runs the window's messages and timers for a while.</summary>
    static void Pump(int milliseconds) {
      var watch = Stopwatch.StartNew();
      while (watch.ElapsedMilliseconds < milliseconds) {
        Application.DoEvents();
        System.Threading.Thread.Sleep(10);
      }
    }

    /// <summary>Writes the project file a licensed studio saves (the demo refuses to).</summary>
    static void WriteProject(MainForm form, string file) {
      Call(form, "SaveProjectFile", file, null);
    }

    static RibbonMediaTranscodeUIGrearComponent Gear(MainForm form) {
      return Field<RibbonMediaTranscodeUIGrearComponent>(form, "ribbonMediaTranscodeUIGrear");
    }

    static VidInpaintMediaServiceComponent Service(MainForm form) {
      return Field<VidInpaintMediaServiceComponent>(form, "vidInpaintMediaService");
    }

    /// <summary>
    /// Answers the dialogs the next action opens: each gets its OK (a message box is closed), and
    /// its type and text are noted.
    /// </summary>
    sealed class Dialogs : IDisposable {
      public readonly System.Collections.Generic.List<string> Seen = new System.Collections.Generic.List<string>();
      readonly Func<Form, bool> mAnswer;
      /// <summary>
      /// Dispose must run, or the handler stays on the static Idle event and goes on answering
      /// dialogs of later tests.
      /// </summary>
      public Dialogs(Func<Form, bool> answer = null) { mAnswer = answer; Application.Idle += Idle; }
      public void Dispose() { Application.Idle -= Idle; }
      void Idle(object sender, EventArgs e) {
        // The ToArray copy is needed because closing a form changes OpenForms, and enumerating it
        // directly would then throw.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) {
          // The tag marks a form as handled, so each one is noted and answered once. This matters
          // when the answer leaves the form open. Any tag the form had is overwritten.
          if (!f.Modal || !f.Visible || f.Tag as string == "answered") continue;
          f.Tag = "answered";
          // Each entry is "TypeName:Title:text|text". Tests match it with Contains or StartsWith
          // (for example "AboutForm").
          Seen.Add(f.GetType().Name + ":" + f.Text + ":" + string.Join("|", Texts(f)));
          // A true answer means the callback dealt with the form itself, so no OK is pressed for
          // it.
          if (mAnswer != null && mAnswer(f)) continue;
          if (f.AcceptButton != null) f.AcceptButton.PerformClick();
          else { f.DialogResult = DialogResult.OK; f.Close(); }
        }
      }
      /// <summary>
      /// Depth first: the Mono message box's private text comes first when that field exists, then
      /// every non-empty Label of the control tree.
      /// </summary>
      static System.Collections.Generic.IEnumerable<string> Texts(Control c) {
        // Mono's message box draws its text itself.
        var text = c.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
        if (text != null) yield return (string)text.GetValue(c);
        foreach (Control child in c.Controls) {
          if (child is Label && child.Text != "") yield return child.Text;
          foreach (string t in Texts(child)) yield return t;
        }
      }
    }

    [Fact]
    public void TheStudioStartsUnlicensedWithTheImportHintOverItsFrameView() {
      using (MainForm form = Open()) {
        Assert.Equal("Contoso Hide", form.Text);
        Assert.False(Gear(form).Licensed);
        Pump(500);
        Assert.IsType<OverlayButtonControl>(Field<FrameViewControl>(form, "frameView").Controls.OfType<OverlayButtonControl>().Single());
        using (var dialogs = new Dialogs()) {
          form.Close();
          Assert.Empty(dialogs.Seen);
        }
        // Closing a modeless shown form also disposes it.
        Assert.True(form.IsDisposed);
      }
    }

    [Fact]
    public void TheDemoSavesNoProjectButAClipWithItsLayerOpensFromAProjectFile() {
      string clip = MakeClip(2);
      // GetRandomFileName creates no file, so the project file exists only if a save wrote it.
      string project = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".phantom");
      using (MainForm form = Open(clip)) {
        var bin = Field<MediaBinComponent>(form, "mediaBinSource");
        Assert.Equal(new[] { clip }, bin.BinClips.Select(c => c.FileName).ToArray());
        Call(form, "AddLayerRibbonGroupButton_Click", null, EventArgs.Empty);
        Assert.Equal(1, Service(form).LayerCount);

        var manager = Field<ProjectManagerComponent>(form, "projectManager");
        using (var dialogs = new Dialogs()) {
          // The refused save must leave both the file and the modified flag untouched (checked
          // below).
          Assert.False(manager.InteractiveSaveProject(project));
          Assert.Contains(dialogs.Seen, d => d.Contains("requires a licence"));
        }
        Assert.False(File.Exists(project));
        Assert.True(manager.CurrentProjectModified);
        WriteProject(form, project);
        // Loading resets the modified flag, so the change made below is what sets it again.
        Assert.True(manager.InteractiveLoadProjectFile(project, false));
        Application.DoEvents();
        Assert.Equal(new[] { clip }, bin.BinClips.Select(c => c.FileName).ToArray());
        Assert.Equal(1, Service(form).LayerCount);
        Assert.False(manager.CurrentProjectModified);
        Guid layer = Service(form).GetLayerTracks()[0].LayerID;
        LayerOrientation turned = Service(form).GetLayerInterpolateOrientation(layer);
        turned.ZAngle += 1;   // as the layer's gadget turns it
        Service(form).SetLayerKeyframeOrientation(layer, Field<MediaPropertyComponent>(form, "mediaProperty").MediaTimeCode, turned);
        Assert.True(manager.CurrentProjectModified);
      }
    }
    /// <summary>
    /// Depth first, in Controls order. The root itself is never tested. Gives null when nothing
    /// matches.
    /// </summary>
    static T Find<T>(Control root, Func<T, bool> match) where T : Control {
      foreach (Control c in root.Controls) {
        if (c is T && match((T)c)) return (T)c;
        T found = Find(c, match);
        if (found != null) return found;
      }
      return null;
    }

    /// <summary>
    /// Calls the private click handler with a null sender. The DoEvents runs whatever the handler
    /// posted before the test checks the result.
    /// </summary>
    static void Click(MainForm form, string handler) {
      Call(form, handler, null, EventArgs.Empty);
      Application.DoEvents();
    }

    [Fact]
    public void LayersAreAddedCustomisedDeletedGroupedUngroupedAndMoved() {
      using (MainForm form = Open(MakeClip(1))) {
        var service = Service(form);
        Click(form, "AddLayerRibbonGroupButton_Click");
        Click(form, "AddEffectLayerContextMenuItem_Click");
        Click(form, "AddProtectedLayerContextMenuItem_Click");
        var layers = service.GetLayerTracks();
        // The third add, a protected layer, is the only one without add mode, and only that newest
        // layer is selected.
        Assert.Equal(new[] { true, true, false }, layers.Select(l => l.AddMode).ToArray());
        Assert.Equal(new[] { layers[2].LayerID }, service.FindSelectedLayers());

        // Up moves the selected layer from index 2 to 1; down moves it back to 2.
        Click(form, "MoveLayerUpRibbonGroupButton_Click");
        Assert.Equal(layers[2].LayerID, service.GetLayerTracks()[1].LayerID);
        Click(form, "MoveLayerDownRibbonGroupButton_Click");
        Assert.Equal(layers[2].LayerID, service.GetLayerTracks()[2].LayerID);

        service.SelectOnlyLayers((VidServiceTransactionClr)null, new[] { layers[0].LayerID, layers[1].LayerID });
        Assert.True(Field<KryptonRibbonGroupButton>(form, "groupLayerRibbonGroupButton").Enabled);
        Click(form, "GroupLayerRibbonGroupButton_Click");
        Assert.Equal(2, service.GetLayerTracks().Count(l => l.IsMember));
        Assert.True(Field<KryptonRibbonGroupButton>(form, "UngroupLayerRibbonGroupButton").Enabled);
        Click(form, "UngroupLayerRibbonGroupButton_Click");
        // After the ungroup, the count is back to three, so no group layer remains.
        Assert.Equal(3, service.LayerCount);
        Assert.DoesNotContain(service.GetLayerTracks(), l => l.IsMember || l.IsGroup);

        // The answer checks the dialog opened at the layer's page and returns false, so the dialog
        // still gets its OK.
        using (var dialogs = new Dialogs(f => {
          var tree = f.Controls.OfType<TreeView>().Single();
          Assert.Equal("Layer", tree.SelectedNode.Text);
          return false;
        }))
          Click(form, "CustomizeLayerContextMenuItem_Click");

        service.SelectOnlyLayers((VidServiceTransactionClr)null, new[] { layers[2].LayerID });
        Click(form, "DeleteLayersRibbonGroupButton_Click");
        Assert.Equal(new[] { layers[0].LayerID, layers[1].LayerID }, service.GetLayerTracks().Select(l => l.LayerID).ToArray());
      }
    }
    [Fact]
    public void TheEditModesSwitchTheMaskEditorAndFaceDetectionTogglesTheDetector() {
      using (MainForm form = Open(MakeClip(1))) {
        var mask = Field<VidInpEditMaskComponent>(form, "vidInpEditMask");
        Pump(500);   // the hint over a clip without layers
        Click(form, "RectangleEditModeRibbonGroupButton_Click");
        Assert.Equal(PaintFrameViewShapesComponent.EditModeType.DrawRectangleShape, mask.EditMode);
        Assert.True(Field<FrameViewControl>(form, "frameView").Focused);   // the keys go to the shape drawn
        Assert.True(Field<KryptonRibbonGroupButton>(form, "rectangleEditModeRibbonGroupButton").Checked);
        Click(form, "EllipseEditModeRibbonGroupButton_Click");
        Assert.Equal(PaintFrameViewShapesComponent.EditModeType.DrawEllipseShape, mask.EditMode);
        Click(form, "PolygonEditModeRibbonGroupButton_Click");
        Assert.Equal(PaintFrameViewShapesComponent.EditModeType.DrawPolygonShape, mask.EditMode);
        Click(form, "SelectorEditModeRibbonGroupButton_Click");
        Assert.Equal(PaintFrameViewShapesComponent.EditModeType.Gadget, mask.EditMode);
        Assert.False(Field<KryptonRibbonGroupButton>(form, "rectangleEditModeRibbonGroupButton").Checked);

        Click(form, "FaceDetectionEditModeRibbonGroupButton_Click");
        Assert.True(Service(form).ObjectDetectionActivated);
        Click(form, "FaceDetectionEditModeRibbonGroupButton_Click");
        Assert.False(Service(form).ObjectDetectionActivated);
      }
    }

    [Fact]
    public void TheViewModesSetWhatTheFrameViewShowsAndOnlyTheSourceGetsAFrame() {
      using (MainForm form = Open(MakeClip(1))) {
        var frameView = Field<FrameViewControl>(form, "frameView");
        Click(form, "SourceViewModeRibbonGroupButton_Click");
        Assert.Equal(MediaParam.MediaSplitscreenValue_OnlySource, Service(form).DisplayMode);
        // Only the source view gets a border of 3; the intelli view checked below has 0.
        Assert.Equal(3, frameView.BorderSize);
        Click(form, "MaskViewModeRibbonGroupButton_Click");
        Assert.Equal(VidInpaintParam.MediaSplitscreenValue_OnlyMask, Service(form).DisplayMode);
        Click(form, "ResultViewModeRibbonGroupButton_Click");
        Assert.Equal(VidInpaintParam.MediaSplitscreenValue_RenderUneditedLayers, Service(form).DisplayMode);
        Assert.True(Field<KryptonRibbonGroupButton>(form, "resultViewModeRibbonGroupButton").Checked);
        Click(form, "IntelliViewModeRibbonGroupButton_Click");
        Assert.Equal(MediaParam.MediaSplitscreenValue_OnlyTarget, Service(form).DisplayMode);
        Assert.Equal(0, frameView.BorderSize);
        Assert.False(Field<KryptonRibbonGroupButton>(form, "resultViewModeRibbonGroupButton").Checked);
      }
    }

    [Fact]
    public void TheDisplayTypesSetTheFrameViewAndCheckTheirOwnEntryOnly() {
      using (MainForm form = Open(MakeClip(1))) {
        var frameView = Field<FrameViewControl>(form, "frameView");
        // Each entry gives the handler, the check box field and the display type expected. Normal
        // gives Guid.Empty. After each click, exactly that entry's box must be checked.
        var entries = new[] {
          Tuple.Create("AnaglyphDisplayTypeContextMenuRadioButton_Click", "anaglyphDisplayTypeContextMenuRadioButton", MediaParam.MediaDisplayType_AnaglpyhRC),
          Tuple.Create("DepthMixDisplayTypeContextMenuRadioButton_Click", "depthMixDisplayTypeContextMenuRadioButton", MediaParam.MediaDisplayType_AnaglpyhContrast),
          Tuple.Create("RightEyeDisplayTypeContextMenuRadioButton_Click", "rightEyeDisplayTypeContextMenuRadioButton", MediaParam.MediaDisplayType_OnlyRightEye),
          Tuple.Create("LeftEyeDisplayTypeContextMenuRadioButton_Click", "leftEyeDisplayTypeContextMenuRadioButton", MediaParam.MediaDisplayType_OnlyLeftEye),
          Tuple.Create("NormalDisplayTypeContextMenuRadioButton_Click", "normalDisplayTypeContextMenuRadioButton", Guid.Empty) };
        foreach (var entry in entries) {
          Click(form, entry.Item1);
          Assert.Equal(entry.Item3, frameView.DisplayType);
          foreach (var other in entries)
            Assert.Equal(other == entry, Field<KryptonContextMenuCheckBox>(form, other.Item2).Checked);
        }
      }
    }

    [Fact]
    public void AClipMadeSideBySideInItsPropertiesShowsTheDisplayTypes() {
      using (MainForm form = Open(MakeClip(1))) {
        var bin = Field<MediaBinComponent>(form, "mediaBinSource");
        // The answer runs while the properties dialog is modal. The (object) cast passes the clip
        // array as Call's one argument, not as its params array.
        using (var dialogs = new Dialogs(f => {
          Find<ComboBox>(f, c => c.Items.Count == 3).SelectedIndex = 1;   // 2D, side by side, top and bottom
          return false;
        }))
          Call(form, "ShowSourceClipProperties", (object)new[] { bin.CaretClip });
        Application.DoEvents();
        Assert.True(Field<FrameViewControl>(form, "frameView").S3D);
        Assert.True(Field<KryptonRibbonGroup>(form, "v3dRibbonGroup").Visible);
      }
    }

    // On a screen 1400 pixels wide the 3D group of a side-by-side clip lies past the window's
    // edge: the ribbon's arrow scrolls to it, and a display type is chosen from its button.
    [Fact]
    public void TheRibbonScrollsToThe3DGroupWhereADisplayTypeIsChosen() {
      using (MainForm form = Open(MakeClip(1))) {
        // The size is set after opening, so the ribbon lays out at 1400 wide before the clip turns
        // 3D.
        form.Size = new System.Drawing.Size(1400, 1000);
        var bin = Field<MediaBinComponent>(form, "mediaBinSource");
        using (var dialogs = new Dialogs(f => {
          Find<ComboBox>(f, c => c.Items.Count == 3).SelectedIndex = 1;
          return false;
        }))
          Call(form, "ShowSourceClipProperties", (object)new[] { bin.CaretClip });
        Application.DoEvents();
        var ribbon = Field<KryptonRibbon>(form, "ribbon");
        // The group is the grandparent of its "3D" caption label.
        Control group = Find<Label>(ribbon, l => l.Text == "3D").Parent.Parent;
        // True only when the whole group lies inside the ribbon's client area, with both
        // rectangles in the ribbon's coordinates.
        Func<bool> shown = () => ribbon.ClientRectangle.Contains(ribbon.RectangleToClient(group.RectangleToScreen(group.ClientRectangle)));
        Assert.False(shown());
        // At most five clicks of the scroll button, so a scroll that never reaches the group fails
        // the assert instead of looping.
        for (int i = 0; i < 5 && !shown(); i++)
          Find<Button>(ribbon, b => b.Text == "\u25B8").PerformClick();
        Assert.True(shown());
        Find<Button>(group, b => true).PerformClick();
        Field<KryptonContextMenu>(form, "displayTypeContextMenu").Strip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Anaglyph").PerformClick();
        Assert.Equal(MediaParam.MediaDisplayType_AnaglpyhRC, Field<FrameViewControl>(form, "frameView").DisplayType);
      }
    }

    [Fact]
    public void KeyframeModeShowsTheLayersKeyframesAndTheDemoOpensTheEffectKeyframeTool() {
      using (MainForm form = Open(MakeClip(1))) {
        var layerView = Field<VidInpLayerViewControl>(form, "vidInpLayerView");
        var check = Field<KryptonRibbonGroupCheckBox>(form, "keyframeModeRibbonGroupCheckBox");
        // Calling the handler does not toggle the box, so the box is set to the opposite of the
        // view's state before the call.
        check.Checked = !layerView.ShowKeyframes;
        Click(form, "KeyframeModeRibbonGroupCheckBox_Click");
        Assert.Equal(check.Checked, layerView.ShowKeyframes);

        var toolWindows = Field<MedullaToolWindowManagerComponentClr>(form, "toolWindowManager");
        // Checked as a real click would leave it, because the handler reads the button's state.
        Field<KryptonRibbonGroupButton>(form, "toolEffectKeyframesRibbonGroupButton").Checked = true;
        using (var dialogs = new Dialogs()) {
          Click(form, "ToolEffectKeyframesRibbonGroupButton_Click");
          Pump(300);
          Assert.Empty(dialogs.Seen);
        }
        Assert.True(toolWindows.IsWindowOpened(new Guid("D1E1E847-2F52-4851-A399-A8F07AC89E28")));
      }
    }

    [Fact]
    public void TheTrackBuilderOpensAsAToolWindowOverTheService() {
      using (MainForm form = Open(MakeClip(1))) {
        Click(form, "TrackBuilderRibbonGroupButton_Click");
        // Exactly one track builder must be open. It is modeless, so it is closed here.
        var builder = Application.OpenForms.OfType<FormTrackBuilder>().Single();
        Assert.Same(Service(form), builder.Service);
        builder.Close();
      }
    }

    [Fact]
    public void SavingAYFrameNeedsASavedProjectAndThenWritesBesideIt() {
      string project = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".phantom");
      using (MainForm form = Open(MakeClip(1))) {
        using (var dialogs = new Dialogs()) {
          Click(form, "SaveYFrameRibbonQATButton_Click");
          Pump(300);
          Assert.Contains(dialogs.Seen, d => d.Contains("isn't saved yet"));
        }
        WriteProject(form, project);
        Assert.True(Field<ProjectManagerComponent>(form, "projectManager").InteractiveLoadProjectFile(project, false));
        // Beside the project with its extension dropped; for example, "/tmp/abc.phantom" gives
        // "/tmp/abc-yframes.dat".
        string yframes = Path.ChangeExtension(project, null) + "-yframes.dat";
        using (var dialogs = new Dialogs(f => {
          // The save dialog is closed without OK, and true keeps Dialogs from pressing OK, so
          // nothing is written.
          if (!(f is FormSaveYFrame)) return false;
          Assert.Equal(yframes, ((FormSaveYFrame)f).FileName);
          f.Close();
          return true;
        })) {
          Click(form, "SaveYFrameRibbonQATButton_Click");
          Assert.Contains(dialogs.Seen, d => d.StartsWith("FormSaveYFrame"));
        }
      }
    }

    [Fact]
    public void TheApplicationMenusSettingsChangeTheMouseWheelOfTheWholeProgram() {
      using (MainForm form = Open()) {
        var ribbon = Field<KryptonRibbon>(form, "ribbon");
        bool forward = MediaSingletonComponent.Singleton.MouseWheelForward;
        using (var dialogs = new Dialogs(f => {
          if (!(f is FormCommonItemProperties)) return false;
          var tree = f.Controls.OfType<TreeView>().Single();
          // The Customize page sits one level below the tree's top nodes. First throws if it is
          // missing.
          tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == "Customize");
          var wheel = Find<CheckBox>(f, c => c.Text.StartsWith("Mouse wheel"));
          wheel.Checked = !wheel.Checked;
          return false;
        })) {
          // The application menu is opened first, so its strip holds the items matched below by
          // the settings entry's text.
          ribbon.PerformOpenAppButtonMenu();
          var entry = Field<ButtonSpecAppMenu>(form, "settingsButtonSpecAppMenu");
          var menu = (KryptonContextMenu)typeof(KryptonRibbon).GetField("mAppMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ribbon);
          menu.Strip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == entry.Text).PerformClick();
          // Only the settings dialog may have opened.
          Assert.Single(dialogs.Seen);
        }
        Assert.Equal(!forward, MediaSingletonComponent.Singleton.MouseWheelForward);
      }
    }

    [Fact]
    public void TheViewSwitchesReachTheFrameViewTheLayerTimelineAndTheMaskEditor() {
      using (MainForm form = Open(MakeClip(1))) {
        var mask = Field<VidInpEditMaskComponent>(form, "vidInpEditMask");
        // As at the keyframe box, the handler does not flip the box itself.
        Action<string, string> toggle = (box, handler) => {
          var check = Field<KryptonRibbonGroupCheckBox>(form, box);
          check.Checked = !check.Checked;
          Click(form, handler);
        };
        toggle("showGridRibbonGroupCheckBox", "ShowGridRibbonGroupCheckBox_Click");
        Assert.True(Field<FrameViewControl>(form, "frameView").ShowSphereOverlayGrid);
        toggle("showCompactTimelineRibbonGroupCheckBox", "ShowCompactTimelineRibbonGroupCheckBox_Click");
        Assert.True(Field<VidInpLayerViewControl>(form, "vidInpLayerView").ShowCompactTracks);
        toggle("showSolidGadgetsRibbonGroupCheckBox", "ShowSolidGadgetsRibbonGroupCheckBox_Click");
        Assert.True(mask.ShowSolidGadget);
        // The setting's starting value is read first, so the test checks a change rather than a
        // fixed value.
        bool always = mask.AlwaysShowGadget;
        toggle("showLayersAlwaysRibbonGroupCheckBox", "ShowLayersAlwaysRibbonGroupCheckBox_Click");
        Assert.NotEqual(always, mask.AlwaysShowGadget);
        toggle("showOnlySelectedLayerRibbonGroupCheckBox", "ShowOnlySelectedLayerRibbonGroupCheckBox_Click");
        Assert.True(mask.OnlySelectedLayerVisible);
      }
    }

    [Fact]
    public void ZeroParallaxIsAppliedToTheSelectedLayerAndLinkedAgain() {
      using (MainForm form = Open(MakeClip(1))) {
        Click(form, "AddLayerRibbonGroupButton_Click");
        var link = Field<KryptonRibbonGroupCheckBox>(form, "zeroParallaxLinkRibbonGroupCheckBox");
        // The up-down value is a percentage of depth: 40 gives 0.4, compared to 3 decimals.
        Field<KryptonRibbonGroupNumericUpDown>(form, "zeroParallaxRibbonGroupNumericUpDown").Value = 40;
        Application.DoEvents();
        Assert.Equal(0.4f, Field<FrameViewControl>(form, "frameView").ZeroParallaxDepth, 3);
        Assert.False(link.Checked);
        Click(form, "ApplyZeroParallaxDepthRibbonGroupButton_Click");
        float depth;
        Assert.True(Service(form).GetObjectDepth(out depth));
        Assert.Equal(0.4f, depth, 3);
        Assert.True(link.Checked);
      }
    }

    [Fact]
    public void TheChessboardButtonShowsTheAreasTheFillingLeaves() {
      using (MainForm form = Open(MakeClip(1))) {
        var button = Field<KryptonRibbonGroupButton>(form, "chessboardRibbonGroupButton");
        button.Checked = !Service(form).ChessboardBackground;
        Click(form, "ChessboardRibbonGroupButton_Click");
        Assert.Equal(button.Checked, Service(form).ChessboardBackground);
      }
    }

    [Fact]
    public void TheDemoExportsNothing() {
      using (MainForm form = Open(MakeClip(1))) {
        using (var dialogs = new Dialogs()) {
          // Each seen entry is mapped to the phrase when it holds it, so any other dialog shows in
          // full in a failure.
          Gear(form).RibbonStartExportButton.PerformClick();
          Assert.Equal(new[] { "requires a licence" }, dialogs.Seen.Select(d => d.Contains("requires a licence") ? "requires a licence" : d));
        }
        Assert.Empty(Field<MediaBinComponent>(form, "mediaBinTarget").BinClips);
      }
    }

    [Fact]
    public void TheAboutBoxOpensFromTheRibbon() {
      using (MainForm form = Open())
      using (var dialogs = new Dialogs()) {
        var about = Field<KryptonRibbon>(form, "ribbon").ButtonSpecs.Cast<ButtonSpec>().Single(b => b.Text == "About");
        about.PerformClick();
        Assert.Contains(dialogs.Seen, d => d.StartsWith("AboutForm"));
      }
    }

    [Fact]
    public void TheUndoProtocolListsTheLayerChanges() {
      using (MainForm form = Open(MakeClip(1))) {
        Click(form, "AddLayerRibbonGroupButton_Click");
        Click(form, "DeleteLayersRibbonGroupButton_Click");
        var list = Field<UndoProtocolListViewControl>(form, "undoProtocolListView");
        list.UpdateList();
        var lines = list.ListView.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        Assert.Contains(lines, l => l.EndsWith("Add Layer"));
        Assert.Contains(lines, l => l.EndsWith("Delete Layer"));
      }
    }

    /// <summary>
    /// Invokes Control's protected On... method whose parameter type is exactly e's type. For
    /// example, KeyEventArgs finds OnKeyDown(KeyEventArgs).
    /// </summary>
    static void Raise(Control c, string name, EventArgs e) {
      typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
    }

    [Fact]
    public void AShapeMovedByItsHandleIsListedInTheUndoProtocol() {
      using (MainForm form = Open(MakeClip(1))) {
        var view = Field<FrameViewControl>(form, "frameView");
        // Maps frame coordinates to display pixels, truncated to whole pixels as a mouse event
        // carries them.
        Func<float, float, MouseEventArgs> at = (x, y) => {
          PointF p = view.TransformPoint(FrameViewControl.TranslationMode.WorldToDisplay, new PointF(x, y));
          return new MouseEventArgs(MouseButtons.Left, 1, (int)p.X, (int)p.Y, 0);
        };
        Click(form, "RectangleEditModeRibbonGroupButton_Click");
        // Dragging from (-0.2, -0.1) to (0.1, 0.15) in rectangle mode draws a shape, and Return
        // ends it.
        Raise(view, "OnMouseDown", at(-0.2f, -0.1f));
        Raise(view, "OnMouseMove", at(0.1f, 0.15f));
        Raise(view, "OnMouseUp", at(0.1f, 0.15f));
        Raise(view, "OnKeyDown", new KeyEventArgs(Keys.Return));
        Application.RaiseIdle(EventArgs.Empty);   // the mask editor makes the new layer's gadget
        Raise(view, "OnKeyDown", new KeyEventArgs(Keys.Right));   // the selected shape's handle moved a step
        var list = Field<UndoProtocolListViewControl>(form, "undoProtocolListView");
        list.UpdateList();
        var lines = list.ListView.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        Assert.Contains(lines, l => l.EndsWith("] Add Shape"));
        Assert.Contains(lines, l => l.EndsWith("] Change Orientation"));
      }
    }

    [Fact]
    public void NoGpuHoldsForItsOwnStartOnly() {
      // Console.Error and the GPU setting are restored in finally, so a failure does not leave
      // later tests without the GPU or without their error output.
      TextWriter error = Console.Error;
      var warnings = new StringWriter();
      bool gpu;
      Medulla.EnvarcSetBool(MediaParam.EnvarcGpuEnabled, false);   // as Program takes -nogpu
      Console.SetError(warnings);
      try {
        Open().Dispose();
        // the archive saved at exit, which the next start reads
        Medulla.PersistentEnvarcGetBool(Envarc_Location.Envarc_Location_Local, MediaParam.EnvarcGpuEnabled, out gpu, true);
      } finally {
        Console.SetError(error);
        Medulla.EnvarcSetBool(MediaParam.EnvarcGpuEnabled, true);
      }
      Assert.Contains("(-nogpu)", warnings.ToString());
      // The run itself warned about -nogpu, yet the value persisted at exit is true, so the next
      // start uses the GPU.
      Assert.True(gpu);
    }

    [Fact]
    public void TheWindowOpensAgainAtTheSizeItWasClosedWith() {
      Size size;
      using (MainForm form = Open()) {
        // This is 40 by 30 smaller than the opening size, so the assert can tell the size stored
        // at close from the default.
        size = form.Size - new Size(40, 30);
        form.Size = size;
        form.Close();
      }
      using (MainForm form = Open())
        Assert.Equal(size, form.Size);
    }

    [Fact]
    public void SceneDetectionPutsEachSceneOfTheClipIntoTheBin() {
      string clip = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
      // ffmpeg must be on the path. It writes 1 s of test pattern and 1 s of red at 25 fps, joined
      // into 2 s with a cut at 1.0 s.
      var p = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i testsrc=duration=1:size=32x24:rate=25 -f lavfi -i color=c=red:duration=1:size=32x24:rate=25 " +
        "-filter_complex [0][1]concat=n=2:v=1 -pix_fmt yuv420p " + clip) { UseShellExecute = false });
      p.WaitForExit();
      using (MainForm form = Open(clip)) {
        Gear(form).RibbonSceneDetectionCheckButton.PerformClick();
        // The first bin entry is the imported clip; the scenes follow it.
        var clips = Field<MediaBinComponent>(form, "mediaBinSource").BinClips.Skip(1).ToArray();
        Assert.Equal(2, clips.Length);
        // The precision of 1 compares after rounding to one decimal.
        Assert.Equal(1.0, clips[0].CutOutTimeCode.Time, 1);
        Assert.Equal(clips[0].CutOutTimeCode.Time, clips[1].CutInTimeCode.Time);

        Field<MediaBinComponent>(form, "mediaBinSource").CaretClip = clips[1];   // the scene selected shows its own cut
        Assert.Equal(1.0, Field<MediaPropertyComponent>(form, "mediaProperty").MediaTimeCode.Time, 1);
        // The second scene runs from 1 s to 2 s, so its range and its duration of 1 s both show.
        Assert.Equal("Range: 00:00:01:00 - 00:00:02:00", Field<ToolStripStatusLabel>(form, "mediaRangeToolStripStatusLabel").Text);
        Assert.Equal("00:00:01:00", Field<ToolStripStatusLabel>(form, "mediaDurationToolStripStatusLabel").Text);
      }
    }

    [Fact]
    public void TwelvePicturesOfAFolderImportAsOneClipWhoseStepShowsTheNextPicture() {
      string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(folder);
      // picture n is red n * 20
      Process.Start(new ProcessStartInfo("ffmpeg", "-v error -f lavfi -i nullsrc=s=32x24:r=1,format=rgb24,geq=r=N*20:g=0:b=0 -frames:v 12 " +
        Path.Combine(folder, "p%02d.png")) { UseShellExecute = false }).WaitForExit();
      using (MainForm form = Open(Directory.GetFiles(folder))) {   // as with Yes to the sequence question
        Assert.Equal(new[] { folder }, Field<MediaBinComponent>(form, "mediaBinSource").BinClips.Select(c => c.FileName).ToArray());
        // The 12 pictures give a duration of 12 frames.
        Assert.Equal("00:00:00:12", Field<ToolStripStatusLabel>(form, "mediaDurationToolStripStatusLabel").Text);
        Field<MediaPropertyComponent>(form, "mediaProperty").FrameForward();
        Pump(500);
        Bitmap shot = FormControlsTests.ScreenShot(Field<FrameViewControl>(form, "frameView"));
        // One frame forward shows the second picture (red 20). The range 15 to 25 allows for
        // colour conversion.
        Assert.InRange(shot.GetPixel(shot.Width / 2, shot.Height / 2).R, 15, 25);
      }
    }

    [Fact]
    public void AProjectIsNotMergedIntoAFilledBinWithoutTheTeamLicence() {
      string project = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".phantom");
      string first = MakeClip(1), second = MakeClip(1);
      using (MainForm form = Open(first)) {
        var manager = Field<ProjectManagerComponent>(form, "projectManager");
        WriteProject(form, project);
        Field<MediaBinComponent>(form, "mediaBinSource").AddMedia(second);
        using (var dialogs = new Dialogs()) {
          manager.InteractiveAppendProjectFile(project);
          Assert.Contains(dialogs.Seen, d => d.Contains("extended licence"));
        }
        Assert.Equal(new[] { first, second }, Field<MediaBinComponent>(form, "mediaBinSource").BinClips.Select(c => c.FileName).ToArray());
      }
    }

    [Fact]
    public void ASphericalClipIsNotExportedWithoutTheExtendedLicence() {
      string clip = MakeClip(1);
      using (MainForm form = Open(clip)) {
        var bin = Field<MediaBinComponent>(form, "mediaBinSource");
        bin.CaretClip.Properties[MediaClip.Property_CameraType] = MediaParam.CameraType_Spherical;
        // Export takes the selected clips, so the spherical clip is added to the selection.
        bin.SelectedClips.Add(bin.CaretClip);
        using (var dialogs = new Dialogs()) {
          Gear(form).StartExport();
          Assert.Contains(dialogs.Seen, d => d.Contains("spherical video"));
        }
        Assert.Empty(Field<MediaBinComponent>(form, "mediaBinTarget").BinClips);
      }
    }

    [Fact]
    public void AProjectWhoseMediaMovedAsksForTheirNewFolderAndShowsThemFromIt() {
      string clip = MakeClip(1);
      string project = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".phantom");
      using (MainForm form = Open(clip)) {
        var manager = Field<ProjectManagerComponent>(form, "projectManager");
        WriteProject(form, project);
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        // The move leaves the project pointing at a path that no longer exists, so loading it
        // opens the path correction dialog.
        File.Move(clip, Path.Combine(folder, Path.GetFileName(clip)));
        using (var dialogs = new Dialogs(f => {
          if (!(f is FormCorrectMediaPath)) return false;
          // the folder named in its folder dialog
          typeof(FormCorrectMediaPath).GetMethod("CorrectFrom", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new[] {
            Field<MediaBinComponent>(form, "mediaBinSource"), typeof(FormCorrectMediaPath).GetField("mMissing", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f), folder });
          f.Close();
          return true;
        })) {
          Assert.True(manager.InteractiveLoadProjectFile(project, false));
          Assert.Contains(dialogs.Seen, d => d.StartsWith("FormCorrectMediaPath"));
        }
        Assert.Equal("Video: 32x24", Field<ToolStripStatusLabel>(form, "videoFormatToolStripStatusLabel").Text);   // the clip is shown from its new path
      }
    }

    [Fact]
    public void EachLayerOfTheLayerListIsSelectedWithOneClick() {
      using (MainForm form = Open(MakeClip(1))) {
        for (int i = 0; i < 3; i++)
          Click(form, "AddLayerRibbonGroupButton_Click");
        var list = Field<LayerListView>(form, "layerListView").ListView;
        // Reading Handle creates the list's window when it has none yet.
        Assert.NotEqual(IntPtr.Zero, list.Handle);   // its page shown
        // The rows are taken out of order, so that each selection replaces the previous one rather
        // than following it.
        foreach (int row in new[] { 0, 2, 1 }) {
          ListViewItem clicked = list.Items[row];
          foreach (ListViewItem item in list.Items)   // the click unselects the rows, then selects its own
            item.Selected = false;
          clicked.Selected = true;
          Assert.Equal(new[] { Service(form).GetLayerTracks()[row].LayerID }, Service(form).FindSelectedLayers());
        }
      }
    }

    // The zoom of the status strip raised and reset with its "x" goes back to the zoom the studio
    // opens at (1), and the "x" hides.
    [Fact]
    public void TheZoomsResetButtonGoesBackToZoomOne() {
      using (MainForm form = Open(MakeClip(1))) {
        var frameView = Field<FrameViewControl>(form, "frameView");
        var zoom = Field<melveLia.UI.Controls.ZoomSlider.ToolStripZoomSlider>(form, "toolStripZoomSlider").TrackBar.Controls.OfType<melveLia.UI.Controls.NumericControl>().Single();
        Assert.False(zoom.ResetVisible);
        zoom.Value = 2;
        // The zoom value is the display scale itself: 2 gives 2.
        Assert.Equal(2f, frameView.DisplayScale);
        ((ButtonSpecAny)typeof(melveLia.UI.Controls.NumericControl).GetField("mResetButtonSpec", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(zoom)).PerformClick();
        Assert.Equal(1m, zoom.Value);
        Assert.Equal(1f, frameView.DisplayScale);
        Assert.False(zoom.ResetVisible);
      }
    }

    [Fact]
    public void TheZoomItemOfTheStatusStripHasItsDesignedWidthAndItsSliderMovesTheZoom() {
      using (MainForm form = Open(CalibTests.MakeClip("640x360"))) {
        var zoom = Field<melveLia.UI.Controls.ZoomSlider.ToolStripZoomSlider>(form, "toolStripZoomSlider");
        Assert.Equal(180, zoom.Width);
        TrackBar slider = zoom.TrackBar.Controls.OfType<TrackBar>().Single();
        Assert.True(slider.Width > 100);
        foreach (int step in new[] { 40, 20 }) {   // past 3 (Mono's regions failed there) and back, as a drag sets it
          Application.DoEvents();
          slider.Value = step;
          // Setting Value does not raise Scroll, so OnScroll is raised as a drag would raise it.
          typeof(TrackBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(slider, new object[] { EventArgs.Empty });
          // The slider counts tenths of zoom: 40 gives 4.0 and 20 gives 2.0.
          Assert.Equal(step / 10m, zoom.Value);
          Assert.Equal(step / 10f, Field<FrameViewControl>(form, "frameView").DisplayScale);
        }
      }
    }
  }
}
