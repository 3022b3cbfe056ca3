using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Math3D;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.KryptonEx;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr;
using melveLia.VidInpaintServive;
using melveLia.VidInpaintUI;
using Xunit;
using static melveLia.MedullaClr.MediaClr.Krypton.PropPageKeyframeRangeEdit;

namespace Games.Tests {
  // melveLia.VidInpaintUI's effect parameter, keyframe and tracker editors, linked as the studio links them.
  [Collection("Engine")]
  public class InpaintEffectsTests {
    /// <summary>
    /// Reaches designer fields and the protected OnPaint.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// GetField gives null for an unknown name, so a misspelt field fails here with a
    /// NullReferenceException.
    /// </summary>
    static T Field<T>(object o, string name) {
      return (T)o.GetType().GetField(name, Private).GetValue(o);
    }

    /// <summary>
    /// Depth-first search in control order; returns the first match, or null.
    /// </summary>
    static T Find<T>(Control c) where T : Control {
      foreach (Control child in c.Controls) {
        if (child is T found)
          return found;
        var inner = Find<T>(child);
        if (inner != null)
          return inner;
      }
      return null;
    }

    // The studio's media chain: a clip opened in the bin's media service, its property and the
    // inpainting service over them.
    sealed class Studio : IDisposable {
      public readonly MediaSingletonComponent Singleton = new MediaSingletonComponent();
      public readonly MediaServiceComponent Media = new MediaServiceComponent();
      public readonly MediaBinComponent Bin;
      public readonly MediaPropertyComponent Property;
      public readonly MedullaUndoServiceComponentClr Undo = new MedullaUndoServiceComponentClr();
      public readonly VidInpaintMediaServiceComponent Service;

      public Studio() {
        Bin = new MediaBinComponent { CaretMediaService = Media };
        Property = new MediaPropertyComponent { MediaBin = Bin, MediaService = Media };
        Service = new VidInpaintMediaServiceComponent { SourceMediaBin = Bin, MediaProperty = Property, UndoService = Undo };
        Bin.AddMediaRange(new[] { VidInpaintTests.MakeClip() });
        Assert.True(Property.Online);
      }

      public Guid AddLayer(bool select) {
        var p = AddLayerParams.DefaultPaint;
        // Undef adds the layer without touching the current selection.
        p.Select = select ? SelectBehavierType.SelectOnly : SelectBehavierType.Undef;
        return Service.AddLayer(p);
      }

      public void Dispose() {
        Service.Dispose();
        Property.Dispose();
        Bin.Dispose();
        Undo.Dispose();
        Media.Dispose();
        Singleton.Dispose();
      }
    }

    [Fact]
    public void EffectSettingChangedWithKeyframeModeOffAndOn() {
      using (var s = new Studio())
      using (var settings = new PhantomEffectSettingsControl()) {
        ((ISupportInitialize)settings).BeginInit();
        settings.MediaProperty = s.Property;
        settings.VidInpaintMediaService = s.Service;
        ((ISupportInitialize)settings).EndInit();
        settings.SetInpaintMode();
        settings.Setup();
        s.AddLayer(true);
        var radius = Field<InstantKeyframeSliderControl>(settings, "durationKeyframeSlider");
        var number = Find<KryptonNumericUpDown>(radius);
        // 2 is the default before any edit.
        Assert.Equal(2m, number.Value);

        // Without keyframes the value holds for the whole clip.
        number.Value = 1.5m;
        s.Property.MediaTime = 0.8;
        Assert.Equal(1.5f, s.Service.LookupDuration_Editor.GetFLOAT32());

        // The gadget's keyframe mode keeps the value as a keyframe at the time shown; a value set
        // at another time is a second keyframe, and the value goes linearly between them.
        s.Property.MediaTime = 0;
        Find<KryptonCheckButton>(Find<InstantKeyframeGadgetControl>(radius)).Checked = true;
        Assert.False(s.Service.LookupDuration_Editor.TimeInvariant);
        s.Property.MediaTime = 0.8;
        // Keyframes are now 1.5 at 0 s and 3.5 at 0.8 s, so at 0.4 s the value is 1.5 + 2 × 0.5 =
        // 2.5.
        number.Value = 3.5m;
        s.Property.MediaTime = 0.4;
        Assert.Equal(2.5m, number.Value);
        Assert.Equal(2.5f, s.Service.LookupDuration_Editor.GetFLOAT32(), 4);

        // The group header resets its values to the neutral ones, for all times.
        var header = Field<InstantParameterHeaderControl>(settings, "lookupHeader");
        var reset = Find<KryptonButton>(header);
        Assert.True(reset.Enabled);
        reset.PerformClick();
        Assert.True(s.Service.LookupDuration_Editor.TimeInvariant);
        Assert.Equal(2f, s.Service.LookupDuration_Editor.GetFLOAT32());
        // Once the values are neutral there is nothing to reset.
        Assert.False(reset.Enabled);
      }
    }

