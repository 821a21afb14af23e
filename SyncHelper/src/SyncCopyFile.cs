/*
 * Describes one file in a location's copy plan: its source path, its path relative to the location
 * root, a file name, its last update time, two size values and a FileStatus that decides whether
 * the copy pass handles it.
 */
using System;

namespace SyncHelper
{
  [Serializable()]
	public class SyncCopyFile
	{
    #region FileStatus Enum
    /// <summary>
    /// In SyncProcessor.Run only NewFile and UpdateFile entries are copied and counted; every other
    /// status is passed over.
    /// </summary>
    public enum FileStatus
		{
			NoCopy,
			NewFile,
			UpdateFile,
			SourceFile,
			UpToDate,
			Excluded
		}
    #endregion

		private FileStatus int_Status;
    private string str_File = "", str_SourceFile = "", str_RelativeFile = "";
		private DateTime dt_LastUpdate;
    private long int_Size;
    private decimal _Size;	

    public SyncCopyFile()
		{
		}

    #region Properties
		public FileStatus Status
		{
			get{return int_Status;}
			set{ int_Status = value;}
		}

    public string FileName
    {
      get { return str_File; }
      set { str_File = value; }
    }
    public string SourceFile
    {
      get { return str_SourceFile; }
      set { str_SourceFile = value; }
    }

    public string RelativeFile
    {
      get { return str_RelativeFile; }
      set { str_RelativeFile = value; }
    }

    public DateTime LastUpdate
    {
      get { return dt_LastUpdate; }
      set { dt_LastUpdate = value; }
    }

    /// <summary>
    /// Get/Set Size
    /// </summary>
    public long Size
    {
        get { return int_Size; }
        set { int_Size = value; }
    }

    public decimal RealSize
    {
        get { return _Size; }
        set { _Size = value; }
    }    
	#endregion

    public string GetFileName()
    {
      // Returns the text after the last backslash of SourceFile, so "C:\data\a.txt" gives "a.txt".
      // With no backslash, LastIndexOf gives -1 and the whole path is returned.
      return str_SourceFile.Substring(str_SourceFile.LastIndexOf(@"\") + 1, str_SourceFile.Length - str_SourceFile.LastIndexOf(@"\") - 1);
    }
	}
}
