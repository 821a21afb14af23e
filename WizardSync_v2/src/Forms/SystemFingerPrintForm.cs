/*
 * An About window that shows the program's version, edition, registration details and two web
 * links, drawn over a SteelBlue-to-white gradient. The constructor builds the controls through
 * InitializeComponent, which also wires the Load, Paint and click handlers. It then turns on
 * custom painting. When the window loads, AboutForm_Load overwrites the design-time texts and,
 * depending on Edition.Determine, changes label visibility and window height. The links open pages
 * from Globals, and the Check for Updates button and a header double-click open other windows
 * modally. The assembly attribute properties read the running assembly's metadata and are
 * independent of the load path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using SyncHelper.Objects;
using WizardSync_v2.Utilities;
using WizardSync_v2.UserControls;
using System.Security.Cryptography;
using System.IO;
using System.Security.AccessControl;

namespace WizardSync_v2.Forms
{
    /// <summary>
    /// About window showing version, edition, registration and product links.
    /// </summary>
    public class SystemFingerPrintForm : Form
    {
        private IContainer components = null;
        private Label lbl_Edition;
        private Label lbl_Version;
        private CustomPanel customPanel1;
        private Button btn_Close;
        private Label lbl_Free1;
        private Label lbl_Free2;
        private LinkLabel lnk_Editions;
        private LinkLabel lnk_Main;
        private CustomPanel customPanel2;
        private Label lbl_RegisteredTo;
        private Label label5;
        private ImageButton btn_CheckForUpdates;
        private Label lbl_Email;
        private Label TrialDaysRemainingLabel;

        /// <summary>
        /// When disposing is true, the components container is released here and base.Dispose then
        /// disposes the child controls. When it is false, only base.Dispose runs, because managed
        /// objects must not be touched from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout is suspended on both panels and the form while properties are set, so the many
        /// size and location changes cause one layout pass at the ResumeLayout calls. The texts
        /// assigned here, such as "linkLabel1" and "[x] days remaining", are only design-time
        /// texts. AboutForm_Load replaces them for the known editions.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SystemFingerPrintForm));
            this.lbl_Edition = new Label();
            this.btn_Close = new Button();
            this.lbl_Free1 = new Label();
            this.lbl_Free2 = new Label();
            this.lnk_Editions = new LinkLabel();
            this.lnk_Main = new LinkLabel();
            this.TrialDaysRemainingLabel = new Label();
            this.btn_CheckForUpdates = new ImageButton();
            this.customPanel2 = new CustomPanel();
            this.lbl_Email = new Label();
            this.lbl_RegisteredTo = new Label();
            this.label5 = new Label();
            this.customPanel1 = new CustomPanel();
            this.lbl_Version = new Label();
            this.customPanel2.SuspendLayout();
            this.customPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_Edition
            // 
            this.lbl_Edition.BackColor = Color.Transparent;
            this.lbl_Edition.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Edition.Location = new Point(12, 107);
            this.lbl_Edition.Name = "lbl_Edition";
            this.lbl_Edition.Size = new Size(235, 26);
            this.lbl_Edition.TabIndex = 1;
            this.lbl_Edition.Text = "(Free Edition)";
            // 
            // btn_Close
            // 
            this.btn_Close.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btn_Close.Location = new Point(172, 366);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new Size(114, 23);
            this.btn_Close.TabIndex = 5;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            // 
            // lbl_Free1
            // 
            this.lbl_Free1.BackColor = Color.Transparent;
            this.lbl_Free1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Free1.Location = new Point(90, 241);
            this.lbl_Free1.Name = "lbl_Free1";
            this.lbl_Free1.Size = new Size(275, 26);
            this.lbl_Free1.TabIndex = 6;
            this.lbl_Free1.Text = "Free for private use only";
            this.lbl_Free1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbl_Free2
            // 
            this.lbl_Free2.BackColor = Color.Transparent;
            this.lbl_Free2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Free2.Location = new Point(90, 253);
            this.lbl_Free2.Name = "lbl_Free2";
            this.lbl_Free2.Size = new Size(275, 62);
            this.lbl_Free2.TabIndex = 7;
            this.lbl_Free2.Text = "Please upgrade for business, government and educational institute use.";
            this.lbl_Free2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lnk_Editions
            // 
            this.lnk_Editions.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lnk_Editions.BackColor = Color.Transparent;
            this.lnk_Editions.Location = new Point(111, 309);
            this.lnk_Editions.Name = "lnk_Editions";
            this.lnk_Editions.Size = new Size(232, 23);
            this.lnk_Editions.TabIndex = 8;
            this.lnk_Editions.TabStop = true;
            this.lnk_Editions.Text = "linkLabel1";
            this.lnk_Editions.TextAlign = ContentAlignment.MiddleCenter;
            this.lnk_Editions.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnk_Editions_LinkClicked);
            // 
            // lnk_Main
            // 
            this.lnk_Main.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lnk_Main.BackColor = Color.Transparent;
            this.lnk_Main.Location = new Point(111, 332);
            this.lnk_Main.Name = "lnk_Main";
            this.lnk_Main.Size = new Size(232, 23);
            this.lnk_Main.TabIndex = 9;
            this.lnk_Main.TabStop = true;
            this.lnk_Main.Text = "www.syncproduct.example";
            this.lnk_Main.TextAlign = ContentAlignment.MiddleCenter;
            this.lnk_Main.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnk_Main_LinkClicked);
            // 
            // TrialDaysRemainingLabel
            // 
            this.TrialDaysRemainingLabel.BackColor = Color.Transparent;
            this.TrialDaysRemainingLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.TrialDaysRemainingLabel.ForeColor = Color.Red;
            this.TrialDaysRemainingLabel.Location = new Point(75, 135);
            this.TrialDaysRemainingLabel.Name = "TrialDaysRemainingLabel";
            this.TrialDaysRemainingLabel.Size = new Size(309, 23);
            this.TrialDaysRemainingLabel.TabIndex = 12;
            this.TrialDaysRemainingLabel.Text = "[x] days remaining in your Pro Trial!";
            this.TrialDaysRemainingLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btn_CheckForUpdates
            // 
            this.btn_CheckForUpdates.BackColor = Color.Transparent;
            this.btn_CheckForUpdates.ButtonImage = WizardSync_v2.Properties.Resources.earth_connection1;
            this.btn_CheckForUpdates.ButtonText = "Check for Updates...";
            this.btn_CheckForUpdates.Cursor = Cursors.Hand;
            this.btn_CheckForUpdates.Location = new Point(279, 98);
            this.btn_CheckForUpdates.Name = "btn_CheckForUpdates";
            this.btn_CheckForUpdates.Size = new Size(164, 50);
            this.btn_CheckForUpdates.SmallButton = false;
            this.btn_CheckForUpdates.TabIndex = 11;
            this.btn_CheckForUpdates.TooltipCaption = "Check Wizard Sync online to see if there is a newer version available";
            this.btn_CheckForUpdates.Click += new EventHandler(this.btn_CheckForUpdates_Click);
            // 
            // customPanel2
            // 
            this.customPanel2.BackColor = Color.White;
            this.customPanel2.BorderStyle = BorderStyle.FixedSingle;
            this.customPanel2.Controls.Add(this.lbl_Email);
            this.customPanel2.Controls.Add(this.lbl_RegisteredTo);
            this.customPanel2.Controls.Add(this.label5);
            this.customPanel2.Location = new Point(91, 161);
            this.customPanel2.Name = "customPanel2";
            this.customPanel2.Size = new Size(272, 77);
            this.customPanel2.TabIndex = 10;
            this.customPanel2.Paint += new PaintEventHandler(this.customPanel2_Paint);
            // 
            // lbl_Email
            // 
            this.lbl_Email.BackColor = Color.Transparent;
            this.lbl_Email.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Email.Location = new Point(3, 50);
            this.lbl_Email.Name = "lbl_Email";
            this.lbl_Email.Size = new Size(264, 22);
            this.lbl_Email.TabIndex = 9;
            // 
            // lbl_RegisteredTo
            // 
            this.lbl_RegisteredTo.BackColor = Color.Transparent;
            this.lbl_RegisteredTo.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_RegisteredTo.Location = new Point(3, 27);
            this.lbl_RegisteredTo.Name = "lbl_RegisteredTo";
            this.lbl_RegisteredTo.Size = new Size(264, 22);
            this.lbl_RegisteredTo.TabIndex = 8;
            this.lbl_RegisteredTo.Text = "Guest User";
            // 
            // label5
            // 
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(3, 5);
            this.label5.Name = "label5";
            this.label5.Size = new Size(194, 22);
            this.label5.TabIndex = 7;
            this.label5.Text = "Registered To:";
            // 
            // customPanel1
            // 
            this.customPanel1.BackColor = Color.Transparent;
            this.customPanel1.BackgroundImage = WizardSync_v2.Properties.Resources.about_header1;
            this.customPanel1.BackgroundImageLayout = ImageLayout.Center;
            this.customPanel1.Controls.Add(this.lbl_Version);
            this.customPanel1.Dock = DockStyle.Top;
            this.customPanel1.Location = new Point(0, 0);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new Size(455, 93);
            this.customPanel1.TabIndex = 3;
            this.customPanel1.DoubleClick += new EventHandler(this.customPanel1_DoubleClick);
            // 
            // lbl_Version
            // 
            this.lbl_Version.BackColor = Color.Transparent;
            this.lbl_Version.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Version.ForeColor = Color.White;
            this.lbl_Version.Location = new Point(298, 74);
            this.lbl_Version.Name = "lbl_Version";
            this.lbl_Version.Size = new Size(129, 15);
            this.lbl_Version.TabIndex = 2;
            this.lbl_Version.Text = "Version: 0.0";
            // 
            // SystemFingerPrintForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(455, 400);
            this.Controls.Add(this.TrialDaysRemainingLabel);
            this.Controls.Add(this.btn_CheckForUpdates);
            this.Controls.Add(this.customPanel2);
            this.Controls.Add(this.lnk_Main);
            this.Controls.Add(this.lnk_Editions);
            this.Controls.Add(this.lbl_Free1);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.lbl_Edition);
            this.Controls.Add(this.lbl_Free2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemFingerPrintForm";
            this.Text = "About Wizard Sync 2014";
            this.Load += new EventHandler(this.AboutForm_Load);
            this.Paint += new PaintEventHandler(this.AboutForm_Paint);
            this.customPanel2.ResumeLayout(false);
            this.customPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region AssemblyAttributes

        /// <summary>
        /// Falls back to the file name from CodeBase when the Title attribute is missing or empty.
        /// </summary>
        public string AssemblyTitle
        {
            // CodeBase is a URI string, so taking the file name without extension keeps only its
            // last segment. For example, a code base ending in "/Tools/WizardSync.exe" gives
            // "WizardSync".
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);

                // If there is at least one Title attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];

                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }

                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get
            {
                // Returns all four version parts, unlike the label set in AboutForm_Load.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Returns "" when the assembly has no Description attribute.
        /// </summary>
        public string AssemblyDescription
        {
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);

                // If there aren't any Description attributes, return an empty string
                if (attributes.Length == 0) return "";

                // If there is a Description attribute, return its value
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);

                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0) return "";

                // If there is a Product attribute, return its value
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0) return "";

                // If there is a Copyright attribute, return its value
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);

                // If there aren't any Company attributes, return an empty string
                if (attributes.Length == 0) return "";

                // If there is a Company attribute, return its value
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion
        public SystemFingerPrintForm()
        {
            // This must run before anything touches the label fields, because it creates them and
            // hooks AboutForm_Load to the Load event.
            InitializeComponent();
            // UserPaint with AllPaintingInWmPaint lets AboutForm_Paint draw the whole background,
            // DoubleBuffer stops flicker, and ResizeRedraw repaints the gradient when the size
            // changes.
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            try
            {
                lnk_Editions.Text = Globals.EditionsPage.Replace("http://", "");
                lnk_Main.Text = Globals.MainPage.Replace("http://", "");

                //check to see if we are registered or not.
                UserInfo oSystemInfo = UserInfo.Load(Security.ReadUserFile());

                // No loaded user details means the copy is shown as unregistered.
                if(oSystemInfo == null)
                {
                    // The Guest User texts are set again here, so an unregistered copy shows the
                    // same thing as the designer defaults even if those defaults change.
                    lbl_RegisteredTo.Text = "Guest User";
                    lbl_Email.Text = "";
                }
                else
                {
                    // Without an email the name comes from the decrypted EncryptedUser setting
                    // instead of the loaded user details.
                    if (string.IsNullOrEmpty(oSystemInfo.Email) == true)
                    {
                        lbl_RegisteredTo.Text = Security.DecryptString(Properties.Settings.Default.EncryptedUser);
                        lbl_Email.Text = "";
                    }
                    else
                    {
                        // With an email present, the name is joined from the loaded first and last
                        // names with one space. A missing last name therefore leaves a trailing
                        // space.
                        lbl_RegisteredTo.Text = oSystemInfo.FirstName + " " + oSystemInfo.LastName;
                        lbl_Email.Text = oSystemInfo.Email;
                    }
                }               

                lbl_Version.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.Major + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor + "." + Assembly.GetExecutingAssembly().GetName().Version.Build;

                // Each known edition sets four things together: the edition text, the visibility
                // of both free-use labels, the trial label and the window height. Adding an
                // edition means setting all four, or it keeps the designer values.
                switch (Edition.Determine())
                {
                    case Edition.EditionType.Free:

                        lbl_Edition.Text = "(Free Edition)";

                        lbl_Free1.Visible = true;
                        lbl_Free2.Visible = true;

                        TrialDaysRemainingLabel.Visible = false;
                        // Free is the only edition at 425, tall enough to show lbl_Free1 and
                        // lbl_Free2; the links and Close are anchored to the bottom, so they
                        // follow the height.
                        this.Height = 425;
                        break;
                    case Edition.EditionType.Professional:

                        lbl_Edition.Text = "(Professional Edition)";

                        lbl_Free1.Visible = false;
                        lbl_Free2.Visible = false;

                        TrialDaysRemainingLabel.Visible = false;
                        // At 338 the bottom-anchored links and Close move up over the area where
                        // the hidden free-use labels sit.
                        this.Height = 338;
                        break;
                    // Pro Trial hides the free-use labels like Professional but may show the red
                    // trial line under the edition text.
                    case Edition.EditionType.Pro_Trial:
                        lbl_Edition.Text = "(Pro Trial Edition)";

                        lbl_Free1.Visible = false;
                        lbl_Free2.Visible = false;

                        // A null result is treated as "no count available" rather than zero, so
                        // the label is hidden instead of showing "0 days".
                        int? remainingDays = Security.TrialDaysRemaining();
                        // With no day count the trial label is hidden rather than keeping its
                        // "[x]" design text.
                        if (remainingDays.HasValue)
                        {
                            // The "s" is dropped only for exactly one day: 1 gives "1 day
                            // remaining", while 0 and 3 give "0 days" and "3 days".
                            TrialDaysRemainingLabel.Text = string.Format("{0} day{1} remaining in your Pro Trial!", remainingDays.Value, remainingDays.Value == 1 ? String.Empty : "s");
                            TrialDaysRemainingLabel.Visible = true;
                        }
                        else
                        {
                            TrialDaysRemainingLabel.Visible = false;
                        }

                        // This uses the same height as Professional, because the trial line sits
                        // above the registration panel and needs no extra room below it.
                        this.Height = 338;
                        break;
                    // Any other edition keeps the designer texts, visibility and height.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure while filling the window goes to Globals.ThrowError with this
                // method's name.
                Globals.ThrowError(ex, MethodBase.GetCurrentMethod().Name, true);
            }
        }

        /// <summary>
        /// AboutForm_Paint is called for every repaint, including resizes because ResizeRedraw is
        /// set in the constructor. Because UserPaint and AllPaintingInWmPaint are on, this fill is
        /// the only background the form gets.
        /// </summary>
        private void AboutForm_Paint(object sender, PaintEventArgs e)
        {
            // The rectangle uses the outer Width and Height, so the 45 degree gradient covers the
            // whole client area.
            Rectangle rBackGround = new Rectangle(0, 0, Width, Height);
            // The brush is built from the same rectangle it fills, so the gradient runs corner to
            // corner at 45 degrees: SteelBlue at the top left, fading to white at the bottom
            // right.
            System.Drawing.Drawing2D.LinearGradientBrush myBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rBackGround, Color.SteelBlue, Color.White, 45F);
            e.Graphics.FillRectangle(myBrush, rBackGround);
            // Brushes hold GDI resources, so each brush made per paint is released at once rather
            // than left to the finalizer.
            myBrush.Dispose();
        }

        private void lnk_Main_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The full address from Globals, prefix included, is handed to the shell, which opens
            // it with the user's default handler.
            Process.Start(Globals.MainPage);
        }

        private void lnk_Editions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Globals.EditionsPage);
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Closing ends this window whether it was shown modally or not; the caller owns any
            // further cleanup.
            this.Close();
        }

        private void btn_CheckForUpdates_Click(object sender, EventArgs e)
        {
            // Shown modally, so this window waits until the update check window closes.
            CheckForUpdateForm frm = new CheckForUpdateForm();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is released here
            // explicitly once the dialog returns.
            frm.Dispose();
        }

        private void customPanel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Double-clicking the header opens the diagnostics window modally.
        /// </summary>
        private void customPanel1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // There is no visible control for this; it is reached only by double-clicking the
                // header panel.
                SystemTestForm frm = new SystemTestForm();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                // Errors from creating or showing the diagnostics window are reported the same way
                // as load errors, under this handler's name.
                Globals.ThrowError(ex, MethodBase.GetCurrentMethod().Name, true);
            }
        }
    }
}
