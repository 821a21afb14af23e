/*
 * Exercises the main window's plan commands on real folders. Each test saves one or more
 * two-location plans, opens MainForm, selects a plan's card and uses Plan menu items. It then
 * checks the summary labels, the folder tree, the files in B and the project read back from disk.
 * Open empties the in-memory project, so plans must be saved by SavePlan before it and reach the
 * window only through the saved file. Pump runs the message loop until a condition holds, and Idle
 * builds on it so each assertion reads a settled view. The constructor and Dispose both delete the
 * project files, and Dispose also removes the window and the test's data folders.
 */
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
using ZedGraph;
using Label = System.Windows.Forms.Label;
using static WizardSync.Tests.UiDriver;

namespace WizardSync.Tests
{
	/// <summary>
	/// The main window's plan jobs on plans of two temporary folders, driven through the window's
	/// own controls under Xvfb.
	/// </summary>
	[Collection("Program")]
	public class MainWindowTests : IDisposable
	{
		/// <summary>
		/// Per-user data folder holding the project files (current.wsp, backup.wsp) and one folder
		/// per plan ID, such as the one the status test reads its history file from.
		/// </summary>
		static readonly string Data = SyncHelper.Utilities.Globals.LocalUserAppDataPath();
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own GUID-named folder
		/// for its plans' A and B folders.
		/// </summary>
		readonly string work = Path.Combine(Path.GetTempPath(), "mainwindow-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Set by Open; Dispose disposes it only when the test opened a window.
		/// </summary>
		MainForm frm;
		// The plan folders (snapshots, history) there before the test; the test's own are removed.
		readonly string[] folders = Directory.GetDirectories(Data);

		public MainWindowTests()
		{
			// Removing both project files makes each test start with no saved plans, whatever an
			// earlier test left.
			foreach (string name in new[] { "current.wsp", "backup.wsp" })
				File.Delete(Data + "\\" + name);
			// SavePlan adds to this project, so it must start empty for the saved plan list to
			// hold only this test's plans.
			SyncHelper.Utilities.Globals.obj_Project = new SyncProject();
		}

		public void Dispose()
		{
			if (frm != null)
				frm.Dispose();
			// Clears the static reference to the window just disposed.
			Globals.frm_Main = null;
			// Only folders that appeared during the test are removed, found by comparing with the
			// list taken at construction; the log folder is kept and a folder that cannot be
			// deleted is skipped.
			foreach (string dir in Directory.GetDirectories(Data).Except(folders))
				if (!dir.EndsWith("WizardSyncLogs"))
					try { Directory.Delete(dir, true); } catch { }
			foreach (string name in new[] { "current.wsp", "backup.wsp" })
				File.Delete(Data + "\\" + name);
			try { Directory.Delete(work, true); } catch { }
		}

		// A holds one.txt (older in B: an update) and sub/two.txt (new to B). Reversed, B comes first.
		SyncPlan SavePlan(string name, bool reversed = false)
		{
			string a = Path.Combine(work, name, "A"), b = Path.Combine(work, name, "B");
			Directory.CreateDirectory(Path.Combine(a, "sub"));
			Directory.CreateDirectory(b);
			File.WriteAllText(Path.Combine(a, "one.txt"), "one");
			File.WriteAllText(Path.Combine(a, "sub", "two.txt"), "two");
			File.WriteAllText(Path.Combine(b, "one.txt"), "old");
			// Dating B's copy a day back makes A's one.txt the newer one, so the scan counts it as
			// an update; sub/two.txt, missing from B, counts as new. That makes two files to copy
			// in all.
			File.SetLastWriteTime(Path.Combine(b, "one.txt"), DateTime.Now.AddDays(-1));
			SyncPlan plan = new SyncPlan { Name = name };
			plan.Schedule.Type = (int)ScheduleType.Manual;
			plan.Locations.Add(new SyncLocation(a, "From"));
			// When reversed, Insert at 0 puts B ahead of A, so Locations[0] is B; otherwise B goes
			// to index 1 after A. A stays From and B stays To either way.
			plan.Locations.Insert(reversed ? 0 : 1, new SyncLocation(b, "To"));
			SyncHelper.Utilities.Globals.obj_Project.Plans.Add(plan);
			// Saves the whole in-memory project, so a test's second SavePlan call writes both
			// plans, along with any change made to the first plan's object in between.
			SyncHelper.Utilities.FileSystem.SaveProject();
			return plan;
		}

		string B(string name, string rel)
		{
			string path = Path.Combine(work, name, "B", rel);
			// Returning null for a missing file lets tests assert that nothing was copied; rel may
			// use forward slashes, as in sub/two.txt.
			return File.Exists(path) ? File.ReadAllText(path) : null;
		}

		void Open()
		{
			// The window loads its plans itself, so the project is emptied first and only what
			// SavePlan saved shows up.
			SyncHelper.Utilities.Globals.obj_Project = new SyncProject();
			frm = new MainForm(false);
			frm.Show();
			Pump(() => frm.Visible);
		}

		/// <summary>
		/// Polls every 20 ms and runs Application.DoEvents, so the window's timers, invoked calls
		/// and the dialogs answered by UiDriver's timers get handled on this thread. It fails with
		/// "timed out" after ms, 20 s by default.
		/// </summary>
		static void Pump(Func<bool> until, int ms = 20000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!until())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
			// One more pass after the condition holds lets the messages it set off be handled
			// before the caller asserts.
			Application.DoEvents();
		}

