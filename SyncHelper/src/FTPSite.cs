/*
 * Holds FTP connection settings as plain strings, plus a serializable list of them that can add,
 * remove and look up a site by name. Every FTPSites method needs FTPConfigSites to be set to a
 * list first.
 */
using System;
using System.Collections.Generic;

namespace SyncHelper
{
    [Serializable()]
    public class FTPSite
    {
        public string Name { get; set; }
        public string Host { get; set; }
        public string Port { get; set; }
        public string Username { get; set; }

        public string Password { get; set; }
        public string Protocol { get; set; }
        public string LogOnType { get; set; }
    }

    [Serializable()]
    public class FTPSites
    {
        public List<FTPSite> FTPConfigSites { get; set; }

        /// <summary>
        /// Appends the site without checking for one of the same name, and always reports true.
        /// </summary>
        public bool AddFTPSite(FTPSite site)
        {
            FTPConfigSites.Add(site);
            return true;
        }

        /// <summary>
        /// Reports true whether or not a match was found, and removes only the first match.
        /// </summary>
        public bool RemoveFTPSite(string name)
        {
            FTPSite item = GetFTPSiteByName(name);

            if (item != null)
            {
                FTPConfigSites.Remove(item);
            }

            return true;
        }

        public FTPSite GetFTPSiteByName(string name)
        {
            // Compares names case-insensitively by lowering both sides. List.Find returns the
            // first match, or null when none matches.
            FTPSite item = FTPConfigSites.Find(m => m.Name.ToLower() == name.ToLower());

            if (item != null)
            {
                return item;
            }
            else
            {
                return null;
            }
        }
    }
}
