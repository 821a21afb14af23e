/*
 * Runs Program.Main through reflection after deleting or writing the startup files, then checks
 * which window shows first, the edition and the single-instance lock. RunMain hooks
 * Application.Idle to note the first visible form and to close each window it finds, so that
 * Main's message loop ends and the call returns. Each test begins with FreshInstall, which deletes
 * the listed data files, the project and lock files among them, and clears the static project and
 * main window.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SyncHelper;
using WizardSync_v2;
using WizardSync_v2.Forms;
using WizardSync_v2.Utilities;
using Xunit;

namespace WizardSync.Tests
{
	/// <summary>
	/// Starts the program through Program.Main as a user does. The first window that shows is
	/// noted; every window is closed from Application.Idle, as a user closing it with its close box.
	/// </summary>
	[Collection("Program")]
	public class StartTests
	{
		static readonly string Data = SyncHelper.Utilities.Globals.LocalUserAppDataPath();

		static void FreshInstall()
		{
			foreach (string name in new[] { "composite.dat", "misc2.dat", "misc6.dat", "user.dat", "current.wsp", "backup.wsp", "instance.lock" })
				File.Delete(Data + "\\" + name);
			SyncHelper.Utilities.Globals.obj_Project = new SyncProject();
			Globals.frm_Main = null;
		}

		static void ExpireTrial()
		{
			// The counter file of older versions, which Security moves into composite.dat.
			File.WriteAllText(Data + "\\misc6.dat", Security.EncryptString("15;" + DateTime.Today.ToString("dd-MMM-yyyy")));
		}

		static Form RunMain(string arg, Action<Form> look = null)
		{
			Form shown = null;
			EventHandler idle = null;
			idle = delegate
			{
				// Closing a form changes Application.OpenForms, so one form is handled per Idle
				// and the next one on a later Idle.
				foreach (Form f in Application.OpenForms)
				{
					if (f.Visible)
					{
						if (shown == null)
						{
							shown = f;
							if (look != null)
								look(f);
						}
						f.Close();
						return;
					}
				}
			};
			Application.Idle += idle;
			try
			{
				// Main is not public, so it is found by reflection and called with the single
				// argument; the call returns when its message loop ends.
				typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { arg } });
			}
			finally
			{
				// Unhooked even when Main throws, so the handler cannot close the next test's
				// windows.
				Application.Idle -= idle;
			}
			// Null when no window became visible, as when a second start is refused.
			return shown;
		}

		[Fact]
		public void FreshInstallStartsAsProTrialWithTheSavedPlans()
		{
			FreshInstall();
			SyncPlan plan = new SyncPlan();
			plan.Name = "Photos";
			SyncHelper.Utilities.Globals.obj_Project.Plans.Add(plan);
			SyncHelper.Utilities.FileSystem.SaveProject();
			SyncHelper.Utilities.Globals.obj_Project = new SyncProject();

			int cards = -1;
			// The card count is read in look, before the window is closed.
			Form shown = RunMain("Show", f => cards = f is MainForm ? ((MainForm)f).obj_Browser.Controls[0].Controls.Count : -1);

			Assert.IsType<MainForm>(shown);
			Assert.Equal(Edition.EditionType.Pro_Trial, Edition.Determine());
			Assert.Equal("Photos", Assert.Single(SyncHelper.Utilities.Globals.obj_Project.Plans).Name);
			Assert.Equal(1, cards);
			Assert.True(SingleInstance.Start(), "the lock is released when the window closes");
			SingleInstance.Stop();
		}

		[Fact]
		public void SecondStartIsRefused()
		{
			FreshInstall();
			// The test holds the lock itself, so Main sees another instance and shows no window.
			Assert.True(SingleInstance.Start());

			Assert.Null(RunMain("Show"));
			Assert.False(SingleInstance.Start());

			SingleInstance.Stop();
			SingleInstance.Stop();
			Assert.True(SingleInstance.Start());
			SingleInstance.Stop();
		}

		[Fact]
		public void ExpiredTrialWithoutUserBringsUpTheGateAndClosingItStops()
		{
			FreshInstall();
			ExpireTrial();

			Assert.IsType<ProTrialExpired>(RunMain("Show"));

			Assert.Null(Globals.frm_Main);
			Assert.True(SingleInstance.Start());
			SingleInstance.Stop();
		}

		/// <summary>
		/// In these rows only a registered user with an expired trial gets Free. An expired trial
		/// without a user stays Pro_Trial, and neither key changes the result.
		/// </summary>
		[Theory]
		[InlineData(false, false, "", Edition.EditionType.Pro_Trial)]
		[InlineData(true, false, "", Edition.EditionType.Pro_Trial)]
		[InlineData(true, true, "", Edition.EditionType.Free)]
		[InlineData(false, true, "", Edition.EditionType.Pro_Trial)]
		[InlineData(true, true, "1234-5678-9012-345", Edition.EditionType.Free)]
		[InlineData(false, false, "ABCD-EFGH-IJKL-MNOP", Edition.EditionType.Pro_Trial)]
		public void EditionFollowsUserTrialAndKey(bool registered, bool expired, string key, Edition.EditionType expected)
		{
			FreshInstall();
			if (registered)
				Security.SaveUserFile("Ann$Lee$UK$$ann@example.org");
			if (expired)
				ExpireTrial();
			if (key != "")
				Security.SaveLicenseFile(key);

			Assert.Equal(expected, Edition.Determine());
			Assert.Equal(expected == Edition.EditionType.Free, Security.IsFreeVersion());
		}
	}
}