		string Text(string label)
		{
			// Reads a private Label of the summary control by its field name through UiDriver.Get.
			return Get<Label>(frm.obj_WizardSummary, label).Text;
		}

		// A Plan menu item once the plan view enables it.
		void Menu(string text)
		{
			// Searches the items of every top-level menu, comparing text with the & mnemonic marks
			// removed; Single throws when no item, or more than one, has that text.
			ToolStripMenuItem item = frm.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
				.Single(i => i.Text.Replace("&", "") == text);
			// PerformClick does nothing on a disabled item, so the click waits until the item is
			// enabled.
			Pump(() => item.Enabled);
			item.PerformClick();
		}

		static void AnswerPassword(string password)
		{
			// Must be queued before the action that opens the dialog. The dialog is modal and
			// blocks the test until this answer's timer fills its one text box and presses OK.
			Answer(f => f is PlanPassword, f =>
			{
				All(f).OfType<TextBox>().Single().Text = password;
				Press(f, DialogResult.OK);
			});
		}

		SyncPlanBrowserCard Card(string name)
		{
			// Cards are the controls of the browser's first child. Returns null when no card shows
			// that plan, which the delete test waits for.
			return frm.obj_Browser.Controls[0].Controls.Cast<SyncPlanBrowserCard>().SingleOrDefault(c => c.Plan.Name == name);
		}

		SyncPlan Select(string name)
		{
			// Click raises OnClick directly, as a mouse click would, and the summary then takes
			// the card's plan as its current plan.
			Click(Card(name));
			SyncPlan plan = frm.obj_WizardSummary.obj_CurrentPlan;
			Assert.Equal(name, plan.Name);
			// Selecting starts a scan of the plan, which Idle waits out before the test goes on.
			Idle(plan);
			return plan;
		}

		// Waits until the scan or run of the plan started from the window has ended and the view
		// has taken in its result (after a run, the rescan of the project saved).
		void Idle(SyncPlan plan)
		{
			// All four must hold at once: no copy running, the plan not in progress, the summary
			// not updating its status, and the first location's file list filled by a scan. A plan
			// not yet scanned therefore does not count as idle.
			Pump(() => Globals.RunningCopyList.Count == 0 && !plan.InProgress && !Get<bool>(frm.obj_WizardSummary, "bln_UpdateStatus") && plan.Locations[0].Files.Count > 0);
		}

		static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
		{
			// Depth-first, each node before its children, which is the order the tree shows them
			// in.
			foreach (TreeNode n in nodes)
			{
				yield return n;
				foreach (TreeNode c in Nodes(n.Nodes))
					yield return c;
			}
		}

		// The folder view as "name @level", one a line.
		string Tree()
		{
			TreeView tv = Get<TreeView>(Get<object>(frm.obj_WizardSummary, "folderView1"), "tv_Folders");
			// Cuts each node's text at its first run of three spaces, dropping what follows the
			// name, so a level-1 node whose text is "sub" plus three spaces and a status gives
			// "sub @1". Text without three spaces makes IndexOf return -1, and Substring then
			// throws.
			return string.Join("\n", Nodes(tv.Nodes).Select(n => n.Text.Substring(0, n.Text.IndexOf("   ")) + " @" + n.Level));
		}

