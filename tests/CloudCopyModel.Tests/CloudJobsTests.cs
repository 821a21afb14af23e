/*
 * Back-end-neutral tests of CloudWrap's threaded jobs, run once per back end by the AzureJobs and
 * S3Jobs subclasses. Each test instance gets a fresh random bucket name and an empty local temp
 * folder, which Dispose deletes; the subclass supplies the account and the SDK-level Put, Keys and
 * Get that seed and inspect the server without going through the code under test. Cloud builds the
 * file info a job receives, with newName carrying the target name for create and rename jobs. Jobs
 * that may show a MessageBox run through CloseBoxes, which closes the boxes from the test thread
 * so the job can finish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Amazon.S3;
using Amazon.S3.Model;
using CloudCopyModel;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Xunit;

namespace CloudCopyModel.Tests
{
    /// <summary>
    /// Each CloudWrap job run through CloudWrap.CreateCloudWrap(account, null) against the local
    /// server of one back end (Azurite, moto); the server is then read with the SDK directly.
    /// </summary>
    public abstract class CloudJobs : IDisposable
    {
        /// <summary>
        /// The account the wrap is made for; each get returns a new instance.
        /// </summary>
        protected abstract IAccount Account { get; }
        protected abstract void Put(string bucket, string key, string text);
        /// <summary>Keys held by the bucket, or null when there is no such bucket.</summary>
        protected abstract List<string> Keys(string bucket);
        protected abstract string Get(string bucket, string key);
        /// <summary>
        /// Each back end reports the connection test's outcome its own way, so each subclass reads
        /// it differently.
        /// </summary>
        protected abstract bool TestConnection(CloudWrap wrap);

        /// <summary>
        /// "t" plus 12 hex digits: a short lowercase name beginning with a letter, valid as an S3
        /// bucket or an Azure container, and new for each test instance so tests share no data.
        /// </summary>
        protected readonly string Bucket = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
        protected readonly string Local = Path.Combine(Path.GetTempPath(), "cct" + Guid.NewGuid().ToString("N"));

        protected CloudJobs() { Directory.CreateDirectory(Local); }
        public void Dispose() { Directory.Delete(Local, true); }

        protected CloudWrap Wrap() { return CloudWrap.CreateCloudWrap(Account, null); }
        protected CloudFileInfo Cloud(string path, bool isFolder = true, string newName = null)
        {
            // An empty path stands for the top level, where only buckets or containers live; it is
            // built directly as an AzureFileInfo with size -1 for either back end instead of
            // through FromPath.
            var cfi = path == "" ? new AzureFileInfo("", "", -1, "", true) : CloudFileInfo.FromPath(Account, path, 0, "", isFolder);
            // Create and rename jobs read newName as the new folder or object name; it stays null
            // for the other jobs.
            cfi.newName = newName;
            return cfi;
        }
        /// <summary>
        /// Two files under "docs", one of them a level deeper in "sub", and one file outside "docs"
        /// that folder jobs must leave alone.
        /// </summary>
        protected void PutDocs()
        {
            Put(Bucket, "docs/a.txt", "A");
            Put(Bucket, "docs/sub/c.txt", "C");
            Put(Bucket, "other.txt", "O");
        }
        /// <summary>
        /// Ordinal order makes the expected arrays independent of listing order and culture.
        /// </summary>
        protected static List<string> Sorted(IEnumerable<string> s) { return s.OrderBy(x => x, StringComparer.Ordinal).ToList(); }

        [Fact]
        public void ListContainers()
        {
            Put(Bucket, "a.txt", "A");
            // Listing "" lists buckets; the new bucket must appear as a folder whose full path is
            // just its name.
            var c = Wrap().GetFileListForPath("").Single(f => f.Name == Bucket);
            Assert.True(c.IsFolder);
            Assert.Equal(Bucket, c.FullPath);
            // A listing that fails (no such bucket) is an error, not an empty folder.
            Assert.ThrowsAny<Exception>(() => Wrap().GetFileListForPath(Bucket + "x/docs"));
        }

        [Fact]
        public void ListFolderOneLevel()
        {
            PutDocs();
            var l = Wrap().GetFileListForPath(Bucket + "/docs");
            // A one-level listing shows "sub" as a folder entry instead of its contents; "a.txt"
            // has size 1, the length of "A".
            Assert.Equal(new[] { Bucket + "/docs/a.txt", Bucket + "/docs/sub" }, Sorted(l.Select(f => f.FullPath)));
            Assert.True(l.Single(f => f.Name == "sub").IsFolder);
            Assert.Equal(1, l.Single(f => f.Name == "a.txt").Size);
        }

        [Fact]
        public void ListFolderRecursive()
        {
            PutDocs();
            // With the recursive flag, the folder entry gives way to the files below it.
            var l = Wrap().GetFileListForPath(Bucket + "/docs", true);
            Assert.Equal(new[] { Bucket + "/docs/a.txt", Bucket + "/docs/sub/c.txt" }, Sorted(l.Select(f => f.FullPath)));
        }

        [Fact]
        public void CreateContainer()
        {
            // A top-level create with newName set makes a bucket; Keys gives an empty list, not
            // null, so the bucket exists and holds nothing.
            Wrap().threadedCreateDirectory(Cloud("", true, Bucket));
            Assert.Empty(Keys(Bucket));
        }

        [Fact]
        public void UploadFile()
        {
            Put(Bucket, "other.txt", "O");
            string file = Path.Combine(Local, "up.txt");
            File.WriteAllText(file, "UP");
            // The file is open in another program meanwhile.
            using (File.OpenRead(file))
                CloseBoxes(() => Wrap().threadedUploadFile(new FileTransferInfo(new LocalFileInfo(file, false), Cloud(Bucket + "/docs"))));
            // The file keeps its own name under the target folder: "docs" and "up.txt" give
            // "docs/up.txt".
            Assert.Equal("UP", Get(Bucket, "docs/up.txt"));
        }

        [Fact]
        public void UploadFolder()
        {
            Put(Bucket, "other.txt", "O");
            string src = Path.Combine(Local, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "A");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "B");
            // The source folder itself is copied under the target, so keys begin "docs/src/", and
            // the existing "other.txt" is kept.
            Wrap().threadedUploadDirectory(new FileTransferInfo(new LocalFileInfo(src, true), Cloud(Bucket + "/docs")));
            Assert.Equal(new[] { "docs/src/a.txt", "docs/src/sub/b.txt", "other.txt" }, Sorted(Keys(Bucket)));
            Assert.Equal("B", Get(Bucket, "docs/src/sub/b.txt"));
        }

        [Fact]
        public void DownloadFile()
        {
            PutDocs();
            // The target is a local folder, and the file lands in it under its own name.
            Wrap().threadedDownloadFile(new FileTransferInfo(Cloud(Bucket + "/docs/a.txt", false), new LocalFileInfo(Local, true)));
            Assert.Equal("A", File.ReadAllText(Path.Combine(Local, "a.txt")));
        }

        [Fact]
        public void DownloadFolder()
        {
            PutDocs();
            // The cloud folder "docs" is recreated inside the local folder with its sub-folders,
            // and nothing from outside it comes down.
            Wrap().threadedDownloadDirectory(new FileTransferInfo(Cloud(Bucket + "/docs"), new LocalFileInfo(Local, true)));
            Assert.Equal("A", File.ReadAllText(Path.Combine(Local, "docs", "a.txt")));
            Assert.Equal("C", File.ReadAllText(Path.Combine(Local, "docs", "sub", "c.txt")));
            Assert.False(File.Exists(Path.Combine(Local, "other.txt")));
        }

        [Fact]
        public void RenameObject()
        {
            PutDocs();
            Put(Bucket, "docs/sub/sub", "S");
            // The renamed object stays in its folder: "docs/sub/c.txt" becomes "docs/sub/z.txt"
            // with the same content.
            Wrap().threadedRenameObject(Cloud(Bucket + "/docs/sub/c.txt", false, "z.txt"));
            // A file named like its folder: only the file's own name changes.
            Wrap().threadedRenameObject(Cloud(Bucket + "/docs/sub/sub", false, "s.txt"));
            Assert.Equal(new[] { "docs/a.txt", "docs/sub/s.txt", "docs/sub/z.txt", "other.txt" }, Sorted(Keys(Bucket)));
            Assert.Equal("C", Get(Bucket, "docs/sub/z.txt"));
        }

        /// <summary>
        /// Each back end renames folders its own way, so each subclass supplies this test.
        /// </summary>
        [Fact]
        public abstract void RenameFolder();

        [Fact]
        public void DeleteObject()
        {
            PutDocs();
            // Only the named object goes; "docs/sub/c.txt" and "other.txt" stay.
            Wrap().threadedDeleteObject(Cloud(Bucket + "/docs/a.txt", false));
            Assert.Equal(new[] { "docs/sub/c.txt", "other.txt" }, Sorted(Keys(Bucket)));
        }

        [Fact]
        public void DeleteFolder()
        {
            PutDocs();
            Put(Bucket, "docs", "D"); // a file named like the folder stays
            // Deleting the folder removes the keys under "docs/" but not the key "docs" itself.
            Wrap().threadedDeleteDirectory(Cloud(Bucket + "/docs"));
            Assert.Equal(new[] { "docs", "other.txt" }, Sorted(Keys(Bucket)));
        }

        [Fact]
        public void TestConnectionSucceeds()
        {
            Put(Bucket, "a.txt", "A");
            Assert.True(TestConnection(Wrap()));
        }

        /// <summary>
        /// Runs a job that ends in a MessageBox on its own thread and closes the box (waiting a
        /// minute at most); gives the boxes' captions.
        /// </summary>
        protected static List<string> CloseBoxes(Action job)
        {
            var captions = new List<string>();
            // The job runs off the test thread, so this thread stays free to find and close the
            // boxes the job opens.
            var t = new Thread(() => job());
            t.Start();
            // Waits 200 ms per pass for at most 300 passes, about a minute; each pass closes every
            // open form through BeginInvoke, which runs Close on the form's own thread.
            for (int i = 0; i < 300 && !t.Join(200); i++)
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    captions.Add(f.Text);
                    f.BeginInvoke(new Action(f.Close));
                }
            }
            // A box still open on a later pass is seen again before it closes, so repeated
            // captions are dropped.
            return captions.Distinct().ToList();
        }
    }

    public class AzureJobs : CloudJobs
    {
        /// <summary>
        /// Client of the local storage emulator, used only to seed and read blobs.
        /// </summary>
        readonly CloudBlobClient _client = CloudStorageAccount.DevelopmentStorageAccount.CreateCloudBlobClient();
        protected override IAccount Account { get { return new AzureDevelopmentStorage(); } }

        protected override void Put(string bucket, string key, string text)
        {
            var c = _client.GetContainerReference(bucket);
            // The container is created on the first put, so tests need no separate setup.
            c.CreateIfNotExists();
            c.GetBlockBlobReference(key).UploadText(text);
        }
        protected override List<string> Keys(string bucket)
        {
            var c = _client.GetContainerReference(bucket);
            // The flat listing (true) gives every blob's full name across virtual folders; a
            // missing container gives null, which the rename tests use to show a container is
            // gone.
            return c.Exists() ? c.ListBlobs(null, true).OfType<CloudBlob>().Select(b => b.Name).ToList() : null;
        }
        protected override string Get(string bucket, string key)
        {
            return _client.GetContainerReference(bucket).GetBlockBlobReference(key).DownloadText();
        }
        protected override bool TestConnection(CloudWrap wrap)
        {
            // The result is shown in a box: an empty caption on success, "Error" on failure.
            return CloseBoxes(((AzureStorageWrap)wrap).TestAzureConnection).SequenceEqual(new[] { "" });
        }

        /// <summary>Azure folders at the top are containers: the rename moves every blob to a new one.</summary>
        [Fact]
        public override void RenameFolder()
        {
            PutDocs();
            string renamed = Bucket + "r";
            // Renaming the bucket-level folder moves all three blobs to a container named with an
            // extra "r" and removes the old container.
            Wrap().threadedRenameDirectory(Cloud(Bucket, true, renamed));
            Assert.Null(Keys(Bucket));
            Assert.Equal(new[] { "docs/a.txt", "docs/sub/c.txt", "other.txt" }, Keys(renamed).OrderBy(x => x, StringComparer.Ordinal));
            Assert.Equal("C", Get(renamed, "docs/sub/c.txt"));
            // A name Azure refuses, or a folder inside the container (only containers are renamed),
            // leaves all as it was; the failure is reported, not thrown on the worker.
            Wrap().threadedRenameDirectory(Cloud(renamed, true, "Bad Name"));
            Wrap().threadedRenameDirectory(Cloud(renamed + "/docs", true, renamed + "x"));
            // Neither failed rename created a container or lost any of the three blobs.
            Assert.Null(Keys(renamed + "x"));
            Assert.Equal(3, Keys(renamed).Count);
        }
    }

    public class S3Jobs : CloudJobs
    {
        /// <summary>
        /// The same test credentials as the account, so the SDK reads and writes what the wrap
        /// sees.
        /// </summary>
        readonly IAmazonS3 _client = new AmazonS3Client("test", "test");
        protected override IAccount Account { get { return new AmazonS3Account { DisplayName = "s3", AccessKey = "test", SecretKey = "test" }; } }

        protected override void Put(string bucket, string key, string text)
        {
            _client.PutBucket(bucket);
            _client.PutObject(new PutObjectRequest { BucketName = bucket, Key = key, ContentBody = text });
        }
        protected override List<string> Keys(string bucket)
        {
            // A missing bucket makes ListObjects throw AmazonS3Exception, mapped to null to match
            // the Azure side.
            try { return _client.ListObjects(bucket).S3Objects.Select(o => o.Key).ToList(); }
            catch (AmazonS3Exception) { return null; }
        }
        protected override string Get(string bucket, string key)
        {
            using (var r = _client.GetObject(bucket, key))
            using (var s = new StreamReader(r.ResponseStream))
                return s.ReadToEnd();
        }
        protected override bool TestConnection(CloudWrap wrap)
        {
            bool res = false;
            // The S3 connection test returns its result, captured from the job thread; any boxes
            // it shows are closed and ignored.
            CloseBoxes(() => res = ((CloudCopy.AmazonS3.AmazonS3Wrap)wrap).TestAmazonS3Connection());
            return res;
        }

        [Fact]
        public override void RenameFolder()
        {
            PutDocs();
            // A folder made in a bucket is a zero-byte marker key ending in "/"; a file bears the folder's name.
            Wrap().threadedCreateDirectory(Cloud(Bucket + "/docs", true, "sub"));
            Put(Bucket, "docs/docs.txt", "D");
            Wrap().threadedRenameDirectory(Cloud(Bucket + "/docs", true, "papers"));
            // Every key under "docs/", the markers included, moves to "papers/"; "docs/docs.txt"
            // becoming "papers/docs.txt" shows only the leading folder segment is replaced, not
            // every "docs" in the key.
            Assert.Equal(new[] { "other.txt", "papers/", "papers/a.txt", "papers/docs.txt", "papers/sub/", "papers/sub/c.txt" }, Sorted(Keys(Bucket)));
            Assert.Equal("C", Get(Bucket, "papers/sub/c.txt"));
            // A bucket is renamed with its objects.
            Wrap().threadedRenameDirectory(Cloud(Bucket, true, Bucket + "r"));
            // The old bucket no longer exists once its objects have moved.
            Assert.Null(Keys(Bucket));
            Assert.Equal("C", Get(Bucket + "r", "papers/sub/c.txt"));
            // Deleting the folder deletes its markers too.
            Wrap().threadedDeleteDirectory(Cloud(Bucket + "r/papers"));
            // Only keys under the folder go; the bucket and "other.txt" stay.
            Assert.Equal(new[] { "other.txt" }, Keys(Bucket + "r"));
        }

        /// <summary>
        /// A download puts no bucket, an upload only a missing one: here the bucket is in another
        /// region, where putting it again fails.
        /// </summary>
        [Fact]
        public void TransfersWithBucketOfOtherRegion()
        {
            // The bucket is made in EUW1 straight through the SDK, outside the wrap.
            _client.PutBucket(new PutBucketRequest { BucketName = Bucket, BucketRegion = S3Region.EUW1 });
            _client.PutObject(new PutObjectRequest { BucketName = Bucket, Key = "a.txt", ContentBody = "A" });
            Wrap().threadedDownloadFile(new FileTransferInfo(Cloud(Bucket + "/a.txt", false), new LocalFileInfo(Local, true)));
            Assert.Equal("A", File.ReadAllText(Path.Combine(Local, "a.txt")));
            Wrap().threadedUploadFile(new FileTransferInfo(new LocalFileInfo(Path.Combine(Local, "a.txt"), false), Cloud(Bucket + "/up")));
            // Uploading the whole local folder into the bucket root puts its files under the
            // folder's own name.
            Wrap().threadedUploadDirectory(new FileTransferInfo(new LocalFileInfo(Local, true), Cloud(Bucket)));
            // The seeded "a.txt" stays, the file upload into "up" gives "up/a.txt", and the folder
            // upload gives the local folder's name followed by "/a.txt".
            Assert.Equal(new[] { "a.txt", Path.GetFileName(Local) + "/a.txt", "up/a.txt" }, Sorted(Keys(Bucket)));
        }
    }
}
