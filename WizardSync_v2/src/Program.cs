/*
 * Starts the desktop sync application as a single instance, logs the launch, blocks an expired
 * trial edition before any main window opens, and then runs the main form until the program exits.
 * A "Relaunch" argument skips the single-instance check. The crash handlers use it: they call
 * SingleInstance.Stop and then start an external wrapper with that argument just before the
 * process ends. Both unhandled-exception handlers log the exception, can file a help-desk ticket,
 * offer a restart and then end the process. Tracking starts in Main and ends on ApplicationExit.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace WizardSync_v2
{
	public static class Program
	{

		[DllImport("user32.dll")]
		public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

		[DllImport("user32.dll")]
		public static extern Boolean ShowWindow(IntPtr hWnd, Int32 nCmdShow);

		[DllImport("user32.dll")]
		public static extern Boolean SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32")]
		public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

		[DllImport("user32")]
		public static extern int RegisterWindowMessage(string message);
		/// <summary>
		/// RegisterWindowMessage returns the same id for the same string in every process of the
		/// session, so separate instances get matching values.
		/// </summary>
		public static readonly int WM_SHOWFIRSTINSTANCE = RegisterWindowMessage("WM_SHOWFIRSTINSTANCE");

		public static void ShowToFront(string windowName)
		{
			// The lookup matches the window title only, because the class name is null. If no
			// window has that exact title, hWnd is IntPtr.Zero and the next two calls have no
			// window to act on. A nCmdShow of 1 restores a minimized window before it is brought
			// forward.
			IntPtr hWnd = Program.FindWindow(null, windowName);
			Program.ShowWindow(hWnd, 1);
			Program.SetForegroundWindow(hWnd);
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] arguments)
		{
			// A "Relaunch" start goes on without asking SingleInstance. Every other start,
			// including one with no arguments, hands off to the first instance and returns if one
			// already exists.
			if (arguments.Length == 0 || arguments[0] != "Relaunch")
			{
				if (!Utilities.SingleInstance.Start())
				{
					Utilities.SingleInstance.ShowFirstInstance();
					return;
				}
			}

			SyncHelper.Utilities.Tracking.Start();
			SyncHelper.Utilities.Tracking.Record(SyncHelper.Utilities.Tracking.EventType.Information,
				Utilities.Edition.Determine() + ": Application launched");

			Application.ApplicationExit += OnApplicationExit;
			Application.ThreadException += OnThreadException;
			// CatchException sends UI-thread exceptions to OnThreadException instead of the
			// AppDomain handler. WinForms throws if this mode is set after the first window
			// exists, so it has to stay ahead of any form creation.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			AppDomain.CurrentDomain.UnhandledException += OnCurrentDomainUnhandledException;
			
			// SetCompatibleTextRenderingDefault must also run before the first window is created.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// test if trial version, pestering reg and trial expiration
			Utilities.Security.UpdateTrialCounter();
	
			// UpdateTrialCounter runs for every edition, but only a Pro_Trial edition whose trial
			// has expired is held here.
			if (Utilities.Edition.Determine() == Utilities.Edition.EditionType.Pro_Trial && Utilities.Security.IsTrialExpired())
			{
				SyncHelper.Utilities.Tracking.Record(SyncHelper.Utilities.Tracking.EventType.Information, "Application run blocked - trial expired");
				// prompt 
				var frmProTrialEnded = new ProTrialExpired();
				frmProTrialEnded.StartPosition = FormStartPosition.CenterScreen;
				frmProTrialEnded.ShowDialog();

				// Exit and Pro both call SingleInstance.Stop and return. Free continues only if
				// the registration dialog returns OK. Any other result falls through to normal
				// startup.
				switch (frmProTrialEnded.DialogResult)
				{
					case ProTrialExpired.ProTrialResult.Exit:
						Utilities.SingleInstance.Stop();
						return;
					case ProTrialExpired.ProTrialResult.Free:
						Forms.RegistrationForm frmRegister = new Forms.RegistrationForm();
						frmRegister.StartPosition = FormStartPosition.CenterScreen;
						DialogResult dr = frmRegister.ShowDialog();

						if(dr != System.Windows.Forms.DialogResult.OK)
						{
							Utilities.SingleInstance.Stop();
							return;
						}
						break;
					case ProTrialExpired.ProTrialResult.Pro:
						// open browser.. close app..
						Process.Start("http://vendor.example/order/");
						Utilities.SingleInstance.Stop();
						return;
				}
			}

			try
			{
				Form frmMain = null;

				// "Show" or "Relaunch" builds MainForm(false) with ShowAtStartup set. Any other
				// argument, or none, builds MainForm(true).
				if (arguments.Length > 0)
				{
					if (arguments[0] == "Show" || arguments[0] == "Relaunch")
					{
						frmMain = new Forms.MainForm(false);

						((WizardSync_v2.Forms.MainForm)frmMain).ShowAtStartup = true;
					}
					else
					{
						frmMain = new Forms.MainForm(true);
					}
				}
				else
				{
					frmMain = new Forms.MainForm(true);
				}

				Application.Run(frmMain);
			}
			catch (Exception ex)
			{
				// Exceptions that escape the form constructor or Application.Run show only their
				// message here, and control still reaches SingleInstance.Stop below.
				MessageBox.Show(ex.Message);
			}

			Utilities.SingleInstance.Stop();
		}

		/// <summary>
		/// Exception handler for domain unhandled exceptions that occur during the startup process.
		/// </summary>
		private static void OnCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// log the call stack..

			SyncHelper.Utilities.Tracking.Record(SyncHelper.Utilities.Tracking.EventType.Error,
				e.ExceptionObject.ToString());


			if (MessageBox.Show(
				"A fatal error has occurred - details are being logged." + Environment.NewLine + Environment.NewLine + "Would you like to automatically send us the details of this error, to help us improve the product?",
				"Error",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
			{
				try
				{
					string strTicketURL = string.Empty;
					// If the user file gives no user or an empty Email, the built-in fallback
					// address is sent instead. The empty catch swallows any failure while building
					// or sending the ticket, so the restart prompt still appears.
					var userInfo = SyncHelper.Objects.UserInfo.Load(Utilities.Security.ReadUserFile());

					string strEmail = "no_email_provided@vendor.example";

					if (userInfo != null && !string.IsNullOrEmpty(userInfo.Email))
					{
						strEmail = userInfo.Email;
					}

					StringBuilder ticketBody = new StringBuilder();

					ticketBody.AppendLine("Users system fingerprint: " + SyncHelper.Utilities.SystemFingerPrint.Text());
					ticketBody.AppendLine("OS Version: " + Environment.OSVersion.VersionString);
					ticketBody.AppendLine(" ");
					ticketBody.AppendLine("OnCurrentDomainUnhandledException caught:");
					ticketBody.AppendLine(e.ExceptionObject.ToString());
		
					Utilities.HelpDesk.CreateTicket(strEmail,
						"Unhandled Exception in WizardSync",
						ticketBody.ToString(),
						out strTicketURL);
				}
				catch (Exception)
				{
				}
			}

			DialogResult restartAnswer = MessageBox.Show(
				"WizardSync will now exit. Would you like to restart WizardSync?",
				"Error",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning);

			if (restartAnswer == System.Windows.Forms.DialogResult.Yes)
			{
				// SingleInstance.Stop runs before the wrapper starts the replacement process.
				Utilities.SingleInstance.Stop();
				RelaunchWrapper();
			}




			// Environment.Exit reports exit code 0 on this fatal path too.
			Application.Exit();
			// Under Mono, Application.Exit leaves the loop of the dialog the error came from running.
			Environment.Exit(0);
		}

		/// <summary>
		/// Exception handler for thread exception that occur during the startup process.
		/// </summary>
		private static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			// log the call stack..
			SyncHelper.Utilities.Tracking.Record(SyncHelper.Utilities.Tracking.EventType.Error,
				e.Exception.ToString());


			// This handler follows the AppDomain handler step by step. Only the exception source
			// (e.Exception) and the header line in the ticket differ.
			if (MessageBox.Show(
				"A fatal error has occurred - details are being logged." + Environment.NewLine + Environment.NewLine + "Would you like to automatically send us the details of this error, to help us improve the product?",
				"Error",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				try
				{
					string strTicketURL = string.Empty;
					var userInfo = SyncHelper.Objects.UserInfo.Load(Utilities.Security.ReadUserFile());

					string strEmail = "no_email_provided@vendor.example";

					if (userInfo != null && !string.IsNullOrEmpty(userInfo.Email))
					{
						strEmail = userInfo.Email;
					}

					StringBuilder ticketBody = new StringBuilder();

					ticketBody.AppendLine("Users system fingerprint: " + SyncHelper.Utilities.SystemFingerPrint.Text());
					ticketBody.AppendLine("OS Version: " + Environment.OSVersion.VersionString);
					ticketBody.AppendLine(" ");
					ticketBody.AppendLine("OnThreadException caught:");
					ticketBody.AppendLine(e.Exception.ToString());
					
					Utilities.HelpDesk.CreateTicket(strEmail,
						"Unhandled Exception in WizardSync",
						ticketBody.ToString(),
						out strTicketURL);
				}
				catch (Exception)
				{
				}
			}

			DialogResult restartAnswer = MessageBox.Show(
				"WizardSync will now exit. Would you like to restart WizardSync?",
				"Error",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning);

			if (restartAnswer == DialogResult.Yes)
			{
				Utilities.SingleInstance.Stop();
				RelaunchWrapper();
			}

			Application.Exit();
			Environment.Exit(0);
		}

		private static void RelaunchWrapper()
		{
			// The path is the startup folder plus a backslash and the wrapper's file name. If that
			// file is missing, a message is shown and no restart happens, but the caller still
			// exits.
			string strPath = Application.StartupPath + "\\StartWizardSync.exe";

			if (File.Exists(strPath))
			{
				Process.Start(strPath, "Relaunch");
			}
			else
			{
				MessageBox.Show("WizardSync Wrapper missing!");
			}
		}


		private static void OnApplicationExit(object sender, EventArgs e)
		{
			try
			{
				// Errors from Tracking.End are swallowed so that shutdown is not interrupted.
				SyncHelper.Utilities.Tracking.End();
			}
			catch { }
		}

	}

}
