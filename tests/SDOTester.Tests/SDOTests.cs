/*
 * Drives the SDO wrapper end to end against CSV files in a temporary ACCDATA folder. The steps are
 * create the engine, check or set registration, create a workspace, connect, read the schema, then
 * open an object and read its rows. Registration is forced by setting RegisteredByTest on
 * SDOEngine.Engine. Separate tests show DataRecord.Factory picking a wrapper from the members an
 * object has, and RegisterSDO normalising serial and key before handing them to the engine's
 * Register indexer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using SDO_Tester__1._1;
using Xunit;

namespace SDOTester.Tests
{
    public class SDOTests : IDisposable
    {
        /// <summary>
        /// ACCDATA sits inside a uniquely named parent, so Dispose can remove the whole parent.
        /// </summary>
        private readonly string accdata = Path.Combine(Path.GetTempPath(), "sdotest-" + Guid.NewGuid().ToString("N"), "ACCDATA");
        private readonly SDO sdo = new SDO();

        public SDOTests()
        {
            Directory.CreateDirectory(accdata);
            // Customers has three columns and two data rows and Stock has one row; the schema and
            // record assertions depend on exactly this data.
            File.WriteAllText(Path.Combine(accdata, "Customers.csv"), "ID,Name,Balance\n1,Ann,10.5\n2,Bobby,3\n");
            File.WriteAllText(Path.Combine(accdata, "Stock.csv"), "Code,Qty\nA1,4\n");
        }

        public void Dispose()
        {
            Directory.Delete(Path.GetDirectoryName(accdata), true);
        }

        [Fact]
        public void EngineIsCreatedButNotRegistered()
        {
            // Engine creation fails for V20 and succeeds for V21.
            Assert.False(new SDO().CreateSDOEngine(new Accdata(accdata, VersionNumber.V20)).State);
            Assert.True(sdo.CreateSDOEngine(new Accdata(accdata, VersionNumber.V21)).State);
            Assert.False(sdo.IsRegistered().State);
            // Without the test flag the engine's register call returns false, and the explanation
            // lands in the second info line.
            Assert.Equal("Unable to register as registering returned false", sdo.RegisterSDO("abc", "def").Info.Lines[1]);
            Assert.True(sdo.CreateWorkspace().State);

            // Connecting while unregistered fails with engine code 31 and an info line blaming
            // registration.
            Result connect = sdo.Workspace.Connect("manager", "");
            Assert.False(connect.State);
            Assert.Contains("Code:31", connect.Message);
            Assert.Equal("This error has occured because the SDO is not registered", connect.Info.Lines[0]);
        }

        [Fact]
        public void RegisteredEngineReadsTheData()
        {
            sdo.CreateSDOEngine(new Accdata(accdata, VersionNumber.V21));
            ((SDOEngine.Engine)sdo.Sdo).RegisteredByTest = true;
            // With RegisteredByTest set, both IsRegistered and Connect succeed.
            Assert.True(sdo.IsRegistered().State);
            sdo.CreateWorkspace();
            Assert.True(sdo.Workspace.Connect("manager", "").State);

            List<Schema> schema = sdo.Workspace.GetSchema();
            // Each CSV file becomes one schema object named after the file, in the order Customers
            // then Stock.
            Assert.Equal(new[] { "Customers", "Stock" }, schema.ConvertAll(s => s._objectName));
            // The third field's row holds its name, a description built as "Balance of Customers",
            // its type, and "4".
            Assert.Equal(new object[] { "Balance", "Balance of Customers", "sdoDouble", "4" }, schema[0].Fields[2].WriteLine());
            // Types follow the column values: ID is sdoInteger, Name is sdoVarChar and Balance is
            // sdoDouble.
            Assert.Equal(new[] { "sdoInteger", "sdoVarChar", "sdoDouble" }, schema[0].Fields.ConvertAll(f => f.Type));

            Result created = sdo.Workspace.CreateObject("Customers");
            Assert.True(created.State);
            // The created Customers object gets the Read wrapper.
            DataRecord record = DataRecord.Factory(created.Value);
            Assert.IsType<DataRecordRead>(record);
            DataTable table = record.GetDataTable();
            Assert.Equal(new[] { "ID", "Name", "Balance" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // Cell values come back as strings, so "3" stays text, and the header line is not
            // counted as a row.
            Assert.Equal(new object[] { "2", "Bobby", "3" }, table.Rows[1].ItemArray);
            Assert.Equal(2, table.Rows.Count);

            // There is no Nothing.csv, so creating that object fails.
            Assert.False(sdo.Workspace.CreateObject("Nothing").State);
        }

        [Fact]
        public void ConnectToAMissingFolderGivesTheEngineError()
        {
            sdo.CreateSDOEngine(new Accdata(accdata + "-missing", VersionNumber.V21));
            ((SDOEngine.Engine)sdo.Sdo).RegisteredByTest = true;
            // A Workspace built directly, without CreateWorkspace, also fails to connect to the
            // missing folder.
            Assert.False(new Workspace(sdo).Connect("manager", "").State);
            sdo.CreateWorkspace();
            Result connect = sdo.Workspace.Connect("manager", "");
            Assert.False(connect.State);
            // Value carries the engine error, code 2, with the missing path.
            Assert.Equal("Code:2  The data path " + accdata + "-missing does not exist", connect.Value);
        }

        /// <summary>
        /// These are minimal object shapes: one with Read, one with Move, and one with only Fields.
        /// </summary>
        public class ReadObject { public bool Read(int n) { return true; } public List<object> Fields { get { return new List<object>(); } } }
        public class MoveObject { public bool Move(int n) { return true; } public List<object> Fields { get { return new List<object>(); } } }
        public class PostObject { public List<object> Fields { get { return new List<object>(); } } }

        [Fact]
        public void FactoryChoosesReadThenMoveThenPost()
        {
            // Each shape maps to its wrapper: the Read shape to DataRecordRead, the Move shape to
            // DataRecordMove, and the Fields-only shape to DataRecordPost.
            Assert.IsType<DataRecordRead>(DataRecord.Factory(new ReadObject()));
            Assert.IsType<DataRecordMove>(DataRecord.Factory(new MoveObject()));
            Assert.IsType<DataRecordPost>(DataRecord.Factory(new PostObject()));
        }

        public class RecordingEngine
        {
            public string Serial, Key;

            /// <summary>
            /// IndexerName makes this five-argument indexer appear under the name Register, and
            /// RegisterSDO reaches it as the assertions show. The getter records the serial and key
            /// it was given.
            /// </summary>
            [IndexerName("Register")]
            public bool this[string serial, string key, string application, string company, byte flags]
            {
                get { Serial = serial; Key = key; return true; }
            }
        }

        [Fact]
        public void RegisterNormalisesSerialAndKey()
        {
            RecordingEngine engine = new RecordingEngine();
            sdo.Sdo = engine;
            // " ab 12 " loses its spaces and is upper-cased to "AB12". "abcdefghij" is cut to
            // seven characters and upper-cased to "ABCDEFG".
            Assert.True(sdo.RegisterSDO(" ab 12 ", "abcdefghij").State);
            Assert.Equal("AB12", engine.Serial);
            Assert.Equal("ABCDEFG", engine.Key);
        }
    }
}
