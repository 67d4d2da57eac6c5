using System;
using System.IO;

namespace SDO_Tester__1._1
{
    /// <summary>
    /// The machine's SDO set-up that the checks share: the version under test and the local SDO
    /// directory in which sdoEng.usr and sage.usr are looked for.
    /// </summary>
    public static class TestEnvrionment
    {
        public static VersionNumber Version { get; set; }

        /// <summary>
        /// Ends with a directory separator. Can be set for a non-standard install.
        /// </summary>
        public static string DefaultSageDirectory { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Sage", "Accounts") + Path.DirectorySeparatorChar;

        public static Result LocalSDODirectoryExists
        {
            get
            {
                if (Directory.Exists(DefaultSageDirectory))
                {
                    return new Result("Does the Local SDO Directory exist?", "The Local SDO Directory " + DefaultSageDirectory + " exists", true, null, null, null);
                }
                return new Result("Does the Local SDO Directory exist?", "The Local SDO Directory " + DefaultSageDirectory + " does not exist", false, null, null, null);
            }
        }

        /// <summary>
        /// Passes when the current user can open the file for reading and writing.
        /// </summary>
        public static Result FileAccessRights(string path)
        {
            try
            {
                using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                }
                return new Result("File access rights", path + " can be read and written", true, null, null, null);
            }
            catch (Exception ex)
            {
                return new Result("File access rights", ex.Message, false, null, null, null);
            }
        }
    }
}