    [Fact]
    public void EffectPresetCopiedFromOneLayerAndPastedOnAnother() {
      using (var s = new Studio())
      using (var toolbox = new PhantomEffectPresetToolbox()) {
        toolbox.BeginInit();
        toolbox.VidInpaintMediaService = s.Service;
        toolbox.EndInit();
        var copy = Field<ToolStripButton>(toolbox, "copyToolStripButton");
        var paste = Field<ToolStripButton>(toolbox, "pasteToolStripButton");
        // Nothing to copy while no layer is selected.
        Assert.False(copy.Enabled);

        Guid a = s.AddLayer(true);
        s.Service.SetPixelateBlockSize(new Point2D(20, 30));
        s.Service.SetMaskBold(4);
        Assert.True(copy.Enabled);
        Assert.False(paste.Enabled);
        copy.PerformClick();
        Assert.True(paste.Enabled);

        Guid b = s.AddLayer(true);
        // A new layer starts with a block width of 15.
        Assert.Equal(15f, s.Service.GetPixelateBlockSize().X);
        paste.PerformClick();
        Assert.Equal(new Point2D(20, 30), s.Service.GetPixelateBlockSize());
        Assert.Equal(4f, s.Service.GetMaskBold());
        // Entries starting with a space are skipped when looking for the last step.
        Assert.EndsWith("Paste", s.Undo.History.Last(h => !h.StartsWith(" ")));

        // A preset of the filter's values only (the studio's preset tree) leaves the others.
        s.Service.SelectOnlyLayers((VidServiceTransactionClr)null, new[] { a });
        s.Service.SetMaskBold(9);
        s.Service.SetPixelateBlockSize(new Point2D(40, 40));
        ComObject bold = s.Service.CreatePreset(EffectParamFilterType.Pencil);
        s.Service.SelectOnlyLayers((VidServiceTransactionClr)null, new[] { b });
        Assert.True(s.Service.ApplyPreset(bold, "Preset"));
        Assert.Equal(9f, s.Service.GetMaskBold());
        Assert.Equal(new Point2D(20, 30), s.Service.GetPixelateBlockSize());

        // A locked layer takes none, and the toolbox offers no paste on it.
        var trans = s.Service.CreateTransaction();
        trans.SetLayerLocked(new[] { b }, true);
        trans.Commit();
        Assert.False(paste.Enabled);
        Assert.False(s.Service.ApplyPreset(bold, "Preset"));
      }
    }

    [Fact]
    public void KeyframeRangeAddedChangedAndDeleted() {
      using (var s = new Studio()) {
        s.AddLayer(true);
        var control = new KeyframeRangeEditController(s.Service);
        var parameters = new List<Parameter>();
        foreach (Parameter p in control)
          parameters.Add(p);
        // Nine parameters, the block size first and its horizontal entry second.
        Assert.Equal(9, parameters.Count);
        Parameter size = parameters[0], horizontal = parameters[1];
        Assert.Equal(VidInpaintParam.Parameter_EffectPixelateBlockSize, size.ParamID);

        var range = new TimeBounds(TimeCode.From(5, 1, 25), TimeCode.From(10, 1, 25));   // 0.2 s to 0.6 s
        var status = new ParameterStatusArgs { ParamID = size.ParamID, Bounds = range };
        control.GetStatus(status);
        Assert.Equal(ParamaterStatus.NoKeyframes, status.Status);

        control.AddKeyframes(new AddKeyframesArgs { ParamID = size.ParamID, Bounds = range });
        status = new ParameterStatusArgs { ParamID = size.ParamID, Bounds = range };
        control.GetStatus(status);
        Assert.Equal(ParamaterStatus.Valid, status.Status);
        Assert.True(status.HasBoundsKeyframes && status.HasRangeKeyframes);

        // +5 on the horizontal entry changes the width of the keyframes in the range only.
        control.AddValue(new ParameterAddArgs { ParamID = horizontal.ParamID, Bounds = range, Text = "+5",
          Modifier = horizontal.Metric.Modifiers[ModifyCategory.Increment][4], Minimum = horizontal.Metric.Minimum, Maximum = horizontal.Metric.Maximum });
        s.Property.MediaTime = 0.4;
        Assert.Equal(new Point2D(20, 15), s.Service.GetPixelateBlockSize());
        // -25 % is kept within the minimum.
        control.AddValue(new ParameterAddArgs { ParamID = size.ParamID, Bounds = range, Text = "-25%",
          Modifier = new ValueModifier(null, 0.75f, -20f), Minimum = size.Metric.Minimum, Maximum = size.Metric.Maximum });
        // Both axes end at the minimum, 0.
        Assert.Equal(new Point2D(0, 0), s.Service.GetPixelateBlockSize());

        control.DeleteKeyframes(new DeleteKeyframesArgs { ParamID = size.ParamID, Bounds = range });
        status = new ParameterStatusArgs { ParamID = size.ParamID, Bounds = range };
        control.GetStatus(status);
        Assert.Equal(ParamaterStatus.NoKeyframes, status.Status);
        // With no keyframes left the parameter holds one value for all times, the last one set.
        Assert.True(s.Service.EffectPixelateBlockSize_Editor.TimeInvariant);
        Assert.Equal(new Point2D(0, 0), s.Service.GetPixelateBlockSize());

        // Nothing to edit on a locked layer.
        var trans = s.Service.CreateTransaction();
        trans.SetLayerLocked(s.Service.FindSelectedLayers(), true);
        trans.Commit();
        status = new ParameterStatusArgs { ParamID = size.ParamID, Bounds = range };
        control.GetStatus(status);
        // A locked layer reports NoLayer, not a keyframe status.
        Assert.Equal(ParamaterStatus.NoLayer, status.Status);
      }
    }

