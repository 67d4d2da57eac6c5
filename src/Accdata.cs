using System.IO;

namespace SDO_Tester__1._1
{
    /// <summary>
    /// A company's data folder (ACCDATA) for an SDO version.
    /// </summary>
    public class Accdata
    {
        public string Path { get; set; }
        public VersionNumber Version { get; set; }

        public Accdata(string path, VersionNumber version)
        {
            this.Path = path;
            this.Version = version;
        }

        /// <summary>
        /// False for a UNC path or a path on a network drive, true otherwise.
        /// </summary>
        public Result IsLocal()
        {
            bool network = this.Path.StartsWith(@"\\");
            if (!network && System.IO.Path.IsPathRooted(this.Path))
            {
                network = new DriveInfo(System.IO.Path.GetPathRoot(System.IO.Path.GetFullPath(this.Path))).DriveType == DriveType.Network;
            }
            InfoClass info = new InfoClass("Is the ACCDATA local?", "The ACCDATA folder is " + this.Path,
                "On a network path the sage.usr file is looked for in the folder above ACCDATA");
            if (network)
            {
                return new Result("Is the ACCDATA local?", "The ACCDATA is on a network path", false, null, null, info);
            }
            return new Result("Is the ACCDATA local?", "The ACCDATA is local", true, null, null, info);
        }
    }
}
