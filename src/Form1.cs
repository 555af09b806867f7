/*
 * Copies a local file over SCP and runs a command through an SSH shell, either on one host typed
 * into the form or on each host listed in a CSV file. A Deploy click starts a timer that keeps the
 * status box scrolled to its end, then launches a BackgroundWorker. The worker's DoWork reads the
 * form fields, builds Host records, probes port 22, and calls transferFileToHost and
 * executeCommandOnHost through CallWithTimeout. Status lines reach the UI thread through
 * tbStatus.Invoke and updateStatusText. g_username and g_password, filled in DoWork, are the
 * fallback credentials for any host without its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Tamir.SharpSsh;

namespace Push2Linux
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sent through SendMessage, WM_VSCROLL with SB_BOTTOM as wParam moves a control's vertical
        /// scroll bar to its end; ScrollToEnd uses this pair.
        /// </summary>
        const int WM_VSCROLL = 0x115;
        const int SB_BOTTOM = 7;
        
        /// <summary>
        /// User32 SendMessage, called here only by ScrollToEnd with the status box handle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so OnTimerEvent can touch tbStatus
        /// directly; Deploy starts it and DoWork stops it when the run ends.
        /// </summary>
        Timer tm = new Timer();

        /// <summary>
        /// Expect returns once the shell output contains a '#' character anywhere, which is taken
        /// as the shell prompt after each command.
        /// </summary>
        Regex promptRegex = new Regex(@".*(#)");
        /// <summary>
        /// Timeouts in milliseconds passed to CallWithTimeout: 3,600,000 ms is one hour for the
        /// copy and 360,000 ms is six minutes for the command.
        /// </summary>
        public static int defaultExecutionTimeForCopy = 3600000; //One hour
        public static int defaultExecutionTime = 360000;
        /// <summary>
        /// Wraps updateStatusText so code off the UI thread can pass a status line to
        /// Control.Invoke.
        /// </summary>
        public delegate void UpdateTextCallBack(string text);
        
        /// <summary>
        /// Filled from the User and Password boxes in DoWork; used for any Host whose username and
        /// password are both null or empty.
        /// </summary>
        string g_username = string.Empty;
        string g_password = string.Empty;
        string g_hostsfiletoprocess = string.Empty;
        string g_archive = string.Empty;
        /// <summary>
        /// Created in Form1_Load; it runs bckworker_DoWork on a thread-pool thread so the form
        /// stays responsive during a deployment.
        /// </summary>
        private BackgroundWorker _bckworker;


        public Form1()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Only DoWork is wired, so the end of a run is reported through status lines rather than a
        /// completion event.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            _bckworker = new BackgroundWorker();
            _bckworker.WorkerSupportsCancellation = true;
            _bckworker.WorkerReportsProgress = true;
            _bckworker.DoWork += new DoWorkEventHandler(bckworker_DoWork);
        }

        /// <summary>
        /// Builds the remote file path, then processes the hosts. In list mode a failure on one
        /// host is logged and the loop moves to the next host. In single mode any failure reaches
        /// the outer catch, which stops the timer and shows a message box.
        /// </summary>
        private void bckworker_DoWork(object sender, DoWorkEventArgs e)
        {

            string g_dest = string.Empty;
            string g_src = string.Empty;
            string g_filetorun = string.Empty;
            string g_host = string.Empty;
            string g_tempsrc = string.Empty;

            string[] tempArr;

            List<Host> hostList = new List<Host>();
            
            Boolean nocopy = false;

            Host aHost = new Host();

            // In list mode g_host stays empty, because the host names come from the file instead.
            if ((chbxHostList.Checked) == false)
            {
                if (tbHost.Text != null)
                {

                    g_host = tbHost.Text;
                }
            }
            // Credentials are read in both modes, so in list mode they are the fallback for file
            // entries that carry none.
            if (tbUser.Text != null)
            {
                g_username = tbUser.Text;
            }
            if (tbPassword.Text != null)
            {
                g_password = tbPassword.Text;
            }
            // Source and destination are read only when the archive option is ticked, so unticking
            // it leaves g_src empty and forces nocopy below.
            if (chkIncludeArchive.Checked && tbSrc.Text != null)
            {

                g_src = tbSrc.Text;
            }

            if (chkIncludeArchive.Checked && tbDest.Text != null)
            {
                g_dest = tbDest.Text;
            }

            if (tbFileToRun.Text != null)
            {
                g_filetorun = tbFileToRun.Text;
            }

            // Builds the remote path of the uploaded file from the local file name, the part after
            // the last '\' or '/'. With src "C:\pkg\app.zip" or "/pkg/app.zip" and dest "/opt/app"
            // or "/opt/app/", it gives "/opt/app/app.zip". An empty dest gives the bare "app.zip",
            // which lands in the login directory.
            if (g_src.Length > 0)
            {
                tempArr = g_src.Split('\\', '/');
                if (g_dest.Length == 0 || (g_dest.Substring(g_dest.Length - 1)) == "/")
                {
                    g_tempsrc = g_dest + tempArr[tempArr.Length - 1];
                }
                else
                {
                    g_tempsrc = g_dest + "/" + tempArr[tempArr.Length - 1];
                }
            }
            else
            {
                // With no source, both paths skip the copy and only run the command.
                nocopy = true;
            }


            try
            {
                // List mode shares one command, archive and remote path across all hosts; only the
                // address and credentials come from each file line.
                if ((chbxHostList.Checked) == true)
                {
                    tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "Iterating through host names to process..." });

                    if (tbLoadFromFile.Text != null)
                    {


                        hostList = getHostsToProcessFromFile();
                        foreach (Host listedHost in hostList)
                        {
                            try
                            {


                                listedHost.commandToExecute = g_filetorun;
                                listedHost.archive = g_src;
                                listedHost.copyTo = g_dest;
                                listedHost.fileLocation = g_tempsrc;
                                // A closed or unreachable port 22 is turned into a SocketException
                                // here, so the entry is logged as failed and no SSH session is
                                // attempted.
                                if (testConnect(listedHost.host) == true)
                                {
                                    tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "Processing Host..." + listedHost.host });
                                    if (nocopy == false)
                                    {
                                        // The copy finishes, or times out and throws, before the
                                        // command runs, so a command naming the uploaded script
                                        // finds it in place.
                                        CallWithTimeout(transferFileToHost, listedHost, defaultExecutionTimeForCopy);
                                    }
                                    CallWithTimeout(executeCommandOnHost, listedHost, defaultExecutionTime);
                                    tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "Successfully Completed " + listedHost.host });
                                }
                                else
                                {
                                    throw new System.Net.Sockets.SocketException();
                                }


                            }
                            catch (Exception error)
                            {
                                tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "Failed to process host..." + listedHost.host + " " + error.Message });

                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Invalid location for hosts file ");
                    }
                }
                else
                {

                    tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "Processing Host..." + g_host });
                    aHost.host = g_host;
                    aHost.commandToExecute = g_filetorun;
                    aHost.archive = g_src;
                    aHost.copyTo = g_dest;
                    aHost.fileLocation = g_tempsrc;

                    // Empty credentials make the copy and the shell fall back to g_username and
                    // g_password.
                    aHost.username = "";
                    aHost.password = "";

                    if (nocopy == false)
                    {
                        // Port 22 is probed only when a copy is due; in command-only mode
                        // executeCommandOnHost connects without the probe.
                        if (testConnect(g_host) == true)
                        {
                            CallWithTimeout(transferFileToHost, aHost, defaultExecutionTimeForCopy);
                        }
                        else
                        {
                            throw new System.Net.Sockets.SocketException();
                        }
                    }
                    else
                    {
                        tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "[ Switching to MASS COMMAND Execution Mode]" });
                    }

                    CallWithTimeout(executeCommandOnHost, aHost, defaultExecutionTime);
                    tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "Successfully Completed " + g_host });
                }

                tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "[ALL DONE] " });
                // Stops the auto-scroll timer. The catch below stops it on a failed run.
                tm.Stop();
            }
            catch (Exception error)
            {
                tm.Stop();
                MessageBox.Show("Failed to deploy " + error.Message);
            }

        }

        /// <summary>
        /// Appends one line to the status box; it must run on the UI thread, so worker code calls
        /// it through tbStatus.Invoke.
        /// </summary>
        private void updateStatusText(string text)
        {

            tbStatus.Text = tbStatus.Text + text + Environment.NewLine;
        }


        private void btnDeploy_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync would throw while a previous run is still busy.
            if (_bckworker.IsBusy)
            {
                return;
            }
            // A 50 ms tick keeps scrolling the status box to its last line while the worker
            // appends lines.
            tm.Interval = 50;
            tm.Start();
            tm.Tick += new EventHandler(OnTimerEvent);
            _bckworker.RunWorkerAsync();
        }
        
        private List<Host> getHostsToProcessFromFile()
        {
            string filePath = string.Empty;
            Host aHost = new Host();

            string line = string.Empty;

            filePath = tbLoadFromFile.Text;

            string[] fields;
            List<Host> hostList = new List<Host>();
            if (System.IO.File.Exists(filePath) == true)
            {
                using (System.IO.StreamReader objReader = new System.IO.StreamReader(filePath))
                {
                    while ((line = objReader.ReadLine()) != null)
                    {

                        fields = line.Split(',');
                        for (int i = 0; i < fields.Length; i++)
                        {
                            if (i == 0)
                            {
                                aHost.host = fields[0].Trim();
                            }
                            else if (i == 1)
                            {
                                aHost.username = fields[1].Trim();
                            }
                            else if (i == 2)
                            {
                                aHost.password = fields[2].Trim();
                            }

                        }
                        hostList.Add(aHost);
                        // A fresh Host for each line keeps list entries from sharing one object.
                        aHost = new Host();
                    }
                }
            }
            else
            {
                MessageBox.Show("Invalid location for hosts file ");
            }

            return hostList;
        }
        

        /// <summary>
        /// This runs inside CallWithTimeout's thread. Errors are shown here and rethrown, so the
        /// caller logs the host as failed.
        /// </summary>
        private void executeCommandOnHost(Host aHost)
        {
            SshShell shell;
            
            // Per-host credentials are used unless both are null or empty; if only one of them is
            // set, the pair is still used as it stands.
            if (string.IsNullOrEmpty(aHost.username) && string.IsNullOrEmpty(aHost.password))
            {
                shell = new SshShell(aHost.host, g_username, g_password);
            }
            else
            {
                shell = new SshShell(aHost.host, aHost.username, aHost.password);
            }

            // Strips terminal escape sequences from the output so the prompt regex sees plain
            // text.
            shell.RemoveTerminalEmulationCharacters = true;
            shell.Connect();
            // Waits for the login prompt before sending anything, so the first command is not
            // typed ahead of the shell.
            shell.Expect(promptRegex);
            try
            {
                // The loop body runs at most once because of the break at its end; if the shell is
                // not open, no commands are sent.
                while (shell.ShellOpened)
                {
                    tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "Connected to Host..." + aHost.host });
                    //Change to Copy-To dir
                    shell.WriteLine("cd " + aHost.copyTo);
                    shell.Expect(promptRegex);

                    if (chkIncludeArchive.Checked && chbUnzip.Checked)
                    {
                        tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "Uncompressing archive..." + aHost.host }); //UNCOMPRESS ARCHIVE
                        // -o overwrites existing files without asking, which would otherwise stall
                        // the shell on a prompt; the uploaded file is extracted into copyTo.
                        shell.WriteLine("unzip -o " + aHost.fileLocation + " -d " + aHost.copyTo);
                        shell.Expect(promptRegex);
                        tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "Archive uncompressed " + aHost.host });
                    }

                    if (chkIncludeArchive.Checked && chbScript.Checked)
                    {
                        tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "Running dos2unix on setup script..." + aHost.host });//RUN DOS2UNIX ON SCRIPT
                        // Both dos2unix and chmod take commandToExecute as the script path, so
                        // with Script ticked the command field must name the script file itself,
                        // relative to copyTo or absolute.
                        shell.WriteLine("dos2unix " + aHost.commandToExecute);
                        shell.Expect(promptRegex);

                        shell.WriteLine("chmod 755 " + aHost.commandToExecute); // CHMOD 
                        shell.Expect(promptRegex);
                    }

                    //EXECUTE COMMAND OR SCRIPT
                    tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "Executing command OR setup script..." + aHost.host });
                    // Runs the command or script, then waits for the prompt to come back; the
                    // six-minute limit from CallWithTimeout bounds this wait.
                    shell.WriteLine(aHost.commandToExecute);
                    shell.Expect(promptRegex);
                    break;
                }
            }
            catch (Exception error)
            {
                MessageBox.Show("Unable to Deploy to device " + error.Message);
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the SSH session is closed either way.
                if (shell != null)
                {
                    shell.Close();
                }
            }
        }

        /// <summary>
        /// Uses the same credential fallback as executeCommandOnHost, then uploads the local
        /// archive path to fileLocation, the remote path built in DoWork.
        /// </summary>
        private void transferFileToHost(Host host)
        {
            SshTransferProtocolBase scp;
            if (string.IsNullOrEmpty(host.username) && string.IsNullOrEmpty(host.password))
            {
                scp = new Scp(host.host, g_username, g_password);
            }
            else
            {
                scp = new Scp(host.host, host.username, host.password);
            }
            try
            {
                scp.Connect();
                tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "Copying archive to..." + host.host });
                scp.Put(host.archive, host.fileLocation);
                tbStatus.Invoke(new UpdateTextCallBack(this.updateStatusText), new object[] { "Archive copied..." + host.host });

            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                if (scp != null)
                {
                    scp.Close();
                }
            }
        }

        /// <summary>
        /// Enables the hosts-file inputs and disables the single-host inputs, or the reverse, so
        /// that only one source of hosts can be edited.
        /// </summary>
        private void chbxHostList_CheckedChanged(object sender, EventArgs e)
        {
            if (chbxHostList.Checked)
            {
                tbLoadFromFile.Enabled = true;
                btnBrowseLFF.Enabled = true;
                tbHost.Enabled = false;
                tbUser.Enabled = false;
                tbPassword.Enabled = false;
                lblHost.Enabled = false;
                lblUser.Enabled = false;
                lblPassword.Enabled = false;
            }
            else
            {
                tbLoadFromFile.Enabled = false;
                btnBrowseLFF.Enabled = false;
                tbHost.Enabled = true;
                tbUser.Enabled = true;
                tbPassword.Enabled = true;
                lblHost.Enabled = true;
                lblUser.Enabled = true;
                lblPassword.Enabled = true;
            }
        }

        /// <summary>
        /// Runs the action synchronously on the thread that owns the control.
        /// </summary>
        protected static void InvokeOn(ISynchronizeInvoke control, Action action)
        {

            control.Invoke(new MethodInvoker(action), null);
        }

        private void btnBrowseLFF_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();

            openFile.AddExtension = true;
            openFile.Filter = "Text files (*.txt)|*.txt";

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                
                g_hostsfiletoprocess = openFile.FileName;
                tbLoadFromFile.Text = openFile.FileName;

            }
        }

        /// <summary>
        /// Accepts either a zip archive or a shell script as the file to upload.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();

            openFile.AddExtension = true;
            openFile.Filter = "zip files (*.zip)|*.zip|bash scripts (*.sh)|*.sh";

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                g_archive = openFile.FileName;
                tbSrc.Text = openFile.FileName;
                
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The worker must exist before the first Deploy click, because btnDeploy_Click uses it
            // without a null check.
            InitializeBackgroundWorker();
        }

        public void OnTimerEvent(object source, EventArgs e)
        {
            ScrollToEnd(tbStatus);
        }

        private void ScrollToEnd(TextBox tb)
        {
            IntPtr wparam = new IntPtr(SB_BOTTOM);
            IntPtr lparam = IntPtr.Zero;
            SendMessage(tb.Handle, WM_VSCROLL, wparam, lparam);
        }

        private void chkIncludeArchive_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIncludeArchive.Checked)
            {
                tbSrc.Enabled = true;
                tbDest.Enabled = true;
                btnBrowse.Enabled = true;
                chbUnzip.Enabled = true;
                chbScript.Enabled = true;
                lblArchive.Enabled = true;
                lblCopyArchiveTo.Enabled = true;
            }
            else
            {
                tbSrc.Enabled = false;
                tbDest.Enabled = false;
                btnBrowse.Enabled = false;
                chbUnzip.Enabled = false;
                chbScript.Enabled = false;
                lblArchive.Enabled = false;
                lblCopyArchiveTo.Enabled = false;
            }
        }

        /// <summary>
        /// Resolves the name through DNS, takes the first address returned, and tries a TCP
        /// connection to port 22. It returns true only when that connection succeeds. A refused or
        /// failed connection returns false, but a DNS failure throws, and the caller's catch
        /// handles it.
        /// </summary>
        private Boolean testConnect(string hostname)
        {

            int port = 22;
            System.Net.IPAddress ipAddress = System.Net.Dns.GetHostAddresses(hostname)[0];
            
            var success = false;
            using (var sock = new System.Net.Sockets.Socket(ipAddress.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp))
            {
                try
                {
                    sock.Connect(ipAddress, port);
                    sock.ReceiveTimeout = 20000; 
                    if (sock.Connected)
                    {
                        success = true;
                    }
                }
                catch (System.Net.Sockets.SocketException)
                {
                    success = false;
                }
            }
            return success;
        }

        
        /**
         * Timeout the connection in attempt to prevent thread locking
         */
        void CallWithTimeout(Action<Host> action, Host host, int timeoutMilliseconds)
        {
            // Set by the wrapped action once it starts on a thread-pool thread, so that the
            // waiting caller can interrupt that thread on timeout.
            System.Threading.Thread threadToKill = null;
            Action<Host> wrappedAction = (Host hostToRun) =>
            {
                threadToKill = System.Threading.Thread.CurrentThread;
                action(hostToRun);
            };

            IAsyncResult result = wrappedAction.BeginInvoke(host, null, null);
            // Blocks the worker thread for up to timeoutMilliseconds; for a command that is
            // 360,000 ms.
            if (result.AsyncWaitHandle.WaitOne(timeoutMilliseconds))
            {
                // EndInvoke rethrows any exception from the action, which reaches the caller as it
                // is.
                wrappedAction.EndInvoke(result);
            }
            else
            {
                // Interrupt takes effect only when the target thread blocks in a wait, sleep or
                // join. The TimeoutException then reaches the caller, which logs the host as
                // failed.
                threadToKill.Interrupt();
                throw new TimeoutException();
            }
        }
    }
}
