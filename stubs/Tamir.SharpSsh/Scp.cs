// Stands in for the SharpSSH library's file transfer classes, which no registry serves. SSH.NET
// does the work.
using System.IO;
using Renci.SshNet;

namespace Tamir.SharpSsh
{
    public abstract class SshTransferProtocolBase
    {
        public abstract void Connect();

        /// <summary>
        /// Copies a local file to a path on the host.
        /// </summary>
        public abstract void Put(string localFile, string remoteFile);

        public abstract void Close();
    }

    public class Scp : SshTransferProtocolBase
    {
        readonly ScpClient client;

        public Scp(string host, string user, string password)
        {
            client = new ScpClient(host, user, password);
        }

        public override void Connect()
        {
            client.Connect();
        }

        public override void Put(string localFile, string remoteFile)
        {
            client.Upload(new FileInfo(localFile), remoteFile);
        }

        public override void Close()
        {
            client.Dispose();
        }
    }
}
