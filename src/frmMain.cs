/*
 * Drives a serial device from one window: the port and baud chosen in the combos go to
 * clsCommunications and the saved settings, and each button queues one command with AddQ and
 * starts it through StartQueue. Every frame sent or received comes back as a ComMessage event,
 * which Comm_ComMessage logs and, for a good read, passes to ShowReply keyed by the command byte
 * of the frame sent. Replies of name=value pairs fill the Setup and Calibration tables, which Load
 * Setup sends back and Export and Import save and restore. Timer1 asks for the photodiode reading
 * whenever the port is open and the queue is idle, and bQueueRunning keeps one transmission
 * running at a time.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using VelviRix.My;

namespace VelviRix
{
    /// <summary>
    /// The main window: sets up the port, sends one frame per command through clsCommunications'
    /// queue and shows the device's replies.
    /// </summary>
    internal partial class frmMain
    {
        /// <summary>
        /// The one channel to the device; every command is queued on it, and its ComMessage event
        /// is the only way replies reach the window.
        /// </summary>
        private clsCommunications Comm;
        /// <summary>
        /// Once Load has given it the TabControl, both pages are off the control and a page comes
        /// back only when SelectTab asks for it.
        /// </summary>
        private clsMyTabs MyTabs;
        /// <summary>
        /// The Setup and Calibration tables behind gridConfig and gridCalibr; Export and Import
        /// write and read this DataSet as one file.
        /// </summary>
        private DataSet SettingsData;
        /// <summary>
        /// Every ComMessage adds a line here as "&lt;type&gt; &lt;frame text&gt;"; Store Log writes
        /// it out and Clear Log empties it.
        /// </summary>
        private StringBuilder LogText = new StringBuilder();
        /// <summary>
        /// Set while the queue sends; cleared at FinishedQueue or when the queue stops on an
        /// error, so the next click starts it again.
        /// </summary>
        private bool bQueueRunning;

        public frmMain()
        {
            InitializeComponent();
            this.Comm = new clsCommunications();
            this.Comm.ComMessage += this.Comm_ComMessage;
            this.MyTabs = new clsMyTabs();
            this.SettingsData = new DataSet("Settings");
            // Tables.Add returns the new table, so each grid is bound to its table here and the
            // columns added below show in it.
            this.gridConfig.DataSource = this.SettingsData.Tables.Add("Setup");
            this.gridCalibr.DataSource = this.SettingsData.Tables.Add("Calibration");
            // Both tables get the same two text columns; FillGrid, btnLoadSetup and the tests all
            // address cells by these names.
            foreach (DataTable table in this.SettingsData.Tables)
            {
                table.Columns.Add("Name");
                table.Columns.Add("Value");
            }

            this.Load += this.frmMain_Load;
            this.btnScanPorts.Click += this.btnScanPorts_Click;
            this.cboComPort.SelectedIndexChanged += this.cboComPort_SelectedIndexChanged;
            this.cboBaudRate.SelectedIndexChanged += this.cboBaudRate_SelectedIndexChanged;
            this.btnOpenComPort.Click += this.btnOpenComPort_Click;
            this.btnCloseComPort.Click += this.btnCloseComPort_Click;
            this.btnVersion.Click += this.btnVersion_Click;
            this.btnTest.Click += this.btnTest_Click;
            this.btnReadSetup.Click += this.btnReadSetup_Click;
            this.btnLoadSetup.Click += this.btnLoadSetup_Click;
            this.btnSaveSetup.Click += this.btnSaveSetup_Click;
            this.btnConfig.Click += this.btnConfig_Click;
            this.btnExport.Click += this.btnExport_Click;
            this.btnImport.Click += this.btnImport_Click;
            this.btnLogFile.Click += this.btnLogFile_Click;
            this.btnClearLog.Click += this.btnClearLog_Click;
            this.Timer1.Tick += this.Timer1_Tick;
        }

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The window has one TabControl; clsMyTabs and clsMyCalibrationTabs know it by these
        /// names.
        /// </summary>
        internal TabControl TabControl1
        {
            get { return this.TabControl; }
        }

        internal TabControl TabControl2
        {
            get { return this.TabControl; }
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            this.cboBaudRate.Items.AddRange(new object[] { "9600", "19200", "57600", "115200" });
            // When the saved rate is one of the four listed, selecting it raises
            // cboBaudRate_SelectedIndexChanged, which passes it on to Comm.
            this.cboBaudRate.SelectedItem = MySettingsProperty.Settings.BaudRate;
            // Fills the port list and reselects the saved port, which in turn sets Comm.ComPort.
            this.btnScanPorts_Click(sender, e);
            // A model is offered only once one has been saved, which ShowReply does after a
            // Version reply.
            if (Operators.CompareString(MySettingsProperty.Settings.Model, "", false) != 0)
            {
                this.cboModel.Items.Add(MySettingsProperty.Settings.Model);
                this.cboModel.SelectedItem = MySettingsProperty.Settings.Model;
            }
            // From here the pages stay off the TabControl until a reply or Import selects one.
            this.MyTabs.TabControl = this.TabControl;
            this.ShowPortState();
        }

        private void btnScanPorts_Click(object sender, EventArgs e)
        {
            // Clearing leaves no port selected, so if the saved port is gone Open stays disabled
            // until one is picked.
            this.cboComPort.Items.Clear();
            foreach (string name in this.Comm.GetComPortList)
            {
                if (name != null)
                {
                    this.cboComPort.Items.Add(name);
                }
            }
            if (this.cboComPort.Items.Contains(MySettingsProperty.Settings.ComPort))
            {
                this.cboComPort.SelectedItem = MySettingsProperty.Settings.ComPort;
            }
            this.ShowPortState();
        }

        private void cboComPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected the index is -1, as after Items.Clear, and Comm keeps the port
            // it had.
            if (this.cboComPort.SelectedIndex >= 0)
            {
                this.Comm.ComPort = Conversions.ToString(this.cboComPort.SelectedItem);
                MySettingsProperty.Settings.ComPort = this.Comm.ComPort;
                this.ShowPortState();
            }
        }

        private void cboBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Comm.BaudRate = Conversions.ToString(this.cboBaudRate.SelectedItem);
            // Each pick is written to the settings at once, and the settings are saved on exit.
            MySettingsProperty.Settings.BaudRate = this.Comm.BaudRate;
            this.ShowPortState();
        }

        private void btnOpenComPort_Click(object sender, EventArgs e)
        {
            // On failure openport raises ErrorPort, which shows the error instead.
            if (this.Comm.openport())
            {
                this.ShowPortState();
            }
        }

        private void btnCloseComPort_Click(object sender, EventArgs e)
        {
            this.Comm.closeport();
            this.ShowPortState();
        }

        /// <summary>
        /// Any command may open the port through SendRequest, so the status is read from the port
        /// itself.
        /// </summary>
        private void ShowPortState()
        {
            bool bOpen = this.Comm.serialPort.IsOpen;
            this.ComStatus.Text = bOpen ? "PORT: OPEN" : "PORT: CLOSE";
            // Open needs a closed port and a chosen name; after a scan that does not find the
            // saved port, SelectedIndex is -1 and Open stays off.
            this.btnOpenComPort.Enabled = !bOpen & this.cboComPort.SelectedIndex >= 0;
            this.btnCloseComPort.Enabled = bOpen;
            // Only these buttons follow the port state; Version, Test, Load Setup and Config stay
            // enabled either way.
            this.btnReadSetup.Enabled = bOpen;
            this.btnSaveSetup.Enabled = bOpen;
            this.btnImport.Enabled = bOpen;
            this.btnExport.Enabled = bOpen;
        }

        private void btnVersion_Click(object sender, EventArgs e)
        {
            // Version carries no payload, so its frame is STX, the command byte and CR.
            this.Comm.AddQ(clsCommand.Version);
            this.StartQueue();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // The strobe rate goes as decimal text after the command, e.g. 120 gives the payload
            // "120".
            this.Comm.AddQ(clsCommand.Test, Conversions.ToString(this.numStrobeHz.Value));
            this.StartQueue();
        }

        private void btnReadSetup_Click(object sender, EventArgs e)
        {
            this.Comm.AddQ(clsCommand.ReadSetupData);
            this.StartQueue();
        }

        private void btnLoadSetup_Click(object sender, EventArgs e)
        {
            string pairs = "";
            // Rows are joined in grid order as name=value pairs, e.g. Gain 8 then Mode 2 give
            // "Gain=8,Mode=2", the same form FillGrid reads.
            foreach (DataGridViewRow row in this.gridConfig.Rows)
            {
                if (!row.IsNewRow)
                {
                    pairs = pairs + ((pairs.Length > 0) ? "," : "") + Convert.ToString(row.Cells["Name"].Value) + "=" + Convert.ToString(row.Cells["Value"].Value);
                }
            }
            // With no rows nothing is queued, so the device never gets an empty load.
            if (pairs.Length == 0)
            {
                Interaction.MsgBox("There is no setup to load: read it from the device or import it first.", MsgBoxStyle.Exclamation, "Load Setup");
                return;
            }
            this.Comm.AddQ(clsCommand.LoadSetupData, pairs);
            this.StartQueue();
        }

        private void btnSaveSetup_Click(object sender, EventArgs e)
        {
            // No pairs go with this command, so grid edits reach the device only through Load
            // Setup.
            this.Comm.AddQ(clsCommand.WriteToFlash);
            this.StartQueue();
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // The reply to ConfigCommand fills the Calibration grid, not the Setup one.
            this.Comm.AddQ(clsCommand.ConfigCommand);
            this.StartQueue();
        }

        /// <summary>
        /// The photodiode is asked only while the port is open and no other frame waits or runs.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            // The non-short-circuit & evaluates all three tests; a Monitor is queued only into an
            // empty, idle queue, so readings never pile up behind user commands or each other.
            if (this.Comm.serialPort.IsOpen & !this.bQueueRunning & this.Comm.IsQueueEmpty())
            {
                this.Comm.AddQ(clsCommand.Monitor);
                this.StartQueue();
            }
        }

        /// <summary>
        /// A frame queued while a reply is awaited is sent by clsCommunications after that reply.
        /// </summary>
        private void StartQueue()
        {
            // A second call while running leaves its frame in the queue and does not call
            // StartTransmission again.
            if (!this.bQueueRunning)
            {
                this.bQueueRunning = true;
                // The tests wait for this bar to hide to know the queue is idle.
                this.ProgressBar1.Visible = true;
                this.Comm.StartTransmission();
            }
        }

        private void StopQueue()
        {
            this.bQueueRunning = false;
            this.ProgressBar1.Visible = false;
        }

        private void Comm_ComMessage(clsCommunications.CommMessage MessageType, byte[] RxMessage, byte[] TxMessage)
        {
            // GoodWrite carries the frame just sent and every other type the frame received, so
            // the log shows both directions.
            byte[] frame = (MessageType == clsCommunications.CommMessage.GoodWrite) ? TxMessage : RxMessage;
            string text = Encoding.ASCII.GetString(frame).Trim(new char[] { '\0', '\u0002', '\r' });
            this.LogText.Append(MessageType.ToString() + " " + text + Constants.vbCrLf);
            // Store Log becomes usable once there is a line to write.
            this.btnLogFile.Enabled = true;

            switch (MessageType)
            {
                case clsCommunications.CommMessage.GoodWrite:
                    // A command may have opened the port, so the buttons are updated after each
                    // write.
                    this.ShowPortState();
                    break;
                case clsCommunications.CommMessage.GoodRead:
                    // The request is the frame sent: byte 2, then the command.
                    this.ShowReply((TxMessage.Length > 1) ? TxMessage[1] : (byte)0, text);
                    break;
                case clsCommunications.CommMessage.ErrorPort:
                case clsCommunications.CommMessage.ErrorWrite:
                    // The transaction is dropped without FinishedQueue.
                    this.StopQueue();
                    this.ShowPortState();
                    // ShowPortState has just written OPEN or CLOSE; for a port error that text is
                    // replaced, which is why this step comes after it.
                    if (MessageType == clsCommunications.CommMessage.ErrorPort)
                    {
                        this.ComStatus.Text = "PORT: ERROR";
                    }
                    break;
                case clsCommunications.CommMessage.ErrorHaltedCom:
                    // Closing the port stops the monitor from asking again.
                    this.StopQueue();
                    this.Comm.closeport();
                    this.ShowPortState();
                    break;
                case clsCommunications.CommMessage.FinishedQueue:
                    // Every queued frame has been answered; the next click or tick starts a new
                    // run.
                    this.StopQueue();
                    break;
            }
        }

        private void ShowReply(byte Command, string Reply)
        {
            // Command is the request's command byte; replies to a command not listed here are only
            // logged.
            switch (Command)
            {
                case clsCommand.Version:
                    // The reply is "<model> <firmware>".
                    this.HardwareStatus.Text = "HW: " + Reply;
                    // The model is the text before the first space, e.g. "VX-100 1.0.3" gives
                    // "VX-100"; a reply without a space is taken whole.
                    string model = Strings.Split(Reply, " ")[0];
                    if (!this.cboModel.Items.Contains(model))
                    {
                        this.cboModel.Items.Add(model);
                    }
                    this.cboModel.SelectedItem = model;
                    // Stored so the next start offers this model in cboModel before any Version
                    // reply.
                    MySettingsProperty.Settings.Model = model;
                    break;
                case clsCommand.Test:
                case clsCommand.LoadSetupData:
                case clsCommand.WriteToFlash:
                    this.HardwareStatus.Text = "HW: " + Reply;
                    break;
                case clsCommand.Monitor:
                    this.lblPhotodiodeData.Text = Reply;
                    break;
                case clsCommand.ReadSetupData:
                    this.FillGrid(this.gridConfig, Reply);
                    // Selecting puts the Setup page back onto the TabControl if it was off, and
                    // shows it.
                    this.MyTabs.SelectTab(clsMyTabs.TabNames.TabConfig);
                    break;
                case clsCommand.ConfigCommand:
                    this.FillGrid(this.gridCalibr, Reply);
                    this.MyTabs.SelectTab(clsMyTabs.TabNames.TabCalibration);
                    break;
            }
        }

        /// <summary>
        /// Pairs is name=value pairs joined by commas, one row each. The grid is bound again
        /// afterwards, since Mono's DataGridView miscounts rows added to a bound table.
        /// </summary>
        private void FillGrid(DataGridView Grid, string Pairs)
        {
            // The grid's DataSource is one of SettingsData's tables, so the rows land in the
            // DataSet that Export writes.
            DataTable table = (DataTable)Grid.DataSource;
            Grid.DataSource = null;
            table.Clear();
            foreach (string pair in Strings.Split(Pairs, ","))
            {
                // At most two parts, so a value holding '=' stays whole, e.g. "A=b=c" gives name A
                // and value "b=c"; a piece without '=' makes no row.
                string[] parts = Strings.Split(pair, "=", 2);
                if (parts.Length == 2)
                {
                    table.Rows.Add(parts[0], parts[1]);
                }
            }
            Grid.DataSource = table;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "xml files (*.xml)|*.xml";
                dialog.InitialDirectory = MySettingsProperty.Settings.SaveSettingsPath;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // A row being edited in a grid is written with its new values.
                    this.BindingContext[this.gridConfig.DataSource].EndCurrentEdit();
                    this.BindingContext[this.gridCalibr.DataSource].EndCurrentEdit();
                    // WriteSchema puts the table and column definitions in the file, so Import can
                    // check them before merging; both tables are written even when empty.
                    this.SettingsData.WriteXml(dialog.FileName, XmlWriteMode.WriteSchema);
                    // The folder is remembered only after a file is chosen; a cancelled dialog
                    // changes nothing.
                    MySettingsProperty.Settings.SaveSettingsPath = Path.GetDirectoryName(dialog.FileName);
                }
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            string fileName;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "xml files (*.xml)|*.xml";
                dialog.InitialDirectory = MySettingsProperty.Settings.OpenSettingsPath;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                fileName = dialog.FileName;
            }
            // The folder is kept even if the file turns out not to be an export.
            MySettingsProperty.Settings.OpenSettingsPath = Path.GetDirectoryName(fileName);
            // The file is read into a copy first, so one that is not an export leaves the grids
            // as they were.
            DataSet imported = this.SettingsData.Clone();
            try
            {
                DataSet file = new DataSet();
                // A plain DataSet takes whatever the file holds, so the checks below decide
                // whether it is used.
                file.ReadXml(fileName);
                // & evaluates both lookups; a file lacking either table goes to the message below.
                if (!(file.Tables.Contains("Setup") & file.Tables.Contains("Calibration")))
                {
                    throw new InvalidDataException();
                }
                // MissingSchemaAction.Error makes Merge throw on any table or column that the
                // window's tables lack, so a file with extra tables or columns is refused as well.
                imported.Merge(file, false, MissingSchemaAction.Error);
            }
            catch (Exception exception1)
            {
                // SetProjectError and ClearProjectError keep Visual Basic's Err state in step with
                // the caught exception.
                ProjectData.SetProjectError(exception1);
                Interaction.MsgBox(fileName + " is not an exported setup.", MsgBoxStyle.Exclamation, "Import");
                ProjectData.ClearProjectError();
                return;
            }
            // Unbound while the tables change, as in FillGrid.
            this.gridConfig.DataSource = null;
            this.gridCalibr.DataSource = null;
            // Clear empties both tables but keeps their schema; Merge then copies in the rows read
            // from the file.
            this.SettingsData.Clear();
            this.SettingsData.Merge(imported);
            this.gridConfig.DataSource = this.SettingsData.Tables["Setup"];
            this.gridCalibr.DataSource = this.SettingsData.Tables["Calibration"];
            // Config is selected first so its page is back, then Calibration is shown only if the
            // file had calibration rows.
            this.MyTabs.SelectTab(clsMyTabs.TabNames.TabConfig);
            if (this.SettingsData.Tables["Calibration"].Rows.Count > 0)
            {
                this.MyTabs.SelectTab(clsMyTabs.TabNames.TabCalibration);
            }
        }

        private void btnLogFile_Click(object sender, EventArgs e)
        {
            if (this.dlgLogFile.ShowDialog() == DialogResult.OK)
            {
                // The false argument overwrites the chosen file instead of appending to it.
                MyProject.Computer.FileSystem.WriteAllText(this.dlgLogFile.FileName, this.LogText.ToString(), false);
            }
        }

        private void btnClearLog_Click(object sender, EventArgs e)
        {
            // Setting Length to 0 empties the log; Store Log stays off until the next message.
            this.LogText.Length = 0;
            this.btnLogFile.Enabled = false;
        }
    }
}
