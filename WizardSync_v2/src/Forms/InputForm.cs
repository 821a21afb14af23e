using System.Drawing;
using System.Windows.Forms;

namespace WizardSync_v2.Forms
{
    /// <summary>
    /// Asks for one line of text; the caller reads textBox1 when the dialog returns OK.
    /// </summary>
    public class InputForm : Form
    {
        public TextBox textBox1;

        public InputForm(string title, string prompt)
        {
            this.Text = title;
            this.textBox1 = AddField(this, prompt, 15);
            AddButtons(this, 50);
        }

        /// <summary>
        /// A caption and a text box on one row at the given top; the dialogs here share this layout.
        /// </summary>
        internal static TextBox AddField(Control parent, string caption, int top)
        {
            parent.Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), AutoSize = true });
            TextBox txt = new TextBox { Location = new Point(110, top), Width = 220 };
            parent.Controls.Add(txt);
            return txt;
        }

        /// <summary>
        /// OK and Cancel at the given top, closing the dialog with their result.
        /// </summary>
        internal static void AddButtons(Form form, int top)
        {
            Button btn_OK = new Button { Text = "OK", Location = new Point(174, top), DialogResult = DialogResult.OK };
            Button btn_Cancel = new Button { Text = "Cancel", Location = new Point(255, top), DialogResult = DialogResult.Cancel };
            form.Controls.Add(btn_OK);
            form.Controls.Add(btn_Cancel);
            form.AcceptButton = btn_OK;
            form.CancelButton = btn_Cancel;
            form.ClientSize = new Size(342, top + 35);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
        }
    }
}
