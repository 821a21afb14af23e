using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SyncHelper.Utilities;
using CloudCopyModel;
using utils;

namespace SyncHelper
{
    /// <summary>
    /// A sync plan: the locations kept in step, their copy plans, the schedule and the state of
    /// the last scan and run. Held in SyncProject.Plans and saved whole as a snapshot, so the
    /// run-time state is left out of serialization.
    /// </summary>
    [Serializable()]
    public class SyncPlan
    {
        private string str_ID = Globals.GetNewGUID();
        private string str_Name = "";
        private List<SyncLocation> arr_Locations = new List<SyncLocation>();
        private List<string> arr_ExcludedFiles = new List<string>();
        private SyncSchedule obj_Schedule = new SyncSchedule();
        private string str_LastRun = "", str_LastScan = "", str_PlanPassword = "";
        private bool bln_IsNew, bln_IsOutOfSpace, bln_ShowUpgradeMessage;
        public string str_LastStatus = "";
        public bool bln_Error = false;
        public string strFromFolder = "";

        [NonSerialized] public bool bln_InProgress = false;
        [NonSerialized] private volatile bool bln_InPauseState, bln_StopSync;
        [NonSerialized] private bool bln_FreeVersion, bln_IsRunFunctionAnzyle, bln_IsRunFunctionGetFileSnapshot;
        [NonSerialized] private string str_PlanAuthorisationPassword, str_ProgressType;
        [NonSerialized] private SyncProcessor obj_Processor;

        #region Properties
        public string ID { get { return str_ID; } set { str_ID = value; } }
        public string Name { get { return str_Name; } set { str_Name = value; } }
        public List<SyncLocation> Locations { get { return arr_Locations; } set { arr_Locations = value; } }
        /// <summary>
        /// Full paths of folders and files left out of the sync, with everything below them.
        /// </summary>
        public List<string> ExcludedFiles { get { return arr_ExcludedFiles; } set { arr_ExcludedFiles = value; } }
        public SyncSchedule Schedule { get { return obj_Schedule; } set { obj_Schedule = value; } }
        public string LastRun { get { return str_LastRun; } set { str_LastRun = value; } }
        public string LastScan { get { return str_LastScan; } set { str_LastScan = value; } }
        public string LastStatus { get { return str_LastStatus; } set { str_LastStatus = value; } }
        public bool InProgress { get { return bln_InProgress; } set { bln_InProgress = value; } }
        public bool InPauseState { get { return bln_InPauseState; } set { bln_InPauseState = value; } }
        public bool StopSync { get { return bln_StopSync; } set { bln_StopSync = value; } }
        public string PlanPassword { get { return str_PlanPassword; } set { str_PlanPassword = value; } }
        /// <summary>
        /// The password typed for this run; ProcessAll hands it to SyncProcessor.Run.
        /// </summary>
        public string PlanAuthorisationPassword { get { return str_PlanAuthorisationPassword; } set { str_PlanAuthorisationPassword = value; } }
        public bool IsNew { get { return bln_IsNew; } set { bln_IsNew = value; } }
        public bool IsOutOfSpace { get { return bln_IsOutOfSpace; } set { bln_IsOutOfSpace = value; } }
        public bool ShowUpgradeMessage { get { return bln_ShowUpgradeMessage; } set { bln_ShowUpgradeMessage = value; } }
        public bool FreeVersion { get { return bln_FreeVersion; } set { bln_FreeVersion = value; } }
        /// <summary>
        /// Set when Analyze (and GetFileSnapshot) already ran for the coming ProcessAll, which then
        /// skips them once.
        /// </summary>
        public bool IsRunFunctionAnzyle { get { return bln_IsRunFunctionAnzyle; } set { bln_IsRunFunctionAnzyle = value; } }
        public bool IsRunFunctionGetFileSnapshot { get { return bln_IsRunFunctionGetFileSnapshot; } set { bln_IsRunFunctionGetFileSnapshot = value; } }
        /// <summary>
        /// "All" while files are copied, "Scan" while the locations are scanned.
        /// </summary>
        public string ProgressType { get { return str_ProgressType; } set { str_ProgressType = value; } }
        public SyncProcessor Processor { get { return obj_Processor; } set { obj_Processor = value; } }
        #endregion

