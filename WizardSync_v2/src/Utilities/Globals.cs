using System;
using System.Collections.Generic;

namespace WizardSync_v2.Utilities
{
	/// <summary>
	/// The program's globals. The helpers forward to SyncHelper.Utilities.Globals, which holds them
	/// for the engine.
	/// </summary>
	public static class Globals
	{
		public static Forms.MainForm frm_Main = null;

		// IDs of the plans being copied now.
		public static List<string> RunningCopyList = new List<string>();

		public static string MainPage = "http://www.syncproduct.example";
		public static string EditionsPage = "http://www.syncproduct.example/editions";

		public static void ThrowError(Exception err, string Module, bool ShowMessageBox)
		{
			SyncHelper.Utilities.Globals.ThrowError(err, Module, ShowMessageBox);
		}

		public static string GETtxtSize(double len)
		{
			return SyncHelper.Utilities.Globals.GETtxtSize(len);
		}

		public static string GetDiskSizeText(string Size)
		{
			return SyncHelper.Utilities.Globals.GetDiskSizeText(Size);
		}
	}
}
