using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.pSystemClr.ContainerClr;
using Xunit;

namespace Games.Tests {
  /// <summary>
  /// The "Engine" collection keeps these tests from running in parallel with each other and with
  /// FormControlsTests, because both change the static Console.Out and Medulla._IsInDesigner.
  /// </summary>
  [Collection("Engine")]
  public class EngineTests {
    // What action prints, run as in a program (not in the forms designer).
    static string Output(Action action) {
      // Console.Out and the designer flag are saved so the finally block can put them back even
      // when an assertion inside action throws.
      TextWriter old = Console.Out;
      int designer = Medulla._IsInDesigner;
      var w = new StringWriter();
      Console.SetOut(w);
      Medulla._IsInDesigner = -1;
      try { action(); }
      finally {
        // Switches set by InterpretCommandLineArgs are turned off again so they don't show up in
        // the next call or test.
        Medulla.DeactivateVerboseDebug();
        Medulla._IsInDesigner = designer;
        Console.SetOut(old);
      }
      // The writer is read after the restore, and it holds everything action printed.
      return w.ToString();
    }

    [Fact]
    public void MasterBootstrapStartsAndCleansUpOnce() {
      string cwd = Environment.CurrentDirectory;
      Environment.CurrentDirectory = Path.GetTempPath();   // started from elsewhere than the exe's folder
      string log = Output(() => {
        Medulla.InterpretCommandLineArgs(new[] { "-verbose" });
        using (var bootstrap = new MasterBootstrap()) {
          bootstrap.Startup();
          // A second Startup must not log "started" again, and the Dispose at the end of the using
          // block must not log "cleaned up" after Cleanup.
          bootstrap.Startup();
          bootstrap.Cleanup();
        }
      });
      Environment.CurrentDirectory = cwd;
      // The scan folder is the assembly's folder, not the current directory, which was moved to
      // the temp folder above.
      string dir = Path.GetDirectoryName(typeof(MasterBootstrap).Assembly.Location);
      Assert.Contains("Medulla scan folder: " + dir, log);
      // Lines are split on '\n' and trimmed, so a "\r\n" line end still matches.
      Assert.Single(log.Split('\n'), l => l.Trim() == "MasterBootstrap started");
      Assert.Single(log.Split('\n'), l => l.Trim() == "MasterBootstrap cleaned up");
    }

    [Fact]
    public void CommandLineSwitchesTurnOnVerboseAndDebugLines() {
      // Before any switch is given, verbose lines print nothing.
      Assert.Equal("", Output(() => Medulla.VerboseWriteLine("hidden")));
      string verbose = Output(() => {
        // An argument that is not a switch is ignored, and -verbose on its own leaves Debug off.
        Medulla.InterpretCommandLineArgs(new[] { "file.mp4", "-verbose" });
        Assert.True(Medulla.Verbose);
        Assert.False(Medulla.Debug);
        Medulla.VerboseWriteLine("shown");
        Medulla.DebugWriteLine("not shown");
      });
      Assert.Equal("shown", verbose.Trim());
      string debug = Output(() => {
        Medulla.InterpretCommandLineArgs(new[] { "-debug" });
        Medulla.DebugWriteLine("debug shown");
      });
      Assert.Equal("debug shown", debug.Trim());
    }

    [Fact]
    public void ValueSetFindsAValueOnlyUnderItsType() {
      Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
      using (var vs = new ValueSetObject()) {
        vs.Create();
        // The counter is read after Create, so each of the three Set calls below adds one.
        uint counter = vs.ModifiedCounter;
        vs.SetFLOAT32(a, 1.5f);
        vs.SetSINT8(b, 5);
        vs.SetString(c, "name");
        Assert.Equal(counter + 3, vs.ModifiedCounter);

        Assert.True(vs.ContainsFLOAT32(a));
        // The key holds a FLOAT32, so asking for it as a FLOAT64 finds nothing.
        Assert.False(vs.ContainsFLOAT64(a));
        Assert.Equal(1.5f, vs.GetFLOAT32(a));
        double d;
        // A missing FLOAT64 returns 1 and gives back the default, 7.0.
        Assert.Equal(1, vs.GetFLOAT64(a, out d, 7.0));
        Assert.Equal(7.0, d);
        // The SINT8 set under b is found as a Bool, and 5 reads as true.
        Assert.True(vs.ContainsBool(b));
        Assert.True(vs.GetBool(b));
        Assert.Equal("name", vs.GetString(c));
        vs.Remove(c);
        Assert.False(vs.ContainsString(c));
        // After the Remove, the keys left come back in the order they were set.
        Assert.Equal(new[] { a, b }, vs.GetKeys());
      }
    }

