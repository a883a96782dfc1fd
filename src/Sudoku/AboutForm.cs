/*
 * Shows a fixed-size box with two centred labels and an OK button. The button's DialogResult is OK
 * and it is also the AcceptButton, so clicking it or pressing Enter closes a box shown with
 * ShowDialog and returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Sudoku
{
	/// <summary>
	/// The Help -> About box: the program's name and an OK button that closes it.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.Label FromLabel;
		private System.Windows.Forms.Button OKButton;
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose checks for that.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutForm()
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
			// Owned objects are released only on an explicit Dispose, not from a finalizer.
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
			this.TitleLabel = new System.Windows.Forms.Label();
			this.FromLabel = new System.Windows.Forms.Label();
			this.OKButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// TitleLabel
			// 
			this.TitleLabel.Font = new System.Drawing.Font("Century Schoolbook", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TitleLabel.Location = new System.Drawing.Point(16, 16);
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.Size = new System.Drawing.Size(360, 40);
			this.TitleLabel.TabIndex = 0;
			this.TitleLabel.Text = "Sudoku Assistant";
			this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FromLabel
			// 
			this.FromLabel.Font = new System.Drawing.Font("Century Schoolbook", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FromLabel.Location = new System.Drawing.Point(16, 64);
			this.FromLabel.Name = "FromLabel";
			this.FromLabel.Size = new System.Drawing.Size(360, 24);
			this.FromLabel.TabIndex = 1;
			this.FromLabel.Text = "from www.puzzle-helper.example";
			this.FromLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(156, 104);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(80, 32);
			this.OKButton.TabIndex = 2;
			this.OKButton.Text = "OK";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 152);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.FromLabel);
			this.Controls.Add(this.TitleLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About Sudoku Assistant";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
