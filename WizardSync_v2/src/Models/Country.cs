namespace WizardSync_v2.Models
{
    /// <summary>
    /// One entry of the registration form's country list.
    /// </summary>
    public class Country
    {
        public string Name { get; set; }
    }
}
