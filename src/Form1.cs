/*
 * Collects the version, ACCDATA folder, SDO directory and credentials, and runs a fixed chain of
 * checks when Test Connection is clicked. Each outcome becomes a row in the results grid and is
 * also kept in a parallel list that Copy uses. Test Connection replaces the sdo field, and
 * Register, Schema and Data then work on that instance's workspace, so a test has to run first.
 * Schema fills the object combo and keeps the schema list so that a selected index can find its
 * fields. Data loads the named object's records into the lower grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SDO_Tester__1._1
{
    /// <summary>
    /// The main window: the inputs, a button for each job, the results grid with the selected
    /// row's detail, and a grid for an object's fields or records.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// The row images by index: 1 pass, 2 warning, 3 fail; 0 is blank.
        /// </summary>
        public static List<Image> imageList1 = new List<Image>
        {
            Square(Color.Transparent), Square(Color.Green), Square(Color.Orange), Square(Color.Red)
        };

        /// <summary>
        /// GenerateRTF fills the two ##…## placeholders from the selected row's info. The title is
        /// bold, in 10 pt Arial, because \fs20 counts half-points.
        /// </summary>
        private const string RtfTemplate = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20\b ##RTF_TITLE##\b0\par ##RTF_EXTRA_LINE##}";

        /// <summary>
        /// Starts as a fresh instance so the handlers can read sdo.Workspace before the first test
        /// without a null check on sdo.
        /// </summary>
        private SDO sdo = new SDO();
        /// <summary>
        /// Holds the rows' IResult objects in grid order. AddRow is the only place that adds to
        /// both, and btnTest_Click clears both together.
        /// </summary>
        private readonly List<IResult> results = new List<IResult>();
        /// <summary>
        /// Set only by a successful Schema click. cmbObject's items are added in this list's order,
        /// so an item's index is also its index here.
        /// </summary>
        private List<Schema> schemas;

        public Form1()
        {
            InitializeComponent();
            // Binding the enum values makes SelectedItem a boxed VersionNumber, which
            // btnTest_Click casts straight back.
            cmbVersion.DataSource = Enum.GetValues(typeof(VersionNumber));
            cmbVersion.SelectedItem = VersionNumber.V21;
            // btnTest_Click copies this box back into the shared static setting, so edits take
            // effect on the next test.
            txtSageDir.Text = TestEnvrionment.DefaultSageDirectory;
        }

        /// <summary>
        /// Fills a 12x12 square inset 2 pixels in a 16x16 bitmap, leaving a transparent border.
        /// </summary>
        private static Image Square(Color color)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Brush brush = new SolidBrush(color))
            {
                graphics.FillRectangle(brush, 2, 2, 12, 12);
            }
            return bitmap;
        }

        private void AddRow(IResult result)
        {
            results.Add(result);
            dgvResults.Rows.Add(result.WriteLine());
            // Under Mono the first row is selected before its cells are filled.
            if (dgvResults.Rows.Count == 1)
                dgvResults_SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clearing DataSource alone would keep the columns added by hand for the field list, so
        /// both are cleared.
        /// </summary>
        private void ClearData()
        {
            dgvData.DataSource = null;
            dgvData.Columns.Clear();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Closes the previous instance's connection before sdo is replaced further down.
            if (sdo.Workspace != null)
                sdo.Workspace.Disconnect();
            results.Clear();
            dgvResults.Rows.Clear();
            // Stored before LocalSDODirectoryExists reads it.
            TestEnvrionment.DefaultSageDirectory = txtSageDir.Text;
            VersionNumber version = (VersionNumber)cmbVersion.SelectedItem;
            Accdata accdata = new Accdata(txtAccdata.Text, version);

            AddRow(TestEnvrionment.LocalSDODirectoryExists);
            AddRow(accdata.IsLocal());
            SDODLLs dlls = new SDODLLs(version);
            AddRow(dlls.TestResults);
            foreach (IDLL dll in dlls.DLLList)
                AddRow(dll.Result);
            RegistrationFiles files = new RegistrationFiles(version);
            AddRow(files.sdoEngUsrExists);
            AddRow(files.AccessRightsSdoEngUsr);
            AddRow(files.sageUsrExistsLoccallyOrNetwork(accdata));
            AddRow(files.AccessRightsSageUsr(accdata));

            // A new instance on each test, so the engine is built for the currently chosen version
            // and ACCDATA.
            sdo = new SDO();
            AddRow(sdo.CreateSDOEngine(accdata));
            AddRow(sdo.IsRegistered());
            Result workspace = sdo.CreateWorkspace();
            AddRow(workspace);
            // Connect is tried only when CreateWorkspace's Result passed; every earlier check adds
            // its row even after a failure.
            if (workspace.State)
                AddRow(sdo.Workspace.Connect(txtUser.Text, txtPassword.Text));
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            AddRow(sdo.RegisterSDO(txtSerial.Text, txtKey.Text));
        }

        private void btnSchema_Click(object sender, EventArgs e)
        {
            // A missing workspace and an unreadable schema both end in the same failure row.
            List<Schema> list = sdo.Workspace == null ? null : sdo.Workspace.GetSchema();
            if (list == null)
            {
                AddRow(new Result("Schema", "Unable to read the schema. Click 'Test Connection' and check that it connects", false, null, null, null));
                return;
            }
            schemas = list;
            cmbObject.Items.Clear();
            foreach (Schema schema in schemas)
                cmbObject.Items.Add(schema._objectName);
        }

        private void cmbObject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // At -1 nothing is selected, and indexing schemas would throw.
            if (cmbObject.SelectedIndex < 0)
                return;
            ClearData();
            foreach (string column in new[] { "Name", "Description", "Type", "Size" })
                dgvData.Columns.Add(column, column);
            foreach (Field field in schemas[cmbObject.SelectedIndex].Fields)
                dgvData.Rows.Add(field.WriteLine());
        }

        private void btnData_Click(object sender, EventArgs e)
        {
            if (sdo.Workspace == null)
            {
                AddRow(new Result("Workspace Create Object", "Workspace = Null", false, null, null, null));
                return;
            }
            // Uses the combo's text, which can also be typed because the combo is not
            // DropDownList, so a Schema click is not required.
            Result created = sdo.Workspace.CreateObject(cmbObject.Text);
            AddRow(created);
            if (created.State)
            {
                ClearData();
                dgvData.DataSource = DataRecord.Factory(created.Value).GetDataTable();
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            string text = string.Concat(results.Select(r => r.WriteLineStr()));
            // Clipboard.SetText throws on an empty string, so with no rows nothing is copied.
            if (text.Length > 0)
                Clipboard.SetText(text);
        }

        private void dgvResults_SelectionChanged(object sender, EventArgs e)
        {
            // CurrentRow is null once the rows are cleared. Cell 0 is the hidden Info column.
            if (dgvResults.CurrentRow != null)
                rtbInfo.Rtf = RTFFormater.GenerateRTF(dgvResults.CurrentRow.Cells[0].Value, RtfTemplate);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disconnects on close, as a new test does before replacing sdo.
            if (sdo.Workspace != null)
                sdo.Workspace.Disconnect();
        }
    }
}
