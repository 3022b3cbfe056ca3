using melveLia.Mercalli.DShow;
using MercalliRibbon20SAL;
using Xunit;

namespace Games.Tests {
  // The stabiliser program (011): its settings component and its tryout mode. (Its window reads
  // its product from the entry assembly, which the runner's app domain lacks; the workflow it
  // drives is tested in MercalliTests.)
  public class MercalliAppTests {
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
