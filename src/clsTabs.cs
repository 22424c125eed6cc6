/*
 * Hides and restores pages of a TabControl by removing them from its TabPages collection and
 * reinserting them later. Each page object is kept in a private array so that a hidden page can
 * come back. Initialize registers pages in order, and that order fixes where ShowTab reinserts a
 * page among the visible ones. TabControl must be set before Initialize. Exceptions in ShowTab and
 * HideTab appear in a message box rather than being thrown.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace VelviRix
{
    [Serializable]
    public class clsTabs
    {
        private sTabInfo[] TabPages;
        [NonSerialized]
        private TabControl mTabControl;
        private int TabCount;

        /// <summary>
        /// Returns true on failure and false on success. The array grows before the lookup but
        /// TabCount rises only on success, so a failed name leaves a trailing slot that the next
        /// call reuses.
        /// </summary>
        public bool Initialize(string TabName, bool TabVisible)
        {
            this.TabPages = (sTabInfo[])Utils.CopyArray(this.TabPages, new sTabInfo[(this.TabCount + 1)]);
            ProjectData.ClearProjectError();
            bool failed;
            try
            {
                this.TabPages[this.TabCount].TabPage = this.mTabControl.TabPages[TabName];
                this.TabPages[this.TabCount].Visible = TabVisible;
                // Showing the page and then hiding it leaves every page off the control first; a
                // visible one is then reinserted by ShowTab at its ordered position.
                this.mTabControl.TabPages[TabName].Show();
                this.HideTab(TabName);
                if (TabVisible)
                {
                    this.ShowTab(TabName);
                }
                if (!TabVisible)
                {
                    this.HideTab(TabName);
                }
                failed = false;
                this.TabCount++;
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                failed = true;
                ProjectData.ClearProjectError();
            }
            return failed;
        }

        public void ShowTab(string TabName)
        {


            ProjectData.ClearProjectError();
            try
            {
                int position = 0;

                // position counts visible entries listed before the target, giving its insert
                // position so shown pages keep their Initialize order.
                for (int index = 0; index <= this.TabPages.GetUpperBound(0); index++)
                {
                    // Example: A visible, B hidden, C visible. ShowTab("B") counts A, giving 1,
                    // skips B itself because it is still hidden, then inserts B at 1, leaving A,
                    // B, C.
                    if (this.TabPages[index].Visible)
                    {
                        position++;
                    }
                    // Names are compared case-sensitively against the registered list.
                    if ((Operators.CompareString(this.TabPages[index].TabPage.Name, TabName, false) == 0))
                    {
                        this.TabPages[index].Visible = true;
                        TabPage Tab = this.TabPages[index].TabPage;
                        if (!this.mTabControl.TabPages.Contains(Tab))
                        {
                            this.mTabControl.TabPages.Insert(position, Tab);
                        }

                        break;
                    }
                }


            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Interaction.MsgBox(Information.Err().Description, MsgBoxStyle.OkOnly, null);
                ProjectData.ClearProjectError();
            }
        }

        public void HideTab(string TabName)
        {
            
            ProjectData.ClearProjectError();
            try
            {
                int index = 0;
                while (index <= this.TabPages.GetUpperBound(0))
                {
                    if ((Operators.CompareString(this.TabPages[index].TabPage.Name, TabName, false) == 0))
                    {
                        this.TabPages[index].Visible = false;
                        // If the page is already off the control, only the flag is cleared.
                        // Otherwise the stored reference is refreshed before RemoveByKey takes the
                        // page off, so ShowTab can reinsert that same object.
                        if (!this.mTabControl.TabPages.ContainsKey(TabName))
                        {
                            break;
                        }
                        this.TabPages[index].TabPage = this.mTabControl.TabPages[TabName];
                        this.mTabControl.TabPages.RemoveByKey(TabName);
                        return;
                    }
                    index++;
                }
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Interaction.MsgBox(Information.Err().Description, MsgBoxStyle.OkOnly, null);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Brings the named page forward, showing it first when it is hidden.
        /// </summary>
        public void SelectTab(string TabName)
        {
            this.ShowTab(TabName);
            // Selects only when the page is now on the control, so an unregistered name does
            // nothing here.
            if (this.mTabControl.TabPages.ContainsKey(TabName))
            {
                this.mTabControl.SelectTab(TabName);
            }
        }

        /// <summary>
        /// Write-only; it must be set before Initialize.
        /// </summary>
        public TabControl TabControl { set { mTabControl = value; } }

        /// <summary>
        /// Holds a page object and whether it should be shown. ShowTab and HideTab update Visible
        /// even when the control already matches it.
        /// </summary>
        private struct sTabInfo
        {
            public TabPage TabPage;
            public bool Visible;
        }
    }
}
