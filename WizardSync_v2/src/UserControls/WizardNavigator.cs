/*
 * Switches between a sync summary view and a log view inside pnl_Main, with two tab controls
 * acting as the switch. Both views are created with the control and added to the panel on Load.
 * ChangeTabs then keeps one of them visible and marks its tab as selected.
 */
using System;
using System.Windows.Forms;

namespace WizardSync_v2.UserControls
{
    public partial class WizardNavigator : UserControl
    {
        #region " D E C L A R A T I O N "

        SyncSummaryView obj_Summary = new SyncSummaryView();
        public WizardLog obj_Log = new WizardLog();

        #endregion

        #region " P U B L I C "

        public void RefreshProject()
        {            
            // Reloads the summary view, then reapplies its selection.
            obj_Summary.LoadView();
            obj_Summary.RefreshSelection(); 
        }

        #endregion

        #region " C O N S T R U C T O R "

        public WizardNavigator()
        {
            InitializeComponent();
        }

        #endregion

        #region " E V E N T S "

        private void WizardNavigator_Load(object sender, EventArgs e)
        {            
            obj_Summary.Dock = DockStyle.Fill;
            obj_Log.Dock = DockStyle.Fill;
            // Both views stay in pnl_Main for the life of the control, and switching tabs only
            // toggles Visible.
            pnl_Main.Controls.Add(obj_Summary);
            pnl_Main.Controls.Add(obj_Log);
            ChangeTabs(0);           
        }

        //Change Tabs 
        private void ChangeTabs(int int_Index)
        {
            // Both views and both tabs are cleared first, so only the one chosen below ends up
            // shown. Index 0 picks the summary, and any other value, such as 1 or -1, picks the
            // log.
            obj_Summary.Visible = false;
            obj_Log.Visible = false;
            syncTab1.TabSelected = false;
            syncTab2.TabSelected = false;

            if (int_Index == 0)
            {               
                syncTab1.TabSelected = true;
                obj_Summary.Visible = true;
            }            
            else
            {              
                syncTab2.TabSelected = true;
                obj_Log.Visible = true;
            }
        }


        private void syncTab1_Click(object sender, EventArgs e)
        {
            ChangeTabs(0);
           
        }

        private void syncTab2_Click(object sender, EventArgs e)
        {
            ChangeTabs(1);
        }

        #endregion
    }
}
