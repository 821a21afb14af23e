/*
 * Tests of CloudCopyModel's account list, cloud path helpers and settings file, built from
 * in-memory accounts made by the two helpers below. The lookup test fills the account lists
 * directly to set up name clashes, while the add/remove test goes through Add and Remove and
 * counts AccountsChanged. The path test checks the string rules for buckets, keys and folder
 * markers, then the file infos that FromPath builds for each account type. The settings test
 * writes settings.xml into the app folder and reads it back through both deserializers.
 */
using System;
using System.IO;
using CloudCopyModel;
using utils;
using Xunit;

namespace CloudCopyModel.Tests
{
    public class AccountsTests
    {
        /// <summary>
        /// Fixed key values, so the settings round trip can check that each one comes back
        /// unchanged.
        /// </summary>
        static AmazonS3Account S3(string name) { return new AmazonS3Account { DisplayName = name, AccessKey = "ak", SecretKey = "sk" }; }
        static AzureAccount Az(string name) { return new AzureAccount { DisplayName = name, StorageAccountName = "acc", StorageAccountKey = "key" }; }

        [Fact]
        public void GetAccount_LooksUpDesktopThenS3ThenAzure()
        {
            var accs = new Accounts();
            // Lists filled directly, since Add refuses the clashing names this order rule is about.
            accs.AmazonS3accounts.Add(S3("My Computer"));
            accs.AmazonS3accounts.Add(S3("same"));
            accs.AzureAccounts.Add(Az("same"));
            accs.AzureAccounts.Add(Az("blob"));
            // "My Computer" resolves to the desktop account even though an S3 account has that
            // name, so the desktop is looked up first; "same" then resolves to S3 ahead of Azure.
            Assert.IsType<MyDesktop>(accs.GetAccount("My Computer"));
            Assert.IsType<AmazonS3Account>(accs.GetAccount("same"));
            Assert.IsType<AzureAccount>(accs.GetAccount("blob"));
            // An unknown name gives null rather than throwing.
            Assert.Null(accs.GetAccount("none"));
        }

        [Fact]
        public void AddAndRemove_KeepNamesUniqueAndRaiseAccountsChanged()
        {
            var accs = new Accounts();
            int changes = 0;
            // Counts each raised change; refused adds and failed removes must leave the count
            // alone.
            accs.AccountsChanged += () => changes++;
            accs.Add(S3("s3"));
            accs.Add(Az("az"));
            Assert.Equal(2, changes);
            // A name already used by an account of the other type is refused too, so names are
            // unique across both lists; "My Computer" is taken by the desktop account.
            Assert.Throws<ApplicationException>(() => accs.Add(Az("s3")));
            Assert.Throws<ApplicationException>(() => accs.Add(S3("My Computer")));
            Assert.Single(accs.AmazonS3accounts);
            Assert.Single(accs.AzureAccounts);
            // Removing an unknown name, or the built-in desktop account, throws
            // IndexOutOfRangeException and raises no event, so the count stays at 2.
            Assert.Throws<IndexOutOfRangeException>(() => accs.Remove("none"));
            Assert.Throws<IndexOutOfRangeException>(() => accs.Remove("My Computer"));
            Assert.Equal(2, changes);
            accs.Remove("az");
            accs.Remove("s3");
            Assert.Equal(4, changes);
            Assert.Empty(accs.AmazonS3accounts);
            Assert.Empty(accs.AzureAccounts);
        }

