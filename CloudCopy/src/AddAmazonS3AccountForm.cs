/*
 * Dialog that adds an Amazon S3 account to the shared Accounts collection or edits an existing
 * one. The constructor looks the account up by display name, builds three labeled fields and the
 * Test/OK/Cancel buttons through AccountFields, and fills the fields when editing. Test copies the
 * fields into a throwaway account and shows any exception's message. OK validates the display
 * name, then adds a new account or updates the edited one, and closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CloudCopyModel;

namespace CloudCopy
{
    /// <summary>
    /// Adds an Amazon S3 account to the accounts, or edits the one named by displayName.
    /// </summary>
    public class AddAmazonS3AccountForm : Form
    {
        private readonly Accounts _accts;
        private readonly AmazonS3Account _account;
        private TextBox txtDisplayName;
        private TextBox txtAccessKey;
        private TextBox txtSecretKey;

        public AddAmazonS3AccountForm(Accounts accts) : this(accts, null)
        {
        }

        public AddAmazonS3AccountForm(Accounts accts, string displayName)
        {
            _accts = accts;
            // A name that is missing or belongs to an account of another type leaves _account
            // null, so the form opens in add mode with empty fields.
            _account = displayName == null ? null : _accts.GetAccount(displayName) as AmazonS3Account;
            Text = _account == null ? "Add Amazon S3 Account" : "Edit Amazon S3 Account";
            txtDisplayName = AccountFields.Add(this, "Display name:", 0);
            txtAccessKey = AccountFields.Add(this, "Access key:", 1);
            txtSecretKey = AccountFields.Add(this, "Secret key:", 2);
            txtSecretKey.UseSystemPasswordChar = true;
            if (_account != null)
            {
                txtDisplayName.Text = _account.DisplayName;
                txtAccessKey.Text = _account.AccessKey;
                txtSecretKey.Text = _account.SecretKey;
            }
            AccountFields.AddButtons(this, but_Test_Click, but_OK_Click);
        }

        /// <summary>
        /// Copies the trimmed field text into the given account and returns it, so it serves both a
        /// new account and the one being edited.
        /// </summary>
        private AmazonS3Account FromFields(AmazonS3Account account)
        {
            account.DisplayName = txtDisplayName.Text.Trim();
            account.AccessKey = txtAccessKey.Text.Trim();
            account.SecretKey = txtSecretKey.Text.Trim();
            return account;
        }

        private void but_Test_Click(object sender, EventArgs e)
        {
            // The wrapper refuses an empty key when it is built: that is the test's result too.
            try
            {
                new CloudCopy.AmazonS3.AmazonS3Wrap(FromFields(new AmazonS3Account()), null).TestAmazonS3Connection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void but_OK_Click(object sender, EventArgs e)
        {
            // The name is trimmed before the check, so a name of only spaces counts as empty.
            string message = AccountFields.Check(_accts, _account, txtDisplayName.Text.Trim());
            if (message != null)
            {
                MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (_account == null)
                _accts.Add(FromFields(new AmazonS3Account()));
            else
            {
                // The edited account is changed in place, so the collection is told of the change
                // through AccountsChangedRaise instead of Add.
                FromFields(_account);
                _accts.AccountsChangedRaise();
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
