/*
 * Holds a user's first and last name, company, country and email, and turns them into a single
 * '$'-separated string and back.
 */
using System;
using SyncHelper.Utilities;

namespace SyncHelper.Objects
{
    [Serializable]
    public class UserInfo
    {
        static string _userFile = Globals.LocalUserAppDataPath() + @"\user.dat";

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Company { get; set; }
        public string Country { get; set; }
        public string Email { get; set; }
        public string FullName { get { return FirstName + " " + LastName; } }

        public override string ToString()
        {
            // Fields are written as FirstName, LastName, Country, Company, Email, the order Load
            // reads them back by position; a null field becomes an empty part.
            return string.Format
            (
                "{0}${1}${2}${3}${4}",
                FirstName,
                LastName,
                Country,
                Company,
                Email
            );
        }

        public static UserInfo Load(string value)
        {
            UserInfo ret = null;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    ret = new UserInfo();
                    string[] values = value.Split('$');
                    ret.FirstName = values[0];
                    ret.LastName = values[1];
                    ret.Country = values[2];
                    ret.Company = values[3];
                    ret.Email = values[4];
                }
            }
            catch (Exception) { ret = null; }
            return ret;
        }
    }
}