        /// <summary>
        /// Takes a snapshot of every location. False, with the reason in LastStatus, when a
        /// location cannot be read.
        /// </summary>
        public bool GetFileSnapshot()
        {
            try
            {
                foreach (SyncLocation loc in arr_Locations)
                {
                    if (!string.IsNullOrEmpty(loc.CloudAccount))
                    {
                        using (CloudWrap cloud = CloudWrap.CreateCloudWrap(GetCloudAccount(loc.CloudAccount), null))
                        {
                            loc.GetSnapshot(cloud.GetFileListForPath(loc.RootFolder, true));
                        }
                        continue;
                    }
                    loc.GetSnapshot();
                    if (loc.FTPAccount == null && !Directory.Exists(loc.RootFolder))
                    {
                        str_LastStatus = "Error: Could not find " + loc.GetFolderType() + " location: " + loc.RootFolder;
                        return false;
                    }
                }
                str_LastScan = DateTime.Now.ToString();
                return true;
            }
            catch (Exception ex)
            {
                str_LastStatus = "Error: " + ex.Message;
                SyncLogging.Log("Snapshot of plan '" + str_Name + "' failed: " + ex.Message, "ERROR");
                return false;
            }
        }

        /// <summary>
        /// Builds each location's copy plan from the snapshots. A location with direction "To" or
        /// "Sync" receives, for every relative file, the newest copy among the other "From"/"Sync"
        /// locations: NewFile when it lacks the file, UpdateFile when the source copy is newer,
        /// else UpToDate; Excluded when the file is under ExcludedFiles. A file it only holds
        /// itself is listed as SourceFile, one it neither holds nor receives as NoCopy, so every
        /// location's plan lists every file of the plan.
        /// </summary>
        public bool Analyze()
        {
            try
            {
                Hashtable ht_AllKeys = new Hashtable();
                List<Hashtable> arr_Keys = new List<Hashtable>();
                foreach (SyncLocation loc in arr_Locations)
                {
                    loc.InitializeCopyPlan();
                    Hashtable ht_Keys = new Hashtable();
                    foreach (string str_Key in loc.Files.Keys)
                    {
                        ht_Keys[NormalKey(str_Key)] = str_Key;
                        ht_AllKeys[NormalKey(str_Key)] = str_Key;
                    }
                    arr_Keys.Add(ht_Keys);
                }

                for (int i = 0; i < arr_Locations.Count; i++)
                {
                    SyncLocation loc = arr_Locations[i];
                    foreach (string str_Norm in ht_AllKeys.Keys)
                    {
                        SyncFile obj_Own = GetFile(i, str_Norm, arr_Keys), obj_Source = null, obj_Any = obj_Own;
                        string str_SourceKey = null, str_AnyKey = (string)arr_Keys[i][str_Norm];
                        for (int j = 0; j < arr_Locations.Count; j++)
                        {
                            SyncFile f = GetFile(j, str_Norm, arr_Keys);
                            if (j == i || f == null)
                                continue;
                            if (obj_Any == null)
                            {
                                obj_Any = f;
                                str_AnyKey = (string)arr_Keys[j][str_Norm];
                            }
                            if (IsSource(arr_Locations[j]) && (obj_Source == null || f.LastUpdated > obj_Source.LastUpdated))
                            {
                                obj_Source = f;
                                str_SourceKey = (string)arr_Keys[j][str_Norm];
                            }
                        }

                        SyncCopyFile c = new SyncCopyFile();
                        if (IsDestination(loc) && obj_Source != null)
                        {
                            if (IsExcluded(obj_Source.FileName) || (obj_Own != null && IsExcluded(obj_Own.FileName)))
                                c.Status = SyncCopyFile.FileStatus.Excluded;
                            else if (obj_Own == null)
                                c.Status = SyncCopyFile.FileStatus.NewFile;
                            // To the microsecond: the precision a copy's last write time keeps on Mono.
                            else if (obj_Source.LastUpdated.Ticks / 10 > obj_Own.LastUpdated.Ticks / 10)
                                c.Status = SyncCopyFile.FileStatus.UpdateFile;
                            else
                                c.Status = SyncCopyFile.FileStatus.UpToDate;
                            SetFile(c, obj_Source, str_SourceKey, loc);
                        }
                        else if (obj_Own != null)
                        {
                            c.Status = IsExcluded(obj_Own.FileName) ? SyncCopyFile.FileStatus.Excluded : SyncCopyFile.FileStatus.SourceFile;
                            SetFile(c, obj_Own, str_AnyKey, loc);
                        }
                        else
                        {
                            c.Status = SyncCopyFile.FileStatus.NoCopy;
                            SetFile(c, obj_Any, str_AnyKey, loc);
                        }
                        // Nested roots can name one file under two keys; it is listed once.
                        if (!loc.GetCopyPlan().ContainsKey(c.SourceFile))
                            loc.AddToCopyPlan(c);
                    }
                }

                foreach (SyncLocation loc in arr_Locations)
                {
                    loc.RefreshNewFileCount();
                }
                return true;
            }
            catch (Exception ex)
            {
                str_LastStatus = "Error: " + ex.Message;
                SyncLogging.Log("Analysis of plan '" + str_Name + "' failed: " + ex.Message, "ERROR");
                return false;
            }
        }

