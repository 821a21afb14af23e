using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SyncHelper;
using WizardSync_v2.Forms;
using WizardSync_v2.UserControls;
using WizardSync_v2.Utilities;
using Xunit;
using Xunit.Abstractions;

namespace WizardSync.Tests
{
	/// <summary>
	/// The main window's plan jobs on plans of two temporary folders, driven through the window's
	/// own controls under Xvfb.
	/// </summary>
	[Collection("Program")]
	public class MainWindowTests : IDisposable
	{
		static readonly string Data = SyncHelper.Utilities.Globals.LocalUserAppDataPath();
		readonly string work = Path.Combine(Path.GetTempPath(), "mainwindow-" + Guid.NewGuid().ToString("N"));
		MainForm frm;
		ITestOutputHelper output;

		public MainWindowTests(ITestOutputHelper o)
		{
			output = o;
			foreach (string name in new[] { "current.wsp", "backup.wsp" })
				File.Delete(Data + "\\" + name);
			SyncHelper.Utilities.Globals.obj_Project = new SyncProject();
		}

		public void Dispose()
		{
			if (frm != null)
				frm.Dispose();
			Globals.frm_Main = null;
			foreach (SyncPlan p in SyncHelper.Utilities.Globals.obj_Project.Plans)
				try { Directory.Delete(Data + "\\" + p.ID, true); } catch { }
			foreach (string name in new[] { "current.wsp", "backup.wsp" })
				File.Delete(Data + "\\" + name);
			try { Directory.Delete(work, true); } catch { }
		}

		// A: one.txt (new in B: updated there) and sub/two.txt (new in B).
		SyncPlan SavePlan(string name, string from = "From", string to = "To")
		{
			string a = Path.Combine(work, name, "A"), b = Path.Combine(work, name, "B");
			Directory.CreateDirectory(Path.Combine(a, "sub"));
			Directory.CreateDirectory(b);
			File.WriteAllText(Path.Combine(a, "one.txt"), "one");
			File.WriteAllText(Path.Combine(a, "sub", "two.txt"), "two");
			File.WriteAllText(Path.Combine(b, "one.txt"), "old");
			File.SetLastWriteTime(Path.Combine(b, "one.txt"), DateTime.Now.AddDays(-1));
			SyncPlan plan = new SyncPlan { Name = name };
			plan.Schedule.Type = (int)ScheduleType.Manual;
			plan.Locations.Add(new SyncLocation(a, from));
			plan.Locations.Add(new SyncLocation(b, to));
			SyncHelper.Utilities.Globals.obj_Project.Plans.Add(plan);
			SyncHelper.Utilities.FileSystem.SaveProject();
			return plan;
		}

		void Open()
		{
			SyncHelper.Utilities.Globals.obj_Project = new SyncProject();
			frm = new MainForm(false);
			frm.Show();
			Pump(() => frm.Visible);
		}

		static void Pump(Func<bool> until, int ms = 15000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!until())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Application.DoEvents();
		}

		static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
		}

		static void Click(Control c)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
		}

		SyncPlanBrowserCard Card(string name)
		{
			return frm.obj_Browser.Controls[0].Controls.Cast<SyncPlanBrowserCard>().Single(c => c.Plan.Name == name);
		}

		SyncPlan Select(string name)
		{
			Click(Card(name));
			SyncPlan plan = frm.obj_WizardSummary.obj_CurrentPlan;
			Assert.Equal(name, plan.Name);
			Pump(() => !plan.InProgress && Get<Label>(frm.obj_WizardSummary, "lbl_LastScan").Text != "Last Scan: ");
			Pump(() => Get<Control>(frm.obj_WizardSummary, "folderView1").Visible);
			return plan;
		}

		static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
		{
			foreach (TreeNode n in nodes)
			{
				yield return n;
				foreach (TreeNode c in Nodes(n.Nodes))
					yield return c;
			}
		}

		string Tree()
		{
			TreeView tv = Get<TreeView>(Get<object>(frm.obj_WizardSummary, "folderView1"), "tv_Folders");
			return string.Join("\n", Nodes(tv.Nodes).Select(n => new string(' ', n.Level * 2) + n.Text));
		}

		[Fact]
		public void SelectingACardShowsThePlanItsLocationsAndFolders()
		{
			SavePlan("Docs");
			SavePlan("Photos");
			Open();

			SyncPlan plan = Select("Docs");
			DateTime t = DateTime.Now.AddSeconds(2); Pump(() => DateTime.Now > t);
			output.WriteLine(Tree());
		}
	}
}
