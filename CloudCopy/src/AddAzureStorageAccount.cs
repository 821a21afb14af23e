/*
 * Dialog that adds a Windows Azure storage account to the shared Accounts collection or edits an
 * existing one, plus the AccountFields helpers that both account dialogs use. The constructor
 * looks up the account, lays out three labeled text boxes and the buttons through AccountFields,
 * and fills the boxes when editing. Test builds a throwaway account from the fields and calls the
 * wrapper's connection test. OK checks the display name with AccountFields.Check, then adds a new
 * account or updates the edited one in place, and closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CloudCopyModel;

namespace CloudCopy
{
    /// <summary>
    /// Adds a Windows Azure storage account to the accounts, or edits the one named by displayName.
    /// </summary>
    public class AddAzureStorageAccount : Form
    {
        private readonly Accounts _accts;
        private readonly AzureAccount _account;
        private TextBox txtDisplayName;
        private TextBox txtAccountName;
        private TextBox txtAccountKey;

        public AddAzureStorageAccount(Accounts accts) : this(accts, null)
        {
        }

        public AddAzureStorageAccount(Accounts accts, string displayName)
        {
            _accts = accts;
            // An unknown name, or one that belongs to a non-Azure account, leaves _account null
            // and the form in add mode.
            _account = displayName == null ? null : _accts.GetAccount(displayName) as AzureAccount;
            Text = _account == null ? "Add Windows Azure Storage Account" : "Edit Windows Azure Storage Account";
            txtDisplayName = AccountFields.Add(this, "Display name:", 0);
            txtAccountName = AccountFields.Add(this, "Storage account:", 1);
            txtAccountKey = AccountFields.Add(this, "Account key:", 2);
            if (_account != null)
            {
                txtDisplayName.Text = _account.DisplayName;
                txtAccountName.Text = _account.StorageAccountName;
                txtAccountKey.Text = _account.StorageAccountKey;
            }
            AccountFields.AddButtons(this, but_Test_Click, but_OK_Click);
        }

        private AzureAccount FromFields(AzureAccount account)
        {
            account.DisplayName = txtDisplayName.Text.Trim();
            account.StorageAccountName = txtAccountName.Text.Trim();
            account.StorageAccountKey = txtAccountKey.Text.Trim();
            return account;
        }

        private void but_Test_Click(object sender, EventArgs e)
        {
            // The account built here is never added to the collection; it only carries the typed
            // values to the test.
            new AzureStorageWrap(FromFields(new AzureAccount()), null).TestAzureConnection();
        }

        private void but_OK_Click(object sender, EventArgs e)
        {
            string message = AccountFields.Check(_accts, _account, txtDisplayName.Text.Trim());
            if (message != null)
            {
                MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (_account == null)
                _accts.Add(FromFields(new AzureAccount()));
            else
            {
                // Updating in place does not go through Add, so the change notice is raised
                // explicitly.
                FromFields(_account);
                _accts.AccountsChangedRaise();
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// The layout and the saving the two account forms share.
    /// </summary>
    internal static class AccountFields
    {
        /// <summary>
        /// Places a label and a 260-pixel text box on the given row, 30 pixels apart: rows 0, 1 and
        /// 2 put the boxes at y 12, 42 and 72, above the buttons at y 105.
        /// </summary>
        internal static TextBox Add(Form form, string caption, int row)
        {
            form.Controls.Add(new Label { Text = caption, Location = new Point(12, 15 + row * 30), AutoSize = true });
            TextBox txt = new TextBox { Location = new Point(120, 12 + row * 30), Width = 260 };
            form.Controls.Add(txt);
            return txt;
        }

        internal static void AddButtons(Form form, EventHandler test, EventHandler ok)
        {
            Button but_Test = new Button { Text = "Test", Location = new Point(12, 105) };
            Button but_OK = new Button { Text = "OK", Location = new Point(224, 105) };
            // Cancel closes the dialog through its DialogResult alone, with no handler of its own.
            Button but_Cancel = new Button { Text = "Cancel", Location = new Point(305, 105), DialogResult = DialogResult.Cancel };
            but_Test.Click += test;
            but_OK.Click += ok;
            form.Controls.AddRange(new Control[] { but_Test, but_OK, but_Cancel });
            // Enter runs the OK handler and Escape triggers Cancel.
            form.AcceptButton = but_OK;
            form.CancelButton = but_Cancel;
            form.ClientSize = new Size(392, 140);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// The message to show when the display name is empty or another account has it, else null.
        /// </summary>
        internal static string Check(Accounts accts, IAccount edited, string displayName)
        {
            if (string.IsNullOrEmpty(displayName))
                return "Please enter a display name.";
            IAccount other = accts.GetAccount(displayName);
            // Comparing by reference lets an edited account keep its own name, while any other
            // account holding that name is a clash.
            if (other != null && other != edited)
                return "Accounts with name " + displayName + " already exists.";
            return null;
        }
    }
}
