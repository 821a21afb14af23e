using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace WizardSyncWrapper
{
	/// <summary>
	/// StartWizardSync.exe: starts WizardSync_v2.exe from its own folder with the arguments it was
	/// given (the program's error handlers restart it through this with "Relaunch").
	/// </summary>
	static class StartWizardSync
	{
		static void Main(string[] arguments)
		{
			Process.Start(Path.Combine(Application.StartupPath, "WizardSync_v2.exe"), string.Join(" ", arguments));
		}
	}
}
