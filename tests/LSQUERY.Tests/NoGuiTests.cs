using System.IO;
using System.Linq;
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
            Assert.Equal(CollectTests.Files.OrderBy(f => f), Directory.GetFiles(zip, "*", SearchOption.AllDirectories).Select(f => f.Substring(zip.Length + 1)).OrderBy(f => f));
            Assert.Equal(File.ReadAllText(Path.Combine(StandIn.Licensing, "MyFiles", "citrix_standin.lic")), File.ReadAllText(Path.Combine(zip, "LSInfo", "MyFiles", "citrix_standin.lic")));
        }
    }
}