    [Fact]
    public void SearchRadiusDrawnOnTheTimeRuler() {
      using (var s = new Studio())
      using (var ruler = new TimeRulerControl { MediaProperty = s.Property, Size = new Size(266, 50) })
      using (var bitmap = new Bitmap(266, 50)) {
        ruler.ExternalPainters.Add(new TimelineSearchRadiusPainter { VidInpaintMediaService = s.Service });
        s.AddLayer(true);
        s.Property.MediaTime = 0.4;
        s.Service.LookupDuration_Editor.SetFLOAT32(0.2f);   // the search goes from 0.2 s to 0.6 s

        // Counts red pixels in an eight-row band under the header, skipping the needle ±1 column;
        // every red pixel must lie within 0.2 s to 0.6 s.
        Func<int> reds = () => {
          using (var g = Graphics.FromImage(bitmap))
            typeof(Control).GetMethod("OnPaint", Private).Invoke(ruler, new object[] { new PaintEventArgs(g, ruler.ClientRectangle) });
          int top = ruler.HeaderFont.Height + 4, needle = ruler.TimeToPixelPosition32(0.4), inside = 0;
          for (int x = 0; x < bitmap.Width; x++)
            for (int y = top; y < top + 8; y++)
              if (Math.Abs(x - needle) > 1 && bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()) {
                Assert.InRange(x, ruler.TimeToPixelPosition32(0.2), ruler.TimeToPixelPosition32(0.6));
                inside++;
              }
          return inside;
        };
        Assert.True(reds() > 20);

        // No search range for the methods that take no other frames.
        s.Service.InpainterMethod_Editor.SetGuid(VidInpaintParam.VidPaiInpainterMethod_Photo);
        // The Photo method uses no other frames, so no range is drawn.
        Assert.Equal(0, reds());
      }
    }

    [Fact]
    public void LayerTrackedForwardsAndBackwardsAndTrackingStopped() {
      using (var s = new Studio())
      using (var track = new TrackRecordCtrlControl()) {
        track.BeginInit();
        track.MediaProperty = s.Property;
        track.VidInpaintMediaService = s.Service;
        track.EndInit();
        Guid layer = s.AddLayer(true);
        s.Property.MediaTime = 0.4;
        track.ToggleRecordMode();
        Assert.True(s.Service.TrackingActivated);
        Assert.Equal(layer, s.Service.TrackingLayerID);

        track.TrackOneFrame(true);
        // One frame at 25 frames per second is 0.04 s, so 0.4 becomes 0.44.
        Assert.Equal(0.44, s.Property.MediaTime, 3);
        Assert.Equal(1, s.Service.CurrentSelectedContentRecord().Manual.TotalKeyframeCount);

        // A run goes on with the timer until the clip's start.
        Assert.NotEqual(IntPtr.Zero, track.Handle);
        track.TrackAllFrames(false);
        var sw = Stopwatch.StartNew();
        // Messages are pumped so the timer fires; 20 seconds is the cap.
        while (s.Property.MediaTime > 0 && sw.Elapsed.TotalSeconds < 20) {
          Application.DoEvents();
          System.Threading.Thread.Sleep(10);
        }
        Assert.Equal(0.0, s.Property.MediaTime, 3);
        Assert.Equal(12, s.Service.CurrentSelectedContentRecord().Manual.TotalKeyframeCount);   // 0, 0.04 ... 0.44

        // The engine measures no motion: the layer stays where it was.
        Assert.Equal(new Point2D(0, 0), s.Service.GetLayerInterpolateOrientation(layer).Translate);

        track.ToggleRecordMode();
        Assert.False(s.Service.TrackingActivated);
        // Leaving record mode leaves one undo entry for the tracking.
        Assert.Contains(s.Undo.History, h => h.EndsWith("] Tracking"));
      }
    }

