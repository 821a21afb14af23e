/*
 * Runs a two-step user registration dialog. The first panel asks only for an email address; the
 * second collects name, company, email and country and posts them to a registration web service.
 * On Load, the stored user info picks the opening panel: a null result starts at the email panel,
 * anything else opens the details panel already filled in. The _step field carries the stage
 * between clicks of the register button. Register calls Validate, then CreateNewUserApi, and on a
 * "success" reply saves the user file and records tracking events before the dialog returns OK.
 */
using System;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using SyncHelper.Objects;
using SyncHelper.Utilities;
using WizardSync_v2.Models;
using WizardSync_v2.Utilities;
using UserInfo = SyncHelper.Objects.UserInfo;

namespace WizardSync_v2.Forms
{
    public partial class RegistrationForm : Form
    {
        private const string MatchEmailPattern = @"(?i)\A[a-z0-9]+([-._][a-z0-9]+)*@([a-z0-9]+(-[a-z0-9]+)*\.)+[a-z]{2,}\z";
        /// <summary>
        /// Read on every access, so the address comes from the current application settings at the
        /// moment of the POST and not from a copy taken at startup.
        /// </summary>
        private static string ApiCreateUserEnpoint { get { return Properties.Settings.Default.RegistrationServiceUrl; } }

        /// <summary>
        /// Stage of the wizard: 1 means the email-only panel is showing, 2 means the details panel
        /// is showing. It stays 0 until InitForm runs in Load, and a register click at any value
        /// other than 1 or 2 does nothing.
        /// </summary>
        private int _step;
        /// <summary>
        /// Set once in Load from the stored user file. InitForm uses it only to decide between
        /// starting fresh and prefilling the details panel.
        /// </summary>
        private UserInfo _userInfo;


        /// <summary>
        /// Only builds the designer controls. Country data and any stored user are loaded later, in
        /// the Load handler, so the combo box is empty until the form is first shown.
        /// </summary>
        public RegistrationForm()
        {
            InitializeComponent();

        }

        private void RegistrationForm_Load(object sender, EventArgs e)
        {
            // Reads the stored user data and parses it. The result is passed to InitForm, where
            // null selects the email-first path.
            _userInfo = UserInfo.Load(Security.ReadUserFile());
            InitForm(_userInfo);
        }

        /// <summary>
        /// Advances the wizard one stage per click. At stage 1 it checks the email and switches
        /// panels. At stage 2 it gathers the fields and closes the dialog only if Register reports
        /// success, so on failure the form stays open for correction.
        /// </summary>
        private void btn_RegisterClick(object sender, EventArgs e)
        {
            // Register user free version


            // Email
            if (_step == 1)
            {
                // Checked before the regexes so that an empty box gets its own message instead of
                // the generic "not valid" one.
                if (String.IsNullOrEmpty(tbEmail1.Text))
                {
                    // Shown as an information box and followed by a return, so _step stays 1 and
                    // the user stays on the email panel.
                    MessageBox.Show("Email is required.", "Register User", MessageBoxButtons.OK,
                          MessageBoxIcon.Asterisk);
                    return;
                }

                // Validate email
                var b = Regex.IsMatch(tbEmail1.Text, MatchEmailPattern) &&
                        Regex.IsMatch(tbEmail1.Text, "^(?=.{1,64}@.{4,64}$)(?=.{6,100}$).*");

                if (b == false)
                {
                    MessageBox.Show("Email is not valid.", "Register User", MessageBoxButtons.OK,
                         MessageBoxIcon.Asterisk);
                    return;
                }

                // Swaps the visible panel. Both panels dock to the top, and only the visible one
                // is shown above the button row.
                wizardPanel1.Visible = false;
                wizardPanel2.Visible = true;
                // The point (5, 5) is the form's 5-pixel padding, the same place InitForm uses for
                // whichever panel opens first.
                wizardPanel2.Location = new Point(5, 5);
                // Copies the checked address into the details panel, because stage 2 reads the
                // email from tbEmail and not from tbEmail1. The user can still edit it there,
                // which is why Validate checks it again.
                tbEmail.Text = tbEmail1.Text;
                // From here on, clicks take the stage-2 branch.
                _step = 2;
            }

            // Other Infos
            else if (_step == 2)
            {
                // Values are taken from the text boxes as typed. Validate decides which of them
                // may be empty.
                string firstName = tbFirstName.Text;
                string lastName = tbLastName.Text;
                string company = tbCompany.Text;
                string email = tbEmail.Text;
                // Starts empty so that no selection ends as "", which Validate rejects as a
                // missing country.
                string country = "";
                if (cbCountries.SelectedItem != null)
                {
                    // The cast holds because PopulateCountries adds only Country objects. Picking
                    // the blank first entry also gives "", which is rejected the same way as no
                    // selection.
                    var c = (Country)cbCountries.SelectedItem;
                    country = c.Name;
                }

                // Register shows its own messages on failure and returns false, so the form stays
                // open with the entered values.
                if (Register(firstName, lastName, company, email, country))
                {
                    // Setting DialogResult on a form shown with ShowDialog closes it and hands OK
                    // back to the caller.
                    DialogResult = DialogResult.OK;
                }
            }



        }

