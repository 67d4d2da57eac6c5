/*
 * Checks the registration-file results for version V21 against a new temporary folder, which the
 * constructor creates and sets as the shared default Sage directory. Each test then writes files,
 * points the default directory somewhere missing, or locks a file, and reads the check results.
 * Present files pass. Missing or locked files give failed WarningResults. A missing directory
 * turns every file check into a plain failed Result. Dispose deletes the folder.
 */
using System;
using System.IO;
using SDO_Tester__1._1;
using Xunit;

namespace SDOTester.Tests
{
    /// <summary>
    /// These tests set the static TestEnvrionment.DefaultSageDirectory, so they stay in one class.
    /// </summary>
    public class RegistrationFilesTests : IDisposable
    {
        /// <summary>
        /// The trailing separator is needed because the tests build file paths by plain
        /// concatenation, as in dir + "sdoEng.usr".
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sdotest-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly RegistrationFiles files = new RegistrationFiles(VersionNumber.V21);
        private readonly Accdata local;

        public RegistrationFilesTests()
        {
            Directory.CreateDirectory(dir);
            // The directory is static, so xUnit's new class instance per test resets it here
            // before each test runs.
            TestEnvrionment.DefaultSageDirectory = dir;
            local = new Accdata(Path.Combine(dir, "ACCDATA"), VersionNumber.V21);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void FilesPresentPassEveryCheck()
        {
            // The file contents don't matter to the assertions; only the files' presence in the
            // folder does.
            File.WriteAllText(dir + "sdoEng.usr", "x");
            File.WriteAllText(dir + "sage.usr", "x");
            Assert.True(TestEnvrionment.LocalSDODirectoryExists.State);
            Assert.True(files.sdoEngUsrExists.State);
            Assert.True(files.AccessRightsSdoEngUsr.State);
            Assert.True(files.sageUsrExistsLoccallyOrNetwork(local).State);
            Assert.True(files.AccessRightsSageUsr(local).State);
        }

        [Fact]
        public void MissingFilesAreWarnings()
        {
            // Each property or call in the array is evaluated here, against a folder that holds
            // neither file.
            foreach (IResult result in new[] { files.sdoEngUsrExists, files.AccessRightsSdoEngUsr, files.sageUsrExistsLoccallyOrNetwork(local), files.AccessRightsSageUsr(local) })
            {
                Assert.IsType<WarningResult>(result);
                Assert.False(result.State);
            }
            // The second info line of the missing sdoEng.usr warning names the version, so "V21"
            // must appear in it.
            Assert.Contains("V21", ((Result)files.sdoEngUsrExists).Info.Lines[1]);
        }

        [Fact]
        public void MissingDirectoryIsAPlainFailure()
        {
            // This subfolder is never created, while the local Accdata still points into dir, so
            // only the shared directory setting makes these checks fail.
            TestEnvrionment.DefaultSageDirectory = dir + "missing" + Path.DirectorySeparatorChar;
            Result dirResult = TestEnvrionment.LocalSDODirectoryExists;
            Assert.False(dirResult.State);
            foreach (IResult result in new[] { files.sdoEngUsrExists, files.AccessRightsSdoEngUsr, files.sageUsrExistsLoccallyOrNetwork(local), files.AccessRightsSageUsr(local) })
            {
                Assert.IsType<Result>(result);
                Assert.False(result.State);
            }
            // The access-rights failure reuses the directory check's message word for word.
            Assert.Equal(dirResult.Message, files.AccessRightsSdoEngUsr.Message);
        }

        [Fact]
        public void LockedFileHasNoAccessRights()
        {
            File.WriteAllText(dir + "sdoEng.usr", "x");
            // FileShare.None holds an exclusive handle, so the check cannot open the file. The
            // using block closes it before Dispose deletes the folder.
            using (new FileStream(dir + "sdoEng.usr", FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                IResult result = files.AccessRightsSdoEngUsr;
                Assert.IsType<WarningResult>(result);
                Assert.False(result.State);
            }
        }

        [Fact]
        public void IsLocalTellsUncFromLocal()
        {
            // A path starting with a double backslash counts as not local. A relative name and an
            // empty string both count as local.
            Assert.False(new Accdata(@"\\server\Sage\ACCDATA", VersionNumber.V21).IsLocal().State);
            Assert.True(local.IsLocal().State);
            Assert.True(new Accdata("ACCDATA", VersionNumber.V21).IsLocal().State);
            Assert.True(new Accdata("", VersionNumber.V21).IsLocal().State);
        }

        [Fact]
        public void NetworkSageUsrIsLookedForBesideAccdata()
        {
            // \\SDOTEST_x\Accdata is looked for as /SDOTEST_x/sage.usr under MONO_IOMAP=all.
            string name = "SDOTEST_" + Guid.NewGuid().ToString("N").ToUpper();
            Accdata network = new Accdata(@"\\" + name + @"\Accdata", VersionNumber.V21);
            // This creates the root-level folder the share path maps to, so the test needs write
            // access at the filesystem root.
            Directory.CreateDirectory("/" + name);
            try
            {
                // The folder exists but sage.usr does not yet, so this check must fail.
                Assert.False(files.sageUsrExistsLoccallyOrNetwork(network).State);
                File.WriteAllText("/" + name + "/sage.usr", "x");
                Assert.True(files.sageUsrExistsLoccallyOrNetwork(network).State);
                Assert.True(files.AccessRightsSageUsr(network).State);
            }
            finally
            {
                // Dispose only removes dir, so the root-level folder is cleaned up here even when
                // an assertion fails.
                Directory.Delete("/" + name, true);
            }
        }
    }
}
