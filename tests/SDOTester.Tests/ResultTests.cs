/*
 * Covers two things: which image a result row shows for pass, warning and failure, and how
 * Dependancies detects whether the V21 engine DLL is present in a given folder.
 */
using System.IO;
using SDO_Tester__1._1;
using Xunit;

namespace SDOTester.Tests
{
    public class ResultTests
    {
        [Fact]
        public void RowImageShowsPassWarningOrFail()
        {
            IResult pass = new Result("a", "m", true, null, null, null);
            IResult fail = new Result("a", "m", false, null, null, null);
            IResult warning = new WarningResult("a", "m", false, null, null, null);
            IResult warningPass = new WarningResult("a", "m", true, null, null, null);
            // Element 1 of WriteLine is the row image. A passing result of either type uses image
            // 1, a failed Result uses image 3, and a failed WarningResult uses image 2.
            Assert.Same(Form1.imageList1[1], pass.WriteLine()[1]);
            Assert.Same(Form1.imageList1[3], fail.WriteLine()[1]);
            Assert.Same(Form1.imageList1[2], warning.WriteLine()[1]);
            Assert.Same(Form1.imageList1[1], warningPass.WriteLine()[1]);
        }

        [Fact]
        public void DependanciesNeedTheEngineDll()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                Dependancies missing = Dependancies.GetDependancies(VersionNumber.V21, dir);
                Assert.False(missing.TestDependanceis().State);
                // The first dependency for V21 is sg50SDOEngine210.dll, and its failure message
                // carries the DLL's full path in the given folder.
                Assert.Contains(Path.Combine(dir, "sg50SDOEngine210.dll"), missing.dependantlist[0].Result.Message);

                // The DLL's contents are irrelevant; a file with that name is enough to pass.
                File.WriteAllText(Path.Combine(dir, "sg50SDOEngine210.dll"), "x");
                Dependancies present = Dependancies.GetDependancies(VersionNumber.V21, dir);
                Assert.True(present.TestDependanceis().State);
                Assert.True(present.dependantlist[0].Result.State);
            }
            finally
            {
                // Runs even when an assertion fails, so the random temporary folder never stays
                // behind.
                Directory.Delete(dir, true);
            }
        }
    }
}
