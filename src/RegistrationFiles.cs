using System;
using System.IO;

namespace SDO_Tester__1._1
{
    /// <summary>
    /// Runs the licence and access-rights checks on the sdoEng.usr and sage.usr files, using the
    /// directory held by TestEnvrionment.
    /// </summary>
    public class RegistrationFiles
    {
        public VersionNumber Version { get; set; }

        /// <summary>
        /// Using the TestEnvironment DefaultSageDirectory which can be overridden if the users Sage install is non standard
        /// It looks to see if the sdoEgn.usr exists
        /// </summary>
        public IResult sdoEngUsrExists
        {
            get
            {
                
                // A missing local SDO directory is reported as a plain Result rather than a
                // WarningResult, so it is shown as a hard failure instead of a warning.
                if (TestEnvrionment.LocalSDODirectoryExists.State)
                {
                    // The separator is added here, so DefaultSageDirectory is expected to have no
                    // trailing backslash on this path.
                    if (File.Exists(TestEnvrionment.DefaultSageDirectory + @"\" + "sdoEng.usr"))
                    {
                        InfoClass info = new InfoClass("Does the sdoEng.usr exist?", "The sdoEng.usr stores the 3rd Party Serial No and Activation key and the SDO needs to get access to it");
                        return new WarningResult("Does the sdoEng.usr exist?", "The sdoEng.usr does exist", true, null, null, info);
                    }
                    else
                    {
                        // Version is read when the file is missing, so the constructor must have
                        // set it before this property is read.
                        InfoClass info = new InfoClass("Does the sdoEng.usr exist?", "The sdoEng.usr stores the 3rd Party Serial No and Activation key and the SDO needs to get access to it", "It is possible that your program will work without it, only either for 30 occations or 30 days though.  You would then need to request a serial no and activation key for SDO version " + this.Version.ToString());
                        return new WarningResult("Does the sdoEng.usr exist?", "The sdoEng.usr does not exist", false, null, null, info);
                    }
                }
                
                // Reached only when the local SDO directory does not exist, so there is no point
                // looking for the file itself.
                InfoClass info2 = new InfoClass("Does the sdoEng.usr exist?", "The sdoEng.usr stores the 3rd Party Serial No and Activation key and the SDO needs to get access to it", "It is possible that your program will work without it, only either for 30 occations or 30 days though.  You would then need to request a serial no and activation key for SDO version " + this.Version.ToString());
                return new Result("Does the sdoEng.usr exist?", "The sdoEng.usr does not exist because the Local SDO Directory structure does not exist", false, null, null, info2);
            }
        }
        /// <summary>
        /// Using the TestEnvironment DefaultSageDirectory which can be overridden if the users Sage install is non standard
        /// This looks to see if the sage.usr exists
        /// </summary>
        public IResult sageUsrExistsLocal
        {
            get
            {

                // The local directory check comes first so that a missing folder is reported as a
                // failure and not just as a missing file.
                if (TestEnvrionment.LocalSDODirectoryExists.State)
                {
                    if (File.Exists(TestEnvrionment.DefaultSageDirectory + @"\" + "sage.usr"))
                    {
                        return new WarningResult("Does the local sage.usr file exist?", "The local sage.usr file does exist", true, null, null, null);
                    }
                    else
                    {

                        return new WarningResult("Does the local sage.usr file exist?", "The local sage.usr file does not exist", false, null, null, null);
                    }
                }
                return new Result("Does the local sage.usr file exist?", "The local sage.usr file does not exist because the Local SDO Directory structure does not exist", false, null, null, null);
            }
        }

        /// <summary>
        /// If the accdata is a network path it will check the parent folder of ACCDATA for the sage.usr file
        /// </summary>
        /// <param name="accdata"></param>
        /// <returns></returns>
        public IResult sageUsrExistsLoccallyOrNetwork(Accdata accdata)
        {
            //Do not need to check for sage.usr in parent local folders as that is already checked in sageUsrExistsLocal.
            //Just need the parent of ACCDATA on a network drive
            if (accdata.IsLocal().State)
            {
                // For local data the sage.usr check is the same as the local one, so that result
                // is reused.
                return this.sageUsrExistsLocal;
            }
            // Upper-casing lets "\Accdata" and "\ACCDATA" match alike, and removing the segment
            // gives the parent folder. For example, \\server\Sage\Accdata becomes \\SERVER\SAGE.
            // The rebuilt path is upper case, which does not matter for Windows file lookups.
            String path = accdata.Path.ToUpper().Replace(@"\ACCDATA", "");

            if (File.Exists(path + @"\" + "sage.usr"))
                {
                    return new WarningResult("Does the sage.usr file, ajacent to the ACCDATA folder exist ?", "The sage.usr file on the network does exist", true, null, null, null);
                }
                else
                {

                    return new WarningResult("Does the sage.usr file, ajacent to the ACCDATA folder exist ?", "The sage.usr file on the network does not exist", false, null, null, null);
                }
            
        }


        /// <summary>
        /// Using the TestEnvironment DefaultSageDirectory which can be overridden if the users Sage install is non standard
        /// This looks to see if the current user has the required acces rights to sdoEng.usr
        /// </summary>
        public IResult AccessRightsSdoEngUsr
        {
            get
            {
                // Access rights are only looked at once the directory is known to exist. A missing
                // directory reuses its message.
                if (TestEnvrionment.LocalSDODirectoryExists.State)
                {
                    // Unlike the existence checks, no separator is added here. The file name is
                    // appended straight onto DefaultSageDirectory.
                    if (File.Exists(TestEnvrionment.DefaultSageDirectory + @"sdoEng.usr"))
                    {
                        // Existence is checked first so that "does not exist" is reported on its
                        // own and not folded into an access failure.
                        Result rr = TestEnvrionment.FileAccessRights(TestEnvrionment.DefaultSageDirectory + @"sdoEng.usr");

                        if (rr.State)
                        {
                            return new WarningResult("Does sdoEng.usr file have access rights for this user", "The sdoEng.usr file does have access rights for this user", true, null, null, null);
                        }
                        else
                        {
                            return new WarningResult("Does sdoEng.usr file have access rights for this user", "The sdoEng.usr file does not have access rights for this user" + rr.Message, false, null, null, null);
                        }


                    }
                    else
                    {
                        return new WarningResult("Does sdoEng.usr file have access rights for this user", "The sdoEng.usr file does not exist for this user", false, null, null, null);
                    }
                }
                else
                {
                    return new Result("Does sdoEng.usr file have access rights for this user", TestEnvrionment.LocalSDODirectoryExists.Message, false, null, null, null);
                }
            }
        }

        /// <summary>
        /// Using the TestEnvironment DefaultSageDirectory which can be overridden if the users Sage install is non standard
        /// If the accdata is not network it will look to see if the current user has the required acces rights to sage.usr 
        /// If the accdata is a network path it will check the parent folder of ACCDATA for the sage.usr file access rights
        /// </summary>
        /// <param name="accdata"></param>
        /// <returns></returns>
        public IResult AccessRightsSageUsr(Accdata accdata)
        {
            // Local data uses the install directory. Network data uses the folder above ACCDATA,
            // worked out as in sageUsrExistsLoccallyOrNetwork.
            if (accdata.IsLocal().State)
            {
                if (TestEnvrionment.LocalSDODirectoryExists.State)
                {
                    if (File.Exists(TestEnvrionment.DefaultSageDirectory + @"sage.usr"))
                    {
                        Result rr = TestEnvrionment.FileAccessRights(TestEnvrionment.DefaultSageDirectory + @"sage.usr");


                        if (rr.State)
                        {
                            return new WarningResult("Does sage.usr file have access rights for this user?", "The sage.usr file does have access rights for this user", true, null, null, null);
                        }
                        else
                        {
                            return new WarningResult("Does sage.usr file have access rights for this user?", "The sage.usr file does not have access rights for this user " + rr.Message, false, null, null, null);
                        }


                    }
                    else
                    {
                        return new WarningResult("Does sage.usr file have access rights for this user?", "The sage.usr file file does not exist for this user", false, null, null, null);
                    }
                }
                else
                {
                    return new Result("Does sage.usr have access rights?", TestEnvrionment.LocalSDODirectoryExists.Message, false, null, null, null);
                }
            }
            else
            {
                // Same parent-folder rule as above: ACCDATA is removed from the upper-cased path.
                String path = accdata.Path.ToUpper().Replace(@"\ACCDATA", "");
                if (File.Exists(path + @"\" + "sage.usr"))
                {
                    Result rr2 = TestEnvrionment.FileAccessRights(path + @"\" + "sage.usr");

                    if (rr2.State)
                    {
                        return new WarningResult("Does the sage.usr file, ajacent to the ACCDATA folder have access rights for this user?", "The sage.usr file on the network does have access rights for this user", true, null, null, null);
                    }
                    else
                    {
                        return new WarningResult("Does the sage.usr file, ajacent to the ACCDATA folder have access rights for this user?", "The sage.usr file on the network does not have access rights for this user " + rr2.Message, false, null, null, null);
                    }
                }
                else
                {

                    return new WarningResult("Does the sage.usr file, ajacent to the ACCDATA folder have access rights for this user?", "The sage.usr file on the network does not exist for this user", false, null, null, null);
                }
            }
        }
        

        #region Constructor
        /// <summary>
        /// This also sets the static TestEnvrionment.Version, which later messages read, such as
        /// the connect error text. Building a new instance changes that value for every caller.
        /// </summary>
        public RegistrationFiles(VersionNumber version)
        {
            this.Version = version;
            TestEnvrionment.Version = this.Version;

        }
        #endregion
    }
}
