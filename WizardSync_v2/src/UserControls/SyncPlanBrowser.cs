using System;
using System.Drawing;
using System.Windows.Forms;
using WizardSync_v2.Utilities;

namespace WizardSync_v2.UserControls
{
	/// <summary>
	/// The plan cards of the main window: one SyncPlanBrowserCard per plan of the project. A click
	/// on a card makes its plan the current one.
	/// </summary>
	public class SyncPlanBrowser : UserControl
	{
		private FlowLayoutPanel pnl_Cards = new FlowLayoutPanel();

		public SyncPlanBrowser()
		{
			pnl_Cards.Dock = DockStyle.Fill;
			pnl_Cards.AutoScroll = true;
			pnl_Cards.FlowDirection = FlowDirection.TopDown;
			pnl_Cards.WrapContents = false;
			pnl_Cards.BackColor = Color.Transparent;
			Controls.Add(pnl_Cards);
		}

		public void RefreshProject(bool bln_Reload = false)
		{
			SyncHelper.SyncPlan obj_Current = Globals.frm_Main == null ? null : Globals.frm_Main.obj_WizardSummary.obj_CurrentPlan;

			// The cards are rebuilt only when the plans changed or a reload is asked for (by the
			// plan view's timer), so a card is never disposed inside its own click.
			var arr_Plans = SyncHelper.Utilities.Globals.obj_Project.Plans;
			bool bln_Same = !bln_Reload && pnl_Cards.Controls.Count == arr_Plans.Count;
			for (int i = 0; bln_Same && i < arr_Plans.Count; i++)
			{
				bln_Same = ((SyncPlanBrowserCard)pnl_Cards.Controls[i]).Plan == arr_Plans[i];
			}
			if (bln_Same)
			{
				foreach (SyncPlanBrowserCard obj_Card in pnl_Cards.Controls)
				{
					obj_Card.IsSelected = obj_Current != null && obj_Current.ID == obj_Card.Plan.ID;
					obj_Card.Invalidate();
				}
				return;
			}

			pnl_Cards.SuspendLayout();
			while (pnl_Cards.Controls.Count > 0)
			{
				pnl_Cards.Controls[0].Dispose();
			}
			foreach (SyncHelper.SyncPlan obj_Plan in arr_Plans)
			{
				SyncPlanBrowserCard obj_Card = new SyncPlanBrowserCard();
				obj_Card.Plan = obj_Plan;
				obj_Card.IsHeader = false;
				obj_Card.IsSelected = obj_Current != null && obj_Current.ID == obj_Plan.ID;
				obj_Card.Width = Math.Max(120, pnl_Cards.ClientSize.Width - 8);
				obj_Card.Click += Card_Click;
				pnl_Cards.Controls.Add(obj_Card);
			}
			pnl_Cards.ResumeLayout();
		}

		private void Card_Click(object sender, EventArgs e)
		{
			SyncPlanBrowserCard obj_Card = (SyncPlanBrowserCard)sender;
			if (!obj_Card.IsSelected)
			{
				Globals.frm_Main.obj_WizardSummary.obj_CurrentPlan = obj_Card.Plan;
				Globals.frm_Main.obj_WizardSummary.LoadPlan(false);
			}
		}
	}
}
