using System.Reflection;

// The program's version, which the About box shows and the update check compares. 1.0.0.0 is the
// version whose data folder every version shares (SyncHelper.Utilities.Globals.LocalUserAppDataPath).
[assembly: AssemblyVersion("1.0.0.0")]