    [Fact]
    public void ValuesBetweenKeyframesAndOfASelection() {
      using (var s = new Studio()) {
        Guid a = s.AddLayer(true);
        var method = s.Service.InpainterMethod_Editor;
        var bold = s.Service.BoldSize_Editor;
        // Keyframes at 0.2 s and 0.6 s: a size goes linearly between them and stays outside,
        // a method steps at each and keeps the layer's own before the first.
        s.Property.MediaTime = 0.2;
        // Time variance is switched on before setting, so each value becomes a keyframe.
        bold.TimeInvariant = false;
        method.TimeInvariant = false;
        bold.SetFLOAT32(2);
        method.SetGuid(VidInpaintParam.VidPaiInpainterMethod_Photo);
        s.Property.MediaTime = 0.6;
        bold.SetFLOAT32(6);
        method.SetGuid(VidInpaintParam.VidPaiInpainterMethod_Pyramidal);
        s.Property.MediaTime = 0.4;
        // Halfway between 2 and 6.
        Assert.Equal(4f, bold.GetFLOAT32(), 4);
        Assert.Equal(VidInpaintParam.VidPaiInpainterMethod_Photo, method.GetGuid());
        s.Property.MediaTime = 0.8;
        Assert.Equal(6f, bold.GetFLOAT32());
        Assert.Equal(VidInpaintParam.VidPaiInpainterMethod_Pyramidal, method.GetGuid());
        s.Property.MediaTime = 0;
        Assert.Equal(2f, bold.GetFLOAT32());
        // Before the first keyframe the method is HomographyPhoto, not the Photo of the first
        // keyframe.
        Assert.Equal(VidInpaintParam.VidPaiInpainterMethod_HomographyPhoto, method.GetGuid());
        // The layer's description tells the bold at the time shown.
        s.Property.MediaTime = 0.48;
        // 2 + 4 × (0.28 / 0.4) = 4.8.
        Assert.Equal(4.8f, s.Service.GetLayerDesciptionFor(a).MaskBoldSize, 4);

        // Back to one value for all times: the one shown.
        bold.TimeInvariant = true;
        s.Property.MediaTime = 0.9;
        Assert.Equal(4.8f, bold.GetFLOAT32(), 4);

        // Two layers selected: a value they differ in is none, one they share is shown.
        Guid b = s.AddLayer(false);
        s.Service.SelectOnlyLayers(new[] { a, b }, null);
        Assert.False(bold.Valid);
        // A differing value reads as 0.
        Assert.Equal(0f, bold.GetFLOAT32());
        Assert.Equal(TripleBoolean.True, s.Service.LayerEnabled_Editor.GetTripleBoolean());
        var trans = s.Service.CreateTransaction();
        trans.SetLayerEnabled(new[] { b }, false);
        trans.Commit();
        Assert.Equal(TripleBoolean.Indeterminate, s.Service.LayerEnabled_Editor.GetTripleBoolean());
        // A value set on the selection is written to both layers, so it reads back as one value.
        bold.SetFLOAT32(1);
        Assert.Equal(1f, bold.GetFLOAT32());

        // A keyframe added for one layer only leaves the selection's keyframe status ambivalent.
        using (var vs = new ValueSetObject()) {
          vs.Create();
          // 0 to 25 frames at 25 frames per second is 0 s to 1 s.
          new TimeBounds(TimeCode.From(0, 1, 25), TimeCode.From(25, 1, 25)).WriteTo(vs);
          s.Service.SelectOnlyLayers(new[] { a }, new[] { b });
          method.ContainsKeyframes(vs, out Guid status);
          Assert.Equal(Medulla.ValueStatusParam_True, status);
          s.Service.SelectOnlyLayers(new[] { b }, null);
          method.ContainsKeyframes(vs, out status);
          Assert.Equal(Medulla.ValueStatusParam_Ambivalent, status);
        }
        // A float parameter rejects a Guid.
        Assert.ThrowsAny<Exception>(() => bold.SetGuid(Guid.Empty));
      }
    }
  }
}
