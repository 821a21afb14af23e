namespace WizardSync_v2.Models
{
    /// <summary>
    /// The user sent to the registration web service; the field names are the JSON keys.
    /// </summary>
    public class UserModelDTO
    {
        public string firstname;
        public string lastname;
        public string company;
        public string country;
        public string email;
        public string Systemid;
    }
}