    [Fact]
    public void ValueSetSavedAsBytesLoadsBackWithItsNestedSets() {
      Guid name = Medulla.ValueKey_Name, sub = Guid.NewGuid(), id = Guid.NewGuid();
      var parent = new ValueSetObject();
      parent.Create();
      var vs = new ValueSetObject();
      // Created with parent as its modified service, vs counts each of its changes on the parent's
      // counter but keeps the values to itself.
      vs.Create((IModifiedServiceClr)parent);
      vs.SetStringName("clip");
      var inner = new ValueSetObject();
      inner.Create();
      inner.SetGuid(id, id);
      vs.SetValueSet(sub, inner);
      // SetStringName and SetValueSet make 2; inner was created without a parent, so its SetGuid
      // is not counted.
      Assert.Equal(2u, parent.ModifiedCounter);
      Assert.False(parent.ContainsStringName());

      // The set goes through bytes and back, and the nested set comes back along with it.
      byte[] bytes = MedullaSerialization.SaveValueSetAsBytes(vs);
      ValueSet loaded = new ClipboardValueSetData(0) { Stream = bytes }.ToValueSet();

      Assert.Equal("clip", loaded.GetStringName());
      Assert.Equal(id, loaded.GetValueSet(sub).GetGuid(id));
    }

    static readonly FrameRate Pal = FrameRate.From(25, 1);
    static readonly FrameRate Ntsc = FrameRate.RateNtsc2997;

    [Fact]
    public void TimeCodeTextFormsCountDropFrameForNtsc() {
      // 90061 frames at 25 fps is 3602 s with 11 frames over: 1 h, 0 min, 2 s, frame 11.
      Assert.Equal("01:00:02:11", MedullaMedia.SmpteTimeCodeTextFrom(TimeCode.From(90061, Pal)));
      // 1800 × 1001 in the 30000 base is frame 1800. Drop frame skips ;00 and ;01 at each minute
      // that is not a tenth minute, so frame 1800 reads ;02.
      Assert.Equal("00:01:00;02", MedullaMedia.SmpteTimeCodeTextFrom(TimeCode.From(1800 * 1001, Ntsc)));
      // Ten minutes is 18000 frames less 9 × 2 dropped, which gives 17982. The tenth minute drops
      // nothing, so it reads ;00.
      Assert.Equal("00:10:00;00", MedullaMedia.SmpteTimeCodeTextFrom(TimeCode.From(17982 * 1001, Ntsc)));
      // Without drops, frame 1800 is 1800 / 30 = 60 s.
      Assert.Equal("00:01:00:00", MedullaMedia.SmpteTimeCodeTextFrom(TimeCode.From(1800 * 1001, Ntsc), TimeCodeFormatType.SmpteNonDropped));
      Assert.Equal("--:--:--:--", MedullaMedia.SmpteTimeCodeTextFrom(TimeCode.Disabled));
    }

    [Fact]
    public void TimeCodeTextParsesBackAndRefusesWhatIsNoTimeCode() {
      TimeCode tc;
      Assert.True(MedullaMedia.TryParseSmpteTimeCode(out tc, "00:01:00;02", Ntsc));
      Assert.Equal(1800, tc.FrameNumber);
      // A one-digit hour is accepted.
      Assert.True(MedullaMedia.TryParseSmpteTimeCode(out tc, "1:00:02:11", Pal));
      Assert.Equal(90061, tc.FrameNumber);
      // A bare number is read as a frame count.
      Assert.True(MedullaMedia.TryParseSmpteTimeCode(out tc, "12", Pal));
      Assert.Equal(12, tc.FrameNumber);
      Assert.False(MedullaMedia.TryParseSmpteTimeCode(out tc, "00:01:00;00", Ntsc));   // a dropped number
      // At 25 fps the frames run from 0 to 24, so 25 is refused.
      Assert.False(MedullaMedia.TryParseSmpteTimeCode(out tc, "00:00:00:25", Pal));
      Assert.False(MedullaMedia.TryParseSmpteTimeCode(out tc, "ab:00", Pal));
      // After a failed parse, tc is left disabled or invalid.
      Assert.True(TimeCode.IsDisabledOrInvalid(tc));
    }

