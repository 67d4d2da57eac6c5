using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace SDO_Tester__1._1
{
    /// <summary>
    /// One file that the SDO engine needs.
    /// </summary>
    public interface IDLL
    {
        string Name { get; set; }
        string FileVersion { get; set; }
        string Path { get; set; }
        Result Result { get; set; }
    }

    /// <summary>
    /// The files that the SDO engine of a version needs in a folder.
    /// </summary>
    public class Dependancies
    {
        public List<IDLL> dependantlist { get; set; }

        public static Dependancies GetDependancies(VersionNumber version, string folder)
        {
            string name = "sg50SDOEngine" + ((int)version).ToString() + "0.dll";
            Dependancies dependancies = new Dependancies();
            dependancies.dependantlist = new List<IDLL> { new DLL { Name = name, Path = System.IO.Path.Combine(folder, name) } };
            return dependancies;
        }

        /// <summary>
        /// Gives each file its Result, and returns one Result that passes only when every file is
        /// there.
        /// </summary>
        public Result TestDependanceis()
        {
            List<string> missing = new List<string>();
            foreach (IDLL dll in this.dependantlist)
            {
                if (File.Exists(dll.Path))
                {
                    dll.FileVersion = FileVersionInfo.GetVersionInfo(dll.Path).FileVersion;
                    dll.Result = new Result("Does " + dll.Name + " exist?", dll.Name + " version " + dll.FileVersion + " exists", true, null, null, null);
                }
                else
                {
                    missing.Add(dll.Path);
                    dll.Result = new Result("Does " + dll.Name + " exist?", dll.Path + " does not exist", false, null, null, null);
                }
            }
            bool all = missing.Count == 0;
            InfoClass info = new InfoClass("Are the SDO's dependant files there?", all ? "Every file is there" : "Missing: " + string.Join(", ", missing));
            return new Result("Are the SDO's dependant files there?", all ? "All dependant files exist" : missing.Count + " dependant file(s) missing", all, null, null, info);
        }
    }
}
