// Stand-in for FolderBrowserDialogEx's GetFolderPath(CsIdl), an outside helper that resolves a
// shell special folder (CSIDL). The CSIDL numbers are those of Environment.SpecialFolder, so the
// path comes from Environment.GetFolderPath.
using System;

namespace WizardSync_v2.Utilities
{
	public class FolderBrowserDialogEx
	{
		public enum CsIdl
		{
			MyVideo = 0x000e
		}

		public static string GetFolderPath(CsIdl csidl)
		{
			return Environment.GetFolderPath((Environment.SpecialFolder)csidl);
		}
	}
}
