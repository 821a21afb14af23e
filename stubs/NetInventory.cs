// Stand-in for NetInventory (Windows network browsing: the computers of the network neighbourhood
// and their shares). Here the computers are this machine and the hosts in the kernel's neighbour
// table (/proc/net/arp); the shares are the ones this machine's Samba configuration publishes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace NetInventory
{
	public class NetworkBrowser
	{
		public ArrayList getNetworkComputers()
		{
			ArrayList arr_Computers = new ArrayList();
			arr_Computers.Add(Environment.MachineName);
			if (File.Exists("/proc/net/arp"))
			{
				string[] arr_Lines = File.ReadAllLines("/proc/net/arp");
				for (int i = 1; i < arr_Lines.Length; i++)
				{
					string str_Host = arr_Lines[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0];
					if (!arr_Computers.Contains(str_Host))
						arr_Computers.Add(str_Host);
				}
			}
			return arr_Computers;
		}
	}

	public class Share
	{
		public Share(string netName)
		{
			NetName = netName;
		}

		public string NetName { get; private set; }
	}

	public class ShareCollection : IEnumerable
	{
		private readonly List<Share> arr_Shares = new List<Share>();

		/// <summary>
		/// Only this machine's shares can be read here; another server lists none.
		/// </summary>
		public ShareCollection(string server)
		{
			string str_Conf = "/etc/samba/smb.conf";
			if (!string.Equals(server, Environment.MachineName, StringComparison.OrdinalIgnoreCase) || !File.Exists(str_Conf))
				return;
			foreach (string str_Line in File.ReadAllLines(str_Conf))
			{
				string str = str_Line.Trim();
				if (str.StartsWith("[") && str.EndsWith("]"))
				{
					string str_Name = str.Substring(1, str.Length - 2);
					if (str_Name != "global" && str_Name != "printers" && str_Name != "print$")
						arr_Shares.Add(new Share(str_Name));
				}
			}
		}

		public IEnumerator GetEnumerator()
		{
			return arr_Shares.GetEnumerator();
		}
	}
}
