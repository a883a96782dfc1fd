/*
 * Shows a modal licensing dialog in one of three wordings (code missing, trial expired, code
 * rejected) and collects an authentication code from the user. Callers load the installation id
 * and any earlier code through the setters, call one Show method, and read GetAuthenticationCode
 * only when that method returns true. The Authenticate button copies the text box into the
 * AuthenticationCode field and sets DialogResult to Retry, which closes the dialog. Closing the
 * window any other way returns false and leaves the field at its earlier value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Intro
{
	public class MessageForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label MessageLabel1;
		private System.Windows.Forms.Label MessageLabel2;
		private System.Windows.Forms.TextBox AuthenticationCodeTextBox;
		private System.Windows.Forms.Label MessageLabel3;
		private System.Windows.Forms.Label AuthenticationCodeLabel;
		private System.Windows.Forms.Button AuthenticateButton;
		/// <summary>
		/// Holds the last code accepted by the Authenticate button or passed to
		/// SetAuthenticationCode. Each Show method copies it into the text box, so a rejected code
		/// reappears for editing.
		/// </summary>
		private string AuthenticationCode;
		/// <summary>
		/// Display-only value, set through SetInstallationId and copied into the read-only
		/// InstallationIDTextBox by each Show method.
		/// </summary>
		private string InstallationId;
		private System.Windows.Forms.Label InstallationIdLabel;
		private System.Windows.Forms.TextBox InstallationIDTextBox;
		private System.ComponentModel.Container components = null;

		public MessageForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Starting both fields empty means GetAuthenticationCode and GetInstallationId return
			// an empty string, not null, before any setter or button press.
			AuthenticationCode = "";
			InstallationId = "";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.MessageLabel1 = new System.Windows.Forms.Label();
			this.MessageLabel2 = new System.Windows.Forms.Label();
			this.AuthenticationCodeLabel = new System.Windows.Forms.Label();
			this.AuthenticationCodeTextBox = new System.Windows.Forms.TextBox();
			this.AuthenticateButton = new System.Windows.Forms.Button();
			this.MessageLabel3 = new System.Windows.Forms.Label();
			this.InstallationIdLabel = new System.Windows.Forms.Label();
			this.InstallationIDTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// MessageLabel1
			// 
			this.MessageLabel1.Font = new System.Drawing.Font("Century Schoolbook", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MessageLabel1.Location = new System.Drawing.Point(64, 16);
			this.MessageLabel1.Name = "MessageLabel1";
			this.MessageLabel1.Size = new System.Drawing.Size(464, 72);
			this.MessageLabel1.TabIndex = 0;
			this.MessageLabel1.Text = "MessageLabel1";
			// 
			// MessageLabel2
			// 
			this.MessageLabel2.Font = new System.Drawing.Font("Century Schoolbook", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MessageLabel2.Location = new System.Drawing.Point(64, 96);
			this.MessageLabel2.Name = "MessageLabel2";
			this.MessageLabel2.Size = new System.Drawing.Size(464, 104);
			this.MessageLabel2.TabIndex = 1;
			this.MessageLabel2.Text = "MessageLabel2";
			// 
			// AuthenticationCodeLabel
			// 
			this.AuthenticationCodeLabel.Font = new System.Drawing.Font("Century Schoolbook", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.AuthenticationCodeLabel.Location = new System.Drawing.Point(88, 304);
			this.AuthenticationCodeLabel.Name = "AuthenticationCodeLabel";
			this.AuthenticationCodeLabel.Size = new System.Drawing.Size(272, 16);
			this.AuthenticationCodeLabel.TabIndex = 2;
			this.AuthenticationCodeLabel.Text = "Enter Authentication Code and Press Button";
			this.AuthenticationCodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// AuthenticationCodeTextBox
			// 
			this.AuthenticationCodeTextBox.Location = new System.Drawing.Point(88, 320);
			this.AuthenticationCodeTextBox.Name = "AuthenticationCodeTextBox";
			this.AuthenticationCodeTextBox.Size = new System.Drawing.Size(272, 20);
			this.AuthenticationCodeTextBox.TabIndex = 3;
			this.AuthenticationCodeTextBox.Text = "";
			this.AuthenticationCodeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// AuthenticateButton
			// 
			this.AuthenticateButton.Font = new System.Drawing.Font("Century Schoolbook", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.AuthenticateButton.Location = new System.Drawing.Point(384, 312);
			this.AuthenticateButton.Name = "AuthenticateButton";
			this.AuthenticateButton.Size = new System.Drawing.Size(104, 32);
			this.AuthenticateButton.TabIndex = 4;
			this.AuthenticateButton.Text = "Authenticate";
			this.AuthenticateButton.Click += new System.EventHandler(this.AuthenticateButton_Click);
			// 
			// MessageLabel3
			// 
			this.MessageLabel3.Font = new System.Drawing.Font("Century Schoolbook", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MessageLabel3.Location = new System.Drawing.Point(64, 208);
			this.MessageLabel3.Name = "MessageLabel3";
			this.MessageLabel3.Size = new System.Drawing.Size(464, 48);
			this.MessageLabel3.TabIndex = 5;
			this.MessageLabel3.Text = "MessageLabel3";
			// 
			// InstallationIdLabel
			// 
			this.InstallationIdLabel.Font = new System.Drawing.Font("Century Schoolbook", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.InstallationIdLabel.Location = new System.Drawing.Point(88, 256);
			this.InstallationIdLabel.Name = "InstallationIdLabel";
			this.InstallationIdLabel.Size = new System.Drawing.Size(272, 16);
			this.InstallationIdLabel.TabIndex = 6;
			this.InstallationIdLabel.Text = "Your Installation ID:";
			this.InstallationIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// InstallationIDTextBox
			// 
			this.InstallationIDTextBox.Location = new System.Drawing.Point(88, 272);
			this.InstallationIDTextBox.Name = "InstallationIDTextBox";
			this.InstallationIDTextBox.ReadOnly = true;
			this.InstallationIDTextBox.Size = new System.Drawing.Size(272, 20);
			this.InstallationIDTextBox.TabIndex = 7;
			this.InstallationIDTextBox.Text = "";
			this.InstallationIDTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// MessageForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 366);
			this.Controls.Add(this.InstallationIDTextBox);
			this.Controls.Add(this.InstallationIdLabel);
			this.Controls.Add(this.MessageLabel3);
			this.Controls.Add(this.AuthenticateButton);
			this.Controls.Add(this.AuthenticationCodeTextBox);
			this.Controls.Add(this.AuthenticationCodeLabel);
			this.Controls.Add(this.MessageLabel2);
			this.Controls.Add(this.MessageLabel1);
			this.Name = "MessageForm";
			this.Text = "Message Title";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Returns true only when the user pressed Authenticate, after which GetAuthenticationCode
		/// holds the typed text. Any other way of closing the window returns false.
		/// </summary>
		public bool ShowMissingAuthenticationCode()
		{
			bool result = false;
			this.Text = "Invalid Authentication Code";
			MessageLabel1.Text = "Sorry, you must obtain a valid authentication code to use this software.  You may obtain an authentication code for a free 7 day trial from www.gridhelper.example/trial";
			MessageLabel2.Text = "To purchase a license for unlimited use, please visit www.gridhelper.example/purchase";
			MessageLabel3.Text = "If you have a valid authentication code, please enter it here:";
			InstallationIDTextBox.Text = InstallationId;
			AuthenticationCodeTextBox.Text = AuthenticationCode;
			DialogResult dResult = ShowDialog();
			if (dResult == DialogResult.Retry)
			{
				result = true;
			}
			return result;
		}
		
		/// <summary>
		/// Same flow as ShowMissingAuthenticationCode with different wording. A form closed after
		/// ShowDialog is hidden, not disposed, so it can be shown again, and the text boxes are
		/// refreshed from the fields on every call.
		/// </summary>
		public bool ShowExpiredTrial()
		{
			bool result = false;
			this.Text = "Your Trial Has Expired";
			MessageLabel1.Text = "We're sorry, your free trial has expired.";
			MessageLabel2.Text = "To purchase a license for unlimited use, please visit www.gridhelper.example/purchase";
			MessageLabel3.Text = "If you have a valid authentication code, please enter it here:";
			InstallationIDTextBox.Text = InstallationId;
			AuthenticationCodeTextBox.Text = AuthenticationCode;
			DialogResult dResult = ShowDialog();
			if (dResult == DialogResult.Retry)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// The third label is cleared because this wording has no further prompt. The code box and
		/// button stay visible, so a true result is still possible.
		/// </summary>
		public bool ShowInvalidAuthenticationCode()
		{
			bool result = false;
			this.Text = "Invalid Authentication Code";
			MessageLabel1.Text = "We're sorry, your authentication code is invalid.";
			MessageLabel2.Text = "If you believe that you are entitled to a valid license, please send an email to licensing@gridhelper.example with your authentication code and the transaction ID from your purchase receipt.";
			MessageLabel3.Text = "";
			InstallationIDTextBox.Text = InstallationId;
			AuthenticationCodeTextBox.Text = AuthenticationCode;
			DialogResult dResult = ShowDialog();
			if (dResult == DialogResult.Retry)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
		/// return Retry. Retry is the only value the Show methods treat as success.
		/// </summary>
		private void AuthenticateButton_Click(object sender, System.EventArgs e)
		{
			AuthenticationCode = AuthenticationCodeTextBox.Text.ToString();
			DialogResult = DialogResult.Retry;
		}

		public string GetAuthenticationCode()
		{
			return AuthenticationCode;
		}
		
		public void SetAuthenticationCode(string authCode)
		{
			AuthenticationCode = authCode;
		}

		public string GetInstallationId()
		{
			return InstallationId;
		}
		
		public void SetInstallationId(string instId)
		{
			InstallationId = instId;
		}
	}
}
