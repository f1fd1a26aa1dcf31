using Xunit;

namespace LSQUERY.Tests
{
    public class NoGuiTests
    {
        [Fact]
        public void NoGuiCollectsWithoutTheWindowAndEnds()
        {
            StandIn.SetUp();
            StandIn.DeleteZips(Running.TestFolder);

            Assert.Equal(0, StandIn.Run("mono", "LSQUERY.exe -nogui"));

            string zip = StandIn.Extract(Running.TestFolder);
            CollectTests.AssertHoldsWhatCollectZips(zip);
        }
    }
}
