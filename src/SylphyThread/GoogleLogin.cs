/*
 * A dialog for the calendar account in which the Login and Sync buttons do no work themselves but
 * post a message to the owning window. The user name and password boxes are public, and the four
 * status methods only set the status label, so outside code reports how a login or sync went.
 * Owner must be set before either button is clicked, since both handlers read Owner.Handle.
 */
using System.Windows.Forms;

namespace SylphyThread
{
    using System;
    using System.Drawing;

    /// <summary>
    /// The Google Calendar window: logs in, and syncs the tasks with the calendar.
    /// </summary>
    public class GoogleLogin : Form
    {
        /// <summary>Messages posted to the main window: log in, and sync.</summary>
        private const uint ST_EVENT_TWO = 10002;
        private const uint ST_EVENT_EIGHT = 10008;

        private Label labelUsername;

        private Label labelPassword;

        public TextBox usernameBox;

        public TextBox passwordBox;

        private Button buttonLogin;

        private Button buttonSync;

        /// <summary>Tells how the last login or sync went.</summary>
        private Label labelStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="GoogleLogin"/> class.
        /// </summary>
        public GoogleLogin()
        {
            try
            {
                this.InitializeComponent();
            }
            catch
            {
                // If building the controls fails, the half-built form is disposed before the
                // exception goes on.
                base.Dispose(true);
                throw;
            }
        }

        public void loginSuccess() => this.labelStatus.Text = "Logged in.";

        public void loginFailed() => this.labelStatus.Text = "Login failed.";

        public void syncFinish() => this.labelStatus.Text = "Sync finished.";

        public void syncingFailed() => this.labelStatus.Text = "Sync failed.";

        /// <summary>
        /// Required method for Designer support - do not modify the contents
        /// of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelUsername = new Label();
            this.labelPassword = new Label();
            this.usernameBox = new TextBox();
            this.passwordBox = new TextBox();
            this.buttonLogin = new Button();
            this.buttonSync = new Button();
            this.labelStatus = new Label();
            this.SuspendLayout();
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new Point(12, 15);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new Size(58, 13);
            this.labelUsername.TabIndex = 0;
            this.labelUsername.Text = "User name";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(12, 41);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(53, 13);
            this.labelPassword.TabIndex = 2;
            this.labelPassword.Text = "Password";
            // 
            // usernameBox
            // 
            this.usernameBox.Location = new Point(80, 12);
            this.usernameBox.Name = "usernameBox";
            this.usernameBox.Size = new Size(180, 20);
            this.usernameBox.TabIndex = 1;
            // 
            // passwordBox
            // 
            this.passwordBox.Location = new Point(80, 38);
            this.passwordBox.Name = "passwordBox";
            this.passwordBox.Size = new Size(180, 20);
            this.passwordBox.TabIndex = 3;
            this.passwordBox.UseSystemPasswordChar = true;
            // 
            // buttonLogin
            // 
            this.buttonLogin.Location = new Point(80, 64);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new Size(87, 23);
            this.buttonLogin.TabIndex = 4;
            this.buttonLogin.Text = "Login";
            this.buttonLogin.Click += this.buttonLogin_Click;
            // 
            // buttonSync
            // 
            this.buttonSync.Location = new Point(173, 64);
            this.buttonSync.Name = "buttonSync";
            this.buttonSync.Size = new Size(87, 23);
            this.buttonSync.TabIndex = 5;
            this.buttonSync.Text = "Sync";
            this.buttonSync.Click += this.buttonSync_Click;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new Point(12, 96);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(74, 13);
            this.labelStatus.TabIndex = 6;
            this.labelStatus.Text = "Not logged in.";
            this.AcceptButton = this.buttonLogin;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(274, 120);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonSync);
            this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.passwordBox);
            this.Controls.Add(this.usernameBox);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelUsername);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GoogleLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Google Calendar";
            this.FormClosing += this.GoogleLogin_FormClosing;
            this.ResumeLayout(false);
            this.PerformLayout();
        } /* InitializeComponent */

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            // A null Owner makes this line throw; the login itself happens later, when the owner
            // handles the posted message.
            Module1.PostMessage(this.Owner.Handle, ST_EVENT_TWO, IntPtr.Zero, IntPtr.Zero);
        }

        private void buttonSync_Click(object sender, EventArgs e)
        {
            Module1.PostMessage(this.Owner.Handle, ST_EVENT_EIGHT, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>Closing by the user only hides the window, so that login can show it again.</summary>
        private void GoogleLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling keeps the form and whatever was typed in its boxes; closes for other
                // reasons, such as the application ending, go ahead.
                e.Cancel = true;
                this.Hide();
            }
        }

    } /* GoogleLogin */
} /* SylphyThread */
