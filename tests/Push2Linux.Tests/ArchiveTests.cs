/*
 * Drives the real window through FormDriver against the test host to check the "Use Archive
 * Script" path: copying a zip or plain file to a destination, unzipping it, converting and running
 * its setup script, and leaving all of that out when the box is unticked. Each test builds its
 * input in the temp folder under a GUID name, presses Deploy, and checks the status text and the
 * files in the test account's home, which it reads and deletes locally at the same path.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Xunit;

namespace Push2Linux.Tests
{
    public class ArchiveTests
    {
        /// <summary>
        /// Fills every field in one Set call on the window's thread; the caller owns the returned
        /// driver and disposes it to close the window.
        /// </summary>
        static FormDriver StartWithArchive(string archive, string copyTo, bool unzip, bool script, string command)
        {
            var driver = new FormDriver();
            driver.Set("tbHost", FormDriver.TestHost, "tbUser", FormDriver.TestUser, "tbPassword", FormDriver.TestPassword,
                "chkIncludeArchive", true, "tbSrc", archive, "tbDest", copyTo, "chbUnzip", unzip, "chbScript", script,
                "tbFileToRun", command);
            return driver;
        }

        [Fact]
        public void ZipIsCopiedUnzippedAndItsScriptMadeExecutableAndRun()
        {
            // The GUID in its 32-digit "N" form keeps this run's zip and output file apart from
            // any others in the shared home.
            string id = Guid.NewGuid().ToString("N");
            string zip = Path.Combine(Path.GetTempPath(), "app-" + id + ".zip");
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (var entry = new StreamWriter(archive.CreateEntry("setup.sh").Open(), new UTF8Encoding(false)))
            {
                // The CRLF endings make the run depend on the dos2unix step: left in, the carriage
                // return would become part of the redirect's file name and the file read below
                // would not exist. No byte-order mark is written, so the file starts with the
                // shebang.
                entry.Write("#!/bin/sh\r\necho deployed > deployed-" + id + "\r\n");
            }
            // Unzipping into the copy destination puts setup.sh directly under home, and that path
            // is what the form runs as its command.
            string script = FormDriver.TestHome + "/setup.sh";
            string written = FormDriver.TestHome + "/deployed-" + id;

            using (var driver = StartWithArchive(zip, FormDriver.TestHome, true, true, script))
            {
                string status = driver.Deploy();

                foreach (string line in new[] { "Copying archive to...", "Archive copied...", "Uncompressing archive...",
                    "Running dos2unix on setup script...", "Executing command OR setup script...",
                    "Successfully Completed " + FormDriver.TestHost, "[ALL DONE]" })
                {
                    Assert.Contains(line, status);
                }
                Assert.Equal("deployed\n", File.ReadAllText(written));
            }
            // Cleanup covers the local zip, the zip copied under its own name, the extracted
            // script and the file it wrote.
            foreach (string file in new[] { zip, FormDriver.TestHome + "/app-" + id + ".zip", script, written })
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CopyToWithTrailingSlashOrLeftEmptyGetsTheFileName()
        {
            // An empty "Copy Archive To" leaves the file in the login directory, where the shell starts.
            foreach (string copyTo in new[] { FormDriver.TestHome + "/", "" })
            {
                string name = "plain-" + Guid.NewGuid().ToString("N") + ".sh";
                string local = Path.Combine(Path.GetTempPath(), name);
                File.WriteAllText(local, "true\n");

                // No unzip, no script and "true" as the command, so success rests only on the copy
                // landing under the file's own name.
                using (var driver = StartWithArchive(local, copyTo, false, false, "true"))
                {
                    Assert.Contains("[ALL DONE]", driver.Deploy());
                    Assert.True(File.Exists(FormDriver.TestHome + "/" + name));
                }
                File.Delete(local);
                File.Delete(FormDriver.TestHome + "/" + name);
            }
        }

        [Fact]
        public void UntickingUseArchiveScriptLeavesTheArchiveAndItsStepsOut()
        {
            string name = "unticked-" + Guid.NewGuid().ToString("N") + ".sh";
            string local = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(local, "true\n");

            // The archive options start ticked and only the main box is unticked, so unticking it
            // is shown to override them.
            using (var driver = StartWithArchive(local, FormDriver.TestHome, true, true, "true"))
            {
                driver.Set("chkIncludeArchive", false);
                string status = driver.Deploy();

                Assert.Contains("[ Switching to MASS COMMAND Execution Mode]", status);
                Assert.DoesNotContain("Uncompressing archive...", status);
                Assert.DoesNotContain("Running dos2unix on setup script...", status);
                Assert.Contains("[ALL DONE]", status);
                // The file was not copied even though tbSrc still names it.
                Assert.False(File.Exists(FormDriver.TestHome + "/" + name));
            }
            File.Delete(local);
        }

        [Fact]
        public void ArchiveFieldsFollowUseArchiveScript()
        {
            string[] fields = { "tbSrc", "tbDest", "btnBrowse", "chbUnzip", "chbScript", "lblArchive", "lblCopyArchiveTo" };
            using (var driver = new FormDriver())
            {
                // Both states are set in turn, so each change of the box is seen to switch every
                // field.
                foreach (bool ticked in new[] { true, false })
                {
                    driver.Set("chkIncludeArchive", ticked);
                    Assert.All(fields, field => Assert.Equal(ticked, driver.Enabled(field)));
                }
            }
        }
    }
}
