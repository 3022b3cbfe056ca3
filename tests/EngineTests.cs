using System;
using System.Collections.Generic;
using melveLia.pSystemClr.ContainerClr;
using Xunit;

namespace Games.Tests {
  public class EngineTests {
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
