/*
 * Wraps FTP access to one site: the constructor copies host, port and login from an FTPSite, and
 * every operation builds a fresh FtpWebRequest through CreateRequest, which rebuilds the path from
 * its pieces. DirectoryExists is answered by attempting a listing and turning a 550 reply into
 * false, and CreateDirectory uses it to walk a path one level at a time, making only the levels
 * that are absent. ListDirectoryContents reads the listing line by line and turns each Unix or DOS
 * style line into an FTPListItem. No connection is shared between calls, since each request closes
 * its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace SyncHelper.Utilities
{
    /// <summary>
    /// An entry of an FTP directory listing.
    /// </summary>
    [Serializable()]
    public class FTPListItem
    {
        public string Name { get; set; }
        /// <summary>
        /// True for "d" Unix lines and "&lt;DIR&gt;" DOS lines; a Unix link ("l") counts as a file
        /// here.
        /// </summary>
        public bool IsDirectroy { get; set; }
        /// <summary>
        /// The size column of the listing; DOS directory lines give 0.
        /// </summary>
        public long Size { get; set; }
    }

    /// <summary>
    /// FTP client of an FTP location (System.Net FtpWebRequest, passive, binary). Paths are taken
    /// relative to the login folder, whatever their leading, doubled or back slashes. Failures
    /// throw WebException, except where a method says otherwise.
    /// </summary>
    [Serializable()]
    public class FTPGateway
    {
        /// <summary>
        /// Copied from the site at construction, so later edits to that FTPSite do not reach an
        /// existing gateway.
        /// </summary>
        private string str_Host;
        private int int_Port;
        private string str_Username;
        private string str_Password;

        public FTPGateway(FTPSite site)
        {
            str_Host = site.Host;
            // A missing or non-numeric port falls back to 21: "2121" gives 2121, while "" or null
            // gives 21.
            if (!int.TryParse(site.Port, out int_Port))
                int_Port = 21;
            // An empty user name logs in as "anonymous", and a null password becomes "".
            str_Username = string.IsNullOrEmpty(site.Username) ? "anonymous" : site.Username;
            str_Password = site.Password ?? "";
        }

        private FtpWebRequest CreateRequest(string path, string method)
        {
            string str_Path = "";
            // Both slash kinds split the path and empty pieces are dropped, then each piece is
            // escaped: "\pub//a b" becomes "/pub/a%20b".
            foreach (string str_Part in path.Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
                str_Path += "/" + Uri.EscapeDataString(str_Part);
            // A folder is listed through its path with a trailing slash.
            if (method == WebRequestMethods.Ftp.ListDirectoryDetails || str_Path == "")
                str_Path += "/";
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + str_Host + ":" + int_Port + str_Path));
            request.Method = method;
            request.Credentials = new NetworkCredential(str_Username, str_Password);
            request.UsePassive = true;
            request.UseBinary = true;
            // Without keep-alive, each request opens and closes its own control connection.
            request.KeepAlive = false;
            return request;
        }

        /// <summary>
        /// False when the server refuses to list the folder (it is missing).
        /// </summary>
        public bool DirectoryExists(string path)
        {
            try
            {
                // The listing itself is thrown away; only whether the server allowed it matters.
                ListDirectoryContents(path);
                return true;
            }
            catch (WebException ex)
            {
                FtpWebResponse response = ex.Response as FtpWebResponse;
                // Only a 550 reply means the folder is missing; any other failure, such as a
                // refused login or an unreachable host, is rethrown to the caller.
                if (response != null && response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                    return false;
                throw;
            }
        }

        /// <summary>
        /// Creates the folder and any missing parent.
        /// </summary>
        public void CreateDirectory(string path)
        {
            string str_Path = "";
            foreach (string str_Part in path.Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The path grows one level at a time and stays unescaped here, because
                // CreateRequest escapes it: "a/b" checks "/a" and then "/a/b". Each level costs
                // one listing request, plus a make-directory request when it is absent.
                str_Path += "/" + str_Part;
                if (!DirectoryExists(str_Path))
                    CreateRequest(str_Path, WebRequestMethods.Ftp.MakeDirectory).GetResponse().Close();
            }
        }

        public void DeleteFile(string path)
        {
            CreateRequest(path, WebRequestMethods.Ftp.DeleteFile).GetResponse().Close();
        }

        public DateTime GetFileDate(string path)
        {
            using (FtpWebResponse response = (FtpWebResponse)CreateRequest(path, WebRequestMethods.Ftp.GetDateTimestamp).GetResponse())
            {
                return response.LastModified;
            }
        }

        public void DownloadFile(string remotePath, string localPath)
        {
            // FileMode.Create overwrites any existing local file at localPath.
            using (WebResponse response = CreateRequest(remotePath, WebRequestMethods.Ftp.DownloadFile).GetResponse())
            using (Stream input = response.GetResponseStream())
            using (FileStream output = new FileStream(localPath, FileMode.Create, FileAccess.Write))
            {
                input.CopyTo(output);
            }
        }

        public void UploadFile(string localPath, string remotePath)
        {
            FtpWebRequest request = CreateRequest(remotePath, WebRequestMethods.Ftp.UploadFile);
            using (FileStream input = new FileStream(localPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (Stream output = request.GetRequestStream())
            {
                input.CopyTo(output);
            }
            // The request stream is closed by the using block first; only then does GetResponse
            // return the server's final reply, so a rejected upload fails here.
            request.GetResponse().Close();
        }

        /// <summary>
        /// The folders and files directly in a folder, from a Unix ("drwxr-xr-x 2 u g 4096 Jan 1
        /// 12:00 name") or DOS ("01-01-20 12:00PM &lt;DIR&gt; name") style listing.
        /// </summary>
        public List<FTPListItem> ListDirectoryContents(string path)
        {
            List<FTPListItem> arr_Items = new List<FTPListItem>();
            // Group 1 is the type character, group 2 the size after the link count, owner and
            // group, and group 3 the name after the three date fields, spaces included. The
            // example in the summary gives "d", 4096 and "name". A header such as "total 8"
            // matches neither pattern and is skipped.
            Regex unix = new Regex(@"^([dl-])\S*\s+\S+\s+\S+\s+\S+\s+(\d+)\s+\S+\s+\S+\s+\S+\s(.+)$");
            // Group 1 is "<DIR>" or the size, after the date and time; group 2 is the name.
            Regex dos = new Regex(@"^\S+\s+\S+\s+(<DIR>|\d+)\s+(.+)$", RegexOptions.IgnoreCase);
            using (WebResponse response = CreateRequest(path, WebRequestMethods.Ftp.ListDirectoryDetails).GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string str_Line;
                while ((str_Line = reader.ReadLine()) != null)
                {
                    FTPListItem item = new FTPListItem();
                    Match m = unix.Match(str_Line);
                    if (m.Success)
                    {
                        item.IsDirectroy = m.Groups[1].Value == "d";
                        item.Size = long.Parse(m.Groups[2].Value);
                        item.Name = m.Groups[3].Value;
                        // A link lists as "name -> target".
                        if (m.Groups[1].Value == "l" && item.Name.Contains(" -> "))
                            item.Name = item.Name.Substring(0, item.Name.IndexOf(" -> "));
                    }
                    else if ((m = dos.Match(str_Line)).Success)
                    {
                        // ToUpper is needed because the case-insensitive match also accepts
                        // "<dir>".
                        item.IsDirectroy = m.Groups[1].Value.ToUpper() == "<DIR>";
                        item.Size = item.IsDirectroy ? 0 : long.Parse(m.Groups[1].Value);
                        item.Name = m.Groups[2].Value;
                    }
                    else
                        continue;
                    // The "." and ".." entries are left out, so they are never returned as
                    // subfolders.
                    if (item.Name != "." && item.Name != "..")
                        arr_Items.Add(item);
                }
            }
            // An empty folder gives an empty list, not an error.
            return arr_Items;
        }
    }
}
