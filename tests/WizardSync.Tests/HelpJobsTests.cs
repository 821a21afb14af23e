/*
 * Drives the program's help features through their real forms against HTTP services on a local
 * port: registration, support requests, crash reports, About, translation and licence keys. Each
 * test starts and ends with the user data files deleted, and points the service URL settings at
 * the local services. AnswerBox, hooked to Application.Idle, records each message box and clicks
 * the answer queued in que_Answers, or OK. Crash handlers end their process, so Main lets the test
 * binary run as a child process that raises one handler. The parent reads the child's recorded
 * boxes from its standard output and looks for the relaunched program in /proc.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using SyncHelper.Objects;
using WizardSync_v2;
using WizardSync_v2.Forms;
using WizardSync_v2.Utilities;
using Xunit;
using static WizardSync.Tests.UiDriver;

namespace WizardSync.Tests
{
	/// <summary>
	/// Register, support ticket, crash report, About, translate client and the licence key check,
	/// against the stand-in services. Message boxes are answered from Application.Idle, as a user
	/// clicks their buttons; each box's text is kept in lst_Boxes.
	/// </summary>
	[Collection("Program")]
	public class HelpJobsTests : IDisposable
	{
		/// <summary>
		/// The port comes from SERVICES_PORT, with a default when it is unset.
		/// </summary>
		static readonly string Services = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("SERVICES_PORT") ?? "8780") + "/";
		static readonly string Data = SyncHelper.Utilities.Globals.LocalUserAppDataPath();

		readonly List<string> lst_Boxes = new List<string>();
		/// <summary>
		/// Button texts to click, taken in order, one per box; when empty, boxes get OK.
		/// </summary>
		readonly Queue<string> que_Answers = new Queue<string>();

		public HelpJobsTests()
		{
			// Deleting the user files first makes each test start as a first install, whatever an
			// earlier test left.
			FreshInstall();
			Application.Idle += AnswerBox;
			// Settings are changed in memory only, pointing registration, help desk and update
			// checks at the local services.
			WizardSync_v2.Properties.Settings.Default["RegistrationServiceUrl"] = Services + "api/userinfo";
			WizardSync_v2.Properties.Settings.Default["HelpDeskUrl"] = Services + "helpdesk/";
			WizardSync_v2.Properties.Settings.Default["UpdateCheckUrl"] = Services + "update/";
		}

		public void Dispose()
		{
			Application.Idle -= AnswerBox;
			FreshInstall();
		}

		static void FreshInstall()
		{
			foreach (string name in new[] { "composite.dat", "misc2.dat", "misc6.dat", "user.dat" })
				File.Delete(Data + "\\" + name);
		}

		void AnswerBox(object sender, EventArgs e)
		{
			// Only the program's own message-box form has the private msgbox_text field, which
			// tells it apart from the form under test.
			foreach (Form f in Application.OpenForms)
			{
				FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				if (text != null && f.Visible)
				{
					lst_Boxes.Add((string)text.GetValue(f));
					string answer = que_Answers.Count > 0 ? que_Answers.Dequeue() : "OK";
					// '&' marks a keyboard shortcut in button text, so it is removed before
					// comparing. First throws if no button has the answer's text.
					f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick();
					// Returns at once: the click can close the box and change OpenForms while it
					// is being walked, and each idle pass answers one box.
					return;
				}
			}
		}

		static JArray Tickets()
		{
			// Returns every entry the help desk has received, from all tests and runs, so callers
			// filter by their own unique text.
			return JArray.Parse(new WebClient().DownloadString(Services + "helpdesk/tickets"));
		}

		[Fact]
		public void RegisterRefusesABadEmailStoresTheUserAndRefusesItsEmailAgain()
		{
			// A new address each run, so the duplicate refusal can only come from this test's own
			// first registration.
			string email = "Ann." + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.travel";
			using (RegistrationForm form = new RegistrationForm())
			{
				form.Show();
				Get<TextBox>(form, "tbEmail1").Text = "ann@example";
				Click(form.btn_Register);
				Assert.Equal("Email is not valid.", lst_Boxes.Last());
				// The second panel stays hidden, so the form did not advance past the invalid
				// email.
				Assert.False(Get<Control>(form, "wizardPanel2").Visible);

				Get<TextBox>(form, "tbEmail1").Text = email;
				Click(form.btn_Register);
				// A valid email moves to the next panel and carries the address into its email
				// box.
				Assert.Equal(email, Get<TextBox>(form, "tbEmail").Text);
				Get<TextBox>(form, "tbFirstName").Text = "Ann";
				Get<TextBox>(form, "tbLastName").Text = "Lee";
				ComboBox countries = Get<ComboBox>(form, "cbCountries");
				countries.SelectedIndex = countries.FindStringExact("Ireland");
				Click(form.btn_Register);

				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			UserInfo stored = UserInfo.Load(Security.ReadUserFile());
			Assert.Equal(new[] { "Ann", "Lee", "Ireland", email }, new[] { stored.FirstName, stored.LastName, stored.Country, stored.Email });

			using (RegistrationForm again = new RegistrationForm())
			{
				again.Show();
				// The second form is filled in from the stored user.
				Assert.Equal("Ann", Get<TextBox>(again, "tbFirstName").Text);
				Click(again.btn_Register);
				Assert.Equal("Email " + email + " already exists.", lst_Boxes.Last());
				// The refused registration leaves the form open, with no result.
				Assert.Equal(DialogResult.None, again.DialogResult);
			}
		}

		[Fact]
		public void SupportTicketChecksItsFieldsThenFilesTicketsWithAndWithoutAFile()
		{
			string subject = "Plan stops " + Guid.NewGuid().ToString("N");
			string file = Path.Combine(Path.GetTempPath(), "scan-" + Guid.NewGuid().ToString("N") + ".log");
			File.WriteAllText(file, "scan failed at 50%");
			using (CreateTicketWithAttachmentForm form = new CreateTicketWithAttachmentForm())
			{
				form.Show();
				Button submit = Get<Button>(form, "btn_Submit");
				// An empty submit marks all three required fields.
				submit.PerformClick();
				foreach (string error in new[] { "lbl_Error_Email", "lbl_Error_Subject", "lbl_Error_Description" })
					Assert.True(Get<Label>(form, error).Visible, error);
				Assert.Equal("This field is required.", Get<Label>(form, "lbl_Error_Email").Text);

				Get<TextBox>(form, "txt_Email").Text = "ann@nowhere";
				Get<TextBox>(form, "txt_Subject").Text = subject;
				Get<RichTextBox>(form, "txt_Description").Text = "It stops at 50 percent.";
				submit.PerformClick();
				Assert.Equal("Please enter a valid email address.", Get<Label>(form, "lbl_Error_Email").Text);
				// Field errors are shown on the form, not in a box.
				Assert.Empty(lst_Boxes);

				Get<TextBox>(form, "txt_Email").Text = "ann.b.lee@nowhere.travel";
				// First request, without a file; the email is then changed so the two entries can
				// be told apart.
				submit.PerformClick();
				Get<TextBox>(form, "txt_Email").Text = "a@nowhere.org";
				// What the open-file dialog sets when the user picks a file.
				Get<OpenFileDialog>(form, "openFileDialog1").FileName = file;
				Get<Label>(form, "lbl_FileName").Text = file;
				submit.PerformClick();
			}

			Assert.Equal(new[] { "A ticket has been created successfully", "A ticket has been created successfully" }, lst_Boxes);
			JToken[] tickets = Tickets().Where(t => (string)t["subject"] == subject).ToArray();
			Assert.Equal(2, tickets.Length);
			Assert.Equal(new[] { "ann.b.lee@nowhere.travel", "a@nowhere.org" }, tickets.Select(t => (string)t["email"]));
			Assert.Empty(tickets[0]["attachments"]);
			// The stored attachment name ends in "_" plus the file's own name.
			Assert.EndsWith("_" + Path.GetFileName(file), (string)tickets[1]["attachments"].Single());
		}

		// The crash handlers end the process: the test drives each in a process of its own, started
		// as "WizardSync.Tests.exe HANDLER RESTART-ANSWER MESSAGE", where the error comes up as in
		// Help > About > Check for Updates. The boxes it answered are written out as it ends.
		static void Main(string[] arguments)
		{
			HelpJobsTests test = new HelpJobsTests();
			// The first box is answered Yes, the second with the restart answer from the command
			// line.
			test.que_Answers.Enqueue("Yes");
			test.que_Answers.Enqueue(arguments[1]);
			// Runs when the handler ends the process. Boxes are joined with newlines, so the
			// parent reads the last one from the last line.
			AppDomain.CurrentDomain.ProcessExit += delegate { Console.Write(string.Join("\n", test.lst_Boxes)); };
			Exception ex = new InvalidOperationException(arguments[2]);
			// Each handler takes its own event-args type, so the type is chosen from the handler's
			// name.
			object args = arguments[0] == "OnThreadException" ? (object)new ThreadExceptionEventArgs(ex) : new UnhandledExceptionEventArgs(ex, false);
			MethodInfo handler = typeof(Program).GetMethod(arguments[0], BindingFlags.NonPublic | BindingFlags.Static);
			Answer(f => f is SystemFingerPrintForm, f => Click(Get<Control>(f, "btn_CheckForUpdates")));
			// The handler is raised while the update form is up, so the crash comes from inside a
			// modal dialog.
			Answer(f => f is CheckForUpdateForm, f => handler.Invoke(null, new object[] { null, args }));
			// Blocks in the dialog's message loop until the handler ends the process.
			new SystemFingerPrintForm().ShowDialog();
		}

		// The processes whose command line holds this, waited for while the wrapper starts them.
		static int[] Started(string cmdline)
		{
			// Processes can end, or refuse reads, between listing and reading, so a failed read
			// counts as no match.
			Func<string, string> read = file => { try { return File.ReadAllText(file); } catch (Exception) { return ""; } };
			int[] found = new int[0];
			// Up to 300 tries, 100 ms apart, 30 seconds in all, stopping at the first try that
			// finds any.
			for (int i = 0; i < 300 && found.Length == 0; i++, Thread.Sleep(100))
				found = Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(p => p.All(char.IsDigit) && read("/proc/" + p + "/cmdline").Contains(cmdline)).Select(int.Parse).ToArray();
			return found;
		}

		[Fact]
		public void CrashReportReachesTheHelpDeskThenEndsAndRestarts()
		{
			string id = Guid.NewGuid().ToString("N");
			string exe = typeof(HelpJobsTests).Assembly.Location;
			foreach (string name in new[] { "OnThreadException", "OnCurrentDomainUnhandledException" })
			{
				string message = "plan file locked " + name + id;
				// Only the thread-exception handler is asked to restart, so both answers are
				// covered.
				string restart = name == "OnThreadException" ? "Yes" : "No";
				using (Process crashed = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + name + " " + restart + " \"" + message + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
				{
					// Up to 60 seconds for the handler to end the child.
					bool ended = crashed.WaitForExit(60000);
					// The new copy: StartWizardSync.exe, found beside the program, starts it through mono.
					int[] copies = restart == "Yes" ? Started(Path.GetDirectoryName(exe) + "/WizardSync_v2.exe\0Relaunch") : new int[0];
					// Relaunched copies are killed before any assertion, so a failing test leaves
					// none running.
					foreach (int pid in copies)
						Process.GetProcessById(pid).Kill();
					if (!ended)
						crashed.Kill();
					Assert.True(ended, name + ": the process ends after the restart question");
					if (restart == "Yes")
						Assert.Single(copies);
					Assert.StartsWith("WizardSync will now exit. Would you like to restart", crashed.StandardOutput.ReadToEnd().Split('\n').Last());
				}

				// The message holds a fresh ID and the handler name, so this finds only this run's
				// report.
				JToken ticket = Tickets().Last(t => ((string)t["body"]).Contains(message));
				Assert.Equal("Unhandled Exception in WizardSync", (string)ticket["subject"]);
				Assert.Equal("no_email_provided@vendor.example", (string)ticket["email"]);
				// The body carries the fingerprint text, which this process computes the same way
				// to compare.
				Assert.Contains("Users system fingerprint: " + SyncHelper.Utilities.SystemFingerPrint.Text(), (string)ticket["body"]);
				Assert.Contains(typeof(InvalidOperationException).FullName, (string)ticket["body"]);
			}
		}

		[Fact]
		public void AboutShowsVersionEditionTrialDaysAndRegisteredUser()
		{
			Security.UpdateTrialCounter();
			// Fields are separated by '$' and stored in the order the assertions below read them,
			// with the fourth left empty.
			Security.SaveUserFile("Ann$Lee$Ireland$$ann@example.org");
			Version version = typeof(Program).Assembly.GetName().Version;
			// A nonzero version makes the version label check meaningful.
			Assert.NotEqual(new Version(0, 0, 0, 0), version);
			using (SystemFingerPrintForm about = new SystemFingerPrintForm())
			{
				about.Show();
				// ToString(3) keeps the first three parts of the version.
				Assert.Equal("Version " + version.ToString(3), Get<Label>(about, "lbl_Version").Text);
				Assert.Equal("(Pro Trial Edition)", Get<Label>(about, "lbl_Edition").Text);
				Assert.Equal("14 days remaining in your Pro Trial!", Get<Label>(about, "TrialDaysRemainingLabel").Text);
				Assert.Equal("Ann Lee", Get<Label>(about, "lbl_RegisteredTo").Text);
				Assert.Equal("ann@example.org", Get<Label>(about, "lbl_Email").Text);
			}

			// The counter of older versions, which Security moves into composite.dat: the trial is over.
			File.WriteAllText(Data + "\\misc6.dat", Security.EncryptString("15;" + DateTime.Today.ToString("dd-MMM-yyyy")));
			using (SystemFingerPrintForm about = new SystemFingerPrintForm())
			{
				about.Show();
				Assert.Equal("(Free Edition)", Get<Label>(about, "lbl_Edition").Text);
				Assert.True(Get<Label>(about, "lbl_Free1").Visible);
				Assert.False(Get<Label>(about, "TrialDaysRemainingLabel").Visible);
			}
		}

		[Fact]
		public void TranslateClientReadsTheServiceReplyThroughTheProxy()
		{
			// Stores the reply the service gives for this text and language pair; %7C is the
			// encoded '|'.
			new WebClient().UploadString(Services + "translate?q=Good%20morning&langpair=en%7Cde", "Guten Morgen");
			IWebProxy old = WebRequest.DefaultWebProxy;
			// What http_proxy=<the stand-in> gives the plain-http call.
			WebRequest.DefaultWebProxy = new WebProxy(Services);
			try
			{
				utils.Google.Translate.TranslateApi api = utils.Google.Translate.TranslateApi.Instance;
				// An upper-case target code gets the same reply as the stored lower-case pair.
				Assert.Equal("Guten Morgen", api.TranslateText("Good morning", "en", "DE", "http://localhost/", ""));
				// Text with no stored reply comes back as an empty string.
				Assert.Equal("", api.TranslateText("Untranslated words", "en", "de", "http://localhost/", ""));
			}
			finally
			{
				// The default proxy is process-wide, so it is restored even when an assertion
				// fails.
				WebRequest.DefaultWebProxy = old;
			}
		}

		[Theory]
		[InlineData("")]
		[InlineData("ABCD-EFGH-IJKL-MNOP")]
		[InlineData("1234-5678-9012-345")]
		[InlineData("1234-5678-9012-34567")]
		[InlineData("0000-0000-0000-0000")]
		public void LicenceKeyCheckRefusesMalformedKeys(string key)
		{
			// Both checks must refuse each key: empty, letters, a short or long last group, and
			// all zeros.
			Assert.False(Security.CheckLicenseKey(key));
			Assert.False(Edition.CheckLicenseKey(key));
		}
	}
}