    [Fact]
    public void TimeCodesCompareAndAddAcrossTimeBases() {
      // Both are 1/25 s: 1 × 1/25 and 2 × 1/50.
      TimeCode oneFrame = new TimeCode(1, 1, 25), twoOf50 = new TimeCode(2, 1, 50);
      // == compares time, while ValueEquals compares the fields themselves.
      Assert.True(oneFrame == twoOf50);
      Assert.False(TimeCode.ValueEquals(oneFrame, twoOf50));
      // 1/25 s + 1/50 s = 0.06 s, which is 1.5 frames in the first operand's 1/25 base.
      TimeCode sum = TimeCode.AddAdjust(oneFrame, new TimeCode(1, 1, 50));
      Assert.Equal(new[] { 2L, 1L, 25L }, new[] { sum.Value, sum.Step, sum.Scale });   // 1.5 frames rounds up
      // Adding a disabled time code gives a disabled result.
      Assert.True(TimeCode.IsDisabledOrInvalid(oneFrame + TimeCode.Disabled));
      // Disabled sorts before Zero.
      Assert.True(TimeCode.CompareTimeCode(TimeCode.Disabled, TimeCode.Zero) < 0);
      TimeCode t = TimeCode.FromSeconds(1.03);
      // 1.03 s × 25 = 25.75 frames, so floor gives 25 and ceil gives 26.
      Assert.Equal(25, TimeCode.FloorFrame(t, Pal).FrameNumber);
      Assert.Equal(26, TimeCode.CeilFrame(t, Pal).FrameNumber);
      // Minus one frame lies below the lower bound, so it clamps to Zero.
      Assert.Equal(TimeCode.Zero, TimeCode.Clamp(-oneFrame, TimeCode.Zero, twoOf50));
    }

    [Fact]
    public void RoundSecondsGiveTheNearestFrame() {
      // One second of NTSC is 29.97 frames: frame 30, not 29.
      Assert.Equal(30, TimeCode.FromRoundSeconds(1.0, Rational.From(1001, 30000)).FrameNumber);
      // The overload that takes step and scale as two numbers gives the same frame.
      Assert.Equal(30, TimeCode.FromRoundSeconds(1.0, 1001, 30000).FrameNumber);
    }

    [Fact]
    public void ContainsTimeCodeAsksForTheTimeCodeType() {
      Guid id = Guid.NewGuid();
      using (var vs = new ValueSetObject()) {
        vs.Create();
        vs.SetSINT64(id, 5);
        // A SINT64 under the key does not count as a time code.
        Assert.False(MedullaMedia.ContainsTimeCode(vs, id));
        MedullaMedia.SetTimeCode(vs, id, TimeCode.From(7, Pal));
        Assert.True(MedullaMedia.ContainsTimeCode(vs, id));
        Assert.Equal(7, MedullaMedia.GetTimeCode(vs, id).FrameNumber);
      }
    }

    static string MakeClip(string name, string size) {
      // The random file name keeps clips made by different tests apart.
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + name);
      // This needs ffmpeg on the PATH. lavfi testsrc writes 1 s at 25 fps, which is 25 frames.
      var p = Process.Start(new ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=duration=1:size=" + size + ":rate=25 -pix_fmt yuv420p " + file) { UseShellExecute = false });
      p.WaitForExit();
      Assert.Equal(0, p.ExitCode);
      return file;
    }

    [Fact]
    public void MediaOpensAndDecodesAFrame() {
      string file = MakeClip(".mp4", "64x48");
      using (SuperMedia media = SuperMedia.FromPath(file)) {
        VideoStreamInfo info = media.VideoStreamInf;
        Assert.Equal(file, media.Path);
        Assert.Equal(new System.Drawing.Size(64, 48), info.Size);
        Assert.Equal(25.0, info.FrameRate.Rate, 3);
        Assert.Equal("00:00:01:00", MedullaMedia.SmpteTimeCodeTextFrom(info.Duration));
        ISuperVidFrame frame = media.GetVideoFrame(0.5);
        using (System.Drawing.Bitmap bitmap = frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None)) {
          Assert.Equal(64, bitmap.Width);
          Assert.Equal(48, bitmap.Height);
        }
        frame.Close();
      }
      // A file that does not exist gives null rather than an exception.
      Assert.Null(SuperMedia.FromPath(file + ".missing"));
    }