        [Fact]
        public void CloudFileInfo_PathRules()
        {
            // A path's first segment is the bucket; removing it leaves the key, or "" for a bare
            // bucket.
            Assert.Equal("bkt", CloudFileInfo.GetBucketNameFromPath("bkt/a/b.txt"));
            Assert.Equal("bkt", CloudFileInfo.GetBucketNameFromPath("bkt"));
            Assert.Equal("a/b.txt", CloudFileInfo.RemoveBucketNameFromPath("bkt/a/b.txt"));
            Assert.Equal("", CloudFileInfo.RemoveBucketNameFromPath("bkt"));
            // Combine drops an empty part and trims the slashes where the parts meet: "bkt/a/" and
            // "/b" give "bkt/a/b".
            Assert.Equal("bkt", CloudFileInfo.Combine("bkt", ""));
            Assert.Equal("bkt/a/b", CloudFileInfo.Combine("bkt/a/", "/b"));
            Assert.Equal("b", CloudFileInfo.Combine("", "b"));
            // "" and "/" stand for the top level; a one-segment name such as "docs" does not.
            Assert.True(CloudFileInfo.IsBucket(""));
            Assert.True(CloudFileInfo.IsBucket("/"));
            Assert.False(CloudFileInfo.IsBucket("docs"));
            // The trailing slash is added only when missing, so a name that already ends in "/" is
            // unchanged.
            Assert.Equal("a/dir/", CloudFileInfo.EmulateDirName("a/dir"));
            Assert.Equal("a/dir/", CloudFileInfo.EmulateDirName("a/dir/"));

            // A listed prefix "sub/" under "bkt/docs": the full path joins them without the
            // trailing slash, and the name is the last segment.
            var prefix = new AS3FileInfo("bkt/docs", "sub/", -1, "", true);
            Assert.Equal("bkt/docs/sub", prefix.FullPath);
            Assert.Equal("sub", prefix.Name);
            Assert.True(prefix.HasParents);
            // An Azure entry with an empty parent, a container at the top, has no parents.
            Assert.False(new AzureFileInfo("", "box", -1, "", true).HasParents);

            // FromPath picks the file info type by account: an S3 account gives AS3FileInfo, here
            // with parent "bkt/a", name "b.txt" and the given size.
            var s3 = CloudFileInfo.FromPath(S3("s"), "bkt/a/b.txt", 5, "d", false);
            Assert.IsType<AS3FileInfo>(s3);
            Assert.Equal("bkt/a/b.txt", s3.FullPath);
            Assert.Equal("b.txt", s3.Name);
            Assert.Equal("bkt/a", s3.ParentFolder);
            Assert.Equal(5, s3.Size);
            // For development storage the leading "/devstoreaccount1" segment and the trailing
            // slash are both dropped, leaving "box/dir"; for an ordinary Azure account only the
            // leading slash goes.
            var dev = AzureFileInfo.FromPath(new AzureDevelopmentStorage(), "/devstoreaccount1/box/dir/", -1, "", true);
            Assert.IsType<AzureFileInfo>(dev);
            Assert.Equal("box/dir", dev.FullPath);
            Assert.Equal("box/a.txt", AzureFileInfo.FromPath(Az("a"), "/box/a.txt").FullPath);
        }

        [Fact]
        public void Settings_SavedToAndReadBackFromSettingsXml()
        {
            var st = new Settings();
            st.Accounts.Add(S3("s3"));
            st.Accounts.Add(Az("az"));
            st.LeftBrowserState.SelectedAccount = "s3";
            st.LeftBrowserState.SelectedPath = "bkt/docs";
            // Writes settings.xml under GetAppDir, which both readers below then load.
            SettingsBase.SerializeToXML(st);
            Assert.True(File.Exists(Path.Combine(SettingsBase.GetAppDir(), "settings.xml")));
            // Both deserializers must give the same settings, so every assertion runs on each
            // result.
            foreach (Settings back in new[] { Settings.DeserializeFromXML2(), SettingsBase.DeserializeFromXML<Settings>() })
            {
                var s3 = (AmazonS3Account)back.Accounts.GetAccount("s3");
                Assert.Equal("ak", s3.AccessKey);
                Assert.Equal("sk", s3.SecretKey);
                var az = (AzureAccount)back.Accounts.GetAccount("az");
                Assert.Equal("acc", az.StorageAccountName);
                Assert.Equal("key", az.StorageAccountKey);
                Assert.Equal("bkt/docs", back.LeftBrowserState.SelectedPath);
                // The right browser was never set, so it comes back with its default account, "My
                // Computer".
                Assert.Equal("My Computer", back.RightBrowserState.SelectedAccount);
            }
        }
    }
}
