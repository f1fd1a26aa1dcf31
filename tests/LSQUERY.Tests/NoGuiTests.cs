/*
 * Runs the program as a separate mono process with -nogui from the test folder and expects exit
 * code 0. The first test then extracts the zip left there and checks its contents. The second test
 * blocks every zip name the next two minutes could produce and checks that the collected folder is
 * kept.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

namespace LSQUERY.Tests
{
    public class NoGuiTests
    {
        [Fact]
        public void NoGuiCollectsWithoutTheWindowAndEnds()
        {
            StandIn.SetUp();
            // SetUp only clears ProgramFolder, while Extract needs exactly one zip in this folder.
            StandIn.DeleteZips(Running.TestFolder);

            Assert.Equal(0, StandIn.Run("mono", "LSQUERY.exe -nogui"));

            string zip = StandIn.Extract(Running.TestFolder);
            CollectTests.AssertHoldsWhatCollectZips(zip);
        }

        [Fact]
        public void NoGuiKeepsTheCollectedFolderWhenTheZipCannotBeWritten()
        {
            StandIn.SetUp();
            // Zip names change each second in 12-hour time with AM or PM, such as
            // "…_03-04-05-PM.zip", so 120 folders cover Run's two-minute limit.
            string hostFolder = Path.Combine(Running.TestFolder, Dns.GetHostName());
            // a folder in the place of each zip that the next two minutes would name
            string[] zips = Enumerable.Range(0, 120)
                .Select(second => string.Format(hostFolder + "-{0:yyyy-MM-dd_hh-mm-ss-tt}.zip", DateTime.Now.AddSeconds(second))).ToArray();
            foreach (string zip in zips)
            {
                Directory.CreateDirectory(zip);
            }
            try
            {
                Assert.Equal(0, StandIn.Run("mono", "LSQUERY.exe -nogui"));

                Assert.True(File.Exists(Path.Combine(hostFolder, "LSInfo", "LSInfo.txt")));
            }
            finally
            {
                foreach (string zip in zips)
                {
                    Directory.Delete(zip);
                }
                if (Directory.Exists(hostFolder))
                {
                    Directory.Delete(hostFolder, true);
                }
            }
        }
    }
}
