/*
 * Shows a text box and, when Send is pressed, passes its contents with the signed-in user's id to
 * SoapAccess.sendFeedback. The dialog closes after a reported success or on Cancel. On a failure
 * it stays open with the text kept, so the user can try again.
 */
using System;
using System.Windows.Forms;
using MailMergePlugin.classes;
using Message = MailMergePlugin.classes.Message;

namespace MailMergePlugin
{
    /// <summary>
    /// Modal dialog that sends the signed-in user's feedback text to the server.
    /// </summary>
    public class Feedback : Form
    {
        private Label lblFeedback;
        private TextBox txtFeedback;
        private Button btnSend;
        private Button btnCancel;
        private System.ComponentModel.IContainer components;

        public Feedback()
        {
            Application.EnableVisualStyles();
            InitializeComponent();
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
            this.lblFeedback = new System.Windows.Forms.Label();
            this.txtFeedback = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFeedback
            // 
            this.lblFeedback.AutoSize = true;
            this.lblFeedback.Location = new System.Drawing.Point(12, 9);
            this.lblFeedback.Name = "lblFeedback";
            this.lblFeedback.Size = new System.Drawing.Size(121, 13);
            this.lblFeedback.TabIndex = 0;
            this.lblFeedback.Text = "Please enter your feedback:";
            // 
            // txtFeedback
            // 
            this.txtFeedback.AcceptsReturn = true;
            this.txtFeedback.Location = new System.Drawing.Point(12, 28);
            this.txtFeedback.Multiline = true;
            this.txtFeedback.Name = "txtFeedback";
            this.txtFeedback.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFeedback.Size = new System.Drawing.Size(360, 180);
            this.txtFeedback.TabIndex = 1;
            // 
            // btnSend
            // 
            this.btnSend.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSend.Location = new System.Drawing.Point(216, 218);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 2;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.Location = new System.Drawing.Point(297, 218);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Feedback
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(384, 253);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.txtFeedback);
            this.Controls.Add(this.lblFeedback);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Feedback";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Feedback";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sends the text as it was typed; blank text is refused before any call. The dialog
        /// closes only when the server accepted the feedback.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // Text made only of whitespace counts as blank, but the text sent keeps its
            // surrounding spaces and line breaks.
            if (txtFeedback.Text.Trim() == "")
            {
                Message.showFeedbackEmpty();
                return;
            }

            bool sent;
            // The finally block resets the cursor even if the call throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                sent = new SoapAccess().sendFeedback(classes.Properties.Instance.getUserId(), txtFeedback.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (sent)
            {
                Message.showSentFeedbackSuccess();
                this.Close();
            }
            else
            {
                Message.showSentFeedbackFailure();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