		[Fact]
		public void SelectingACardShowsThePlanItsLocationsAndFolders()
		{
			SavePlan("Docs");
			SavePlan("Photos");
			Open();

			SyncPlan plan = Select("Docs");

			Assert.Equal("Docs", Text("lbl_Title"));
			Assert.Equal(2, Get<Control>(frm.obj_WizardSummary, "pnl_LocationList").Controls.Count);
			// Before any filter, both of A's files show: the root at level 0, one.txt and sub at
			// 1, and two.txt inside sub at 2.
			Assert.Equal("(Root Folder) @0\none.txt @1\nsub @1\ntwo.txt @2", Tree());
			// Checking a filter redraws the tree, hence Idle before reading it. rb_New keeps only
			// two.txt, the file B lacks, with its folder.
			Get<RadioButton>(frm.obj_WizardSummary, "rb_New").Checked = true;
			Idle(plan);
			Assert.Equal("(Root Folder) @0\nsub @1\ntwo.txt @2", Tree());
			// rb_Updates keeps only one.txt, whose copy in B is older.
			Get<RadioButton>(frm.obj_WizardSummary, "rb_Updates").Checked = true;
			Idle(plan);
			Assert.Equal("(Root Folder) @0\none.txt @1", Tree());
		}

		[Fact]
		public void PreviewCountsNewAndUpdatedFilesAndCopiesNothing()
		{
			SavePlan("Docs");
			Open();
			SyncPlan plan = Select("Docs");
			// Added after the selection's scan, so only Preview's rescan can find it. NewFiles is
			// then two.txt plus three.txt, and UpdateFiles is one.txt.
			File.WriteAllText(Path.Combine(work, "Docs", "A", "three.txt"), "three");

			Menu("Preview");
			Idle(plan);

			Assert.Equal(2, plan.Locations[1].NewFiles);
			Assert.Equal(1, plan.Locations[1].UpdateFiles);
			Assert.Contains("three.txt @1", Tree());
			// Preview leaves B as it was: no new file, and one.txt still holds the old text.
			Assert.Null(B("Docs", "three.txt"));
			Assert.Equal("old", B("Docs", "one.txt"));
		}

		[Fact]
		public void RunShowsProgressWhilePausedThenCopiesAndShowsTheStatus()
		{
			SavePlan("Docs");
			Open();
			SyncPlan plan = Select("Docs");
			UserControl status = Get<UserControl>(frm.obj_WizardSummary, "obj_SyncStatus");

			// Pausing first makes the run halt before copying, so the status panel can be read
			// while nothing has been copied yet.
			Menu("Pause");
			Menu("Run Sync");
			Pump(() => plan.LastStatus == "Paused Copying of files" && status.Visible && Get<Control>(status, "pnl_Copy").Visible);
			Assert.Equal("In Paused State", Get<Label>(status, "lbl_Time").Text);
			Assert.StartsWith("Sync Started: ", Get<Label>(status, "lbl_Current").Text);
			// Nothing is done yet, so the bar's text shows 0% done and 100% left.
			Assert.Equal("done:0%         left:100%", Get<Control>(frm.obj_WizardSummary, "obj_TotalProgress").Text);
			Assert.Null(B("Docs", "sub/two.txt"));
			// The second Pause lets the run go on; Idle then waits for it to end and for the view
			// to refresh.
			Menu("Pause");
			Idle(plan);

			// Two files: the update one.txt and the new sub/two.txt.
			Assert.Equal("Successfully copied 2 files.", Text("lbl_Status"));
			Assert.Equal("two", B("Docs", "sub/two.txt"));
			Assert.Equal("one", B("Docs", "one.txt"));
			Assert.Equal("Last run: " + plan.LastRun, Text("lbl_Subtitle"));
			TreeView tv = Get<TreeView>(Get<object>(frm.obj_WizardSummary, "folderView1"), "tv_Folders");
			// Four nodes, the root, one.txt, sub and two.txt, each report B up to date after the
			// run.
			Assert.Equal(4, Nodes(tv.Nodes).Count(n => n.Text.EndsWith("B: Up to Date")));
			// The project is saved after the run, so the saved LastRun is polled for rather than
			// read at once.
			Pump(() => Saved().Plans.Single().LastRun == plan.LastRun);
			Assert.Empty(Globals.RunningCopyList);
		}