        /// <summary>
        /// Closes a modal dialog with Cancel and does not save or send anything.
        /// </summary>
        private void btn_CancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Sets the starting stage and panel from the stored user, fills the country list and
        /// applies the company-field rule for the edition. It must run only once per form, because
        /// PopulateCountries appends items and a second call would add the list again.
        /// </summary>
        private void InitForm(UserInfo userInfo)
        {
            // Must come before the FindString call in the stored-user branch, since an empty list
            // would leave no country to select.
            PopulateCountries();
            // Null means no stored user, so the wizard opens at the email-only stage.
            if (userInfo == null)
            {
                _step = 1;
                wizardPanel1.Visible = true;
                wizardPanel2.Visible = false;
                wizardPanel1.Location = new Point(5, 5);

                // In the free edition the company box is emptied, disabled and grayed. Validate
                // does not require a company, so an empty company still passes.
                if (Security.IsFreeVersion())
                {
                    tbCompany.Text = "";
                    tbCompany.Enabled = false;
                    tbCompany.BackColor = Color.Gray;
                }
                else
                {
                    tbCompany.Enabled = true;
                    // Inside this branch userInfo is null, so the expression always gives "" and
                    // the company box starts empty.
                    tbCompany.Text = userInfo == null ? "" : userInfo.Company;
                    tbCompany.BackColor = Color.White;

                }
            }
            else
            {
                // A stored user skips the email stage and opens the details panel filled in, ready
                // to register again.
                _step = 2;
                wizardPanel1.Visible = false;
                wizardPanel2.Visible = true;
                wizardPanel2.Location = new Point(5, 5);


                // Load user info with firstname, lastname, email, country
                tbFirstName.Text = userInfo.FirstName;
                tbLastName.Text = userInfo.LastName;

                // FindString does a case-insensitive prefix match on the displayed Name and
                // returns the first hit. A stored "Canada" therefore selects the copy near the top
                // of the list. With no match it returns -1, which clears the selection, and
                // Validate will then ask for a country.
                cbCountries.SelectedIndex = cbCountries.FindString(userInfo.Country);

                tbEmail.Text = userInfo.Email;

                // Same edition rule as the first branch. Here, outside the free edition, the
                // stored company is restored into the box.
                if (Security.IsFreeVersion())
                {
                    tbCompany.Text = "";
                    tbCompany.Enabled = false;
                    tbCompany.BackColor = Color.Gray;
                }
                else
                {
                    tbCompany.Enabled = true;
                    tbCompany.Text = userInfo.Company;
                    tbCompany.BackColor = Color.White;

                }
            }


            // Shrinks the window from the designer's height so it fits one 176-pixel panel plus
            // the separator and button row, because only one wizard panel is ever visible at a
            // time.
            Size = new Size(380, 271);
  
        }

