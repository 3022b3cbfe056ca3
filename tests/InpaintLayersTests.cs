using System;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.VidInpaintServive;
using melveLia.VidInpaintUI;
using Xunit;

namespace Games.Tests {
  [Collection("Engine")]
  public class InpaintLayersTests {
    [Fact]
    public void LayerAddedThroughTheServiceReachesTheUnitAndShowsInTheContentList() {
      string a = VidInpaintTests.MakeClip(), b = VidInpaintTests.MakeClip();
      // The singleton is kept for the whole test, though never referenced.
      using (new MediaSingletonComponent())
      using (var bin = new MediaBinComponent())
      using (var property = new MediaPropertyComponent { MediaBin = bin })
      using (var service = new VidInpaintMediaServiceComponent { SourceMediaBin = bin, MediaProperty = property })
      using (var list = new ContentRecordListView()) {
        bin.AddMediaRange(new[] { a, b });
        list.VidInpaintMediaService = service;
        var columns = new MediaListViewColumnService(service);
        Guid layersColumn = columns.Columns[0].ID;
        // "-" means no layers.
        Assert.Equal("-", columns.ItemText(layersColumn, 0, bin.BinClips[0]));

        var range = new TimeBounds(TimeCode.FromSeconds(0.2), TimeCode.FromSeconds(0.6));
        Guid id = service.AddLayer(new AddLayerParams { LayerMixMode = LayerMixModeType.Add, LayerRange = range });
        service.AddLayer(new AddLayerParams { LayerMixMode = LayerMixModeType.Sub, LayerRange = range, ClassificationID = Guid.NewGuid() });

        // The count covers the caret clip only.
        Assert.Equal("2", columns.ItemText(layersColumn, 0, bin.BinClips[0]));
        Assert.Equal("-", columns.ItemText(layersColumn, 1, bin.BinClips[1]));
        // A clip with no layers sorts before one with layers.
        Assert.True(columns.CompareItem(layersColumn, 1, bin.BinClips[1], 0, bin.BinClips[0]) < 0);
        LayerDesciption layer = service.GetLayerDesciptionFor(id);
        Assert.Equal(LayerMixModeType.Add, layer.MixMode);
        Assert.Equal(0.6, layer.LayerRange.Duration.Time, 3);

        service.AddContentRecord(bin.BinClips[0], VidInpaintParam.VidInpaintEvt_Export);
        Assert.Equal(2, list.ListView.VirtualListSize);
        var exported = list.ListView.Items[0];
        Assert.Equal("1 / 1", exported.SubItems[3].Text);
        Assert.NotEqual(VidInpaintParam.VidInpaintEvt_Export.ToString(), exported.SubItems[1].Text);
        // Commas are replaced so the check holds under any culture's decimal separator.
        Assert.Equal("50.00%", list.ListView.Items[1].SubItems[5].Text.Replace(',', '.'));

        using (var form = new Form())
        using (var info = new AIContentInfo { Dock = DockStyle.Fill }) {
          info.BeginInit();
          info.VidInpaintMediaService = service;
          form.Controls.Add(info);
          form.Show();
          // Idle is raised repeatedly so that the idle-driven update of the info panel runs.
          for (int n = 0; n < 64; n++)
            Application.RaiseIdle(EventArgs.Empty);
          Assert.Equal("50.0%", info.Controls.Find("aiProzText", true)[0].Text.Replace(',', '.'));
        }

        bin.CaretClip = bin.BinClips[1];
        // Moving the caret to the other clip shows that clip's layers, of which it has none.
        Assert.Equal(0, service.LayerCount);
        Assert.Empty(service.GetContentRecords());
      }
    }
  }
}
