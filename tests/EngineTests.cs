using System;
using System.Collections.Generic;
using System.IO;
using melveLia.MedullaClr;
using melveLia.pSystemClr.ContainerClr;
using Xunit;

namespace Games.Tests {
  [Collection("Engine")]
  public class EngineTests {
    static EngineTests() {
      Medulla._IsInDesigner = -1;   // a program run, not the forms designer
    }

    static string Output(Action action) {
      TextWriter old = Console.Out;
      var w = new StringWriter();
      Console.SetOut(w);
      try { action(); } finally { Console.SetOut(old); Medulla.DeactivateVerboseDebug(); }
      return w.ToString();
    }

    [Fact]
    public void MasterBootstrapStartsAndCleansUpOnce() {
      string log = Output(() => {
        Medulla.InterpretCommandLineArgs(new[] { "-verbose" });
        using (var bootstrap = new MasterBootstrap()) {
          bootstrap.Startup();
          bootstrap.Startup();
          bootstrap.Cleanup();
        }
      });
      string dir = Path.GetDirectoryName(typeof(MasterBootstrap).Assembly.Location);
      Assert.Contains("Medulla scan folder: " + dir, log);
      Assert.Single(log.Split('\n'), l => l.Trim() == "MasterBootstrap started");
      Assert.Single(log.Split('\n'), l => l.Trim() == "MasterBootstrap cleaned up");
    }

    [Fact]
    public void CommandLineSwitchesTurnOnVerboseAndDebugLines() {
      Assert.Equal("", Output(() => Medulla.VerboseWriteLine("hidden")));
      string verbose = Output(() => {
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
        uint counter = vs.ModifiedCounter;
        vs.SetFLOAT32(a, 1.5f);
        vs.SetSINT8(b, 5);
        vs.SetString(c, "name");
        Assert.Equal(counter + 3, vs.ModifiedCounter);

        Assert.True(vs.ContainsFLOAT32(a));
        Assert.False(vs.ContainsFLOAT64(a));
        Assert.Equal(1.5f, vs.GetFLOAT32(a));
        double d;
        Assert.Equal(1, vs.GetFLOAT64(a, out d, 7.0));
        Assert.Equal(7.0, d);
        Assert.True(vs.ContainsBool(b));
        Assert.True(vs.GetBool(b));
        Assert.Equal("name", vs.GetString(c));
        vs.Remove(c);
        Assert.False(vs.ContainsString(c));
        Assert.Equal(new[] { a, b }, vs.GetKeys());
      }
    }

    [Fact]
    public void ValueSetSavedAsBytesLoadsBackWithItsNestedSets() {
      Guid name = Medulla.ValueKey_Name, sub = Guid.NewGuid(), id = Guid.NewGuid();
      var parent = new ValueSetObject();
      parent.Create();
      var vs = new ValueSetObject();
      vs.Create((IModifiedServiceClr)parent);
      vs.SetStringName("clip");
      var inner = new ValueSetObject();
      inner.Create();
      inner.SetGuid(id, id);
      vs.SetValueSet(sub, inner);
      Assert.Equal(2u, parent.ModifiedCounter);
      Assert.False(parent.ContainsStringName());

      byte[] bytes = MedullaSerialization.SaveValueSetAsBytes(vs);
      ValueSet loaded = new ClipboardValueSetData(0) { Stream = bytes }.ToValueSet();

      Assert.Equal("clip", loaded.GetStringName());
      Assert.Equal(id, loaded.GetValueSet(sub).GetGuid(id));
    }

    [Fact]
    public void ContainerCollectionRaisesItsEvents() {
      var c = new ContainerCollection<string>();
      var log = new List<string>();
      c.ItemInserted += (s, e) => log.Add("+" + e.Item);
      c.ItemRemoving += (s, e) => log.Add("?" + e.Item + c.Count);
      c.ItemRemoved += (s, e) => log.Add("-" + e.Item + c.Count);
      c.Modifiled += (s, e) => log.Add("m");

      c.AddRange(new[] { "a", "b", "c" });
      c.Remove("b");
      c[0] = "x";
      c.Clear();

      Assert.Equal(new[] { "+a", "+b", "+c", "m", "?b3", "-b2", "m",
        "?a2", "-a1", "+x", "m", "?c2", "-c1", "?x1", "-x0", "m" }, log);
    }

    [Fact]
    public void ContainerCollectionMovesABlockOnePlace() {
      IContainerCollection<string> c = new ContainerCollection<string> { "a", "b", "c", "d" };
      int modified = 0;
      c.Modifiled += (s, e) => modified++;

      c.MoveBefore("c", "d");
      Assert.Equal(new[] { "a", "c", "d", "b" }, c);
      c.MoveAfter("a", "c");
      Assert.Equal(new[] { "d", "a", "c", "b" }, c);
      c.MoveBefore("d", "d");   // already first
      c.MoveAfter("b", "b");    // already last
      Assert.Equal(new[] { "d", "a", "c", "b" }, c);
      Assert.Equal(2, modified);
    }
  }
}
