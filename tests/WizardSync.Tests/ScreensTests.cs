/*
 * Drives single dialogs apart from the main window: the wizard's pages, the folder picker with its
 * local, FTP and cloud choices, the cloud account forms, and the update check, system test and
 * help desk screens. Each test builds a form, shows it, fills its boxes and presses its buttons
 * through UiDriver. It then checks what the form, or the objects the form edited, hold. Dialogs
 * that a button opens modally are answered by UiDriver timers queued just before the click. FTP,
 * cloud and HTTP calls go to local services whose ports come from environment variables, with
 * defaults.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using CloudCopy;
using CloudCopyModel;
using SyncHelper;
using WizardSync_v2.Forms;
using WizardSync_v2.Utilities;
using Xunit;

namespace WizardSync.Tests
{
	/// <summary>
	/// The wizard, the location picker and its parts, the cloud accounts dialogs and the help
	/// screens, each shown under Xvfb and used through its own buttons and boxes.
	/// </summary>
	[Collection("Program")]
	public class ScreensTests
	{
		/// <summary>
		/// Base address of the local test services; SERVICES_PORT overrides the default port when
		/// set.
		/// </summary>
		static readonly string Services = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("SERVICES_PORT") ?? "8780") + "/";

		static string NewDir()
		{
			// A new empty folder with a GUID name, giving the picker and the wizard a reachable
			// local path.
			string dir = Path.Combine(Path.GetTempPath(), "ws-screens-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static T Find<T>(Control root, Func<T, bool> match) where T : Control
		{
			return UiDriver.All(root).OfType<T>().FirstOrDefault(match);
		}

		static void Pump(Func<bool> done)
		{
			// Unlike the other test classes' Pump, this one returns after 15 s without failing,
			// leaving the next assertion to show what was not reached.
			for (DateTime end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end; )
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		[Fact]
		public void WizardTakesReachableLocationsThroughScheduleAndNameToFinish()
		{
			using (WizardForm blank = new WizardForm())
			{
				blank.Show();
				Application.DoEvents();
				// A plan the wizard makes itself has two locations with no folder, so Next stays
				// disabled.
				Assert.Equal(2, blank.obj_Job.Locations.Count);
				Assert.False(blank.btn_Next.Enabled, "a new plan's empty locations are not reachable");
			}

			SyncPlan plan = new SyncPlan { Name = "Docs" };
			// One existing local folder and one cloud location are enough for the location page to
			// enable Next.
			plan.Locations.Add(new SyncLocation { RootFolder = NewDir() });
			plan.Locations.Add(new SyncLocation { RootFolder = "bucket/docs", CloudAccount = "backup", Direction = "To" });
			using (WizardForm wizard = new WizardForm { obj_Job = plan })
			{
				wizard.Show();
				Application.DoEvents();
				Assert.True(wizard.btn_Next.Enabled);
				// The first Next shows the schedule page and the second the name page, where the
				// Next button reads Finish.
				wizard.btn_Next.PerformClick();
				Assert.NotNull(Find<RadioButton>(wizard, r => r.Text.Contains("Recurring") && r.Visible));
				wizard.btn_Next.PerformClick();
				Assert.Equal("Finish", wizard.btn_Next.Text);
				Find<TextBox>(wizard, t => t.Visible && t.Text == "Docs").Text = "Documents";
				wizard.btn_Next.PerformClick();

				Assert.Equal(DialogResult.OK, wizard.DialogResult);
				// The wizard edits the plan it was given in place. The schedule page was passed
				// without picking anything, yet the plan ends with Recurring.
				Assert.Same(plan, wizard.obj_Job);
				Assert.Equal("Documents", plan.Name);
				Assert.Equal((int)ScheduleType.Recurring, plan.Schedule.Type);
				Assert.Equal("To", plan.Locations[1].Direction);
			}
		}

		[Fact]
		public void LocationPickerReturnsLocalFolderFtpSiteAndCloudBrowserFolder()
		{
			string dir = NewDir();
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			using (SelectFolderForm picker = new SelectFolderForm { SelectedFolder = dir })
			{
				picker.Show();
				Application.DoEvents();
				// A folder made under the opened one is the one chosen.
				UiDriver.Answer(f => f is InputForm, f => { ((InputForm)f).textBox1.Text = "Backups"; UiDriver.Press(f, DialogResult.OK); });
				Find<Button>(picker, b => b.Text == "Create Folder").PerformClick();
				((IButtonControl)picker.AcceptButton).PerformClick();
				Assert.Equal(DialogResult.OK, picker.DialogResult);
				Assert.Equal(Path.Combine(dir, "Backups"), picker.SelectedFolder);
				Assert.NotEqual("", picker.SelectedFolderType);
			}

			// Saving an FTP site adds it to the current project, so an empty project lets the test
			// check for a single site.
			SyncHelper.Utilities.Globals.obj_Project = new SyncProject();
			using (SelectFolderForm picker = new SelectFolderForm())
			{
				picker.obj_Location = new SyncLocation();
				// The FTP panel is added by hand with the picker as its parent and brought to the
				// front, filling the form.
				FTPSettings ftp = new FTPSettings { frm_Parent = picker, Dock = DockStyle.Fill };
				picker.Controls.Add(ftp);
				ftp.BringToFront();
				picker.Show();
				// Takes the text boxes of the panel's second child in control order: site name,
				// host, port, user and password.
				TextBox[] boxes = ftp.Controls[1].Controls.OfType<TextBox>().ToArray();
				boxes[0].Text = "local";
				boxes[1].Text = "127.0.0.1";
				boxes[2].Text = Environment.GetEnvironmentVariable("FTP_PORT") ?? "2121";
				boxes[3].Text = Environment.GetEnvironmentVariable("FTP_USER") ?? "wsftp";
				boxes[4].Text = Environment.GetEnvironmentVariable("FTP_PASSWORD") ?? "wsftp";
				// Use Folder stores the FTP account on the picker's location and the site in the
				// project; accepting then returns type FTP and the root folder /.
				Find<Button>(ftp, b => b.Text == "Use Folder").PerformClick();

				Assert.NotNull(picker.obj_Location.FTPAccount);
				Assert.Equal("local", SyncHelper.Utilities.Globals.obj_Project.FTPConfigSites.Single().Name);
				((IButtonControl)picker.AcceptButton).PerformClick();
				Assert.Equal("FTP", picker.SelectedFolderType);
				Assert.Equal("/", picker.SelectedFolder);
			}

			using (Form host = new Form())
			{
				FileBrowserAlh.FileBrowserAlh browser = new FileBrowserAlh.FileBrowserAlh { Dock = DockStyle.Fill };
				host.Controls.Add(browser);
				host.Show();
				IFileInfo chosen = null;
				browser.DoFolderSelected += fi => chosen = fi;
				// Opens the local account on dir; selecting the sub item raises DoFolderSelected
				// with that folder's full path.
				browser.InitMe(new Accounts(), new FileBrowserState { SelectedAccount = "My Computer", SelectedPath = dir });
				ListView list = Find<ListView>(browser, l => true);
				list.Items.Cast<ListViewItem>().Single(i => i.Text == "sub").Selected = true;

				Assert.Equal(Path.Combine(dir, "sub"), chosen.FullPath);
				Assert.Equal(EAccountType.eLocal, chosen.Account.AccountType);
				Assert.Equal("My Computer", browser.SelectedAccount);

				// An S3 account on moto: its buckets are listed, and a chosen one is a CloudFileInfo
				// of that account, as the picker's cloud jobs need.
				Accounts accounts = new Accounts();
				AmazonS3Account s3 = new AmazonS3Account { DisplayName = "s3", AccessKey = "key", SecretKey = "secret" };
				accounts.Add(s3);
				// A random bucket name keeps the test from meeting a bucket left by an earlier
				// run.
				string bucket = "ws" + Guid.NewGuid().ToString("N").Substring(0, 12);
				CloudFileInfo top = CloudFileInfo.FromPath(s3, "", 0, "", true);
				top.newName = bucket;
				// Creating a folder at the top level of an S3 account makes a bucket named by
				// newName, which the browser then lists.
				CloudWrap.CreateCloudWrap(s3, null).threadedCreateDirectory(top);
				browser.InitMe(accounts, new FileBrowserState { SelectedAccount = "s3" });
				list.Items.Cast<ListViewItem>().Single(i => i.Text == bucket).Selected = true;

				Assert.IsAssignableFrom<CloudFileInfo>(chosen);
				Assert.Equal(bucket, chosen.FullPath);
				Assert.Same(s3, chosen.Account);
			}
		}

		[Fact]
		public void AccountsAreAddedAndEditedThroughTheirForms()
		{
			Accounts accounts = new Accounts();
			FileBrowserAlh.FileBrowserAlh browser = new FileBrowserAlh.FileBrowserAlh();
			// The browser is bound to the same Accounts before the forms run, so its combo box
			// must follow the accounts they add and rename.
			browser.InitMe(accounts, new FileBrowserState());
			using (AddAmazonS3AccountForm add = new AddAmazonS3AccountForm(accounts))
			{
				add.Show();
				TextBox[] boxes = add.Controls.OfType<TextBox>().ToArray();
				boxes[0].Text = "backup";
				boxes[1].Text = "AKID";
				boxes[2].Text = "secret";
				((IButtonControl)add.AcceptButton).PerformClick();
			}
			using (AddAzureStorageAccount add = new AddAzureStorageAccount(accounts))
			{
				add.Show();
				TextBox[] boxes = add.Controls.OfType<TextBox>().ToArray();
				boxes[0].Text = "blobs";
				boxes[1].Text = "devstoreaccount1";
				((IButtonControl)add.AcceptButton).PerformClick();
			}
			// Opened on the account named backup, so its key shows in the second box; renaming it
			// still leaves a single S3 account.
			using (AddAmazonS3AccountForm edit = new AddAmazonS3AccountForm(accounts, "backup"))
			{
				edit.Show();
				TextBox[] boxes = edit.Controls.OfType<TextBox>().ToArray();
				Assert.Equal("AKID", boxes[1].Text);
				boxes[0].Text = "archive";
				((IButtonControl)edit.AcceptButton).PerformClick();
			}

			Assert.Equal("archive", accounts.AmazonS3accounts.Single().DisplayName);
			// The local entry comes first, then S3 accounts, then Azure ones.
			Assert.Equal(new[] { "My Computer", "archive", "blobs" }, Find<ComboBox>(browser, c => true).Items.Cast<string>());
			Assert.Equal("devstoreaccount1", accounts.AzureAccounts.Single().StorageAccountName);
			using (AccountsForm form = new AccountsForm(accounts))
			{
				form.Show();
				Assert.Equal("archive", Find<ListView>(form, l => l.Name == "lvAccounts").Items[0].Text);
				Assert.Equal("blobs", Find<ListView>(form, l => l.Name == "lstAzures").Items[0].Text);
			}
		}

		[Fact]
		public void HelpScreensAnswerFromTheServices()
		{
			// Posts the version the update service is to report; the form then finds it newer and
			// says it is available.
			new WebClient().UploadString(Services + "update/", "99.1.0");
			WizardSync_v2.Properties.Settings.Default["UpdateCheckUrl"] = Services + "update/";
			using (CheckForUpdateForm update = new CheckForUpdateForm())
			{
				update.Show();
				Pump(() => !update.lbl_Status.Text.StartsWith("Checking"));
				Assert.Contains("Version 99.1.0 is available", update.lbl_Status.Text);
			}

			using (SystemTestForm test = new SystemTestForm())
			{
				test.Show();
				Assert.Contains("Data folder: " + SyncHelper.Utilities.Globals.ProjectDirectory + ": OK", test.txt_Results.Text);
			}

			string file = Path.Combine(NewDir(), "log.txt");
			File.WriteAllText(file, "scan failed");
			WizardSync_v2.Properties.Settings.Default["HelpDeskUrl"] = Services + "helpdesk/";
			string url;
			// On failure the out url carries the message shown; on success it is fetched, and the
			// ticket must hold the subject and the attachment's name.
			Assert.True(HelpDesk.CreateTicketWithAttachment("ann@example.org", "Crash", "It stopped.", file, out url), url);
			string ticket = new WebClient().DownloadString(url);
			Assert.Contains("\"subject\": \"Crash\"", ticket);
			Assert.Contains("_log.txt", ticket);
		}
	}
}
