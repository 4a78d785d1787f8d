// Stand-in for the diagnosis platform's file service (a host program, not rebuilt).
using System.IO;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// File checks of the platform.
    /// </summary>
    public class FileOperationService
    {
        /// <summary>
        /// True while another process holds the file so that it cannot be opened exclusively; a
        /// missing file is not locked.
        /// </summary>
        public bool IsFileLocked(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }

            try
            {
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    return false;
                }
            }
            catch (IOException)
            {
                return true;
            }
        }
    }
}
