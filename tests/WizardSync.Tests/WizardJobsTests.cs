/*
 * Drives the wizard and the folder picker through their real controls, some tests from an open
 * main window and some on the forms alone. Each test checks the plans, saved project and settings
 * those forms leave. The main window's schedule timer is shortened so that plans due a few seconds
 * ahead run during the test. Cloud tests write their accounts to settings.xml beside the
 * SettingsBase assembly; its text is read when the instance is built and written back, or the file
 * deleted, in Dispose. Dispose also drops unused UiDriver answers, stops the schedule timer and
 * removes the test's folders and project files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CloudCopy;
using CloudCopyModel;
using SyncHelper;
using SyncHelper.Utilities;
using utils;
using WizardSync_v2.Forms;
using WizardSync_v2.UserControls;
using WizardSync_v2.WizardControls;
using Xunit;
using Globals = SyncHelper.Utilities.Globals;
using static WizardSync.Tests.UiDriver;

namespace WizardSync.Tests
{
	/// <summary>
	/// The wizard's jobs not covered in ScreensTests: a new plan from the main window with a
	/// recurring schedule, a due plan running by itself, the locations the wizard keeps, and the
	/// picker's FTP sites, cloud accounts and cloud folders, each driven through the real forms.
	/// </summary>
	[Collection("Program")]
	public class WizardJobsTests : IDisposable
	{
		static readonly string Data = Globals.LocalUserAppDataPath();
		/// <summary>
		/// settings.xml next to the assembly that holds SettingsBase, where SerializeToXML writes
		/// the cloud accounts and browser state.
		/// </summary>
		static readonly string SettingsFile = Path.Combine(Path.GetDirectoryName(typeof(SettingsBase).Assembly.Location), "settings.xml");
		readonly string work = Path.Combine(Path.GetTempPath(), "wizardjobs-" + Guid.NewGuid().ToString("N"));
		readonly string[] folders = Directory.GetDirectories(Data);
		/// <summary>
		/// The file's text before the test, or null when the file was absent; Dispose restores that
		/// state either way.
		/// </summary>
		readonly string settings = File.Exists(SettingsFile) ? File.ReadAllText(SettingsFile) : null;
		MainForm frm;

		public WizardJobsTests()
		{
			foreach (string name in new[] { "current.wsp", "backup.wsp" })
				File.Delete(Data + "\\" + name);
			Globals.obj_Project = new SyncProject();
		}

		public void Dispose()
		{
			// An answer never triggered would otherwise act on a dialog of the next test.
			StopAnswers();
			if (frm != null)
			{
				// The schedule's timer outlives the window: it would run the next test's due plan.
				Get<System.Windows.Forms.Timer>(frm, "tmr_Schedule").Stop();
				frm.Dispose();
			}
			WizardSync_v2.Utilities.Globals.frm_Main = null;
			// Only folders added during the test are removed, except the log folder.
			foreach (string dir in Directory.GetDirectories(Data).Except(folders))
				if (!dir.EndsWith("WizardSyncLogs"))
					try { Directory.Delete(dir, true); } catch { }
			foreach (string name in new[] { "current.wsp", "backup.wsp" })
				File.Delete(Data + "\\" + name);
			if (settings == null)
				File.Delete(SettingsFile);
			else
				File.WriteAllText(SettingsFile, settings);
			try { Directory.Delete(work, true); } catch { }
		}

		string Dir(string name)
		{
			string dir = Path.Combine(work, name);
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Like MainWindowTests' Pump, but with a 30 s default and no extra pass after the
		/// condition holds.
		/// </summary>
		static void Pump(Func<bool> until, int ms = 30000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!until())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		static T Named<T>(Control root, string name) where T : Control
		{
			// First throws when no control of that name exists, so the test fails at the lookup.
			return All(root).OfType<T>().First(c => c.Name == name);
		}

		static Button Button(Control root, string text)
		{
			// Only visible buttons count, and & mnemonic marks are ignored, so wizard pages that
			// share a button text do not clash.
			return All(root).OfType<Button>().First(b => b.Visible && b.Text.Replace("&", "") == text);
		}

		void Open()
		{
			// The window loads its plans from the saved project, so the in-memory one is emptied
			// first.
			Globals.obj_Project = new SyncProject();
			frm = new MainForm(false);
			frm.Show();
			Pump(() => frm.Visible);
		}

		[Fact]
		public void NewPlanFromTheMainWindowIsSavedWithItsRecurringScheduleAndListedWithItsNextRun()
		{
			string a = Dir("A"), b = Dir("B");
			File.WriteAllText(Path.Combine(a, "one.txt"), "one");
			// Half an hour in the past with a 2-hour interval, so the next run is start plus 2
			// hours, 90 minutes from now.
			DateTime start = DateTime.Now.AddMinutes(-30);
			Open();

			Answer(f => f is WizardForm, f =>
			{
				WizardForm w = (WizardForm)f;
				foreach (var box in new[] { Tuple.Create("txt_Location1", a), Tuple.Create("txt_Location2", b) })
				{
					TextBox t = Named<TextBox>(w, box.Item1);
					t.Text = box.Item2;
					// The wizard takes a typed path when the box loses focus, so OnLeave is raised
					// after each text is set.
					Raise(t, "OnLeave");
				}
				// Leads to the schedule page, set below to every 2 hours from start; the second
				// Next then reaches the name page.
				w.btn_Next.PerformClick();
				Named<DateTimePicker>(w, "dtp_Start").Value = start;
				Named<NumericUpDown>(w, "numericUpDown1").Value = 2;
				Named<RadioButton>(w, "rb_Hour").Checked = true;
				w.btn_Next.PerformClick();
				All(w).OfType<TextBox>().Single(t => t.Visible).Text = "Docs";
				w.btn_Next.PerformClick();
			});
			// Finishing asks whether to run the new plan, and answering No keeps it from running
			// during the test.
			AnswerMessage("Run Plan Now?", DialogResult.No);
			// The click returns only after the modal wizard has been answered and closed, so the
			// plan exists by the next line.
			frm.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
				.Single(i => i.Text == "&New Plan...").PerformClick();

			SyncPlan plan = Globals.obj_Project.Plans.Single();
			Assert.Equal("Docs", plan.Name);
			Assert.Equal(new[] { a, b }, plan.Locations.Select(l => l.RootFolder));
			SyncSchedule saved = Saved().Plans.Single().Schedule;
			Assert.Equal((int)ScheduleType.Recurring, saved.Type);
			Assert.Equal((int)ScheduleInterval.Hours, saved.IntervalSpan);
			Assert.Equal(2, saved.Interval);
			Assert.Single(All(frm).OfType<SyncSummaryViewRow>(), r => r.Plan == plan);
			Assert.Equal(start.AddHours(2).ToString(), plan.GetNextRun());
			Pump(() => !frm.obj_WizardSummary.AskToRun);
		}

		[Fact]
		public void ADuePlanRunsByItselfWhileTheProgramIsOpen()
		{
			string a = Dir("A"), b = Dir("B");
			File.WriteAllText(Path.Combine(a, "one.txt"), "one");
			SyncPlan plan = new SyncPlan { Name = "Nightly" };
			plan.Locations.Add(new SyncLocation(a, "From"));
			plan.Locations.Add(new SyncLocation(b, "To"));
			plan.Schedule.Type = (int)ScheduleType.OneTime;
			// A single run three seconds ahead, which the window starts when its timer checks the
			// schedule.
			plan.Schedule.StartTime = DateTime.Now.AddSeconds(3);
			Globals.obj_Project.Plans.Add(plan);
			FileSystem.SaveProject();
			Open();
			// The check every 15 seconds, made often so the test need not wait for it.
			Get<System.Windows.Forms.Timer>(frm, "tmr_Schedule").Interval = 200;

			Pump(() => File.Exists(Path.Combine(b, "one.txt")));
			// Open replaced the project with one loaded from disk, so the plan is taken from
			// there, not from the object built above.
			plan = Globals.obj_Project.Plans.Single();
			Pump(() => !plan.InProgress && WizardSync_v2.Utilities.Globals.RunningCopyList.Count == 0);
			Assert.Equal("one", File.ReadAllText(Path.Combine(b, "one.txt")));
			Assert.NotEqual("Never", plan.GetLastRunText());
			// A one-time plan that has run has no next run.
			Assert.Equal("None", plan.GetNextRun());
		}

		[Fact]
		public void ADueAzurePlanRunsInTheTrayAndItsFolderBoxShowsOnTheWindowsThread()
		{
			// The account must be in settings.xml for the run to find it by its name.
			Settings s = AzuriteSettings("blobs");
			SettingsBase.SerializeToXML(s);
			CloudFileInfo top = CloudFileInfo.FromPath(s.Accounts.AzureAccounts.Single(), "", 0, "", true);
			// A container with a random name, created at the account's top level before the plan
			// targets it.
			top.newName = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
			CloudWrap.CreateCloudWrap(top.Account, null).threadedCreateDirectory(top);
			string a = Dir("A");
			Directory.CreateDirectory(Path.Combine(a, "sub"));
			File.WriteAllText(Path.Combine(a, "sub", "two.txt"), "two");
			SyncPlan plan = new SyncPlan { Name = "Blobs" };
			plan.Locations.Add(new SyncLocation(a, "From"));
			// The To location is that container, reached through the account named blobs.
			plan.Locations.Add(new SyncLocation(top.newName, "To") { CloudAccount = "blobs" });
			plan.Schedule.Type = (int)ScheduleType.OneTime;
			plan.Schedule.StartTime = DateTime.Now.AddSeconds(3);
			Globals.obj_Project.Plans.Add(plan);
			FileSystem.SaveProject();
			// A start without "Show": the window stays hidden.
			Globals.obj_Project = new SyncProject();
			frm = new MainForm(true);
			frm.Show();
			Get<System.Windows.Forms.Timer>(frm, "tmr_Schedule").Interval = 200;
			// Azure takes new folders only at the top level, so the run's folder sub raises its box.
			List<bool> onWindow = new List<bool>();
			// Records whether the box was made on this thread, which runs the window's messages
			// and where InvokeRequired is then false. The box is then closed through its own
			// message queue.
			Answer(f => f.GetType().Name == "MessageBoxForm", f => { onWindow.Add(!f.InvokeRequired); f.BeginInvoke(new Action(f.Close)); });

			// Done when a box has shown, the plan has a last run and no copy is running.
			Pump(() => onWindow.Count > 0 && Globals.obj_Project.Plans.Single().GetLastRunText() != "Never" && WizardSync_v2.Utilities.Globals.RunningCopyList.Count == 0);
			// Exactly one box was shown, on the window's thread, while the window stayed hidden.
			Assert.Equal(new[] { true }, onWindow);
			Assert.False(frm.Visible);
			// One file, sub/two.txt, is copied in spite of the box about its folder.
			Assert.Equal("Successfully copied 1 files.", Globals.obj_Project.Plans.Single().LastStatus);
		}

		/// <summary>
		/// Both From or both To are refused with a message naming the direction; To with From, or
		/// Sync with From, passes.
		/// </summary>
		[Theory]
		[InlineData("From", "From", "Cannot create a plan with all locations having a direction of \"From\".")]
		[InlineData("To", "To", "Cannot create a plan with all locations having a direction of \"To\".")]
		[InlineData("To", "From", "")]
		[InlineData("Sync", "From", "")]
		public void NextIsRefusedUnlessALocationReceivesAndOneSends(string first, string second, string error)
		{
			string a = Dir("A"), b = Dir("B");
			SyncPlan plan = new SyncPlan();
			plan.Locations.Add(new SyncLocation(a, first));
			plan.Locations.Add(new SyncLocation(b, second));
			using (WizardForm wizard = new WizardForm { obj_Job = plan })
			{
				// The refusal shows a Plan Locations message box, so an answer is queued only when
				// an error is expected.
				if (error != "")
					AnswerMessage("Plan Locations", DialogResult.OK);
				wizard.Show();
				Application.DoEvents();
				Assert.True(wizard.btn_Next.Enabled);
				// ValidateItems returns the error text, or an empty string when the locations
				// pass.
				Assert.Equal(error, All(wizard).OfType<WizardSelectFolders>().Single().ValidateItems());
				wizard.btn_Next.PerformClick();
				// The schedule page shows only when Next was accepted.
				Assert.Equal(error == "", All(wizard).OfType<WizardScheduler>().Single().Visible);
			}
		}

		[Fact]
		public void LocationsChosenInTheWizardCarryOnlyTheirOwnAccount()
		{
			string b = Dir("B");
			SyncPlan plan = new SyncPlan();
			// A cloud location with an account first, then a local folder that does not exist.
			plan.Locations.Add(new SyncLocation { RootFolder = "box/docs", CloudAccount = "blobs", Type = "eWindowsAzure" });
			plan.Locations.Add(new SyncLocation(Path.Combine(work, "gone"), "Sync"));
			using (WizardForm wizard = new WizardForm { obj_Job = plan })
			{
				wizard.Show();
				Application.DoEvents();
				// The wizard's own working list; the Cancel at the end shows that the plan's list
				// is left as it was.
				List<SyncLocation> items = Get<WizardSelectFolders>(wizard, "obj_SelectFolders").arr_Items;

				// Basic tab: a local folder picked for the cloud slot is a local location, the one
				// reachable location of the two.
				Answer(f => f is SelectFolderForm, f =>
				{
					((SelectFolderForm)f).SelectFolder(b, "eLocal");
					// SelectFolder makes the local folder b the picker's choice before OK returns
					// it.
					Button(f, "OK").PerformClick();
				});
				Named<Button>(wizard, "btn_Select1").PerformClick();
				Assert.Equal(b, items[0].RootFolder);
				// The slot took a local folder, so it no longer carries the Azure account.
				Assert.Equal("", items[0].CloudAccount);
				Assert.False(wizard.btn_Next.Enabled);

				// Advanced tab, Add with row 1 selected: the picker's credentials and an FTP site go
				// to the new location only.
				Named<TabControl>(wizard, "tabControl1").SelectedIndex = 1;
				Named<DataGridView>(wizard, "dg_Locations").Rows[0].Selected = true;
				bool creds = false;
				Answer(f => f is SelectFolderForm, f =>
				{
					// Queued inside the picker's answer so it is live when Edit Username/Password
					// opens the credentials form modally; it notes that the form showed, then
					// cancels it.
					Answer(c => c is CredentialsForm, c => { creds = true; Button(c, "Cancel").PerformClick(); });
					Button(f, "Edit Username/Password...").PerformClick();
					// Raising OnClick on the FTP button shows the FTP panel, whose boxes are
					// filled as in the picker test.
					Raise(Named<CustomButton>(f, "btn_FTP"), "OnClick");
					TextBox[] boxes = All(f).OfType<FTPSettings>().Single().Controls[1].Controls.OfType<TextBox>().ToArray();
					boxes[0].Text = "g-site";
					boxes[1].Text = "127.0.0.1";
					boxes[2].Text = Environment.GetEnvironmentVariable("FTP_PORT") ?? "2121";
					boxes[3].Text = Environment.GetEnvironmentVariable("FTP_USER") ?? "wsftp";
					boxes[4].Text = Environment.GetEnvironmentVariable("FTP_PASSWORD") ?? "wsftp";
					Button(f, "Use Folder").PerformClick();
					Button(f, "OK").PerformClick();
				});
				Named<Button>(wizard, "btn_Add").PerformClick();

				Assert.True(creds);
				// Add appends, so the FTP location is the third item, and the first item gets no
				// FTP account.
				SyncLocation ftp = items[2];
				Assert.Equal("FTP", ftp.Type);
				Assert.NotNull(ftp.FTPAccount);
				Assert.Null(items[0].FTPAccount);
				Assert.True(wizard.btn_Next.Enabled, "the FTP location counts as reachable");

				// Cancel leaves the plan as it was.
				Button(wizard, "Cancel").PerformClick();
				Assert.Equal(new[] { "box/docs", Path.Combine(work, "gone") }, plan.Locations.Select(l => l.RootFolder));
			}
		}

		[Fact]
		public void NetworkSharesAndSlotsLeftEmptyByGridDeleteAreTakenWithoutAnError()
		{
			string a = Dir("A"), b = Dir("B");
			// The share's form of a: \\tmp\wizardjobs-...\A.
			string share = @"\" + a.Replace('/', '\\');
			SyncPlan plan = new SyncPlan();
			plan.Locations.Add(new SyncLocation(a, "Sync"));
			plan.Locations.Add(new SyncLocation(b, "Sync"));
			using (WizardForm wizard = new WizardForm { obj_Job = plan })
			{
				wizard.Show();
				Application.DoEvents();
				List<SyncLocation> items = Get<WizardSelectFolders>(wizard, "obj_SelectFolders").arr_Items;
				TextBox box1 = Named<TextBox>(wizard, "txt_Location1"), box2 = Named<TextBox>(wizard, "txt_Location2");
				box2.Text = share;
				Raise(box2, "OnLeave");
				// A path starting with two backslashes is taken as a network share.
				Assert.Equal(new[] { share, "Network" }, new[] { items[1].RootFolder, items[1].Type });

				// Advanced tab, whose first cell is being edited: Delete one row, then the other; the
				// Basic slots left without a location take a click or a typed path as the text box's alone.
				TabControl tabs = Named<TabControl>(wizard, "tabControl1");
				// Two passes, where left is the item count expected after each Delete: 1, then 0.
				// Each pass clicks a cell to start editing, deletes row 0, returns to the Basic
				// tab, opens and cancels the picker for slot 2, then leaves its box. None of these
				// steps may fail once the slot has no location.
				for (int left = 1; left >= 0; left--)
				{
					tabs.SelectedIndex = 1;
					Application.DoEvents();
					DataGridView grid = Named<DataGridView>(wizard, "dg_Locations");
					grid.Rows[0].Selected = true;
					Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(1, 0));
					Named<Button>(wizard, "btn_Delete").PerformClick();
					Assert.Equal(left, items.Count);
					tabs.SelectedIndex = 0;
					Answer(f => f is SelectFolderForm, f => Button(f, "Cancel").PerformClick());
					Named<Button>(wizard, "btn_Select2").PerformClick();
					Raise(box2, "OnLeave");
				}
				// The first box is left last, after both locations are gone.
				Raise(box1, "OnLeave");
			}

			// The picker offers the server of a network path as the domain, also for a path
			// naming only the server.
			using (SelectFolderForm picker = new SelectFolderForm { obj_Location = new SyncLocation() })
			{
				picker.Show();
				// A network path naming only a server; the credentials form should offer that
				// server as its domain.
				picker.SelectFolder(@"\\server", "Network");
				string domain = null;
				Answer(c => c is CredentialsForm, c => { domain = ((CredentialsForm)c).txt_Domain.Text; Button(c, "Cancel").PerformClick(); });
				Button(picker, "Edit Username/Password...").PerformClick();
				Assert.Equal("server", domain);
			}
		}

		[Fact]
		public void PickerButtonsForSpecialFoldersGiveTheDriveTypeOfTheFolder()
		{
			using (SelectFolderForm picker = new SelectFolderForm())
			{
				picker.Show();
				Application.DoEvents();
				CustomButton docs = All(picker).OfType<CustomButton>().Single(c => c.ButtonText == "My Documents");
				// A left click on the My Documents button selects the Personal special folder.
				Raise(docs, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
				Button(picker, "OK").PerformClick();

				Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), picker.SelectedFolder);
				// The type is one of the drive kinds the picker reports, which one depending on
				// the machine.
				Assert.Contains(picker.SelectedFolderType, new[] { "Local Drive", "CD Rom", "Network", "USB", "Unknown" });
			}
		}

		[Fact]
		public void FtpSiteDeletedInThePickerLeavesTheSavedProject()
		{
			foreach (string name in new[] { "first", "second" })
				Globals.obj_Project.AddFTPSite(new FTPSite { Name = name, Host = "127.0.0.1", Port = "2121", Protocol = "FTP" });
			// Both sites are saved first, so the checks after the dialog show that the deletion
			// also reached the saved project.
			FileSystem.SaveProject();
			using (SelectFolderForm picker = new SelectFolderForm { obj_Location = new SyncLocation() })
			{
				picker.Show();
				// Shows the FTP panel, whose list box holds the sites by name.
				Raise(Named<CustomButton>(picker, "btn_FTP"), "OnClick");
				ListBox sites = All(picker).OfType<FTPSettings>().Single().Controls.OfType<ListBox>().Single();
				Assert.Equal(new[] { "first", "second" }, sites.Items.Cast<string>());
				sites.SelectedItem = "first";
				// Deleting first removes it from the list, the in-memory project and the saved
				// project.
				Button(picker, "Delete Site").PerformClick();

				Assert.Equal(new[] { "second" }, sites.Items.Cast<string>());
			}
			Assert.Equal("second", Globals.obj_Project.FTPConfigSites.Single().Name);
			Assert.Equal("second", Saved().FTPConfigSites.Single().Name);
		}

		static Settings AzuriteSettings(params string[] names)
		{
			// One Azure account per name, all with the same storage account and connection text.
			Settings s = new Settings();
			foreach (string name in names)
				s.Accounts.Add(new AzureAccount
				{
					DisplayName = name,
					StorageAccountName = "devstoreaccount1",
					StorageAccountKey = "Eby8vdM02xNOcqFlqUwJPLlmEtlCDXJ1OUzFT50uSRZ6IFsuFq2UVErCz4I6tq/K1SZFPTOtr/KBHBeksoGMGw==;BlobEndpoint=http://devstoreaccount1.blob.localhost:10080"
				});
			return s;
		}

		[Fact]
		public void AccountDeletedInTheAccountsFormLeavesSettingsAndTheCloudBrowser()
		{
			// Two accounts in settings.xml, which the picker's cloud panel lists after the local
			// entry, in that order.
			SettingsBase.SerializeToXML(AzuriteSettings("blobs", "archive"));
			using (SelectFolderForm picker = new SelectFolderForm())
			{
				picker.Show();
				Raise(Named<CustomButton>(picker, "btn_CLOUD"), "OnClick");
				ComboBox accounts = All(picker).OfType<FileBrowserAlh.FileBrowserAlh>().Single().Controls.OfType<ComboBox>().Single();
				Assert.Equal(new[] { "My Computer", "blobs", "archive" }, accounts.Items.Cast<string>());

				Answer(f => f is AccountsForm, f =>
				{
					// The second tab lists the Azure accounts; blobs is selected and deleted, then
					// OK closes the form.
					Named<TabControl>(f, "tabControl_Accounts").SelectedIndex = 1;
					Named<ListView>(f, "lstAzures").Items.Cast<ListViewItem>().Single(i => i.Text == "blobs").Selected = true;
					Button(f, "Delete").PerformClick();
					Button(f, "OK").PerformClick();
				});
				Button(picker, "Add/Edit Cloud Account").PerformClick();

				// The deletion reaches both the picker's combo box and settings.xml.
				Assert.Equal(new[] { "My Computer", "archive" }, accounts.Items.Cast<string>());
			}
			Assert.Equal("archive", SettingsBase.DeserializeFromXML<Settings>().Accounts.AzureAccounts.Single().DisplayName);
		}

		[Fact]
		public void AzureContainerIsCreatedAndRenamedInThePickersCloudBrowser()
		{
			// Azure takes new folders only at the top level, as containers.
			Settings s = AzuriteSettings("blobs");
			// The right browser opens on blobs, so the picker's cloud panel starts at that
			// account's top level.
			s.RightBrowserState.SelectedAccount = "blobs";
			SettingsBase.SerializeToXML(s);
			string name = "g" + Guid.NewGuid().ToString("N").Substring(0, 12);
			using (SelectFolderForm picker = new SelectFolderForm())
			{
				picker.Show();
				Raise(Named<CustomButton>(picker, "btn_CLOUD"), "OnClick");
				ListView list = All(picker).OfType<FileBrowserAlh.FileBrowserAlh>().Single().Controls.OfType<ListView>().Single();
				Func<string, ListViewItem> item = n => list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == n);

				// Create Folder adds an item named new-folder, which shows up later, hence the
				// wait.
				Button(picker, "Create Folder").PerformClick();
				Pump(() => item("new-folder") != null);

				// Raising OnAfterLabelEdit with the item's index and a random name renames it, as
				// an edit by the user would.
				Raise(list, "OnAfterLabelEdit", new LabelEditEventArgs(item("new-folder").Index, name));
				Pump(() => item(name) != null && item("new-folder") == null);

				item(name).Selected = true;
				// OK returns the container's name, the Azure type and the account name.
				Button(picker, "OK").PerformClick();
				Assert.Equal("eWindowsAzure", picker.SelectedFolderType);
				Assert.Equal(name, picker.SelectedFolder);
				Assert.Equal("blobs", picker.GetCloudAccount());
			}
		}
	}
}