    [Fact]
    public void AFrameAskedAtOrPastTheEndIsTheLastFrame() {
      string file = MakeClip(".mp4", "64x48");
      using (SuperMedia media = SuperMedia.FromPath(file)) {
        double end = media.VideoStreamInf.Duration.Time;
        // The last frame starts one frame before the end: 1 − 0.04 = 0.96 s.
        ISuperVidFrame last = media.GetVideoFrame(end - 1 / 25.0);
        using (System.Drawing.Bitmap expected = last.CreateBitmap(MedullaMedia.DeinterlaceModeType.None))
          foreach (double time in new[] { end, end + 1 }) {
            ISuperVidFrame frame = media.GetVideoFrame(time);
            Assert.NotNull(frame);
            using (System.Drawing.Bitmap bitmap = frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None))
              for (int x = 0; x < 64; x += 7)
                for (int y = 0; y < 48; y += 5)
                  Assert.Equal(expected.GetPixel(x, y), bitmap.GetPixel(x, y));
            frame.Close();
          }
        last.Close();
      }
    }

    [Fact]
    public void SimpleTranscoderWritesTheCutPart() {
      string source = MakeClip(".mp4", "32x24");
      string target = Path.ChangeExtension(source, ".cut.mp4");
      using (var t = new MediaSimpleTranscoderClr {
        SourceFileName = source, TargetFileName = target, AudioEnabled = false,
        CutIn = TimeCode.From(5, Pal), CutOut = TimeCode.From(15, Pal) }) {
        Assert.Equal(0, t.Create());
        Assert.Equal(0, t.Begin());
        int hr;
        // NextFrame returns 0 while frames remain and 1 at the end. Any other value ends the loop
        // and fails the next assertion.
        while ((hr = t.NextFrame()) == 0) { }
        Assert.Equal(1, hr);
        Assert.Equal(0, t.Finish());
        long done, total;
        t.GetProgress(out done, out total);
        Assert.Equal(total, done);
      }
      using (SuperMedia cut = SuperMedia.FromPath(target))
        Assert.Equal(10, cut.VideoStreamInf.Duration.FrameNumber);
    }

    [Fact]
    public void ContainerCollectionRaisesItsEvents() {
      var c = new ContainerCollection<string>();
      var log = new List<string>();
      c.ItemInserted += (s, e) => log.Add("+" + e.Item);
      // ItemRemoving logs the count before the removal and ItemRemoved logs it after. The modified
      // event (its name as the class spells it) fires once per operation.
      c.ItemRemoving += (s, e) => log.Add("?" + e.Item + c.Count);
      c.ItemRemoved += (s, e) => log.Add("-" + e.Item + c.Count);
      c.Modifiled += (s, e) => log.Add("m");

      c.AddRange(new[] { "a", "b", "c" });
      c.Remove("b");
      // Setting by index logs a removal of the old item and then an insert of the new one.
      c[0] = "x";
      // Clear removes from the end: c first, then x.
      c.Clear();

      Assert.Equal(new[] { "+a", "+b", "+c", "m", "?b3", "-b2", "m",
        "?a2", "-a1", "+x", "m", "?c2", "-c1", "?x1", "-x0", "m" }, log);
    }

    [Fact]
    public void ContainerCollectionMovesABlockOnePlace() {
      IContainerCollection<string> c = new ContainerCollection<string> { "a", "b", "c", "d" };
      int modified = 0;
      c.Modifiled += (s, e) => modified++;

      // MoveBefore moves the block c..d up one place, past b.
      c.MoveBefore("c", "d");
      Assert.Equal(new[] { "a", "c", "d", "b" }, c);
      // MoveAfter moves the block a..c down one place, past d.
      c.MoveAfter("a", "c");
      Assert.Equal(new[] { "d", "a", "c", "b" }, c);
      c.MoveBefore("d", "d");   // already first
      c.MoveAfter("b", "b");    // already last
      Assert.Equal(new[] { "d", "a", "c", "b" }, c);
      // Only the two real moves raise the modified event; the moves that change nothing raise
      // none.
      Assert.Equal(2, modified);
    }
  }
}
