/*
 * Starts the application as the Visual Basic framework would and checks that the default frmMain
 * becomes the main form, and that clsMyTabs puts hidden pages back in their original order
 * whatever order they are selected in.
 */
using System.Linq;
using System.Windows.Forms;
using VelviRix.My;
using Xunit;

namespace VelviRix.Tests
{
    [Collection("Window")]
    public class ProgramTests
    {
        /// <summary>
        /// Makes the protected OnCreateMainForm callable and returns the form it set.
        /// </summary>
        private class StartProbe : MyApplication
        {
            public Form CreateMainForm()
            {
                this.OnCreateMainForm();
                return this.MainForm;
            }
        }

        [Fact]
        public void StartMakesTheDefaultWindowTheMainFormAndSavesSettingsOnExit()
        {
            Ui.Run(() =>
            {
                StartProbe application = new StartProbe();
                Form main = application.CreateMainForm();
                Assert.Same(MyProject.Forms.frmMain, main);
                Assert.NotNull(main.Icon);
                Assert.NotNull(MyProject.Forms.frmMain.ComStatus.Image);
                Assert.True(application.SaveMySettingsOnExit);
            });
        }

        [Fact]
        public void HiddenPagesComeBackInTheirInitializeOrderWhenSelected()
        {
            Ui.Run(() =>
            {
                // A fresh window that has not loaded still holds both pages.
                frmMain old = MyProject.Forms.frmMain;
                // With the timer off no new Monitor starts, and the hidden bar shows the last run
                // has ended before the window is disposed.
                old.Timer1.Enabled = false;
                Ui.Pump(() => !old.ProgressBar1.Available);
                old.Dispose();
                // After Dispose, this access makes a new default instance.
                frmMain window = MyProject.Forms.frmMain;

                clsMyTabs tabs = new clsMyTabs();
                tabs.TabControl = window.TabControl;
                // Giving clsMyTabs the TabControl takes both pages off.
                Assert.Empty(window.TabControl.TabPages);

                tabs.SelectTab(clsMyTabs.TabNames.TabCalibration);
                Assert.Same(window.tabPage2, window.TabControl.SelectedTab);
                // Config, selected second, still ends up ahead of Calibration.
                tabs.SelectTab(clsMyTabs.TabNames.TabConfig);
                Assert.Same(window.tabPage1, window.TabControl.SelectedTab);
                Assert.Equal(new[] { "TabConfig", "TabCalibration" },
                    window.TabControl.TabPages.Cast<TabPage>().Select(page => page.Name));
            });
        }
    }
}
