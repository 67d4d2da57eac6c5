namespace SDO_Tester__1._1
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblVersion = new System.Windows.Forms.Label();
            this.cmbVersion = new System.Windows.Forms.ComboBox();
            this.lblAccdata = new System.Windows.Forms.Label();
            this.txtAccdata = new System.Windows.Forms.TextBox();
            this.lblSageDir = new System.Windows.Forms.Label();
            this.txtSageDir = new System.Windows.Forms.TextBox();
            this.lblObject = new System.Windows.Forms.Label();
            this.cmbObject = new System.Windows.Forms.ComboBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.lblKey = new System.Windows.Forms.Label();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.btnSchema = new System.Windows.Forms.Button();
            this.btnData = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.dgvResults = new System.Windows.Forms.DataGridView();
            this.colInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rtbInfo = new System.Windows.Forms.RichTextBox();
            this.dgvData = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(12, 15);
            this.lblVersion.Size = new System.Drawing.Size(95, 20);
            this.lblVersion.Text = "SDO version";
            // 
            // cmbVersion
            // 
            this.cmbVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVersion.Location = new System.Drawing.Point(110, 12);
            this.cmbVersion.Size = new System.Drawing.Size(250, 21);
            // 
            // lblAccdata
            // 
            this.lblAccdata.Location = new System.Drawing.Point(12, 43);
            this.lblAccdata.Size = new System.Drawing.Size(95, 20);
            this.lblAccdata.Text = "ACCDATA folder";
            // 
            // txtAccdata
            // 
            this.txtAccdata.Location = new System.Drawing.Point(110, 40);
            this.txtAccdata.Size = new System.Drawing.Size(250, 20);
            // 
            // lblSageDir
            // 
            this.lblSageDir.Location = new System.Drawing.Point(12, 71);
            this.lblSageDir.Size = new System.Drawing.Size(95, 20);
            this.lblSageDir.Text = "SDO directory";
            // 
            // txtSageDir
            // 
            this.txtSageDir.Location = new System.Drawing.Point(110, 68);
            this.txtSageDir.Size = new System.Drawing.Size(250, 20);
            // 
            // lblObject
            // 
            this.lblObject.Location = new System.Drawing.Point(12, 99);
            this.lblObject.Size = new System.Drawing.Size(95, 20);
            this.lblObject.Text = "Data object";
            // 
            // cmbObject
            // 
            this.cmbObject.Location = new System.Drawing.Point(110, 96);
            this.cmbObject.Size = new System.Drawing.Size(250, 21);
            this.cmbObject.SelectedIndexChanged += new System.EventHandler(this.cmbObject_SelectedIndexChanged);
            // 
            // lblUser
            // 
            this.lblUser.Location = new System.Drawing.Point(380, 15);
            this.lblUser.Size = new System.Drawing.Size(95, 20);
            this.lblUser.Text = "User name";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(478, 12);
            this.txtUser.Size = new System.Drawing.Size(250, 20);
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(380, 43);
            this.lblPassword.Size = new System.Drawing.Size(95, 20);
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(478, 40);
            this.txtPassword.Size = new System.Drawing.Size(250, 20);
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblSerial
            // 
            this.lblSerial.Location = new System.Drawing.Point(380, 71);
            this.lblSerial.Size = new System.Drawing.Size(95, 20);
            this.lblSerial.Text = "Serial number";
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(478, 68);
            this.txtSerial.Size = new System.Drawing.Size(250, 20);
            // 
            // lblKey
            // 
            this.lblKey.Location = new System.Drawing.Point(380, 99);
            this.lblKey.Size = new System.Drawing.Size(95, 20);
            this.lblKey.Text = "Activation key";
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(478, 96);
            this.txtKey.Size = new System.Drawing.Size(250, 20);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(12, 128);
            this.btnTest.Size = new System.Drawing.Size(110, 25);
            this.btnTest.Text = "Test Connection";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(128, 128);
            this.btnRegister.Size = new System.Drawing.Size(110, 25);
            this.btnRegister.Text = "Register";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnSchema
            // 
            this.btnSchema.Location = new System.Drawing.Point(244, 128);
            this.btnSchema.Size = new System.Drawing.Size(110, 25);
            this.btnSchema.Text = "Schema";
            this.btnSchema.Click += new System.EventHandler(this.btnSchema_Click);
            // 
            // btnData
            // 
            this.btnData.Location = new System.Drawing.Point(360, 128);
            this.btnData.Size = new System.Drawing.Size(110, 25);
            this.btnData.Text = "Data";
            this.btnData.Click += new System.EventHandler(this.btnData_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(476, 128);
            this.btnCopy.Size = new System.Drawing.Size(110, 25);
            this.btnCopy.Text = "Copy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // dgvResults
            // 
            this.dgvResults.AllowUserToAddRows = false;
            this.dgvResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colInfo,
            this.colImage,
            this.colAction,
            this.colMessage,
            this.colState});
            this.dgvResults.Location = new System.Drawing.Point(12, 160);
            this.dgvResults.ReadOnly = true;
            this.dgvResults.RowHeadersVisible = false;
            this.dgvResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResults.Size = new System.Drawing.Size(580, 250);
            this.dgvResults.SelectionChanged += new System.EventHandler(this.dgvResults_SelectionChanged);
            // 
            // colInfo
            // 
            this.colInfo.HeaderText = "Info";
            this.colInfo.Visible = false;
            // 
            // colImage
            // 
            this.colImage.HeaderText = "";
            this.colImage.Width = 24;
            // 
            // colAction
            // 
            this.colAction.HeaderText = "Action";
            this.colAction.Width = 220;
            // 
            // colMessage
            // 
            this.colMessage.HeaderText = "Message";
            this.colMessage.Width = 270;
            // 
            // colState
            // 
            this.colState.HeaderText = "State";
            this.colState.Width = 50;
            // 
            // rtbInfo
            // 
            this.rtbInfo.Location = new System.Drawing.Point(600, 160);
            this.rtbInfo.ReadOnly = true;
            this.rtbInfo.Size = new System.Drawing.Size(280, 250);
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.Location = new System.Drawing.Point(12, 418);
            this.dgvData.ReadOnly = true;
            this.dgvData.Size = new System.Drawing.Size(868, 222);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(892, 652);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblVersion, this.cmbVersion, this.lblAccdata, this.txtAccdata,
            this.lblSageDir, this.txtSageDir, this.lblObject, this.cmbObject,
            this.lblUser, this.txtUser, this.lblPassword, this.txtPassword,
            this.lblSerial, this.txtSerial, this.lblKey, this.txtKey,
            this.btnTest, this.btnRegister, this.btnSchema, this.btnData, this.btnCopy,
            this.dgvResults, this.rtbInfo, this.dgvData});
            this.Text = "SDO Tester";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.ComboBox cmbVersion;
        private System.Windows.Forms.Label lblAccdata;
        private System.Windows.Forms.TextBox txtAccdata;
        private System.Windows.Forms.Label lblSageDir;
        private System.Windows.Forms.TextBox txtSageDir;
        private System.Windows.Forms.Label lblObject;
        private System.Windows.Forms.ComboBox cmbObject;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.TextBox txtSerial;
        private System.Windows.Forms.Label lblKey;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Button btnSchema;
        private System.Windows.Forms.Button btnData;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.DataGridView dgvResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInfo;
        private System.Windows.Forms.DataGridViewImageColumn colImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAction;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colState;
        private System.Windows.Forms.RichTextBox rtbInfo;
        private System.Windows.Forms.DataGridView dgvData;
    }
}
