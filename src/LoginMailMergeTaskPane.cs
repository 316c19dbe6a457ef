/*
 * Shows a login pane whose user name and password go to a SOAP login call, along with the Word and
 * plugin versions. On success the pane closes and runs whatever action was stored for after login.
 * The Sign In button and Enter in the password box both lead to login(). Cancel only hides the
 * pane through the add-in module. The add-in module instance is read once when the pane is built
 * and is shared by every show, hide and launch call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AddinExpress.WD;
using AddinExpress.MSO;

using MailMergePlugin.MailMergeServiceReference;
using MailMergePlugin.classes;

namespace MailMergePlugin
{
    /// <summary>
    /// Displays a window to authenticate the client user.
    /// </summary>
    public class LoginMailMergeTaskPane : AddinExpress.WD.ADXWordTaskPane
    {
        /// <summary>
        /// Read from the add-in module's current instance when the pane is constructed; every pane
        /// show, hide and launch call below goes through this reference.
        /// </summary>
        private AddinModule addinModule = (AddinModule)AddinExpress.MSO.ADXAddinModule.CurrentInstance;

        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.MaskedTextBox mskTxtPassword;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The constructor.
        /// </summary>
        public LoginMailMergeTaskPane()
        {
            // Visual styles apply only to controls created after this call, so it has to run
            // before InitializeComponent.
            System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.mskTxtPassword = new System.Windows.Forms.MaskedTextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(12, 15);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(63, 13);
            this.lblUserName.TabIndex = 1;
            this.lblUserName.Text = "User Name:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(83, 12);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(160, 20);
            this.txtUserName.TabIndex = 3;
            this.txtUserName.Enter += new System.EventHandler(this.txtUserName_Enter);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 41);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Password:";
            // 
            // mskTxtPassword
            // 
            this.mskTxtPassword.Location = new System.Drawing.Point(83, 38);
            this.mskTxtPassword.Name = "mskTxtPassword";
            this.mskTxtPassword.PasswordChar = '*';
            this.mskTxtPassword.Size = new System.Drawing.Size(160, 20);
            this.mskTxtPassword.TabIndex = 5;
            this.mskTxtPassword.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.mskTxtPassword_MaskInputRejected);
            this.mskTxtPassword.Enter += new System.EventHandler(this.mskTxtPassword_Enter);
            this.mskTxtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mskTxtPassword_KeyPress);
            // 
            // btnLogin
            //
            this.btnLogin.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnLogin.Location = new System.Drawing.Point(37, 64);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(75, 23);
            this.btnLogin.TabIndex = 6;
            this.btnLogin.Text = "Sign In";
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            //
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.Location = new System.Drawing.Point(127, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // LoginMailMergeTaskPane
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(255, 95);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.mskTxtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblUserName);
            this.Name = "LoginMailMergeTaskPane";
            this.ShowIcon = false;
            this.Text = "Mail Merge Login";
            this.Load += new System.EventHandler(this.LoginMailMergeTaskPane_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// A handler for when the cancel button is clicked.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel only hides the pane, so the text in the fields is kept.
            addinModule.hideMailMergeLoginTaskPane();
        }

        /// <summary>
        /// A handler for when the login button is clicked.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            login();
        }

        /// <summary>
        /// Logs the user in by calling the soap service.
        /// </summary>
        private void login()
        {
            // The wait cursor covers the blocking SOAP call, and the finally block restores it
            // even on an early return or an exception.
            Cursor.Current = Cursors.WaitCursor;
            // Temporary template files are deleted after either login outcome, but not after the
            // empty-input return or an exception, since both leave before that step.
            try
            {
                // check to make sure the user entered a username and password
                if (txtUserName.Text.Trim() == "" || mskTxtPassword.Text.Trim() == "")
                {
                    // Input of only spaces counts as empty, because "  " trims to "". In that case
                    // no service call is made.
                    classes.Message.showEmptyUserPass();               
                    return;
                }

                // call the soap service and try to log in the user
                SoapAccess soapAccess = new SoapAccess();
                // The untrimmed text is sent, so any leading or trailing spaces become part of the
                // credentials.
                LoginInfo info = soapAccess.login(txtUserName.Text, mskTxtPassword.Text, CommonUtil.getWordVersion(), CommonUtil.getOfficePluginVersion());
                if (info == null || info.loginSuccess == false)
                {
                    // A null result is treated like loginSuccess false, and the failure message
                    // then gets an empty string because there is no info to read.
                    classes.Message.showLoginFailure(info == null ? "" : info.message);
                }
                else
                {
                    // The login pane is closed and hidden before the redirect runs, so it is out
                    // of the way when the next pane opens.
                    this.Close();
                    addinModule.hideMailMergeLoginTaskPane();

                    // redirect to requested page, if there is one
                    this.redirectToRequestedPage();
                }

                //Clean up temporary files.
                FileUtil.deleteTemporaryFiles();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Redirect to page which the unlogged in user requested
        /// </summary>
        private void redirectToRequestedPage()
        {

            //do the redirect..
            string requestAction = classes.Properties.Instance.getRedirectAction();
            // Each branch hides the panes that do not belong with the stored action and then opens
            // the one that does. An action matching none of the four constants opens nothing but
            // is still cleared below.
            if (Constants.CREATE_TEMPLATE.Equals(requestAction))
            {
                addinModule.hideMailMergeTemplateTaskPane();
                addinModule.showCreateMailMergeTemplateTaskPane(false);
            }
            else if (Constants.RUN_MAIL_MERGE.Equals(requestAction))
            {
                addinModule.hideCreateMailMergeTemplateTaskPane();
                addinModule.launchMailMergeTemplateList();
            }
            else if (Constants.SEND_FEEDBACK.Equals(requestAction))
            {
                addinModule.hideCreateMailMergeTemplateTaskPane();
                addinModule.hideMailMergeTemplateTaskPane();
                Feedback fb = new Feedback();
                // ShowDialog blocks until the feedback form closes, and a form shown modally is
                // not disposed on close, hence the explicit Dispose.
                fb.ShowDialog();
                fb.Dispose();
            }
            else if (Constants.TEMPLATE_LIST.Equals(requestAction))
            {
                addinModule.hideCreateMailMergeTemplateTaskPane();
                addinModule.hideMailMergeTemplateTaskPane();
                // Like RUN_MAIL_MERGE this launches the template list, but it also hides the
                // template pane first.
                addinModule.launchMailMergeTemplateList();
            }

            //clear the request action
            classes.Properties.Instance.setRedirectAction(null);
        }

        /// <summary>
        /// A handler for when the user presses a key while in the password box.
        /// </summary>
        private void mskTxtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // make sure the 'enter key' was pressed
            if (e.KeyChar == '\r')
            {
                // '\r' is the character for the Enter key, so pressing Enter in the password box
                // signs in the same way as the button.
                this.login();
            }
        }

        private void mskTxtPassword_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {
        }

        private void LoginMailMergeTaskPane_Load(object sender, EventArgs e)
        {

        }

        private void txtUserName_Enter(object sender, EventArgs e)
        {
            // The text is selected only when focus arrives with no mouse button held, for example
            // by Tab. A click is left free to place the caret.
            if (Control.MouseButtons == MouseButtons.None)
            {
                txtUserName.SelectAll();
            }
        }

        private void mskTxtPassword_Enter(object sender, EventArgs e)
        {
            // Same rule as the user name box: keyboard focus selects the whole password, a click
            // does not.
            if (Control.MouseButtons == MouseButtons.None)
            {
                mskTxtPassword.SelectAll();
            }
        }

    }
}