		[Fact]
		public void StopEndsAPausedRunAndTheNextRunCopies()
		{
			// Reversed puts B at Locations[0], so the copy goes from Locations[1] into
			// Locations[0]. The log lines and the folder label check below use that order.
			SavePlan("Back", true);
			Open();
			SyncPlan plan = Select("Back");
			UserControl status = Get<UserControl>(frm.obj_WizardSummary, "obj_SyncStatus");
			// A large run's lines wait for the View Log pane, which must leave the window its clicks.
			for (int i = 0; i < 2000; i++)
				SyncLogging.Log("Copying '" + Path.Combine(plan.Locations[1].RootFolder, "file" + i) + "' to '" + Path.Combine(plan.Locations[0].RootFolder, "file" + i) + "'...", "DEBUG");
			// Taken before the run starts, because the pause must come within 10 seconds of it
			// even with 2000 log lines queued.
			DateTime queued = DateTime.Now;

			Menu("Pause");
			Menu("Run Sync");
			Pump(() => plan.LastStatus == "Paused Copying of files");
			Assert.True(DateTime.Now < queued.AddSeconds(10), "the window waited for the View Log pane");
			// Stop is sent only after the current-folder label ends with the destination folder,
			// that is, once the run shows where it copies to.
			Pump(() => Get<Label>(status, "lbl_CurrentFolder").Text.EndsWith(" to " + plan.Locations[0].RootFolder));
			Menu("Stop");
			Idle(plan);

			Assert.Equal("Plan stopped before the sync was completed", Text("lbl_Status"));
			// The run was stopped while paused, so sub/two.txt never reached B; the next run then
			// copies as usual.
			Assert.Null(B("Back", "sub/two.txt"));
			Menu("Run Sync");
			Idle(plan);
			Assert.Equal("Successfully copied 2 files.", Text("lbl_Status"));
			Assert.Equal("two", B("Back", "sub/two.txt"));
		}

		[Fact]
		public void PasswordSetFromACardIsSavedAndARunWithAWrongOneIsRefused()
		{
			SavePlan("Docs");
			SavePlan("Photos");
			Open();
			Select("Docs");
			SyncPlanBrowserCard card = Card("Photos");
			ContextMenuStrip menu = Get<ContextMenuStrip>(card, "BrowserCardPopup");

			// Showing a card's context menu makes that card's plan the current one, which the next
			// lines check before using the menu.
			menu.Show(card, 5, 5);
			SyncPlan plan = frm.obj_WizardSummary.obj_CurrentPlan;
			Assert.Equal("Photos", plan.Name);
			Idle(plan);
			// Queued before the click because SetPasForm opens modally; each text box, the
			// password and its confirmation, gets the same text.
			Answer(f => f is SetPasForm, f =>
			{
				foreach (TextBox t in All(f).OfType<TextBox>())
					t.Text = "secret";
				Press(f, DialogResult.OK);
			});
			Get<ToolStripMenuItem>(card, "setpassword").PerformClick();
			menu.Close();

			Assert.Equal("secret", plan.PlanPassword);
			// The password reaches the saved project later, so it is polled for up to 30 s; the
			// other plan's password stays empty.
			Pump(() => Saved().Plans.Single(p => p.Name == "Photos").PlanPassword == "secret", 30000);
			Assert.Equal("", Saved().Plans.Single(p => p.Name == "Docs").PlanPassword);

			// A wrong answer refuses the run: the status says so and B gets nothing.
			AnswerPassword("wrong");
			Menu("Run Sync");
			Idle(plan);
			Assert.Equal("Wrong Password!", Text("lbl_Status"));
			Assert.Null(B("Photos", "sub/two.txt"));

			AnswerPassword("secret");
			Menu("Run Sync");
			Idle(plan);
			Assert.Equal("Successfully copied 2 files.", Text("lbl_Status"));
			Assert.Equal("two", B("Photos", "sub/two.txt"));
		}

		[Fact]
		public void DeleteRefusesAWrongPasswordAndDeletesOnTheRightOne()
		{
			// Set on the plan object after its own save; the second SavePlan's save writes it, so
			// the window loads Docs with a password.
			SavePlan("Docs").PlanPassword = "secret";
			SavePlan("Photos");
			Open();
			Select("Docs");

			AnswerPassword("wrong");
			// A wrong password brings up a message box titled Plan Password, and afterwards the
			// plan is still saved and its card still shown.
			AnswerMessage("Plan Password", DialogResult.OK);
			Menu("Delete Plan");
			Assert.Equal(2, Saved().Plans.Count);
			Assert.NotNull(Card("Docs"));

			AnswerPassword("secret");
			// The right password leads to the Delete Plan confirmation, answered Yes; the card
			// goes and only Photos stays saved.
			AnswerMessage("Delete Plan", DialogResult.Yes);
			Menu("Delete Plan");
			Pump(() => Card("Docs") == null);
			Assert.Equal("Photos", Saved().Plans.Single().Name);
			Assert.Equal("(No Sync Plan Selected)", Text("lbl_Title"));
		}

