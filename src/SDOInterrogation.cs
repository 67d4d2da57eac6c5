/*
 * Collects the dependency DLLs for one version. The constructor looks them up in the Windows
 * system folder through Dependancies.GetDependancies, then copies its list and test result, so
 * Dependancies must be assigned first. DLL is a plain record of one file's details and its check
 * result.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace SDO_Tester__1._1
{
    public class SDODLLs
    {
        public VersionNumber Version { get; set; }
        public List<IDLL> DLLList { get; set; }
        public Result TestResults { get; set; }

        public SDODLLs(VersionNumber version)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.System);
            this.Version = version;
            this.Dependancies = SDO_Tester__1._1.Dependancies.GetDependancies(version, path);
            this.DLLList = this.Dependancies.dependantlist;
            this.TestResults = this.Dependancies.TestDependanceis();
        }

        public Dependancies Dependancies { get; set; }
        
    }
    public class DLL : IDLL
    {
        public string Name { get; set; }
        public string FileVersion { get; set; }
        public string Path { get; set; }
        public Result Result { get; set; }
       
    }
}
