/*
 * Each test runs on the window thread through Ui.Run, takes the shared window from Ui.Window,
 * clicks a button and pumps messages until the reply shows, since replies arrive through the queue
 * after the click returns. The grids keep rows from earlier tests, so MarkStale and Filled let a
 * test wait for a fresh reply rather than old rows. File dialogs are answered ahead with
 * Ui.AnswerFileDialog, and files go to unique temp paths.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelviRix.My;
using Xunit;

namespace VelviRix.Tests
{
    /// <summary>
    /// Each job of the main window, clicked through against the device stand-in.
    /// </summary>
    [Collection("Window")]
    public class WindowTests
    {
        /// <summary>
        /// Where the device keeps what Write to flash stored; the save test reads it back from
        /// here.
        /// </summary>
        private const string DeviceFlash = "/tmp/velvirix-device-flash.txt";

        /// <summary>
        /// Gives each row as "Name=Value", skipping the empty new-input row; this is the same form
        /// Load Setup sends.
        /// </summary>
        private static string[] Pairs(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow)
                .Select(row => row.Cells["Name"].Value + "=" + row.Cells["Value"].Value).ToArray();
        }

        /// <summary>
        /// Marks rows left by an earlier job, so that the reply that fills the grid again can be
        /// told from them.
        /// </summary>
        private static void MarkStale(DataGridView grid)
        {
            // An empty grid has nothing to mark; Filled then waits only on the row count.
            if (Pairs(grid).Length > 0)
            {
                grid.Rows[0].Cells["Value"].Value = "stale";
            }
        }

        private static bool Filled(DataGridView grid, int rows)
        {
            string[] pairs = Pairs(grid);
            // True only for the expected count with the first row no longer stale, e.g. 3 rows
            // starting "Gain=8" for gridConfig.
            return pairs.Length == rows && !pairs[0].EndsWith("=stale");
        }

        private static string TempFile(string extension)
        {
            // A new GUID name per call, so runs never share a file.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        }

        [Fact]
        public void ScanListsTheDevicePortAndOpenCloseShowThePortState()
        {
            Ui.Run(() =>
            {
                frmMain window = Ui.Window();
                Assert.Contains(Ui.DevicePort, window.cboComPort.Items.Cast<string>());
                window.btnCloseComPort.PerformClick();
                Assert.Equal("PORT: CLOSE", window.ComStatus.Text);
                Assert.False(window.btnReadSetup.Enabled);
                window.btnOpenComPort.PerformClick();
                Assert.Equal("PORT: OPEN", window.ComStatus.Text);
                // Open is off while the port is open; Read Setup and Export follow the port.
                Assert.False(window.btnOpenComPort.Enabled);
                Assert.True(window.btnReadSetup.Enabled & window.btnExport.Enabled);
            });
        }

        [Fact]
        public void APortThatCannotOpenShowsPortError()
        {
            const string badPort = "/dev/ttyUSB9";
            Ui.Run(() =>
            {
                frmMain window = Ui.Window();
                // A link to /dev/null under a serial-style name, so the scan lists it but opening
                // it as a port fails.
                Process.Start("ln", "-sf /dev/null " + badPort).WaitForExit();
                try
                {
                    window.btnScanPorts.PerformClick();
                    window.cboComPort.SelectedItem = badPort;
                    window.btnOpenComPort.PerformClick();
                    Assert.Equal("PORT: ERROR", window.ComStatus.Text);
                    // The failed open leaves the port closed, so Close stays disabled under the
                    // error text.
                    Assert.False(window.btnCloseComPort.Enabled);
                }
                finally
                {
                    // The link is removed even if an assert fails, so later scans do not list it.
                    File.Delete(badPort);
                }
            });
        }

        [Fact]
        public void VersionShowsTheHardwareAndItsModel()
        {
            Ui.Run(() =>
            {
                frmMain window = Ui.Window();
                // Cleared so the pump below waits for this reply, not an earlier one.
                window.HardwareStatus.Text = "";
                window.btnVersion.PerformClick();
                Ui.Pump(() => window.HardwareStatus.Text != "");
                Assert.Equal("HW: VX-100 1.0.3", window.HardwareStatus.Text);
                Assert.Equal("VX-100", window.cboModel.SelectedItem);
                Assert.Equal("VX-100", MySettingsProperty.Settings.Model);
            });
        }

        [Fact]
        public void TestStartsTheStrobeAndTheMonitorShowsItsFrequency()
        {
            Ui.Run(() =>
            {
                frmMain window = Ui.Window();
                window.numStrobeHz.Value = 120;
                window.btnTest.PerformClick();
                Ui.Pump(() => window.HardwareStatus.Text == "HW: STROBE 120 Hz");
                // No Monitor is queued here: Timer1 asks on its own once the Test reply has ended
                // the run.
                Ui.Pump(() => window.lblPhotodiodeData.Text == "120");
            });
        }

        [Fact]
        public void AnEditedSetupIsLoadedReadBackAndSavedToFlash()
        {
            Ui.Run(() =>
            {
                frmMain window = Ui.Window();
                MarkStale(window.gridConfig);
                window.btnReadSetup.PerformClick();
                Ui.Pump(() => Filled(window.gridConfig, 3));
                // A Read Setup reply shows the Setup page.
                Assert.Same(window.tabPage1, window.TabControl.SelectedTab);

                window.gridConfig.Rows[0].Cells["Value"].Value = "8";
                window.btnLoadSetup.PerformClick();
                // Load Setup sends the edited grid, and the reply to it is shown in
                // HardwareStatus.
                Ui.Pump(() => window.HardwareStatus.Text == "HW: LOADED 3");

                MarkStale(window.gridConfig);
                window.btnReadSetup.PerformClick();
                // The device's own copy now starts with the edited value.
                Ui.Pump(() => Pairs(window.gridConfig)[0] == "Gain=8");

                window.btnSaveSetup.PerformClick();
                Ui.Pump(() => window.HardwareStatus.Text == "HW: SAVED");
                // The trailing comma makes the pair match whole, so a longer value such as Gain=80
                // would not pass.
                Assert.Contains("Gain=8,", File.ReadAllText(DeviceFlash));
            });
        }

        [Fact]
        public void ConfigShowsTheCalibrationTable()
        {
            Ui.Run(() =>
            {
                frmMain window = Ui.Window();
                MarkStale(window.gridCalibr);
                window.btnConfig.PerformClick();
                Ui.Pump(() => Filled(window.gridCalibr, 5));
                Assert.StartsWith("Cal0=", Pairs(window.gridCalibr)[0]);
                Assert.Same(window.tabPage2, window.TabControl.SelectedTab);
            });
        }

        [Fact]
        public void ExportThenImportRestoresBothGrids()
        {
            Ui.Run(() =>
            {
                frmMain window = Ui.Window();
                MarkStale(window.gridConfig);
                MarkStale(window.gridCalibr);
                window.btnReadSetup.PerformClick();
                // Queued while Read Setup is still out; StartQueue leaves it for the running
                // transmission to send afterwards.
                window.btnConfig.PerformClick();
                Ui.Pump(() => Filled(window.gridConfig, 3) && Filled(window.gridCalibr, 5));
                string[] setup = Pairs(window.gridConfig);
                string[] calibration = Pairs(window.gridCalibr);
                string file = TempFile(".xml");

                // Answers the next file dialog with this path, so Export runs without a user.
                Ui.AnswerFileDialog(file);
                window.btnExport.PerformClick();
                // Export remembers the folder it wrote to.
                Assert.Equal(Path.GetDirectoryName(file), MySettingsProperty.Settings.SaveSettingsPath);

                window.gridConfig.Rows[0].Cells["Value"].Value = "changed";
                // Both grids are changed after the export, so equal rows below show Import
                // restored them.
                window.gridCalibr.Rows[0].Cells["Value"].Value = "changed";
                Ui.AnswerFileDialog(file);
                window.btnImport.PerformClick();
                Assert.Equal(setup, Pairs(window.gridConfig));
                Assert.Equal(calibration, Pairs(window.gridCalibr));
                Assert.Equal(Path.GetDirectoryName(file), MySettingsProperty.Settings.OpenSettingsPath);
                File.Delete(file);
            });
        }

        [Fact]
        public void StoreLogWritesTheTrafficAndClearLogEmptiesIt()
        {
            Ui.Run(() =>
            {
                frmMain window = Ui.Window();
                window.HardwareStatus.Text = "";
                window.btnVersion.PerformClick();
                Ui.Pump(() => window.HardwareStatus.Text != "");
                string file = TempFile(".txt");

                Ui.AnswerFileDialog(file);
                window.btnLogFile.PerformClick();
                string log = File.ReadAllText(file);
                // Log lines hold the message type and the frame with STX and CR trimmed.
                Assert.Contains("GoodWrite V\r\n", log);
                Assert.Contains("GoodRead VX-100 1.0.3\r\n", log);
                File.Delete(file);

                window.btnClearLog.PerformClick();
                // Clearing turns Store Log off until new traffic arrives.
                Assert.False(window.btnLogFile.Enabled);
            });
        }
    }
}
