using System.Windows.Forms;

namespace PathBoxAlh
{
    /// <summary>
    /// The path of the chosen location, which the user may also type, with the kind of location it
    /// is (AccType: "eLocal", a button caption, "FTP" or a cloud account type).
    /// </summary>
    public class PathBoxAlhCtrl : UserControl
    {
        private readonly TextBox txt_Path = new TextBox();

        public PathBoxAlhCtrl()
        {
            this.txt_Path.Dock = DockStyle.Fill;
            this.Controls.Add(this.txt_Path);
        }

        public string AccType { get; set; }

        public string Path
        {
            get { return this.txt_Path.Text; }
            set { this.txt_Path.Text = value; }
        }
    }
}
