using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace VelviRix
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    internal partial class frmMain : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            SplitContainer1 = new System.Windows.Forms.SplitContainer();
            Panel1 = new System.Windows.Forms.Panel();
            Label2 = new System.Windows.Forms.Label();
            numStrobeHz = new System.Windows.Forms.NumericUpDown();
            btnTest = new System.Windows.Forms.Button();
            btnVersion = new System.Windows.Forms.Button();
            btnConfig = new System.Windows.Forms.Button();
            btnSaveSetup = new System.Windows.Forms.Button();
            btnReadSetup = new System.Windows.Forms.Button();
            btnClearLog = new System.Windows.Forms.Button();
            btnLogFile = new System.Windows.Forms.Button();
            btnCloseComPort = new System.Windows.Forms.Button();
            btnOpenComPort = new System.Windows.Forms.Button();
            btnScanPorts = new System.Windows.Forms.Button();
            cboBaudRate = new System.Windows.Forms.ComboBox();
            cboComPort = new System.Windows.Forms.ComboBox();
            Label1 = new System.Windows.Forms.Label();
            cboModel = new System.Windows.Forms.ComboBox();
            btnLoadSetup = new System.Windows.Forms.Button();
            btnExport = new System.Windows.Forms.Button();
            btnImport = new System.Windows.Forms.Button();
            TabControl = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            gridConfig = new System.Windows.Forms.DataGridView();
            tabPage2 = new System.Windows.Forms.TabPage();
            gridCalibr = new System.Windows.Forms.DataGridView();
            panel2 = new System.Windows.Forms.Panel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            lblPhotodiodeData = new System.Windows.Forms.Label();
            lblPhotodiode = new System.Windows.Forms.Label();
            StatusStrip1 = new System.Windows.Forms.StatusStrip();
            ComStatus = new System.Windows.Forms.ToolStripStatusLabel();
            HardwareStatus = new System.Windows.Forms.ToolStripStatusLabel();
            ProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            dlgLogFile = new SaveFileDialog();
            Timer1 = new System.Windows.Forms.Timer(components);
            ((ISupportInitialize)SplitContainer1).BeginInit();
            SplitContainer1.Panel1.SuspendLayout();
            SplitContainer1.Panel2.SuspendLayout();
            SplitContainer1.SuspendLayout();
            Panel1.SuspendLayout();
            ((ISupportInitialize)numStrobeHz).BeginInit();
            TabControl.SuspendLayout();
            tabPage1.SuspendLayout();
            ((ISupportInitialize)gridConfig).BeginInit();
            tabPage2.SuspendLayout();
            ((ISupportInitialize)gridCalibr).BeginInit();
            panel2.SuspendLayout();
            StatusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // SplitContainer1
            // 
            SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            SplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            SplitContainer1.Location = new System.Drawing.Point(0, 0);
            SplitContainer1.Name = "SplitContainer1";
            SplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitContainer1.Panel1
            // 
            SplitContainer1.Panel1.Controls.Add(Panel1);
            // 
            // SplitContainer1.Panel2
            // 
            SplitContainer1.Panel2.Controls.Add(TabControl);
            SplitContainer1.Panel2.Controls.Add(panel2);
            SplitContainer1.Panel2.Controls.Add(StatusStrip1);
            SplitContainer1.Size = new System.Drawing.Size(754, 602);
            SplitContainer1.SplitterDistance = 101;
            SplitContainer1.TabIndex = 0;
            // 
            // Panel1
            // 
            Panel1.BackColor = System.Drawing.Color.LightGray;
            Panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Panel1.Controls.Add(Label2);
            Panel1.Controls.Add(numStrobeHz);
            Panel1.Controls.Add(btnTest);
            Panel1.Controls.Add(btnVersion);
            Panel1.Controls.Add(btnConfig);
            Panel1.Controls.Add(btnSaveSetup);
            Panel1.Controls.Add(btnReadSetup);
            Panel1.Controls.Add(btnClearLog);
            Panel1.Controls.Add(btnLogFile);
            Panel1.Controls.Add(btnCloseComPort);
            Panel1.Controls.Add(btnOpenComPort);
            Panel1.Controls.Add(btnScanPorts);
            Panel1.Controls.Add(cboBaudRate);
            Panel1.Controls.Add(cboComPort);
            Panel1.Controls.Add(Label1);
            Panel1.Controls.Add(cboModel);
            Panel1.Controls.Add(btnLoadSetup);
            Panel1.Controls.Add(btnExport);
            Panel1.Controls.Add(btnImport);
            Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            Panel1.Location = new System.Drawing.Point(0, 0);
            Panel1.Name = "Panel1";
            Panel1.Size = new System.Drawing.Size(754, 101);
            Panel1.TabIndex = 0;
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(475, 42);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(115, 13);
            Label2.TabIndex = 19;
            Label2.Text = "Strobe Frequency, Hz";
            // 
            // numStrobeHz
            // 
            numStrobeHz.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            numStrobeHz.Location = new System.Drawing.Point(604, 40);
            numStrobeHz.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numStrobeHz.Minimum = new decimal(new int[] { 60, 0, 0, 0 });
            numStrobeHz.Name = "numStrobeHz";
            numStrobeHz.Size = new System.Drawing.Size(94, 20);
            numStrobeHz.TabIndex = 18;
            numStrobeHz.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // btnTest
            // 
            btnTest.Location = new System.Drawing.Point(601, 14);
            btnTest.Name = "btnTest";
            btnTest.Size = new System.Drawing.Size(96, 22);
            btnTest.TabIndex = 17;
            btnTest.Text = "TEST";
            btnTest.UseVisualStyleBackColor = true;
            // 
            // btnVersion
            // 
            btnVersion.Location = new System.Drawing.Point(511, 14);
            btnVersion.Name = "btnVersion";
            btnVersion.Size = new System.Drawing.Size(84, 22);
            btnVersion.TabIndex = 16;
            btnVersion.Text = "Version";
            btnVersion.UseVisualStyleBackColor = true;
            // 
            // btnConfig
            // 
            btnConfig.Location = new System.Drawing.Point(390, 14);
            btnConfig.Name = "btnConfig";
            btnConfig.Size = new System.Drawing.Size(106, 22);
            btnConfig.TabIndex = 15;
            btnConfig.Text = "Config";
            btnConfig.UseVisualStyleBackColor = true;
            // 
            // btnSaveSetup
            // 
            btnSaveSetup.Enabled = false;
            btnSaveSetup.Location = new System.Drawing.Point(337, 64);
            btnSaveSetup.Name = "btnSaveSetup";
            btnSaveSetup.Size = new System.Drawing.Size(106, 22);
            btnSaveSetup.TabIndex = 14;
            btnSaveSetup.Text = "Save Setup";
            btnSaveSetup.UseVisualStyleBackColor = true;
            // 
            // btnReadSetup
            // 
            btnReadSetup.Enabled = false;
            btnReadSetup.Location = new System.Drawing.Point(225, 64);
            btnReadSetup.Name = "btnReadSetup";
            btnReadSetup.Size = new System.Drawing.Size(106, 22);
            btnReadSetup.TabIndex = 13;
            btnReadSetup.Text = "Read Setup";
            btnReadSetup.UseVisualStyleBackColor = true;
            // 
            // btnClearLog
            // 
            btnClearLog.Location = new System.Drawing.Point(597, 65);
            btnClearLog.Name = "btnClearLog";
            btnClearLog.Size = new System.Drawing.Size(96, 22);
            btnClearLog.TabIndex = 12;
            btnClearLog.Text = "Clear Log";
            btnClearLog.UseVisualStyleBackColor = true;
            // 
            // btnLogFile
            // 
            btnLogFile.Enabled = false;
            btnLogFile.Location = new System.Drawing.Point(474, 65);
            btnLogFile.Name = "btnLogFile";
            btnLogFile.Size = new System.Drawing.Size(117, 22);
            btnLogFile.TabIndex = 11;
            btnLogFile.Text = "Store Log";
            btnLogFile.UseVisualStyleBackColor = true;
            // 
            // btnCloseComPort
            // 
            btnCloseComPort.Enabled = false;
            btnCloseComPort.Location = new System.Drawing.Point(278, 14);
            btnCloseComPort.Name = "btnCloseComPort";
            btnCloseComPort.Size = new System.Drawing.Size(105, 22);
            btnCloseComPort.TabIndex = 9;
            btnCloseComPort.Text = "Close COM port";
            btnCloseComPort.UseVisualStyleBackColor = true;
            // 
            // btnOpenComPort
            // 
            btnOpenComPort.Enabled = false;
            btnOpenComPort.Location = new System.Drawing.Point(169, 14);
            btnOpenComPort.Name = "btnOpenComPort";
            btnOpenComPort.Size = new System.Drawing.Size(103, 22);
            btnOpenComPort.TabIndex = 8;
            btnOpenComPort.Text = "Open COM port";
            btnOpenComPort.UseVisualStyleBackColor = true;
            // 
            // btnScanPorts
            // 
            btnScanPorts.Location = new System.Drawing.Point(60, 14);
            btnScanPorts.Name = "btnScanPorts";
            btnScanPorts.Size = new System.Drawing.Size(103, 22);
            btnScanPorts.TabIndex = 7;
            btnScanPorts.Text = "Scan COM ports";
            btnScanPorts.UseVisualStyleBackColor = true;
            // 
            // cboBaudRate
            // 
            cboBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboBaudRate.FormattingEnabled = true;
            cboBaudRate.Location = new System.Drawing.Point(65, 40);
            cboBaudRate.Name = "cboBaudRate";
            cboBaudRate.Size = new System.Drawing.Size(107, 21);
            cboBaudRate.TabIndex = 5;
            // 
            // cboComPort
            // 
            cboComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboComPort.FormattingEnabled = true;
            cboComPort.Location = new System.Drawing.Point(4, 14);
            cboComPort.Name = "cboComPort";
            cboComPort.Size = new System.Drawing.Size(49, 21);
            cboComPort.Sorted = true;
            cboComPort.TabIndex = 6;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(7, 42);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(53, 13);
            Label1.TabIndex = 4;
            Label1.Text = "Baud rate";
            // 
            // cboModel
            // 
            cboModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboModel.FormattingEnabled = true;
            cboModel.Location = new System.Drawing.Point(2, 66);
            cboModel.Name = "cboModel";
            cboModel.Size = new System.Drawing.Size(170, 21);
            cboModel.TabIndex = 3;
            // 
            // btnLoadSetup
            // 
            btnLoadSetup.Location = new System.Drawing.Point(113, 65);
            btnLoadSetup.Name = "btnLoadSetup";
            btnLoadSetup.Size = new System.Drawing.Size(106, 22);
            btnLoadSetup.TabIndex = 2;
            btnLoadSetup.Text = "Load Setup";
            btnLoadSetup.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            btnExport.Enabled = false;
            btnExport.Location = new System.Drawing.Point(269, 40);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(86, 22);
            btnExport.TabIndex = 1;
            btnExport.Text = "Export";
            btnExport.UseVisualStyleBackColor = true;
            // 
            // btnImport
            // 
            btnImport.Enabled = false;
            btnImport.Location = new System.Drawing.Point(177, 40);
            btnImport.Name = "btnImport";
            btnImport.Size = new System.Drawing.Size(86, 22);
            btnImport.TabIndex = 0;
            btnImport.Text = "Import";
            btnImport.UseVisualStyleBackColor = true;
            // 
            // TabControl
            // 
            TabControl.Controls.Add(tabPage1);
            TabControl.Controls.Add(tabPage2);
            TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            TabControl.Location = new System.Drawing.Point(140, 0);
            TabControl.Name = "TabControl";
            TabControl.SelectedIndex = 0;
            TabControl.Size = new System.Drawing.Size(614, 464);
            TabControl.TabIndex = 7;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(gridConfig);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "TabConfig";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(606, 438);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Configuration";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // gridConfig
            // 
            gridConfig.BackgroundColor = System.Drawing.Color.LightGray;
            gridConfig.ColumnHeadersHeight = 34;
            gridConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            gridConfig.Location = new System.Drawing.Point(3, 3);
            gridConfig.Name = "gridConfig";
            gridConfig.RowHeadersWidth = 60;
            gridConfig.Size = new System.Drawing.Size(600, 432);
            gridConfig.TabIndex = 0;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(gridCalibr);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = "TabCalibration";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(606, 438);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Calibration";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // gridCalibr
            // 
            gridCalibr.Dock = System.Windows.Forms.DockStyle.Fill;
            gridCalibr.Location = new System.Drawing.Point(3, 3);
            gridCalibr.Name = "gridCalibr";
            gridCalibr.RowHeadersWidth = 60;
            gridCalibr.Size = new System.Drawing.Size(600, 432);
            gridCalibr.TabIndex = 1;
            // 
            // panel2
            // 
            panel2.Controls.Add(groupBox1);
            panel2.Dock = System.Windows.Forms.DockStyle.Left;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(140, 464);
            panel2.TabIndex = 6;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lblPhotodiodeData);
            groupBox1.Controls.Add(lblPhotodiode);
            groupBox1.Location = new System.Drawing.Point(12, 9);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(109, 65);
            groupBox1.TabIndex = 128;
            groupBox1.TabStop = false;
            groupBox1.Text = "Photodiode";
            // 
            // lblPhotodiodeData
            // 
            lblPhotodiodeData.BackColor = System.Drawing.SystemColors.ControlLightLight;
            lblPhotodiodeData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblPhotodiodeData.Location = new System.Drawing.Point(57, 22);
            lblPhotodiodeData.Name = "lblPhotodiodeData";
            lblPhotodiodeData.Size = new System.Drawing.Size(30, 22);
            lblPhotodiodeData.TabIndex = 120;
            lblPhotodiodeData.Text = "0";
            lblPhotodiodeData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPhotodiode
            // 
            lblPhotodiode.AutoSize = true;
            lblPhotodiode.BackColor = System.Drawing.Color.FromArgb(128, 64, 64);
            lblPhotodiode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblPhotodiode.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            lblPhotodiode.Location = new System.Drawing.Point(8, 27);
            lblPhotodiode.Name = "lblPhotodiode";
            lblPhotodiode.Size = new System.Drawing.Size(38, 16);
            lblPhotodiode.TabIndex = 103;
            lblPhotodiode.Text = "LED1";
            lblPhotodiode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusStrip1
            // 
            StatusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ComStatus, HardwareStatus, ProgressBar1 });
            StatusStrip1.Location = new System.Drawing.Point(0, 464);
            StatusStrip1.Name = "StatusStrip1";
            StatusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 21, 0);
            StatusStrip1.Size = new System.Drawing.Size(754, 33);
            StatusStrip1.TabIndex = 1;
            StatusStrip1.Text = "StatusStrip1";
            // 
            // ComStatus
            // 
            ComStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            ComStatus.Image = (System.Drawing.Image)resources.GetObject("ComStatus.Image");
            ComStatus.Name = "ComStatus";
            ComStatus.Size = new System.Drawing.Size(115, 28);
            ComStatus.Text = "PORT: CLOSE";
            // 
            // HardwareStatus
            // 
            HardwareStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            HardwareStatus.Image = (System.Drawing.Image)resources.GetObject("HardwareStatus.Image");
            HardwareStatus.Name = "HardwareStatus";
            HardwareStatus.Size = new System.Drawing.Size(117, 28);
            HardwareStatus.Text = "HW: Unknown";
            // 
            // ProgressBar1
            // 
            ProgressBar1.Name = "ProgressBar1";
            ProgressBar1.Size = new System.Drawing.Size(150, 27);
            ProgressBar1.Visible = false;
            // 
            // dlgLogFile
            // 
            dlgLogFile.Filter = "xml files (*.xml)|*.txt|All files (*.*)|*.*";
            // 
            // Timer1
            // 
            Timer1.Enabled = true;
            Timer1.Interval = 500;
            // 
            // frmMain
            // 
            AcceptButton = btnScanPorts;
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            ClientSize = new System.Drawing.Size(754, 602);
            Controls.Add(SplitContainer1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "frmMain";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Version: 3.0.0 3/08/2024";
            SplitContainer1.Panel1.ResumeLayout(false);
            SplitContainer1.Panel2.ResumeLayout(false);
            SplitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)SplitContainer1).EndInit();
            SplitContainer1.ResumeLayout(false);
            Panel1.ResumeLayout(false);
            Panel1.PerformLayout();
            ((ISupportInitialize)numStrobeHz).EndInit();
            TabControl.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            ((ISupportInitialize)gridConfig).EndInit();
            tabPage2.ResumeLayout(false);
            ((ISupportInitialize)gridCalibr).EndInit();
            panel2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            StatusStrip1.ResumeLayout(false);
            StatusStrip1.PerformLayout();
            ResumeLayout(false);
        }

        internal System.Windows.Forms.SplitContainer SplitContainer1;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.NumericUpDown numStrobeHz;
        internal System.Windows.Forms.Button btnTest;
        internal System.Windows.Forms.Button btnVersion;
        internal System.Windows.Forms.Button btnConfig;
        internal System.Windows.Forms.Button btnSaveSetup;
        internal System.Windows.Forms.Button btnReadSetup;
        internal System.Windows.Forms.Button btnClearLog;
        internal System.Windows.Forms.Button btnLogFile;
        internal System.Windows.Forms.Button btnCloseComPort;
        internal System.Windows.Forms.Button btnOpenComPort;
        internal System.Windows.Forms.Button btnScanPorts;
        internal System.Windows.Forms.ComboBox cboBaudRate;
        internal System.Windows.Forms.ComboBox cboComPort;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.ComboBox cboModel;
        internal System.Windows.Forms.Button btnLoadSetup;
        internal System.Windows.Forms.Button btnExport;
        internal System.Windows.Forms.Button btnImport;
        internal System.Windows.Forms.TabControl TabControl;
        internal System.Windows.Forms.TabPage tabPage1;
        internal System.Windows.Forms.DataGridView gridConfig;
        internal System.Windows.Forms.TabPage tabPage2;
        internal System.Windows.Forms.DataGridView gridCalibr;
        internal System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.GroupBox groupBox1;
        internal System.Windows.Forms.Label lblPhotodiodeData;
        internal System.Windows.Forms.Label lblPhotodiode;
        internal System.Windows.Forms.StatusStrip StatusStrip1;
        internal System.Windows.Forms.ToolStripStatusLabel ComStatus;
        internal System.Windows.Forms.ToolStripStatusLabel HardwareStatus;
        internal System.Windows.Forms.ToolStripProgressBar ProgressBar1;
        internal SaveFileDialog dlgLogFile;
        internal System.Windows.Forms.Timer Timer1;
    }
}