        private static bool IsSource(SyncLocation loc)
        {
            return loc.Direction == "From" || loc.Direction == "Sync";
        }

        private static bool IsDestination(SyncLocation loc)
        {
            return loc.Direction == "To" || loc.Direction == "Sync";
        }

        /// <summary>
        /// Disk keys use "\", FTP and cloud keys "/"; both compare alike, without regard to case.
        /// </summary>
        private static string NormalKey(string str_Key)
        {
            return str_Key.Replace("/", "\\").TrimStart('\\').ToLowerInvariant();
        }

        private SyncFile GetFile(int i, string str_Norm, List<Hashtable> arr_Keys)
        {
            object str_Key = arr_Keys[i][str_Norm];
            return str_Key == null ? null : (SyncFile)arr_Locations[i].Files[str_Key];
        }

        private static void SetFile(SyncCopyFile c, SyncFile f, string str_Key, SyncLocation loc)
        {
            c.SourceFile = f.FileName;
            c.RelativeFile = str_Key;
            // The file's place in the location, built as SyncProcessor builds its target.
            c.FileName = loc.RootFolder + "\\" + str_Key.Trim(' ', '/', '\\');
            c.LastUpdate = f.LastUpdated;
            c.Size = f.Size;
            c.RealSize = f.RealSize;
        }

