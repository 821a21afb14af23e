/*
 * Runs whole sync plans against real temporary folders and checks what lands where, the status
 * text and the counters each run leaves. The tests cover directions, password refusal, failed
 * copies, low space, a stop request, project save and load, folder-list statuses and next-run
 * times. Each test builds its folders with Folder, whose specs Put turns into files with set
 * contents and write times. It then builds a plan with Plan, runs ProcessAll or the scan and
 * analysis steps, and reads results back with Read. All folders live under one per-process root,
 * and the program's data folder is redirected beneath it before any test touches Globals.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using SyncHelper;
using SyncHelper.Objects;
using SyncHelper.Utilities;
using Xunit;

namespace SyncHelper.Tests
{
    // Plans of temporary folders, run as the program runs them. The program's data folder is
    // moved to a temporary one before Globals is first used.
    public class SyncPlanTests : IDisposable
    {
        /// <summary>
        /// One root per test process, shared by every instance; the static constructor and each
        /// test's work folder both sit beneath it.
        /// </summary>
        static readonly string Temp = Path.Combine(Path.GetTempPath(), "synchelper-tests-" + Guid.NewGuid().ToString("N"));
        static readonly DateTime Now = DateTime.Today.AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute);

        /// <summary>
        /// Runs once, before the first instance, so the variable is set before any test reaches
        /// Globals.
        /// </summary>
        static SyncPlanTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Temp, "data"));
        }

        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own empty folder and never
        /// sees another test's files.
        /// </summary>
        readonly string work = Path.Combine(Temp, Guid.NewGuid().ToString("N"));

        public SyncPlanTests()
        {
            // Fails the test rather than letting it write into a data folder outside the temporary
            // root, for example if Globals was set up before the variable was changed.
            Assert.StartsWith(Temp, Globals.ProjectDirectory);
            Directory.CreateDirectory(work);
        }

        public void Dispose()
        {
            // Failures while deleting are ignored, so cleanup never fails a test.
            try { Directory.Delete(work, true); } catch { }
        }

        string Folder(string name, params string[] files)
        {
            string dir = Path.Combine(work, name);
            Directory.CreateDirectory(dir);
            // "rel=content@minutesAgo"
            foreach (string f in files)
            {
                // Splitting on both separators turns "sub/deep.txt=deep@5" into path, content and
                // age. The content must therefore contain neither '=' nor '@'.
                string[] p = f.Split('=', '@');
                Put(dir, p[0], p[1], int.Parse(p[2]));
            }
            return dir;
        }

        static void Put(string dir, string rel, string content, int minutesAgo)
        {
            string path = Path.Combine(dir, rel);
            // Creates parent folders, so nested relative paths such as "sub/deep.txt" work.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            // Set after writing, because the write itself stamps the file with the current time.
            File.SetLastWriteTime(path, Now.AddMinutes(-minutesAgo));
        }

        static string Read(string dir, string rel)
        {
            string path = Path.Combine(dir, rel);
            // Null for a missing file lets tests assert that something was not copied.
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        static SyncPlan Plan(params SyncLocation[] locations)
        {
            // The name is what the log check in the first test looks for.
            return new SyncPlan { Name = "Test plan", Locations = locations.ToList() };
        }

        [Fact]
        public void Run_CopiesNewAndUpdatedFiles_LeavesUpToDateOnes()
        {
            // Against B, new.txt and sub/deep.txt are missing and upd.txt is newer (5 vs 60
            // minutes), so these three are copied. same.txt has equal times, so it stays even
            // though its content differs.
            string a = Folder("A", "new.txt=new@5", "upd.txt=A upd@5", "same.txt=A same@60", "sub/deep.txt=deep@5");
            string b = Folder("B", "upd.txt=B upd@60", "same.txt=B same@60", "bonly.txt=b@5");
            SyncPlan plan = Plan(new SyncLocation(a, "From"), new SyncLocation(b, "To"));

            plan.ProcessAll();

            // Three files of 3 + 5 + 4 bytes ("new", "A upd", "deep") give the 12 bytes checked
            // below.
            Assert.Equal("Successfully copied 3 files.", plan.LastStatus);
            Assert.Equal("new", Read(b, "new.txt"));
            Assert.Equal("A upd", Read(b, "upd.txt"));
            Assert.Equal("deep", Read(b, "sub/deep.txt"));
            Assert.Equal("B same", Read(b, "same.txt"));
            // B is only a target, so its own file is never copied back to A.
            Assert.Null(Read(a, "bonly.txt"));
            // The copy keeps the source's write time, which is why the next analysis finds it up
            // to date.
            Assert.Equal(File.GetLastWriteTime(Path.Combine(a, "upd.txt")), File.GetLastWriteTime(Path.Combine(b, "upd.txt")));
            Assert.False(plan.InProgress);
            Assert.False(plan.bln_Error);
            Assert.Equal(3, plan.Processor.TotalFilesCopied);
            Assert.Equal(12, plan.Processor.TotalFileSizeToCopy);
            Assert.Equal(12, plan.Processor.SizeCopied);
            Assert.NotEqual("Never", plan.GetLastRunText());
            Assert.Contains(SyncLogging.PendingLogs.ToList(), l => l.LogText.Contains("Starting copy process of plan 'Test plan'"));

            // Copied files are up to date at the next analysis.
            Assert.True(plan.GetFileSnapshot() && plan.Analyze());
            // Locations[1] is B. Zero means the run left nothing new or newer to copy.
            Assert.Equal(0, plan.Locations[1].NewFiles + plan.Locations[1].UpdateFiles);

            // The free edition copies the first 500 files of a run.
            for (int i = 0; i < 522; i++)
                Put(a, "free/" + i + ".txt", "f", 5);
            // 522 new files exceed the 500-file limit, so the run stops short with the limitation
            // message.
            plan.FreeVersion = true;
            plan.ProcessAll();
            Assert.Equal("Successfully copied 500 files but did not copy all due to free version limitation.", plan.LastStatus);
        }

        [Fact]
        public void Directions_DecideWhatGoesWhere()
        {
            // The direction, not the order, makes the source.
            string a = Folder("A", "x.txt=A x@60");
            // A holds the older x.txt, so B's newer copy replaces it, and y.txt is added.
            string b = Folder("B", "x.txt=B x@5", "y.txt=B y@5");
            Plan(new SyncLocation(a, "To"), new SyncLocation(b, "From")).ProcessAll();
            Assert.Equal("B x", Read(a, "x.txt"));
            Assert.Equal("B y", Read(a, "y.txt"));

            // Sync both ways: each side gets what it lacks, and the newer copy wins.
            string c = Folder("C", "x.txt=C x@5", "y.txt=C y@60", "conly.txt=c@5");
            string d = Folder("D", "x.txt=D x@60", "y.txt=D y@5", "donly.txt=d@5");
            // Both sides are sources and targets: x goes C to D (C's is newer), y goes D to C, and
            // each side's only file goes across, four copies in all.
            SyncPlan sync = Plan(new SyncLocation(c, "Sync"), new SyncLocation(d, "Sync"));
            sync.ProcessAll();
            Assert.Equal("Successfully copied 4 files.", sync.LastStatus);
            Assert.Equal(new[] { "C x", "D y", "c", "d" }, new[] { Read(d, "x.txt"), Read(c, "y.txt"), Read(d, "conly.txt"), Read(c, "donly.txt") });
            // The newer sides keep their own content.
            Assert.Equal(new[] { "C x", "D y" }, new[] { Read(c, "x.txt"), Read(d, "y.txt") });
        }

        [Fact]
        public void WrongPlanPassword_IsRefused()
        {
            string a = Folder("A", "f.txt=f@5");
            string b = Folder("B");
            SyncPlan plan = Plan(new SyncLocation(a, "From"), new SyncLocation(b, "To"));
            plan.PlanPassword = "secret";
            // Differs only in case, so the check is case-sensitive and refuses it.
            plan.PlanAuthorisationPassword = "Secret";

            plan.ProcessAll();

            Assert.Equal("Wrong Password!", plan.LastStatus);
            Assert.True(plan.bln_Error);
            Assert.False(plan.InProgress);
            Assert.Null(Read(b, "f.txt"));

            // The matching password lets the same plan copy.
            plan.PlanAuthorisationPassword = "secret";
            plan.ProcessAll();
            Assert.Equal("f", Read(b, "f.txt"));
        }

        [Fact]
        public void FailedCopies_KeepTheOldFile_AndStopTheRun()
        {
            // The source goes after the scan: its copy fails, and the old copy stays.
            string a = Folder("A", "upd.txt=new@5");
            string b = Folder("B", "upd.txt=old@60");
            SyncPlan plan = Plan(new SyncLocation(a, "From"), new SyncLocation(b, "To"));
            Assert.True(plan.GetFileSnapshot() && plan.Analyze());
            File.Delete(Path.Combine(a, "upd.txt"));
            // Marking both steps as run makes ProcessAll use the analysis above, taken while the
            // source still existed.
            plan.IsRunFunctionGetFileSnapshot = plan.IsRunFunctionAnzyle = true;
            plan.ProcessAll();
            Assert.Equal("old", Read(b, "upd.txt"));
            Assert.StartsWith("Sync process was stopped for the following reason: Error while processing shadow copy: ", plan.LastStatus);

            // The target goes after the scan, as a USB drive pulled out: nothing is copied, and the run says why.
            Put(a, "upd.txt", "new", 5);
            Assert.True(plan.GetFileSnapshot() && plan.Analyze());
            Directory.Delete(b, true);
            plan.IsRunFunctionGetFileSnapshot = plan.IsRunFunctionAnzyle = true;
            plan.ProcessAll();
            // The status names the missing target folder.
            Assert.Equal("Sync process was stopped for the following reason: Could not find directory: " + b, plan.LastStatus);
        }

        [Fact]
        public void TooLittleSpace_StopsTheRun()
        {
            string a = Folder("A", "small.txt=s@5");
            string b = Folder("B");
            // A sparse file of 4 TiB: larger than the free space, though it takes none.
            using (FileStream fs = new FileStream(Path.Combine(a, "huge.bin"), FileMode.Create))
                fs.SetLength(4L << 40);
            SyncPlan plan = Plan(new SyncLocation(a, "From"), new SyncLocation(b, "To"));

            Assert.True(plan.GetFileSnapshot() && plan.Analyze());
            // The 4 TiB (4L << 40 bytes) to copy exceed the free space, so the check fails and
            // flags the plan out of space.
            Assert.False(plan.CheckSizeAvailable());
            Assert.True(plan.IsOutOfSpace);

            plan.ProcessAll();
            Assert.Equal("Couldn't run the plan because of low space", plan.LastStatus);
            Assert.True(plan.bln_Error);
            // Not even small.txt is copied: the space check stops the run before any copy.
            Assert.Empty(Directory.GetFiles(b));
        }

        [Fact]
        public void StopRequest_StopsTheRun()
        {
            // One file is a pipe: its copy waits until the pipe is written.
            string a = Folder("A", "other.txt=o@5");
            string pipe = Path.Combine(a, "pipe");
            // Reading a named pipe blocks until a writer opens it, which holds the run inside that
            // file's copy.
            Process.Start("mkfifo", pipe).WaitForExit();
            string b = Folder("B"), c = Folder("C");
            SyncPlan plan = Plan(new SyncLocation(a, "From"), new SyncLocation(b, "To"), new SyncLocation(c, "To"));
            Thread run = new Thread(plan.ProcessAll);
            run.Start();

            // Once the pipe's copy has begun, the stop is requested, then the pipe is written.
            for (int i = 0; i < 600 && !(plan.LastStatus ?? "").Contains(pipe); i++)
                Thread.Sleep(100);
            plan.StopSync = true;
            // Writing to the pipe lets the blocked copy finish, so the run can reach the stop
            // request.
            Process.Start("sh", "-c 'echo x > \"" + pipe + "\"'").WaitForExit();
            Assert.True(run.Join(60000));

            Assert.Equal("Plan stopped before the sync was completed", plan.LastStatus);
            // The copy that was under way completes into B, but C receives nothing after the stop.
            Assert.True(File.Exists(Path.Combine(b, "pipe")));
            Assert.Empty(Directory.GetFiles(c));
            // The stop flag is cleared once the run ends, so the next run is not stopped.
            Assert.False(plan.StopSync);
        }

        [Fact]
        public void Project_IsSavedAndLoadedWithSnapshotsAndHistory()
        {
            string a = Folder("A", "one.txt=1@5", "two.txt=22@5");
            string b = Folder("B");
            SyncPlan plan = Plan(new SyncLocation(a, "From"), new SyncLocation(b, "To"));
            plan.PlanPassword = "pw";
            Globals.obj_Project = new SyncProject();
            Globals.obj_Project.Plans.Add(plan);
            // A full scan records when it ran in LastScan.
            plan.FullScan();
            Assert.NotEqual("", plan.LastScan);

            FileSystem.SaveSnapshot(plan);
            // Snapshots are kept in a folder named after the plan's ID inside the project
            // directory.
            string planDir = Path.Combine(Globals.ProjectDirectory, plan.ID);
            WaitForSnapshot(planDir);
            // The second save writes the plan as the first left it: without its snapshot.
            FileSystem.SaveProject();
            FileSystem.SaveProject();

            // A null project makes the serializer read the project from the given file.
            ProjectSerializer loader = new ProjectSerializer(Globals.ProjectLocation, null);
            loader.Deserialize();

            SyncPlan loaded = loader.Project.Plans.Single();
            Assert.Equal(plan.ID, loaded.ID);
            Assert.Equal("pw", loaded.PlanPassword);
            Assert.Equal(2, loaded.Locations[0].Files.Count);
            // Both files are new for B, and their sizes add up to 1 + 2 = 3 bytes ("1" and "22").
            Assert.Equal(2, loaded.Locations[1].NewFiles);
            Assert.Equal(3, loaded.Locations[1].NewFileSize);
            Assert.False(loaded.InProgress);
            string[] history = File.ReadAllLines(Path.Combine(planDir, "pdf.dat"));
            // Exactly one history line, ending in the size and the file count of the analysis: 3
            // bytes, 2 files.
            Assert.EndsWith(";3;2", history.Single());

            // A project written to another file leaves the program's own, and is read from there.
            string copy = Path.Combine(work, "copy.wsp");
            new ProjectSerializer(copy, loader.Project).Serialize();
            Assert.True(File.Exists(Globals.ProjectLocation));
            // With the program's own file gone, the load below can only come from the copy.
            File.Delete(Globals.ProjectLocation);
            ProjectSerializer other = new ProjectSerializer(copy, null);
            other.Deserialize();
            Assert.Equal(plan.ID, other.Project.Plans.Single().ID);
            // A file that can't be written is an error, not a save.
            Assert.ThrowsAny<Exception>(() => new ProjectSerializer(work, loader.Project).Serialize());
        }

        static void WaitForSnapshot(string dir)
        {
            // Polls up to 200 × 50 ms, 10 seconds. An IOException from a file still held open is
            // caught and retried, and an empty file is waited on too.
            for (int i = 0; i < 200; i++)
            {
                // Takes the first snapshot file the folder holds, if any.
                string file = Directory.GetFiles(dir, "*.sync_snapshot").FirstOrDefault();
                try
                {
                    if (file != null)
                        using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None))
                            if (fs.Length > 0)
                                return;
                }
                catch (IOException) { }
                Thread.Sleep(50);
            }
            throw new TimeoutException("no snapshot in " + dir);
        }

        [Fact]
        public void FolderList_ReportsEachLocationsStatuses()
        {
            string a = Folder("A", "new.txt=n@5", "upd.txt=u@5", "same.txt=s@60", "skip.txt=x@5", "sub/in.txt=i@5");
            string b = Folder("B", "upd.txt=old@60", "same.txt=s@60", "sub/old.txt=o@60");
            SyncPlan plan = Plan(new SyncLocation(a, "From"), new SyncLocation(b, "To"));
            // Exclusions are full paths, not paths relative to the location.
            plan.ExcludedFiles.Add(Path.Combine(a, "skip.txt"));
            plan.FullScan();
            // A scanned folder that has gone since still lets every file be listed.
            Directory.Delete(Path.Combine(a, "sub"), true);

            // The key "" is the plan's top folder. Its StatusList has one entry per location, in
            // plan order: index 0 is A and index 1 is B.
            FolderItem root = FolderHelper.ConvertToFolderList(plan)[""];

            // Joins each file's per-location statuses with "|" for one comparison per file.
            Dictionary<string, string> statuses = root.Files.ToDictionary(f => Path.GetFileName(f.RelativePath), f => string.Join("|", f.StatusList.Select(s => s.Status)));
            Assert.Equal("Up to Date|New File (from " + a + ")", statuses["new.txt"]);
            Assert.Equal("Up to Date|Update File (from " + a + ")", statuses["upd.txt"]);
            Assert.Equal("Up to Date|Up to Date", statuses["same.txt"]);
            Assert.Equal("Excluded|Excluded", statuses["skip.txt"]);
            // Any new or updated file below the top folder marks it for B as needing both kinds of
            // copy.
            Assert.Equal("Updates and New Files", root.StatusList[1].Status);
            Assert.Equal("Up to Date", root.StatusList[0].Status);
        }

        [Fact]
        public void GetNextRun_FollowsTheScheduleType()
        {
            SyncPlan plan = new SyncPlan();
            DateTime now = DateTime.Now;
            // Truncated to whole seconds, 90 minutes back, so the expected times match the
            // schedule's own arithmetic.
            DateTime start = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second).AddMinutes(-90);

            plan.Schedule = new SyncSchedule { Type = (int)ScheduleType.Manual };
            Assert.Equal("Manual", plan.GetNextRun());

            plan.Schedule = new SyncSchedule { Type = (int)ScheduleType.OneTime, StartTime = start.AddDays(1) };
            Assert.Equal(start.AddDays(1).ToString(), plan.GetNextRun());
            plan.Schedule.StartTime = start;
            // A one-time start already past has no next run.
            Assert.Equal("None", plan.GetNextRun());

            plan.Schedule = new SyncSchedule { Type = (int)ScheduleType.Recurring, StartTime = start, Interval = 1, IntervalSpan = (int)ScheduleInterval.Hours };
            // Hourly from 90 minutes ago, the run at +1 hour is already past, so the next is +2
            // hours, 30 minutes ahead.
            Assert.Equal(start.AddHours(2).ToString(), plan.GetNextRun());
            plan.Schedule.IntervalSpan = (int)ScheduleInterval.Weeks;
            // Weekly, the first run after a start 90 minutes ago is a week later.
            Assert.Equal(start.AddDays(7).ToString(), plan.GetNextRun());
        }
    }
}