        /// <summary>
        /// Returns true only when validation passes and the service replies "success", ignoring
        /// case. Every other outcome returns false. A duplicate email or an exception also shows a
        /// message, while any other reply returns false with no message.
        /// </summary>
        private bool Register(string firstName, string lastName, string company, string email, string country)
        {
            // Validate

            if (Validate(firstName, lastName, company, email, country))
            {
                // Network and HTTP errors from the upload, and errors thrown by the save or
                // tracking calls, all land in the catch below and become a false result.
                try
                {
                    // The reply has already had its double quotes removed, so a JSON string such
                    // as "Success" arrives here as Success.
                    var result = CreateNewUserApi(firstName, lastName, company, email, country);

                    if (result.ToLower() == "success")
                    {
                        // Check if new user

                        var isTrial = Edition.Determine() == Edition.EditionType.Pro_Trial;
                        // Read before SaveUserFile below, so it reflects whether user data existed
                        // before this registration. The new_user event depends on it.
                        var newUser = string.IsNullOrEmpty(Security.ReadUserFile());

                        // Built from the submitted values and saved through its ToString form.
                        // RegistrationForm_Load reads that back the next time the form opens.
                        var userInfo = new UserInfo { FirstName = firstName, LastName = lastName, Country = country, Company = company, Email = email };
                        Security.SaveUserFile(userInfo.ToString());
                        Tracking.Record(Tracking.EventType.user_login, Edition.Determine() + ": User registered");

                        // The extra new_user event is recorded only for a Pro trial edition with
                        // no earlier user data. Re-registering, or any other edition, records only
                        // the user_login event.
                        if (isTrial && newUser)
                        {
                            Tracking.Record(Tracking.EventType.new_user);
                        }
                        return true;
                    }
                    else if (result.ToLower() == "emailalreadyexists")
                    {
                        // The service reports the address as taken. The form stays open so the
                        // user can enter another email.
                        MessageBox.Show("Email " + email + " already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    else
                    {
                        // Any reply other than the two recognised ones fails without a message.
                        return false;

                    }


                }
                catch (Exception ex)
                {
                    // The full exception text goes to the console. The user sees only a generic
                    // error box.
                    Console.WriteLine(ex.ToString());
                    MessageBox.Show("Error occured during register user.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks every field in turn. Each failing check overwrites message, so only the last
        /// failure is shown. For example, an empty email first sets "Email is required." and then
        /// fails the regex, so "Email is not valid." is what appears. An empty first name together
        /// with no country shows only "Country is required."
        /// </summary>
        private bool Validate(string firstName, string lastName, string company, string email, string country)
        {
            var message = "";
            if (String.IsNullOrEmpty(firstName))
            {
                message = "First name is required.";
            }

            if (String.IsNullOrEmpty(lastName))
            {
                message = "Last name is required.";
            }

            if (String.IsNullOrEmpty(email))
            {
                message = "Email is required.";
            }

            // Validate email
            if (Regex.IsMatch(email, MatchEmailPattern) == false
                || Regex.IsMatch(email, "^(?=.{1,64}@.{4,64}$)(?=.{6,100}$).*") == false)
            {
                // Uses the same two patterns as stage 1, so an address edited on the details panel
                // must meet the same format and length rules.
                message = "Email is not valid.";
            }

            if (String.IsNullOrEmpty(country))
            {
                message = "Country is required.";
            }

            // An empty message means no check failed. Company is never checked, which lets
            // free-edition users with a disabled company box get through.
            if (!String.IsNullOrEmpty(message))
            {
                MessageBox.Show(message, "Register User", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }




        /// <summary>
        /// Fills the combo box with Country objects shown by their Name. The list starts with a
        /// blank entry and a short group of names, then runs through the full alphabetical list, so
        /// those names appear twice. FindString returns the first match, so a stored country
        /// selects the upper copy.
        /// </summary>
        private void PopulateCountries()
        {
            // Setting DisplayMember makes both the shown text and FindString use each item's Name.
            cbCountries.DisplayMember = "Name";
            cbCountries.ValueMember = "Name";

            // Blank first entry. Choosing it yields an empty country, which Validate treats as not
            // chosen.
            cbCountries.Items.Add(new Country { Name = "" });
            cbCountries.Items.Add(new Country { Name = "UK:England" });
            cbCountries.Items.Add(new Country { Name = "Ireland" });
            cbCountries.Items.Add(new Country { Name = "Scotland" });
            cbCountries.Items.Add(new Country { Name = "Australia" });
            cbCountries.Items.Add(new Country { Name = "Canada" });
            cbCountries.Items.Add(new Country { Name = "Czech Republic" });
            cbCountries.Items.Add(new Country { Name = "Denmark" });
            cbCountries.Items.Add(new Country { Name = "France" });
            cbCountries.Items.Add(new Country { Name = "Italy" });
            cbCountries.Items.Add(new Country { Name = "Netherlands" });
            cbCountries.Items.Add(new Country { Name = "Portugal" });
            cbCountries.Items.Add(new Country { Name = "Spain" });
            cbCountries.Items.Add(new Country { Name = "USA" });

            cbCountries.Items.Add(new Country { Name = "Afghanistan" });
            cbCountries.Items.Add(new Country { Name = "Aland Islands" });
            cbCountries.Items.Add(new Country { Name = "Albania" });
            cbCountries.Items.Add(new Country { Name = "Algeria" });
            cbCountries.Items.Add(new Country { Name = "American Samoa" });
            cbCountries.Items.Add(new Country { Name = "Andorra" });
            cbCountries.Items.Add(new Country { Name = "Angola" });
            cbCountries.Items.Add(new Country { Name = "Anguilla" });
            cbCountries.Items.Add(new Country { Name = "Antarctica" });
            cbCountries.Items.Add(new Country { Name = "Antigua & Barbuda" });
            cbCountries.Items.Add(new Country { Name = "Argentina" });
            cbCountries.Items.Add(new Country { Name = "Armenia" });
            cbCountries.Items.Add(new Country { Name = "Aruba" });
            cbCountries.Items.Add(new Country { Name = "Ascension Island" });
            cbCountries.Items.Add(new Country { Name = "Australia" });
            cbCountries.Items.Add(new Country { Name = "Austria" });
            cbCountries.Items.Add(new Country { Name = "Azerbaijan" });
            cbCountries.Items.Add(new Country { Name = "Bahamas" });
            cbCountries.Items.Add(new Country { Name = "Bahrain" });
            cbCountries.Items.Add(new Country { Name = "Balearic Islands" });
            cbCountries.Items.Add(new Country { Name = "Bangladesh" });
            cbCountries.Items.Add(new Country { Name = "Barbados" });
            cbCountries.Items.Add(new Country { Name = "Belarus" });
            cbCountries.Items.Add(new Country { Name = "Belgium" });
            cbCountries.Items.Add(new Country { Name = "Belize" });
            cbCountries.Items.Add(new Country { Name = "Benin" });
            cbCountries.Items.Add(new Country { Name = "Bermuda" });
            cbCountries.Items.Add(new Country { Name = "Bhutan" });
            cbCountries.Items.Add(new Country { Name = "Bolivia" });
            cbCountries.Items.Add(new Country { Name = "Bosnia and Herzegovina" });
            cbCountries.Items.Add(new Country { Name = "Botswana" });
            cbCountries.Items.Add(new Country { Name = "Brazil" });
            cbCountries.Items.Add(new Country { Name = "Brunei" });
            cbCountries.Items.Add(new Country { Name = "Bulgaria" });
            cbCountries.Items.Add(new Country { Name = "Burkina Faso" });
            cbCountries.Items.Add(new Country { Name = "Burundi" });
            cbCountries.Items.Add(new Country { Name = "Cambodia" });
            cbCountries.Items.Add(new Country { Name = "Cameroon" });
            cbCountries.Items.Add(new Country { Name = "Canada" });
            cbCountries.Items.Add(new Country { Name = "Canary Islands" });
            cbCountries.Items.Add(new Country { Name = "Cape Verde" });
            cbCountries.Items.Add(new Country { Name = "Cayman Islands" });
            cbCountries.Items.Add(new Country { Name = "Central African Republic" });
            cbCountries.Items.Add(new Country { Name = "Ceuta" });
            cbCountries.Items.Add(new Country { Name = "Chad" });
            cbCountries.Items.Add(new Country { Name = "Chile" });
            cbCountries.Items.Add(new Country { Name = "China" });
            cbCountries.Items.Add(new Country { Name = "Colombia" });
            cbCountries.Items.Add(new Country { Name = "Comoros" });
            cbCountries.Items.Add(new Country { Name = "Congo" });
            cbCountries.Items.Add(new Country { Name = "Cook Islands" });
            cbCountries.Items.Add(new Country { Name = "Corsica" });
            cbCountries.Items.Add(new Country { Name = "Costa Rica" });
            cbCountries.Items.Add(new Country { Name = "Cote d'Ivoire" });
            cbCountries.Items.Add(new Country { Name = "Croatia" });
            cbCountries.Items.Add(new Country { Name = "Cuba" });
            cbCountries.Items.Add(new Country { Name = "Cyprus" });
            cbCountries.Items.Add(new Country { Name = "Czech Republic" });
            cbCountries.Items.Add(new Country { Name = "Denmark" });
            cbCountries.Items.Add(new Country { Name = "Djibouti" });
            cbCountries.Items.Add(new Country { Name = "Dominica" });
            cbCountries.Items.Add(new Country { Name = "Dominican Republic" });
            cbCountries.Items.Add(new Country { Name = "Dutch Antilles" });
            cbCountries.Items.Add(new Country { Name = "Ecuador" });
            cbCountries.Items.Add(new Country { Name = "Egypt" });
            cbCountries.Items.Add(new Country { Name = "El Salvador" });
            cbCountries.Items.Add(new Country { Name = "Equatorial Guinea" });
            cbCountries.Items.Add(new Country { Name = "Eritrea" });
            cbCountries.Items.Add(new Country { Name = "Estonia" });
            cbCountries.Items.Add(new Country { Name = "Ethiopia" });
            cbCountries.Items.Add(new Country { Name = "Falkland Islands" });
            cbCountries.Items.Add(new Country { Name = "Faroe Islands" });
            cbCountries.Items.Add(new Country { Name = "Fiji" });
            cbCountries.Items.Add(new Country { Name = "Finland" });
            cbCountries.Items.Add(new Country { Name = "France" });
            cbCountries.Items.Add(new Country { Name = "Gabon" });
            cbCountries.Items.Add(new Country { Name = "Gambia" });
            cbCountries.Items.Add(new Country { Name = "Georgia" });
            cbCountries.Items.Add(new Country { Name = "Germany" });
            cbCountries.Items.Add(new Country { Name = "Ghana" });
            cbCountries.Items.Add(new Country { Name = "Gibraltar" });
            cbCountries.Items.Add(new Country { Name = "Greece" });
            cbCountries.Items.Add(new Country { Name = "Greenland" });
            cbCountries.Items.Add(new Country { Name = "Grenada" });
            cbCountries.Items.Add(new Country { Name = "Guadeloupe" });
            cbCountries.Items.Add(new Country { Name = "Guam" });
            cbCountries.Items.Add(new Country { Name = "Guatemala" });
            cbCountries.Items.Add(new Country { Name = "Guinea" });
            cbCountries.Items.Add(new Country { Name = "Guyana" });
            cbCountries.Items.Add(new Country { Name = "Haiti" });
            cbCountries.Items.Add(new Country { Name = "Heard & Mcdonald Islands" });
            cbCountries.Items.Add(new Country { Name = "Vatican City" });
            cbCountries.Items.Add(new Country { Name = "Honduras" });
            cbCountries.Items.Add(new Country { Name = "Hong Kong" });
            cbCountries.Items.Add(new Country { Name = "Hungary" });
            cbCountries.Items.Add(new Country { Name = "Iceland" });
            cbCountries.Items.Add(new Country { Name = "India" });
            cbCountries.Items.Add(new Country { Name = "Indonesia" });
            cbCountries.Items.Add(new Country { Name = "Iran" });
            cbCountries.Items.Add(new Country { Name = "Iraq" });
            cbCountries.Items.Add(new Country { Name = "Ireland" });
            cbCountries.Items.Add(new Country { Name = "Israel" });
            cbCountries.Items.Add(new Country { Name = "Italy" });
            cbCountries.Items.Add(new Country { Name = "Jamaica" });
            cbCountries.Items.Add(new Country { Name = "Japan" });
            cbCountries.Items.Add(new Country { Name = "Jordan" });
            cbCountries.Items.Add(new Country { Name = "Kazakhstan" });
            cbCountries.Items.Add(new Country { Name = "Kenya" });
            cbCountries.Items.Add(new Country { Name = "Kiribati" });
            cbCountries.Items.Add(new Country { Name = "North Korea" });
            cbCountries.Items.Add(new Country { Name = "South Korea" });
            cbCountries.Items.Add(new Country { Name = "Kuwait" });
            cbCountries.Items.Add(new Country { Name = "Kyrgyzstan" });
            cbCountries.Items.Add(new Country { Name = "Lao PDR" });
            cbCountries.Items.Add(new Country { Name = "Latvia" });
            cbCountries.Items.Add(new Country { Name = "Lebanon" });
            cbCountries.Items.Add(new Country { Name = "Lesotho" });
            cbCountries.Items.Add(new Country { Name = "Liberia" });
            cbCountries.Items.Add(new Country { Name = "Libya" });
            cbCountries.Items.Add(new Country { Name = "Liechtenstein" });
            cbCountries.Items.Add(new Country { Name = "Lithuania" });
            cbCountries.Items.Add(new Country { Name = "Luxembourg" });
            cbCountries.Items.Add(new Country { Name = "Macao" });
            cbCountries.Items.Add(new Country { Name = "Macedonia" });
            cbCountries.Items.Add(new Country { Name = "Madagascar" });
            cbCountries.Items.Add(new Country { Name = "Malawi" });
            cbCountries.Items.Add(new Country { Name = "Malaysia" });
            cbCountries.Items.Add(new Country { Name = "Maldives" });
            cbCountries.Items.Add(new Country { Name = "Mali" });
            cbCountries.Items.Add(new Country { Name = "Malta" });
            cbCountries.Items.Add(new Country { Name = "Marshall Islands" });
            cbCountries.Items.Add(new Country { Name = "Martinique" });
            cbCountries.Items.Add(new Country { Name = "Mauritania" });
            cbCountries.Items.Add(new Country { Name = "Mauritius" });
            cbCountries.Items.Add(new Country { Name = "Mayotte" });
            cbCountries.Items.Add(new Country { Name = "Melilla" });
            cbCountries.Items.Add(new Country { Name = "Mexico" });
            cbCountries.Items.Add(new Country { Name = "Micronesia" });
            cbCountries.Items.Add(new Country { Name = "Moldova" });
            cbCountries.Items.Add(new Country { Name = "Monaco" });
            cbCountries.Items.Add(new Country { Name = "Mongolia" });
            cbCountries.Items.Add(new Country { Name = "Montenegro" });
            cbCountries.Items.Add(new Country { Name = "Montserrat" });
            cbCountries.Items.Add(new Country { Name = "Morocco" });
            cbCountries.Items.Add(new Country { Name = "Mozambique" });
            cbCountries.Items.Add(new Country { Name = "Myanmar" });
            cbCountries.Items.Add(new Country { Name = "Namibia" });
            cbCountries.Items.Add(new Country { Name = "Nauru" });
            cbCountries.Items.Add(new Country { Name = "Nepal" });
            cbCountries.Items.Add(new Country { Name = "Netherlands" });
            cbCountries.Items.Add(new Country { Name = "Netherlands Antilles" });
            cbCountries.Items.Add(new Country { Name = "New Caledonia" });
            cbCountries.Items.Add(new Country { Name = "New Zealand" });
            cbCountries.Items.Add(new Country { Name = "Nicaragua" });
            cbCountries.Items.Add(new Country { Name = "Niger" });
            cbCountries.Items.Add(new Country { Name = "Nigeria" });
            cbCountries.Items.Add(new Country { Name = "Niue" });
            cbCountries.Items.Add(new Country { Name = "Norway" });
            cbCountries.Items.Add(new Country { Name = "Oman" });
            cbCountries.Items.Add(new Country { Name = "Pakistan" });
            cbCountries.Items.Add(new Country { Name = "Palau" });
            cbCountries.Items.Add(new Country { Name = "Palestine" });
            cbCountries.Items.Add(new Country { Name = "Panama" });
            cbCountries.Items.Add(new Country { Name = "Papua New Guinea" });
            cbCountries.Items.Add(new Country { Name = "Paraguay" });
            cbCountries.Items.Add(new Country { Name = "Peru" });
            cbCountries.Items.Add(new Country { Name = "Philippines" });
            cbCountries.Items.Add(new Country { Name = "Pitcairn" });
            cbCountries.Items.Add(new Country { Name = "Poland" });
            cbCountries.Items.Add(new Country { Name = "Portugal" });
            cbCountries.Items.Add(new Country { Name = "Puerto Rico" });
            cbCountries.Items.Add(new Country { Name = "Qatar" });
            cbCountries.Items.Add(new Country { Name = "Reunion" });
            cbCountries.Items.Add(new Country { Name = "Romania" });
            cbCountries.Items.Add(new Country { Name = "Russia" });
            cbCountries.Items.Add(new Country { Name = "Rwanda" });
            cbCountries.Items.Add(new Country { Name = "Samoa" });
            cbCountries.Items.Add(new Country { Name = "San Marino" });
            cbCountries.Items.Add(new Country { Name = "Sao Tome & Principe" });
            cbCountries.Items.Add(new Country { Name = "Saudi Arabia" });
            cbCountries.Items.Add(new Country { Name = "Senegal" });
            cbCountries.Items.Add(new Country { Name = "Serbia" });
            cbCountries.Items.Add(new Country { Name = "Seychelles" });
            cbCountries.Items.Add(new Country { Name = "Sierra Leone" });
            cbCountries.Items.Add(new Country { Name = "Singapore" });
            cbCountries.Items.Add(new Country { Name = "Slovakia" });
            cbCountries.Items.Add(new Country { Name = "Slovenia" });
            cbCountries.Items.Add(new Country { Name = "Solomon Islands" });
            cbCountries.Items.Add(new Country { Name = "Somalia" });
            cbCountries.Items.Add(new Country { Name = "Somaliland" });
            cbCountries.Items.Add(new Country { Name = "South Africa" });
            cbCountries.Items.Add(new Country { Name = "South Georgia" });
            cbCountries.Items.Add(new Country { Name = "Spain" });
            cbCountries.Items.Add(new Country { Name = "Spitzbergen" });
            cbCountries.Items.Add(new Country { Name = "Sri Lanka" });
            cbCountries.Items.Add(new Country { Name = "Sudan" });
            cbCountries.Items.Add(new Country { Name = "Suriname" });
            cbCountries.Items.Add(new Country { Name = "Swaziland" });
            cbCountries.Items.Add(new Country { Name = "Sweden" });
            cbCountries.Items.Add(new Country { Name = "Switzerland" });
            cbCountries.Items.Add(new Country { Name = "Syria" });
            cbCountries.Items.Add(new Country { Name = "Tahiti" });
            cbCountries.Items.Add(new Country { Name = "Taiwan" });
            cbCountries.Items.Add(new Country { Name = "Tajikistan" });
            cbCountries.Items.Add(new Country { Name = "Tanzania" });
            cbCountries.Items.Add(new Country { Name = "Thailand" });
            cbCountries.Items.Add(new Country { Name = "Timor-Leste" });
            cbCountries.Items.Add(new Country { Name = "Togo" });
            cbCountries.Items.Add(new Country { Name = "Tokelau" });
            cbCountries.Items.Add(new Country { Name = "Tonga" });
            cbCountries.Items.Add(new Country { Name = "Trinidad & Tobago" });
            cbCountries.Items.Add(new Country { Name = "Tristan da Cunha" });
            cbCountries.Items.Add(new Country { Name = "Tunisia" });
            cbCountries.Items.Add(new Country { Name = "Turkey" });
            cbCountries.Items.Add(new Country { Name = "Turkmenistan" });
            cbCountries.Items.Add(new Country { Name = "Turks & Caicos Islands" });
            cbCountries.Items.Add(new Country { Name = "Tuvalu" });
            cbCountries.Items.Add(new Country { Name = "Uganda" });
            cbCountries.Items.Add(new Country { Name = "Ukraine" });
            cbCountries.Items.Add(new Country { Name = "United Arab Emirates" });
            cbCountries.Items.Add(new Country { Name = "Uruguay" });
            cbCountries.Items.Add(new Country { Name = "Uzbekistan" });
            cbCountries.Items.Add(new Country { Name = "Vanuatu" });
            cbCountries.Items.Add(new Country { Name = "Venezuela" });
            cbCountries.Items.Add(new Country { Name = "Viet Nam" });
            cbCountries.Items.Add(new Country { Name = "Wake Island" });
            cbCountries.Items.Add(new Country { Name = "Yemen" });
            cbCountries.Items.Add(new Country { Name = "Zambia" });
            cbCountries.Items.Add(new Country { Name = "Zimbabwe" });
        }


        private void btn_Register_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the product attribute from the assembly that contains this form and returns ""
        /// when that assembly has none.
        /// </summary>
        private string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Product attribute, return its value
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }


        #region Calling API methods


        /// <summary>
        /// Builds the request object from the form values plus a machine identifier, serializes it
        /// to JSON and POSTs it to the configured registration address. It returns the reply text
        /// for Register to compare.
        /// </summary>
        private string CreateNewUserApi(string firstName, string lastName, string company, string email, string country)
        {
            var user = new UserModelDTO();
            user.firstname = firstName;
            user.lastname = lastName;
            user.company = company;
            user.country = country;
            user.email = email;
            // Adds a per-machine value to the request alongside the user's own fields.
            user.Systemid = SystemFingerPrint.Text();

            var userToCreateJson = JsonConvert.SerializeObject(user);

            // call api
            var web = new WebClient();
            // Marks the body as JSON so the service parses the serialized object.
            web.Headers[HttpRequestHeader.ContentType] = "application/json";

            // UploadString blocks the UI thread until the service answers. An HTTP error status
            // raises a WebException, which the caller's catch handles.
            var objCreatedUser = web.UploadString(ApiCreateUserEnpoint, "POST", userToCreateJson);
            // Removes every double quote, so a JSON string reply such as "Success" (with its
            // quotes) becomes plain Success for the comparison in Register.
            objCreatedUser = objCreatedUser.Replace(@"""", "");

            return objCreatedUser;
        }



        #endregion


    }
}
