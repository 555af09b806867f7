/*
 * Checks "Load From File" mode, where hosts come from a text file, one per line, as
 * host,user,password or as a bare host that takes the form's User and Password, and the archive
 * copy and command run on each in turn. A failing host is logged with its reason and the run goes
 * on; a command that outlasts Form1.defaultExecutionTime is logged as a timeout. Results are read
 * back from a file the command appends to in the test account's home.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace Push2Linux.Tests
{
    public class HostListTests
    {
        /// <summary>
        /// Starts the window in "Load From File" mode with a hosts file of these lines, the form's
        /// User and Password set, and a small script to copy to the test account's home.
        /// </summary>
        static FormDriver StartWithHostsFile(string command, params string[] lines)
        {
            // These fixed temp names are rewritten by every call, which works because the assembly
            // runs its tests one at a time.
            string hostsFile = Path.Combine(Path.GetTempPath(), "push2linux-hosts.txt");
            string archive = Path.Combine(Path.GetTempPath(), "push2linux-copied.sh");
            File.WriteAllLines(hostsFile, lines);
            File.WriteAllText(archive, "true\n");

            var driver = new FormDriver();
            driver.Set("tbUser", FormDriver.TestUser, "tbPassword", FormDriver.TestPassword, "chbxHostList", true,
                "tbLoadFromFile", hostsFile, "chkIncludeArchive", true, "tbSrc", archive, "tbDest", FormDriver.TestHome,
                "tbFileToRun", command);
            return driver;
        }

        /// <summary>
        /// Only builds a unique path; the command under test creates the file.
        /// </summary>
        static string Written()
        {
            return FormDriver.TestHome + "/list-" + Guid.NewGuid().ToString("N");
        }

        string Good
        {
            get { return FormDriver.TestHost + "," + FormDriver.TestUser + "," + FormDriver.TestPassword; }
        }

        [Fact]
        public void EveryHostOfTheFileGetsTheArchiveAndTheCommand()
        {
            string written = Written();
            // The same host is listed twice, once with credentials and once bare, and the command
            // appends with >>, so two runs leave two lines.
            using (var driver = StartWithHostsFile("echo ran >> " + written, Good, FormDriver.TestHost))
            {
                string status = driver.Deploy();

                Assert.Contains("Iterating through host names to process...", status);
                Assert.Contains("Processing Host..." + FormDriver.TestHost, status);
                // Counts completions by splitting on the message: n occurrences give n + 1 pieces,
                // so "a M b M c" yields 3 pieces and a count of 2.
                Assert.Equal(2, status.Split(new[] { "Successfully Completed " + FormDriver.TestHost }, StringSplitOptions.None).Length - 1);
                Assert.Contains("[ALL DONE]", status);
                Assert.Equal("ran\nran\n", File.ReadAllText(written));
            }
            File.Delete(written);
        }

        [Fact]
        public void WithNoArchiveTheCommandStillRunsOnEveryHost()
        {
            string written = Written();
            using (var driver = StartWithHostsFile("echo ran >> " + written, Good))
            {
                // Clearing tbSrc as well as unticking leaves no archive path for the run to pick
                // up.
                driver.Set("tbSrc", "", "chkIncludeArchive", false);
                string status = driver.Deploy();

                Assert.DoesNotContain("Copying archive to...", status);
                Assert.Contains("Successfully Completed " + FormDriver.TestHost, status);
                Assert.Equal("ran\n", File.ReadAllText(written));
            }
            File.Delete(written);
        }

        [Fact]
        public void FailingHostsAreLoggedWithTheirReasonAndTheListGoesOn()
        {
            string written = Written();
            string wrongPassword = FormDriver.TestHost + "," + FormDriver.TestUser + ",wrong-password";
            string nothingListens = "127.0.0.2," + FormDriver.TestUser + "," + FormDriver.TestPassword;
            using (var driver = StartWithHostsFile("echo ran >> " + written, wrongPassword, nothingListens, Good))
            {
                string status = driver.Deploy();

                Assert.Contains("Failed to process host..." + FormDriver.TestHost + " Permission denied", status);
                Assert.Contains("Failed to process host...127.0.0.2", status);
                // Compares against the framework's default TimeoutException text, so neither
                // failure may be reported as a timeout.
                Assert.DoesNotContain(new TimeoutException().Message, status);
                Assert.Contains("Successfully Completed " + FormDriver.TestHost, status);
                // Only the third line ran the command, which shows the list went on past both
                // failures.
                Assert.Equal("ran\n", File.ReadAllText(written));
            }
            File.Delete(written);
        }

        [Fact]
        public void CommandThatOutlastsTheLimitIsLoggedAsATimeout()
        {
            int limit = Form1.defaultExecutionTime;
            // The limit is a static shared by every Form1, so it is lowered before the window
            // starts and restored in finally even when an assert fails.
            Form1.defaultExecutionTime = 2000;
            try
            {
                using (var driver = StartWithHostsFile("sleep 20", Good))
                {
                    string status = driver.Deploy();

                    Assert.Contains("Failed to process host..." + FormDriver.TestHost + " " + new TimeoutException().Message, status);
                    Assert.Contains("[ALL DONE]", status);
                    // A timeout is expected to leave exactly one other window open; polling up to
                    // 50 times at 200 ms gives it about ten seconds to appear.
                    int closed = 0;
                    for (int tries = 0; closed == 0 && tries < 50; tries++)
                    {
                        Thread.Sleep(200);
                        closed = driver.CloseMessageBoxes();
                    }
                    Assert.Equal(1, closed);
                }
            }
            finally
            {
                Form1.defaultExecutionTime = limit;
            }
        }

        [Fact]
        public void SingleHostFieldsFollowLoadFromFile()
        {
            // The file fields and the single-host fields switch in opposite directions with the
            // box.
            string[] fileFields = { "tbLoadFromFile", "btnBrowseLFF" };
            string[] singleHostFields = { "tbHost", "tbUser", "tbPassword", "lblHost", "lblUser", "lblPassword" };
            using (var driver = new FormDriver())
            {
                foreach (bool ticked in new[] { true, false })
                {
                    driver.Set("chbxHostList", ticked);
                    Assert.All(fileFields, field => Assert.Equal(ticked, driver.Enabled(field)));
                    Assert.All(singleHostFields, field => Assert.Equal(!ticked, driver.Enabled(field)));
                }
            }
        }
    }
}
