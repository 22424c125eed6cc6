/*
 * Gives typed access to twelve pages on the main form's TabControl1 through a clsTabs instance.
 * The first call to show, hide, SelectTab or the TabControl setter binds clsTabs to that control
 * and registers the pages in enum order, which also fixes their order when shown again. Enum names
 * double as page Names.
 */
using System.Windows.Forms;
using VelviRix.My;

namespace VelviRix
{
    public class clsMyTabs
    {
        public enum TabNames 
        {
            TabStartup,
            TabSetup1,
            TabSetup2,
            TabSetup3,
            TabSetup4,
            TabMonitor1,
            TabMonitor2,
            TabErrors,
            TabComSetup,
            TabConfig,
            TabCalibration,
            TabLabel
        }

        public clsTabs Tabs;

        bool bIsTabClassInitialized;

        private TabControl mTabControl;

        public clsMyTabs()
        {
            Tabs = new clsTabs();
            bIsTabClassInitialized = false;
        }

        public void show(TabNames TabName)
        {
            if(!bIsTabClassInitialized)
            {
                InitializeTabsClass();
            }
            this.Tabs.ShowTab(TabName.ToString());
        }

        public void hide(TabNames TabName)
        {
            if (!bIsTabClassInitialized)
            {
                InitializeTabsClass();
            }
            this.Tabs.HideTab(TabName.ToString());
        }

        public void SelectTab(TabNames TabName)
        {
            if (!bIsTabClassInitialized)
            {
                InitializeTabsClass();
            }
            this.Tabs.SelectTab(TabName.ToString());
        }


        /// <summary>
        /// Binds the control before registering, because every Initialize call looks pages up on
        /// it. Only TabStartup, TabComSetup and TabLabel start visible; the rest are removed until
        /// shown.
        /// </summary>
        void InitializeTabsClass()
        {
            this.Tabs.TabControl = MyProject.Forms.frmMain.TabControl1;
            bIsTabClassInitialized = true;

            this.Tabs.Initialize(TabNames.TabStartup.ToString(), true);
            this.Tabs.Initialize(TabNames.TabSetup1.ToString(), false);
            this.Tabs.Initialize(TabNames.TabSetup2.ToString(), false);
            this.Tabs.Initialize(TabNames.TabSetup3.ToString(), false);
            this.Tabs.Initialize(TabNames.TabSetup4.ToString(), false);
            this.Tabs.Initialize(TabNames.TabMonitor1.ToString(), false);
            this.Tabs.Initialize(TabNames.TabMonitor2.ToString(), false);
            this.Tabs.Initialize(TabNames.TabErrors.ToString(), false);
            this.Tabs.Initialize(TabNames.TabComSetup.ToString(), true);
            this.Tabs.Initialize(TabNames.TabConfig.ToString(), false);
            this.Tabs.Initialize(TabNames.TabCalibration.ToString(), false);
            this.Tabs.Initialize(TabNames.TabLabel.ToString(), true);
        }

        /// <summary>
        /// The assigned value is ignored; setting it only triggers the one-time binding to
        /// TabControl1.
        /// </summary>
        public TabControl TabControl
        {
            set
            {
                if (!bIsTabClassInitialized)
                {
                    InitializeTabsClass();
                }
            }
        }



        
    }
}
