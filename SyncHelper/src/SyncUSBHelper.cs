using System;
using System.Management;

namespace SyncHelper
{
    public class SyncUSBHelper
    {
        /// <summary>
        /// Serial number of the disk that holds the drive letter ("E"), found through WMI from the
        /// logical disk to its partition and disk drive; "" when it cannot be found.
        /// </summary>
        public string getSerialNumberFromDriveLetter(string driveLetter)
        {
            try
            {
                string str_Disk = driveLetter.TrimEnd(':', '\\') + ":";
                foreach (ManagementObject partition in new ManagementObjectSearcher("ASSOCIATORS OF {Win32_LogicalDisk.DeviceID='" + str_Disk + "'} WHERE AssocClass = Win32_LogicalDiskToPartition").Get())
                {
                    foreach (ManagementObject drive in new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + partition["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition").Get())
                    {
                        return Convert.ToString(drive["SerialNumber"]).Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                SyncLogging.Log("USB serial number of " + driveLetter + " not found: " + ex.Message, "DEBUG");
            }
            return "";
        }
    }
}
