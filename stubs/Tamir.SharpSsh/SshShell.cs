// Stands in for the SharpSSH library's SshShell, which no registry serves. SSH.NET does the work.
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Renci.SshNet;

namespace Tamir.SharpSsh
{
    /// <summary>
    /// An interactive shell on a host: lines are written to it, and Expect reads its output until a
    /// pattern matches.
    /// </summary>
    public class SshShell
    {
        static readonly Regex terminalEscape = new Regex(@"\x1B(\[[0-?]*[ -/]*[@-~]|\][^\x07]*\x07|[()][0-9A-Za-z]|[=>])");

        readonly SshClient client;
        readonly StringBuilder output = new StringBuilder();
        readonly AutoResetEvent dataReceived = new AutoResetEvent(false);
        ShellStream stream;

        public SshShell(string host, string user, string password)
        {
            client = new SshClient(host, user, password);
        }

        /// <summary>
        /// When set, terminal escape sequences are stripped from the output before it is matched.
        /// </summary>
        public bool RemoveTerminalEmulationCharacters { get; set; }

        public bool ShellOpened
        {
            get { return stream != null && client.IsConnected; }
        }

        public void Connect()
        {
            client.Connect();
            stream = client.CreateShellStream("xterm", 80, 24, 800, 600, 65536);
            stream.DataReceived += (sender, e) => dataReceived.Set();
        }

        /// <summary>
        /// Blocks until the output read since the last match matches the pattern, and returns that
        /// output.
        /// </summary>
        public string Expect(Regex pattern)
        {
            while (true)
            {
                output.Append(stream.Read());
                string text = output.ToString();
                if (RemoveTerminalEmulationCharacters)
                {
                    text = terminalEscape.Replace(text, "");
                }
                if (pattern.IsMatch(text))
                {
                    output.Clear();
                    return text;
                }
                dataReceived.WaitOne();
            }
        }

        public void WriteLine(string line)
        {
            stream.WriteLine(line);
        }

        public void Close()
        {
            if (stream != null)
            {
                stream.Dispose();
            }
            client.Dispose();
        }
    }
}
