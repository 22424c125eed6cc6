/*
 * Gives typed access to five calibration pages on the main form's TabControl2 through a clsTabs
 * instance. The first call to show, hide, SelectTab or the TabControl setter binds clsTabs to that
 * control and registers all five pages as hidden. Each enum name doubles as a page Name, and a
 * member with no matching page is not registered.
 */
using System.Windows.Forms;
using VelviRix.My;

namespace VelviRix
{
    public class clsMyCalibrationTabs
    {
        public enum TabNames
        {
            Cal0,
            Cal1,
            Cal2,
            Cal3,
            Cal4,
        }

        public clsTabs Tabs;

        bool bIsTabClassInitialized;

        private TabControl mTabControl;

        public clsMyCalibrationTabs()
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
        /// Tabs.TabControl must be set before any Initialize call, since clsTabs uses it for every
        /// lookup.
        /// </summary>
        void InitializeTabsClass()
        {
            this.Tabs.TabControl = MyProject.Forms.frmMain.TabControl2;
            bIsTabClassInitialized = true;

            this.Tabs.Initialize(TabNames.Cal0.ToString(), false);
            this.Tabs.Initialize(TabNames.Cal1.ToString(), false);
            this.Tabs.Initialize(TabNames.Cal2.ToString(), false);
            this.Tabs.Initialize(TabNames.Cal3.ToString(), false);
            this.Tabs.Initialize(TabNames.Cal4.ToString(), false);

        }

        /// <summary>
        /// The assigned value is ignored; setting it only triggers the one-time binding to
        /// TabControl2.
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
