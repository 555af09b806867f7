/*
 * Runs one command on the host given in the form's Host, User and Password fields, and checks that
 * the window opens with its title and a 16-pixel-wide icon.
 */
using System;
using System.IO;
using Xunit;

namespace Push2Linux.Tests
{
    public class SingleHostTests
    {
        [Fact]
        public void WindowOpensWithItsIcon()
        {
            using (var driver = new FormDriver())
            {
                Assert.Equal("Push2Linux", driver.Form.Text);
                Assert.Equal(16, driver.Form.Icon.Width);
            }
        }

        [Fact]
        public void CommandRunsOnOneHost()
        {
            string written = Path.Combine(FormDriver.TestHome, "single-" + Guid.NewGuid().ToString("N"));
            using (var driver = new FormDriver())
            {
                // No archive is set, so the form takes its command-only path, which the status
                // reports as MASS COMMAND mode.
                driver.Set("tbHost", FormDriver.TestHost, "tbUser", FormDriver.TestUser, "tbPassword", FormDriver.TestPassword,
                    "tbFileToRun", "echo ran > " + written);

                string status = driver.Deploy();

                Assert.Contains("[ Switching to MASS COMMAND Execution Mode]", status);
                Assert.Contains("Connected to Host..." + FormDriver.TestHost, status);
                Assert.Contains("Successfully Completed " + FormDriver.TestHost, status);
                Assert.Contains("[ALL DONE]", status);
                // The trailing newline comes from echo.
                Assert.Equal("ran\n", File.ReadAllText(written));
            }
            File.Delete(written);
        }
    }
}
