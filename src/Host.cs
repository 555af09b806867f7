/*
 * Holds one deployment target: its address, optional credentials, local source file, remote
 * directory, remote file path and command.
 */
namespace Push2Linux
{
    public class Host
    {
        public string host { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string archive { get; set; }
        public string copyTo { get; set; }
        public string commandToExecute { get; set; }
        public string fileLocation { get; set; }

    }
}
