/*
 * Integration tests that run sync plans between local folders and an FTP server or a cloud bucket.
 * Each test instance has its own local work folder and a random FTP root folder; Folder and
 * FtpFolder seed files with given content and a last write time some minutes before Now, and
 * Served maps a path under the root to where the FTP server stores it on disk, so results are
 * checked on the file system. The cloud tests save the account to the cloud settings file, create
 * the bucket, then run plans in turn, with message boxes closed by Boxes. The static constructor
 * runs SyncPlanTests' own, so both classes use its data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using CloudCopyModel;
using SyncHelper;
using SyncHelper.Utilities;
using utils;
using Xunit;

namespace SyncHelper.Tests
{
    // Plans with an FTP or cloud location, run against the servers .ci/servers.sh starts. Each
    // test works in its own folder or bucket; FTP_ROOT is the FTP login folder on this machine.
    public class RemotePlanTests : IDisposable
    {
        /// <summary>
        /// Today at the current hour and minute, with no seconds, so seeded times are whole minutes
        /// and can be compared exactly with dates read back.
        /// </summary>
        static readonly DateTime Now = DateTime.Today.AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute);

        static RemotePlanTests()
        {
            // The data folder is moved as in SyncPlanTests.
            RuntimeHelpers.RunClassConstructor(typeof(SyncPlanTests).TypeHandle);
        }

        static string Env(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            // A missing server variable fails the test with this message instead of an unrelated
            // error.
            Assert.False(string.IsNullOrEmpty(value), name + " is not set: source .ci/servers.sh and start_servers");
            return value;
        }

        readonly string work = Path.Combine(Path.GetTempPath(), "remote-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A random folder with a leading slash; the gateway and FtpLocation get it as is, and
        /// Served strips the slash to find it under FTP_ROOT.
        /// </summary>
        readonly string root = "/t" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// Built for each test instance from the four FTP variables, so a missing variable fails
        /// when the instance is made.
        /// </summary>
        readonly FTPGateway ftp = new FTPGateway(new FTPSite { Host = Env("FTP_HOST"), Port = Env("FTP_PORT"), Username = Env("FTP_USER"), Password = Env("FTP_PASSWORD") });

        public void Dispose()
        {
            try { Directory.Delete(work, true); } catch { }
            // Removes the FTP root through the server's disk; errors are ignored, since a test may
            // never have created it.
            try { Directory.Delete(Served(""), true); } catch { }
        }

        // "rel=content@minutesAgo" files in a local folder.
        string Folder(string name, params string[] files)
        {
            string dir = Path.Combine(work, name);
            Directory.CreateDirectory(dir);
            foreach (string f in files)
            {
                // "upd.txt=A upd@5" splits at '=' and '@' into path "upd.txt", content "A upd" and
                // age 5 minutes; a negative age such as "@-10" puts the time in the future.
                string[] p = f.Split('=', '@');
                string path = Path.Combine(dir, p[0]);
                // Makes the sub-folders a relative path names, such as those of "sub/deep.txt".
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, p[1]);
                File.SetLastWriteTime(path, Now.AddMinutes(-int.Parse(p[2])));
            }
            return dir;
        }

        // The same files under the FTP location root, uploaded as the FTP user.
        void FtpFolder(params string[] files)
        {
            string local = Folder("ftp-seed", files);
            foreach (string f in files)
            {
                string rel = f.Split('=')[0];
                // Creates each file's remote folder first; for a top-level file GetDirectoryName
                // gives "", so the root itself.
                ftp.CreateDirectory(root + "/" + Path.GetDirectoryName(rel));
                ftp.UploadFile(Path.Combine(local, rel), root + "/" + rel);
                // The served file would otherwise carry its upload time, so its seeded time is set
                // again through the server's disk.
                File.SetLastWriteTime(Served(rel), File.GetLastWriteTime(Path.Combine(local, rel)));
            }
        }

        // A file under the FTP location root, as the server keeps it.
        string Served(string rel)
        {
            return Path.Combine(Env("FTP_ROOT"), root.TrimStart('/'), rel);
        }

        static string Read(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        SyncLocation FtpLocation(string direction)
        {
            // The root is the location path, and FTPAccount makes the plan reach it over FTP.
            return new SyncLocation(root, direction) { FTPAccount = ftp };
        }

        static SyncPlan Plan(params SyncLocation[] locations)
        {
            return new SyncPlan { Name = "Remote plan", Locations = locations.ToList() };
        }

        [Fact]
        public void FtpGateway_ListsCreatesDatesTransfersAndDeletes()
        {
            string local = Folder("L", "a.txt=hello@90");
            // The root is random, so it does not exist yet.
            Assert.False(ftp.DirectoryExists(root));
            ftp.CreateDirectory(root + "/sub/deep");
            // A doubled slash in the path still finds the folder.
            Assert.True(ftp.DirectoryExists(root + "//sub/deep"));
            Assert.True(Directory.Exists(Served("sub/deep")));

            // A target without the leading slash and with "//" still lands under the root.
            ftp.UploadFile(Path.Combine(local, "a.txt"), root.TrimStart('/') + "//a.txt");
            // Sets the served file's time directly, so the date read below has a known value.
            File.SetLastWriteTime(Served("a.txt"), Now.AddMinutes(-90));
            var items = ftp.ListDirectoryContents(root).OrderBy(i => i.Name).ToList();
            Assert.Equal(new[] { "a.txt", "sub" }, items.Select(i => i.Name));
            Assert.Equal(new[] { false, true }, items.Select(i => i.IsDirectroy));
            // Size 5 is the length of "hello".
            Assert.Equal(5, items[0].Size);
            Assert.Equal(Now.AddMinutes(-90), ftp.GetFileDate(root + "/a.txt"));

            ftp.DownloadFile(root + "/a.txt", Path.Combine(local, "back.txt"));
            Assert.Equal("hello", Read(Path.Combine(local, "back.txt")));
            ftp.DeleteFile(root + "/a.txt");
            Assert.False(File.Exists(Served("a.txt")));
            // Downloading a deleted file throws WebException.
            Assert.Throws<WebException>(() => ftp.DownloadFile(root + "/a.txt", Path.Combine(local, "gone.txt")));
        }

        [Fact]
        public void LocalToFtp_CopiesNewAndUpdatedFiles_IntoFoldersUnderTheRoot()
        {
            // The sub-folder's name is new to the server, which other tests share.
            string sub = "s" + Guid.NewGuid().ToString("N");
            // new.txt is only local, upd.txt is newer locally (5 against 60 minutes ago) and
            // same.txt older (60 against 30), so three files copy, new, upd and deep, and same.txt
            // keeps the server's text.
            string a = Folder("A", "new.txt=new@5", "upd.txt=A upd@5", "same.txt=A same@60", sub + "/deep.txt=deep@5");
            FtpFolder("upd.txt=F upd@60", "same.txt=F same@30");
            SyncPlan plan = Plan(new SyncLocation(a, "From"), FtpLocation("To"));

            plan.ProcessAll();

            Assert.Equal("Successfully copied 3 files.", plan.LastStatus);
            Assert.Equal(new[] { "new", "A upd", "F same", "deep" }, new[] { "new.txt", "upd.txt", "same.txt", sub + "/deep.txt" }.Select(f => Read(Served(f))));
            // The sub-folder is made under the root, not at the top of the FTP login folder.
            Assert.False(Directory.Exists(Path.Combine(Env("FTP_ROOT"), sub)));
            // A fresh snapshot and analysis find nothing left to copy to the server.
            Assert.True(plan.GetFileSnapshot() && plan.Analyze());
            Assert.Equal(0, plan.Locations[1].NewFiles + plan.Locations[1].UpdateFiles);

            // Both ways: the server's newer same.txt comes down, then the plan has settled.
            SyncPlan sync = Plan(new SyncLocation(a, "Sync"), FtpLocation("Sync"));
            sync.ProcessAll();
            Assert.Equal("Successfully copied 1 files.", sync.LastStatus);
            sync.ProcessAll();
            // A second run finds nothing to copy.
            Assert.Equal("Finished successfully.", sync.LastStatus);
        }

        [Fact]
        public void FtpToLocal_CopiesNewAndUpdatedFiles_AndCreatesSubFolders()
        {
            // The sub-folder's name begins with the root's.
            string sub = root.Substring(1) + "sub";
            FtpFolder("new.txt=new@5", "upd.txt=F upd@5", "same.txt=F same@60", sub + "/deep.txt=deep@5");
            string b = Folder("B", "upd.txt=B upd@60", "same.txt=B same@60");
            SyncPlan plan = Plan(FtpLocation("From"), new SyncLocation(b, "To"));

            plan.ProcessAll();

            Assert.Equal("Successfully copied 3 files.", plan.LastStatus);
            // same.txt is 60 minutes old on both sides, so the local copy stays; new, upd (5
            // against 60 minutes) and deep come down.
            Assert.Equal(new[] { "new", "F upd", "B same", "deep" }, new[] { "new.txt", "upd.txt", "same.txt", sub + "/deep.txt" }.Select(f => Read(Path.Combine(b, f))));
            Assert.True(plan.GetFileSnapshot() && plan.Analyze());
            Assert.Equal(0, plan.Locations[1].NewFiles + plan.Locations[1].UpdateFiles);
        }

        [Fact]
        public void FtpFailure_StopsTheRunWithTheFtpError()
        {
            FtpFolder("gone.txt=g@5");
            string b = Folder("B");
            SyncPlan plan = Plan(FtpLocation("From"), new SyncLocation(b, "To"));
            // The plan is analysed while gone.txt still exists; the file is then deleted on the
            // server, so its transfer fails.
            Assert.True(plan.GetFileSnapshot() && plan.Analyze());
            File.Delete(Served("gone.txt"));
            plan.IsRunFunctionGetFileSnapshot = plan.IsRunFunctionAnzyle = true;

            plan.ProcessAll();

            // The run stops with the FTP error in LastStatus, and nothing is written locally.
            Assert.StartsWith("Sync process was stopped for the following reason: Error while transferring over FTP: ", plan.LastStatus);
            Assert.False(File.Exists(Path.Combine(b, "gone.txt")));
        }

        // Runs a job that may show message boxes, closing each; returns their captions.
        static List<string> Boxes(Action job)
        {
            List<string> captions = new List<string>();
            Thread t = new Thread(() => job());
            t.Start();
            // Waits 200 ms per pass until the job ends, closing each open form on its own thread
            // through BeginInvoke.
            while (!t.Join(200))
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    captions.Add(f.Text);
                    f.BeginInvoke(new Action(f.Close));
                }
            }
            // Every caption, repeats included, so callers can check that no box was captioned
            // "Error".
            return captions;
        }

        // Local -> cloud, then cloud -> local, through the account kept in the cloud settings.
        void CloudPlans(IAccount account)
        {
            Settings settings = new Settings();
            settings.Accounts.Add(account);
            // Plans find the cloud account by its display name in the saved settings, so the
            // settings are written before any plan runs.
            SettingsBase.SerializeToXML(settings);
            string bucket = "b" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Func<string, SyncLocation> cloud = direction => new SyncLocation(bucket, direction) { CloudAccount = account.DisplayName };
            // A top-level file info whose newName is the bucket, so threadedCreateDirectory
            // creates the bucket.
            CloudFileInfo top = CloudFileInfo.FromPath(account, "", 0, "", true);
            top.newName = bucket;
            List<string> boxes = Boxes(() => CloudWrap.CreateCloudWrap(account, null).threadedCreateDirectory(top));

            // The cloud holds a copy older than the local one (whose time is ahead of any upload
            // time of this run) and one newer.
            SyncPlan seed = Plan(new SyncLocation(Folder("S", "upd.txt=old@0", "same.txt=cloud same@0"), "From"), cloud("To"));
            boxes.AddRange(Boxes(seed.ProcessAll));
            // The sub-folder's name begins with the bucket's.
            string a = Folder("A", "new.txt=new@5", "upd.txt=A upd@-10", "same.txt=A same@60", bucket + "sub/deep.txt=deep@5");
            SyncPlan up = Plan(new SyncLocation(a, "From"), cloud("To"));
            boxes.AddRange(Boxes(up.ProcessAll));
            // new.txt, upd.txt (ten minutes in the future, so newer than the seeded copy) and
            // deep.txt go up; same.txt, 60 minutes old, is older than the cloud's copy and stays.
            Assert.Equal("Successfully copied 3 files.", up.LastStatus);

            string c = Folder("C", "upd.txt=C old@60");
            SyncPlan down = Plan(cloud("From"), new SyncLocation(c, "To"));
            boxes.AddRange(Boxes(down.ProcessAll));
            // All four cloud files come down: three are new to C, and upd.txt replaces C's
            // 60-minute-old copy.
            Assert.Equal("Successfully copied 4 files.", down.LastStatus);
            Assert.Equal(new[] { "new", "A upd", "cloud same", "deep" }, new[] { "new.txt", "upd.txt", "same.txt", bucket + "sub/deep.txt" }.Select(f => Read(Path.Combine(c, f))));

            // Both ways: the cloud's newer same.txt comes down, then the plan has settled.
            SyncPlan sync = Plan(new SyncLocation(a, "Sync"), cloud("Sync"));
            boxes.AddRange(Boxes(sync.ProcessAll));
            Assert.Equal("Successfully copied 1 files.", sync.LastStatus);
            // A second run finds nothing to copy.
            boxes.AddRange(Boxes(sync.ProcessAll));
            Assert.Equal("Finished successfully.", sync.LastStatus);
            // No job showed a box captioned "Error".
            Assert.DoesNotContain("Error", boxes);
        }

        [Fact]
        public void LocalAndS3_CopyNewAndUpdatedFiles_WithSubFolders()
        {
            // Fails early when the S3 endpoint variable is not set; its value is not used here.
            Env("AWS_ENDPOINT_URL_S3");
            CloudPlans(new AmazonS3Account { DisplayName = "Test S3", AccessKey = "test", SecretKey = "test" });
        }

        [Fact]
        public void LocalAndAzure_CopyNewAndUpdatedFiles_WithSubFolders()
        {
            // The README's account: Azurite as Azure addresses it, the account in the host name.
            CloudPlans(new AzureAccount { DisplayName = "Test Azure", StorageAccountName = "devstoreaccount1", StorageAccountKey = "Eby8vdM02xNOcqFlqUwJPLlmEtlCDXJ1OUzFT50uSRZ6IFsuFq2UVErCz4I6tq/K1SZFPTOtr/KBHBeksoGMGw==;BlobEndpoint=http://devstoreaccount1.blob.localhost:10080" });
        }
    }
}
