using System;
using System.Collections.Generic;

namespace SyncHelper.Objects
{
    #region Status Detail Object
    /// <summary>
    /// Holds additional information about the sync location's status.
    /// </summary>
    public class StatusDetail
    {
        /// <summary>
        /// Status and direction are free-form strings, not checked against a fixed set.
        /// </summary>
        private string str_Status = "";
        private string str_Direction = "";
        /// <summary>
        /// Left as default(DateTime) when the parameterless constructor is used.
        /// </summary>
        private DateTime dt_Updated;

        /// <summary>
        /// Gets or sets the status. Can be any of the respective strings
        /// Ready, Copying, Scanning, Complete, or Current
        /// </summary>
        /// <value>The status.</value>
        public string Status
        {
            get { return str_Status; }
            set { str_Status = value; }
        }
        /// <summary>
        /// Gets or sets the direction. Any valid value that the project location can have.
        /// </summary>
        /// <value>The direction.</value>
        public string Direction
        {
            get { return str_Direction; }
            set { str_Direction = value; }
        }
        /// <summary>
        /// Gets or sets the date. Datetime the status was set
        /// </summary>
        /// <value>The date.</value>
        public DateTime Date
        {
            get { return dt_Updated; }
            set { dt_Updated = value; }
        }

        /// <summary>
        /// Parameterless constructor, so the object can be created and then filled in property by
        /// property.
        /// </summary>
        public StatusDetail()
        {

        }
        public StatusDetail(string Status, string Direction, DateTime Date)
        {
            str_Status = Status;
            str_Direction = Direction;
            dt_Updated = Date;
            

        }
    }
    #endregion
    #region File Group Object
    /// <summary>
    /// This is an object that contains a group of file types for scanning.
    /// </summary>
    public class FileGroup
    {
        private string str_Description = "";
        /// <summary>
        /// The list can be replaced whole through the setter; callers share the same list instance.
        /// </summary>
        private System.Collections.Generic.List<string> arr_FileTypes = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return str_Description; }
            set { str_Description = value; }
        }
        /// <summary>
        /// Gets or sets the file types.
        /// </summary>
        /// <value>The file types.</value>
        public System.Collections.Generic.List<string> FileTypes
        {
            get { return arr_FileTypes; }
            set { arr_FileTypes = value; }
        }
    }
    #endregion
    #region Standard File Type Object
    /// <summary>
    /// Object that contains a group of FileGroups as a set of file types.
    /// </summary>
    public class StandardFileTypes
    {
        /// <summary>
        /// Starts empty, never null, unless the setter is given null.
        /// </summary>
        private System.Collections.Generic.List<FileGroup> arr_FileGroups = new System.Collections.Generic.List<FileGroup>();
        /// <summary>
        /// Gets or sets the file groups.
        /// </summary>
        /// <value>The file groups.</value>
        public System.Collections.Generic.List<FileGroup> FileGroups
        {
            get { return arr_FileGroups; }
            set { arr_FileGroups = value; }
        }

    }
    #endregion
}
