using System;
using System.Diagnostics;
using System.IO;

namespace WizardSync_v2.Utilities
{
	/// <summary>
	/// Keeps one copy of the program running. The running copy writes its process id into a lock
	/// file in the user's data folder; another start finds that process alive and is refused.
	/// (A named Mutex is not shared between processes under Mono, so a file is used.)
	/// </summary>
	public static class SingleInstance
	{
		private static string LockFile = SyncHelper.Utilities.Globals.LocalUserAppDataPath() + "\\instance.lock";

		public static bool Start()
		{
			if (File.Exists(LockFile))
			{
				int int_Pid;
				if (int.TryParse(File.ReadAllText(LockFile), out int_Pid))
				{
					try
					{
						if (!Process.GetProcessById(int_Pid).HasExited)
							return false;
					}
					catch (ArgumentException)
					{
						// No such process: the lock was left by a copy that did not stop cleanly.
					}
				}
			}
			File.WriteAllText(LockFile, Process.GetCurrentProcess().Id.ToString());
			return true;
		}

		/// <summary>
		/// Asks the running copy to show its window (MainForm answers WM_SHOWFIRSTINSTANCE).
		/// </summary>
		public static void ShowFirstInstance()
		{
			// HWND_BROADCAST reaches every top-level window.
			Program.PostMessage((IntPtr)0xffff, Program.WM_SHOWFIRSTINSTANCE, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// Releases the lock if this process holds it; a second call does nothing.
		/// </summary>
		public static void Stop()
		{
			try
			{
				if (File.Exists(LockFile) && File.ReadAllText(LockFile) == Process.GetCurrentProcess().Id.ToString())
					File.Delete(LockFile);
			}
			catch (IOException)
			{
			}
		}
	}
}