        private bool IsExcluded(string str_Path)
        {
            foreach (string str_Excluded in arr_ExcludedFiles)
            {
                string str_Folder = str_Excluded.TrimEnd('\\', '/');
                if (str_Path == str_Excluded || str_Path.StartsWith(str_Folder + "\\") || str_Path.StartsWith(str_Folder + "/"))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when every disk location can hold the files its copy plan brings; FTP and cloud
        /// locations are not checked. Sets IsOutOfSpace.
        /// </summary>
        public bool CheckSizeAvailable()
        {
            bln_IsOutOfSpace = false;
            foreach (SyncLocation loc in arr_Locations)
            {
                if (loc.FTPAccount != null || !string.IsNullOrEmpty(loc.CloudAccount))
                    continue;
                long int_Needed = loc.GetSizeOfFilesToCopy();
                if (int_Needed > 0)
                {
                    ulong int_Free = loc.GetAvailableFreeSpace();
                    if ((ulong)int_Needed > int_Free)
                    {
                        bln_IsOutOfSpace = true;
                        str_LastStatus = "Error: Not enough space on " + loc.RootFolder + ": " + Globals.GETtxtSize(int_Needed) + " to copy, " + Globals.GETtxtSize(int_Free) + " free";
                    }
                }
            }
            return !bln_IsOutOfSpace;
        }

        /// <summary>
        /// Runs the plan: scans and analyzes unless that was just done, then copies through a
        /// new SyncProcessor, which becomes Processor.
        /// </summary>
        public void ProcessAll()
        {
            bln_InProgress = true;
            try
            {
                str_ProgressType = "Scan";
                if ((bln_IsRunFunctionGetFileSnapshot || GetFileSnapshot()) && (bln_IsRunFunctionAnzyle || Analyze()))
                {
                    obj_Processor = new SyncProcessor(bln_FreeVersion) { Plan = this };
                    str_ProgressType = "All";
                    obj_Processor.Run(str_PlanAuthorisationPassword);
                }
                else
                {
                    bln_Error = true;
                }
            }
            catch (Exception ex)
            {
                bln_Error = true;
                str_LastStatus = "Error: " + ex.Message;
            }
            finally
            {
                bln_IsRunFunctionGetFileSnapshot = bln_IsRunFunctionAnzyle = false;
                bln_InProgress = false;
            }
            SyncLogging.Log("Plan '" + str_Name + "' finished: " + str_LastStatus, bln_Error ? "ERROR" : "INFO");
        }

        /// <summary>
        /// Preview: scans and analyzes the plan. The end shows as InProgress turning false.
        /// </summary>
        public void FullScan()
        {
            bln_InProgress = true;
            str_ProgressType = "Scan";
            try
            {
                if (GetFileSnapshot())
                    Analyze();
            }
            finally
            {
                bln_InProgress = false;
            }
        }

        public string GetLastRunText()
        {
            return string.IsNullOrWhiteSpace(str_LastRun) ? "Never" : str_LastRun;
        }

        /// <summary>
        /// The next run from the schedule: "Manual", the start time of a one-time plan while it
        /// lies ahead ("None" after it), or the next start plus a whole number of intervals.
        /// </summary>
        public string GetNextRun()
        {
            if (obj_Schedule == null || obj_Schedule.Type == (int)ScheduleType.Manual)
                return "Manual";
            // Whole seconds, as the text shows them: a caller that reads the time back from the
            // text then never runs the plan before it, nor twice for one time.
            DateTime dt_Next = obj_Schedule.StartTime.AddTicks(-(obj_Schedule.StartTime.Ticks % TimeSpan.TicksPerSecond));
            if (obj_Schedule.Type == (int)ScheduleType.OneTime)
                return dt_Next > DateTime.Now ? dt_Next.ToString() : "None";

            TimeSpan ts_Unit = TimeSpan.FromMinutes(1);
            if (obj_Schedule.IntervalSpan == (int)ScheduleInterval.Hours)
                ts_Unit = TimeSpan.FromHours(1);
            else if (obj_Schedule.IntervalSpan == (int)ScheduleInterval.Days)
                ts_Unit = TimeSpan.FromDays(1);
            else if (obj_Schedule.IntervalSpan == (int)ScheduleInterval.Weeks)
                ts_Unit = TimeSpan.FromDays(7);
            long int_Step = ts_Unit.Ticks * Math.Max(obj_Schedule.Interval, 1);
            if (dt_Next <= DateTime.Now)
                dt_Next = dt_Next.AddTicks(((DateTime.Now - dt_Next).Ticks / int_Step + 1) * int_Step);
            return dt_Next.ToString();
        }

        /// <summary>
        /// The cloud account of that display name, from the settings the accounts dialog saves;
        /// the development storage the settings may hold is found by its name too.
        /// </summary>
        public IAccount GetCloudAccount(string cloudAccountName)
        {
            Settings obj_Settings = SettingsBase.DeserializeFromXML<Settings>() ?? new Settings();
            IAccount obj_DevStorage = obj_Settings.Accounts.AzureDevelopmentStorage;
            return obj_Settings.Accounts.GetAccount(cloudAccountName) ?? (obj_DevStorage != null && obj_DevStorage.DisplayName == cloudAccountName ? obj_DevStorage : null);
        }

        /// <summary>
        /// A local file or folder when no account is named, else the cloud object at that path.
        /// </summary>
        public IFileInfo GetFileInfo(string path, string cloudAccountName)
        {
            if (string.IsNullOrEmpty(cloudAccountName))
                return new LocalFileInfo(path, Directory.Exists(path));
            return CloudFileInfo.FromPath(GetCloudAccount(cloudAccountName), path);
        }
    }
}
