/*
 * Holds a project's list of sync plans and its saved FTP site settings, with lookup and removal of
 * plans by ID and of FTP sites by case-insensitive name.
 */
using System;
using System.Collections.Generic;

namespace SyncHelper
{
  [Serializable()]
	public class SyncProject
  {
		private List<SyncPlan> arr_Plans = new List<SyncPlan>();
        private List<FTPSite> sites = new List<FTPSite>();

		public List<SyncPlan> Plans
		{
			get{ return arr_Plans;}
			set{ arr_Plans = value;}
		}

        public List<FTPSite> FTPConfigSites
        {
            get 
            {
                // A null list, such as one set through the setter, is replaced by an empty one, so
                // the methods below can Add and Find without checks.
                if (sites == null)
                    sites = new List<FTPSite>();
                return sites;
            }
            set { sites = value; }
        }

		/// <summary>
		/// Returns the first plan with a matching ID, or a new empty SyncPlan instead of null when
		/// none matches.
		/// </summary>
		public SyncPlan GetJobByID(string str_ID)
		{
			foreach (SyncPlan j in arr_Plans)
			{
				if (j.ID == str_ID)
					return j;
			}
			return new SyncPlan();
		}

		/// <summary>
		/// Removes only the first match; the break is needed because changing a List during foreach
		/// makes the next step throw.
		/// </summary>
		public void RemovePlan(string str_ID)
		{
			foreach (SyncPlan j in arr_Plans)
			{
				if (j.ID == str_ID)
				{
					arr_Plans.Remove(j);
					break;
				}
			}
		}

        public bool AddFTPSite(FTPSite site)
        {
            // Duplicates are not checked, and the result is always true.
            FTPConfigSites.Add(site);

            return true;
        }

        public bool RemoveFTPSite(string name)
        {
            FTPSite ftpSite = GetFTPSiteByName(name);
            if (ftpSite != null)
                FTPConfigSites.Remove(ftpSite);

            // Returns true whether or not a site was removed.
            return true;
        }

        public FTPSite GetFTPSiteByName(string name)
        {
            // Names are compared after ToLower, so "Home" finds "home"; null is returned when
            // nothing matches.
            FTPSite site = FTPConfigSites.Find(m => m.Name.ToLower() == name.ToLower());
            if (site != null)
                return site;

            return null;
        }
    }
}