		[Fact]
		public void EditPlanOpensTheWizardOnThePlanAndSavesItOnFinish()
		{
			SavePlan("Docs");
			Open();
			SyncPlan plan = Select("Docs");

			// Three Next clicks take the wizard through its pages to Finish; on whichever page the
			// plan name shows, it is changed to Documents.
			Answer(f => f is WizardForm, f =>
			{
				WizardForm w = (WizardForm)f;
				for (int i = 0; i < 3; i++)
				{
					TextBox name = All(w).OfType<TextBox>().FirstOrDefault(t => t.Visible && t.Text == "Docs");
					if (name != null)
						name.Text = "Documents";
					w.btn_Next.PerformClick();
				}
			});
			Menu("Edit Plan...");

			Assert.Equal("Documents", Text("lbl_Title"));
			Assert.NotNull(Card("Documents"));
			// The rename is saved, and both locations are kept.
			Pump(() => Saved().Plans.Single().Name == "Documents");
			Assert.Equal(2, Saved().Plans.Single().Locations.Count);
		}

		[Fact]
		public void ViewStatusShowsTheDrivePieFromTheSizesAndTheRunHistory()
		{
			SavePlan("Docs");
			Open();
			SyncPlan plan = Select("Docs");
			Menu("Run Sync");
			Idle(plan);
			Assert.Equal("Successfully copied 2 files.", Text("lbl_Status"));
			// Reads the history lines from the plan's data folder and splits each by ';'. The
			// third field of each line is compared with the chart's points below.
			string[] history = File.ReadAllLines(Data + "\\" + plan.ID + "\\pdf.dat");
			string b = plan.Locations[1].RootFolder;
			long backup = SyncHelper.Utilities.FileSystem.GetFolderSize(new DirectoryInfo(b));

			CurveList pie = null;
			CurveItem curve = null;
			ListView latest = null;
			// The pane titled Backup Drive Status gives the pie, and the other pane's first curve
			// gives the run history. The form is closed once read, which lets the menu command
			// return.
			Answer(f => f is ChartForm, f =>
			{
				foreach (ZedGraphControl z in All(f).OfType<ZedGraphControl>())
				{
					if (z.GraphPane.Title.Text == "Backup Drive Status")
						pie = z.GraphPane.CurveList;
					else
						curve = z.GraphPane.CurveList[0];
				}
				latest = All(f).OfType<ListView>().Single();
				f.Close();
			});
			Menu("View Status...");

			// Three slices: slice 2 carries the B folder's size and the label Backup, and slice 0
			// must be above zero.
			Assert.Equal(3, pie.Count);
			Assert.Equal((double)backup, ((PieItem)pie[2]).Value);
			Assert.StartsWith("Backup: ", pie[2].Label.Text);
			Assert.True(((PieItem)pie[0]).Value > 0, "free space");
			Assert.Equal(history.Select(l => double.Parse(l.Split(';')[2])), Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i].Y));
			// The scan when the plan was selected, and the run.
			Assert.Equal(2, latest.Items.Cast<ListViewItem>().Count(i => i.Text.Contains("Backed up 2 files")));
		}

		[Fact]
		public void LogTabShowsTheEngineLogAndTheHourlyFileIsWritten()
		{
			SavePlan("Docs");
			Open();
			SyncPlan plan = Select("Docs");
			string line = "Full preview started for plan 'Docs'";

			Menu("Preview");
			Idle(plan);
			RichTextBox log = frm.obj_Navigator.obj_Log.txt_Log;
			Pump(() => log.Text.Contains(line));

			Assert.Contains("INFO - Loading plan 'Docs'", log.Text);
			// The log file is named after the current hour in yyyy-MM-dd_HH form, so there is one
			// file per hour.
			string file = Logging.str_LogFolder + DateTime.Now.ToString("yyyy-MM-dd_HH") + ".log";
			Pump(() => File.Exists(file) && File.ReadAllText(file).Contains(line));
		}
	}
}
