/*
 * Shows a splash window and runs license checking in stages, one stage per tick of a one-second
 * Windows Forms timer. The first tick reveals the validating message, the second asks the
 * validator about the license and either shows a status line or hides the splash and opens a
 * MessageForm, and the third opens the SudokuForm. Progress between ticks lives in static flags,
 * and the static tick handler reaches the form and validator through static fields that
 * SplashForm_Load fills in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Sudoku;

namespace Intro
{
	/// <summary>
	/// Summary description for SplashForm.
	/// </summary>
	public class SplashForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.Label MessageLabel;
		private System.Windows.Forms.Button AuthenticateButton;
		private System.Windows.Forms.Label InstallationIdLabel;
      private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public SplashForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
         this.MessageLabel = new System.Windows.Forms.Label();
         this.TitleLabel = new System.Windows.Forms.Label();
         this.AuthenticateButton = new System.Windows.Forms.Button();
         this.InstallationIdLabel = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // MessageLabel
         // 
         this.MessageLabel.Font = new System.Drawing.Font("Century Schoolbook", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.MessageLabel.Location = new System.Drawing.Point(24, 232);
         this.MessageLabel.Name = "MessageLabel";
         this.MessageLabel.Size = new System.Drawing.Size(552, 24);
         this.MessageLabel.TabIndex = 0;
         this.MessageLabel.Text = "Validating Authentication Code ...";
         this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.MessageLabel.Visible = false;
         // 
         // TitleLabel
         // 
         this.TitleLabel.Font = new System.Drawing.Font("Century Schoolbook", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.TitleLabel.Location = new System.Drawing.Point(80, 48);
         this.TitleLabel.Name = "TitleLabel";
         this.TitleLabel.Size = new System.Drawing.Size(424, 48);
         this.TitleLabel.TabIndex = 1;
         this.TitleLabel.Text = "Sudoku Assistant";
         this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // AuthenticateButton
         // 
         this.AuthenticateButton.Location = new System.Drawing.Point(248, 296);
         this.AuthenticateButton.Name = "AuthenticateButton";
         this.AuthenticateButton.Size = new System.Drawing.Size(88, 48);
         this.AuthenticateButton.TabIndex = 2;
         this.AuthenticateButton.Text = "Obtain Authentication Code";
         this.AuthenticateButton.Visible = false;
         // 
         // InstallationIdLabel
         // 
         this.InstallationIdLabel.Font = new System.Drawing.Font("Century Schoolbook", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.InstallationIdLabel.Location = new System.Drawing.Point(20, 192);
         this.InstallationIdLabel.Name = "InstallationIdLabel";
         this.InstallationIdLabel.Size = new System.Drawing.Size(552, 24);
         this.InstallationIdLabel.TabIndex = 3;
         this.InstallationIdLabel.Text = "Installation ID Label";
         this.InstallationIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.InstallationIdLabel.Visible = false;
         // 
         // label1
         // 
         this.label1.Font = new System.Drawing.Font("Century Schoolbook", 21.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.label1.Location = new System.Drawing.Point(64, 112);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(472, 48);
         this.label1.TabIndex = 4;
         this.label1.Text = "from www.gridhelper.example";
         this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // SplashForm
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(592, 366);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.InstallationIdLabel);
         this.Controls.Add(this.AuthenticateButton);
         this.Controls.Add(this.TitleLabel);
         this.Controls.Add(this.MessageLabel);
         this.Name = "SplashForm";
         this.Text = "Sudoku Assistant from www.gridhelper.example";
         this.Load += new System.EventHandler(this.SplashForm_Load);
         this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			myTimer.Tick += new EventHandler(TimerEventProcessor);
			myTimer.Interval = 1000; // i.e. one second
			myTimer.Start();
			
			Application.Run(new SplashForm() );
		}
		
		private static void TimerEventProcessor(Object myObject,
											    EventArgs myEventArgs) 
		{										 
			bool
				showMsgForm = false, 
				licenseIsCurrentlyAuthenticated = false;
			string authCode = "";
							    
			// Stopping first keeps another tick from arriving while this handler has a different
			// form open; a branch turns the timer back on only when another stage should follow.
			myTimer.Stop();

			// validatingMessageDisplayed unset means stage one, set with
			// licenseAuthenticatedMessageDisplayed unset means stage two, and both set means stage
			// three.
			if (!validatingMessageDisplayed)
			{
				mySplashForm.DisplayValidatingMessage();
				myTimer.Enabled = true;
			}
			else if (!licenseAuthenticatedMessageDisplayed)
			{
				/*  Check to see whether license has already been authenticated */
				if(Validator.LicenseHasBeenAuthenticated())
				{
					licenseIsCurrentlyAuthenticated = true;
					mySplashForm.DisplayAuthenticatedMessage();
					myTimer.Enabled = true;
				}
				else
				{
					MessageForm ourMsgForm;
					// The three branches prepare a MessageForm the same way and differ only in
					// which Show method picks the wording; the splash stays hidden while it is up.
					if(Validator.AuthenticationTypeIsTemporary())
					{
						ourMsgForm = new MessageForm();
						ourMsgForm.SetInstallationId(Validator.GetInstallationId());
						ourMsgForm.SetAuthenticationCode(Validator.GetAuthenticationCode());
						mySplashForm.Hide();
						showMsgForm = ourMsgForm.ShowExpiredTrial();
						authCode = ourMsgForm.GetAuthenticationCode();
					}
					else if(Validator.AuthCodeNotFound())
					{
						ourMsgForm = new MessageForm();
						ourMsgForm.SetInstallationId(Validator.GetInstallationId());
						ourMsgForm.SetAuthenticationCode(Validator.GetAuthenticationCode());
						mySplashForm.Hide();
						showMsgForm = ourMsgForm.ShowMissingAuthenticationCode();
						authCode = ourMsgForm.GetAuthenticationCode();
					}
					else
					{
						ourMsgForm = new MessageForm();
						ourMsgForm.SetInstallationId(Validator.GetInstallationId());
						ourMsgForm.SetAuthenticationCode(Validator.GetAuthenticationCode());
						mySplashForm.Hide();
						showMsgForm = ourMsgForm.ShowInvalidAuthenticationCode();
						authCode = ourMsgForm.GetAuthenticationCode();
					}

					/*  Give user the opportunity to obtain authentication via MessageForm */
					if(showMsgForm)
					{
						// A true result means the user wants another try: a non-empty entered code
						// is stored, then Reset and Show restart the sequence from stage one.
						if(authCode != "") Validator.SetAuthenticationCode(authCode);

						mySplashForm.Reset();
						mySplashForm.Show();
						myTimer.Enabled = true;
					}
					else if(!licenseIsCurrentlyAuthenticated)
					{
						/*	User does not wish to obtain an authentication code. 
							Our license is not currently authenticated. 
							So no need to invoke Sudoku if the user does not 
							wish to obtain an authentication code.
						 */
				
						mySplashForm.Close();		
					}
				}
			}
			else if (Validator.LicenseHasBeenAuthenticated())
			{
				// ShowDialog blocks until the puzzle window closes; closing the splash afterwards,
				// the form given to Application.Run, ends the application.
				Sudoku.SudokuForm ourSudokuForm = new Sudoku.SudokuForm();
				mySplashForm.Hide();
				ourSudokuForm.ShowDialog();
				mySplashForm.Close();
			}
		}

		private void SplashForm_Load(object sender, System.EventArgs e)
		{
			// Publishes this instance for the static tick handler and runs Validate before any
			// tick queries the validator.
			mySplashForm = this;
			Validator = new RenveZo.SYVEZAValidator();
			Validator.Validate();
			InstallationIdLabel.Text = "Installation ID: " + Validator.GetInstallationId();
			InstallationIdLabel.Visible = true;
		}

		public void DisplayValidatingMessage()
		{
			MessageLabel.Visible = true;
			validatingMessageDisplayed = true;
		}

		public void DisplayAuthenticatedMessage()
		{
			// Recreated when null because this public method may run before Load has assigned the
			// field.
			if(Validator == null)
			{
				Validator = new RenveZo.SYVEZAValidator();
			}

			if(Validator.IsInstallationIdValid())
			{
				/*	Check to see if license has been authenticated */
				if(Validator.AuthenticationTypeIsTemporary())
				{
					if(Validator.TemporaryAuthenticationIsValid())
					{
						// For example, 0 days gives the expires-today text and 5 gives "You have 5
						// days left in your free trial."
						if(Validator.DaysRemainingInTemporaryLicense() == 0)
						{
							MessageLabel.Text = "Your free trial expires today!";
						}
						else
						{
							MessageLabel.Text = "You have " + Validator.DaysRemainingInTemporaryLicense().ToString() + " days left in your free trial.";
						}
					}
					else
					{
						MessageLabel.Text = "Your free trial has expired.";
					}
				}
				else if(Validator.AuthenticationTypeIsPermanent())
				{
					if(Validator.PermanentAuthenticationIsValid())
					{
						MessageLabel.Text = "License Authenticated.";
					}
					else
					{
						MessageLabel.Text = "Your license has not been authenticated.";
					}
				}
				else
				{
					MessageLabel.Text = "Your license has not been authenticated.";
				}
			}
			else
			{
				MessageLabel.Text = "Your Installation ID is invalid.";
			}

			// Set on every path, including the invalid-ID and not-authenticated texts, so the next
			// tick moves to stage three.
			licenseAuthenticatedMessageDisplayed = true;
		}
		
		private void Reset()
		{
			// Clearing both flags makes the next tick show the validating message again; Validate
			// is re-run so the displayed installation ID reflects a newly stored code.
			validatingMessageDisplayed = false;
			licenseAuthenticatedMessageDisplayed = false;
			MessageLabel.Visible = false;
			MessageLabel.Text = "Validating Authentication Code ...";
			Validator.Validate();
			InstallationIdLabel.Text = "Installation ID: " + Validator.GetInstallationId();
		}
		
		/// <summary>
		/// Static because Main and the static tick handler use it outside any instance.
		/// </summary>
		private static System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
		private static SplashForm mySplashForm = null;
		private static bool  validatingMessageDisplayed = false;
		private static bool  licenseAuthenticatedMessageDisplayed = false;
		private static RenveZo.SYVEZAValidator Validator = null;
	}
}
