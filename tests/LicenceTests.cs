/*
 * Drives the splash window and the validator against the registry. The constructor deletes the
 * program's key tree, so each test starts with no stored installation ID or code. ShowSplash
 * rewinds the timer stages, and each Tick then runs the next stage by hand. The tests check that
 * an ID is made and stored on start, that a foreign ID and missing or wrong codes are refused, and
 * that codes typed into the dialog are stored or kept.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Intro;
using RenveZo;
using Xunit;

namespace SudokuAssistant.Tests
{
	/// <summary>
	/// The splash window's licence check, on the registry that the test command points
	/// MONO_REGISTRY_PATH at: a ProductId only, the program's own key emptied before each test.
	/// </summary>
	public class LicenceTests : IDisposable
	{
		const string ProgramKey = @"Software\Example Software LLC\Sudoku Advisor\CurrentVersion";
		SplashForm Splash;

		public LicenceTests()
		{
			// The false argument keeps the delete from throwing when the key does not exist yet.
			Registry.LocalMachine.DeleteSubKeyTree(@"Software\Example Software LLC", false);
		}

		public void Dispose()
		{
			// Only ShowSplash sets Splash, so tests that never show the splash leave it null.
			if (Splash != null) Splash.Dispose();
		}

		static string Stored(string name)
		{
			// The key must already exist, so call this only after the splash or a validator has
			// written it.
			return (string)Registry.LocalMachine.OpenSubKey(ProgramKey).GetValue(name);
		}

		static SYVEZAValidator Validated(string authCode)
		{
			SYVEZAValidator validator = new SYVEZAValidator();
			// With null, the validator sees whatever code the registry holds, which after the
			// constructor is none.
			if (authCode != null) validator.SetAuthenticationCode(authCode);
			validator.Validate();
			return validator;
		}

		/// <summary>
		/// Shows the splash (its Load validates) with the timer stages back at the start.
		/// </summary>
		SplashForm ShowSplash()
		{
			Splash = new SplashForm();
			Splash.Show();
			// Show runs Load, which validates. Reset, called by name through FormDriver, then puts
			// the static stages back to the first, so state left by an earlier test cannot skip a
			// stage.
			FormDriver.Call(Splash, "Reset");
			return Splash;
		}

		static void Tick()
		{
			// The handler is found on the type and invoked with no target, as a static method. The
			// object and EventArgs arguments only need to match its parameter types for the
			// lookup.
			FormDriver.Call(typeof(SplashForm), "TimerEventProcessor", new object(), EventArgs.Empty);
		}

		[Fact]
		public void StartStoresAnInstallationIdAndShowsIt()
		{
			SplashForm splash = ShowSplash();

			string stored = Stored("InstallationId");
			Assert.Matches("^[0-9A-Z]{5}-[0-9A-Z]{5}-[0-9A-Z]{5}-[0-9A-Z]{5}$", stored);
			Assert.Equal("Installation ID: " + stored, FormDriver.Field<Label>(splash, "InstallationIdLabel").Text);
			// One tick runs the first stage, which shows the validating message.
			Tick();
			Label message = FormDriver.Field<Label>(splash, "MessageLabel");
			Assert.True(message.Visible);
			Assert.Equal("Validating Authentication Code ...", message.Text);
		}

		[Fact]
		public void InstallationIdMustMatchThisMachine()
		{
			SYVEZAValidator validator = Validated(null);
			Assert.True(validator.IsInstallationIdValid());
			// The splash validates once more after a code is entered.
			validator.Validate();
			Assert.True(validator.IsInstallationIdValid());
			Assert.True(Validated(null).IsInstallationIdValid());

			// This stores an ID not made from this machine, so the next new validator judges it
			// invalid.
			validator.SetInstallationId("AAAAA-BBBBB-CCCCC-DDDDD");
			Assert.False(Validated(null).IsInstallationIdValid());
		}

		[Fact]
		public void MissingAndWrongCodesAreRefused()
		{
			SYVEZAValidator none = Validated(null);
			Assert.True(none.AuthCodeNotFound());
			Assert.False(none.LicenseHasBeenAuthenticated());

			// Three groups of five read as a temporary code, six groups of six as a permanent one,
			// and five bare characters as neither. None of these codes passes.
			SYVEZAValidator trial = Validated("ABCDE-FGHIJ-KLMNO");
			Assert.False(trial.AuthCodeNotFound());
			Assert.True(trial.AuthenticationTypeIsTemporary());
			Assert.False(trial.TemporaryAuthenticationIsValid());
			Assert.False(trial.LicenseHasBeenAuthenticated());

			SYVEZAValidator permanent = Validated("ABCDEF-GHIJKL-MNOPQR-STUVWX-YZ0123-456789");
			Assert.True(permanent.AuthenticationTypeIsPermanent());
			Assert.False(permanent.PermanentAuthenticationIsValid());
			Assert.False(permanent.LicenseHasBeenAuthenticated());

			SYVEZAValidator other = Validated("ABCDE");
			Assert.False(other.AuthCodeNotFound());
			Assert.False(other.AuthenticationTypeIsTemporary());
			Assert.False(other.AuthenticationTypeIsPermanent());
			Assert.False(other.LicenseHasBeenAuthenticated());
		}

		[Fact]
		public void AuthenticateHandsBackTheTypedCode()
		{
			MessageForm dialog = new MessageForm();
			dialog.SetAuthenticationCode("OLD");
			FormDriver.WhenShown<MessageForm>(delegate(MessageForm shown)
			{
				Assert.Equal("OLD", FormDriver.Field<TextBox>(shown, "AuthenticationCodeTextBox").Text);
				FormDriver.Field<TextBox>(shown, "AuthenticationCodeTextBox").Text = "NEW-CODE";
				FormDriver.Field<Button>(shown, "AuthenticateButton").PerformClick();
				Assert.Equal(DialogResult.Retry, shown.DialogResult);
			});

			Assert.True(dialog.ShowMissingAuthenticationCode());
			Assert.Equal("NEW-CODE", dialog.GetAuthenticationCode());
			dialog.Dispose();
		}

		/// <summary>
		/// The second timer stage picks the dialog from the validator's verdict; a typed code is
		/// stored and checked again from the start, an empty box keeps the stored one, and closing
		/// the dialog closes the splash, which ends the program.
		/// </summary>
		[Fact]
		public void DialogsStoreTypedCodesAndClosingEndsTheProgram()
		{
			SplashForm splash = ShowSplash();
			string title = null, message = null;
			// A null typed closes the dialog without entering a code.
			Action<string> answer = delegate(string typed)
			{
				FormDriver.WhenShown<MessageForm>(delegate(MessageForm shown)
				{
					title = shown.Text;
					message = FormDriver.Field<Label>(shown, "MessageLabel1").Text;
					if (typed == null)
					{
						shown.Close();
						return;
					}
					FormDriver.Field<TextBox>(shown, "AuthenticationCodeTextBox").Text = typed;
					FormDriver.Field<Button>(shown, "AuthenticateButton").PerformClick();
				});
				// The second tick opens the dialog modally, so the WhenShown timer answers it
				// inside that call, before Tick returns.
				Tick();
				Tick();
			};

			answer("ABCDE-FGHIJ-KLMNO");
			Assert.Contains("you must obtain a valid authentication code", message);
			Assert.Equal("ABCDE-FGHIJ-KLMNO", Stored("AuthenticationCode"));
			Assert.False(FormDriver.Field<Label>(splash, "MessageLabel").Visible);

			// The trial code stored by the first answer now draws the expired-trial dialog, and
			// the empty box leaves that code stored.
			answer("");
			Assert.Equal("Your Trial Has Expired", title);
			Assert.Contains("your free trial has expired", message);
			Assert.Equal("ABCDE-FGHIJ-KLMNO", Stored("AuthenticationCode"));

			// The dialog shown here still reflects the trial code. The permanent code typed into
			// it is judged on the next round, which is why the following answer sees the
			// invalid-code message.
			answer("ABCDEF-GHIJKL-MNOPQR-STUVWX-YZ0123-456789");
			Assert.Contains("your free trial has expired", message);
			answer(null);
			Assert.Contains("your authentication code is invalid", message);
			// The splash may be either disposed or only hidden.
			Assert.True(splash.IsDisposed || !splash.Visible);
		}

		[Fact]
		public void StatusSaysTheLicenceIsNotAuthenticated()
		{
			SplashForm splash = ShowSplash();
			splash.DisplayAuthenticatedMessage();
			Assert.Equal("Your license has not been authenticated.", FormDriver.Field<Label>(splash, "MessageLabel").Text);

			// After this foreign ID is stored and the splash is reset, its status reports the ID
			// rather than the licence.
			new SYVEZAValidator().SetInstallationId("AAAAA-BBBBB-CCCCC-DDDDD");
			FormDriver.Call(splash, "Reset");
			splash.DisplayAuthenticatedMessage();
			Assert.Equal("Your Installation ID is invalid.", FormDriver.Field<Label>(splash, "MessageLabel").Text);
		}

		[Fact]
		public void MystifierDecodesTheInstallationIdItMade()
		{
			Mystifier myst = new Mystifier();
			// The dashes are dropped, as the next line shows.
			myst.SetProductID("12345-678-9012345-67890");
			Assert.Equal("12345678901234567890", myst.GetProductID());
			myst.CreateInstallationIdString();
			string id = myst.GetInstallationIdString();
			Assert.Matches("^[0-9A-Z]{5}-[0-9A-Z]{5}-[0-9A-Z]{5}-[0-9A-Z]{5}$", id);

			// Decoding the ID gives back the same 20 digits.
			myst.DecodeInstallationIdString();
			Assert.Equal("12345678901234567890", myst.GetString());

			Mystifier other = new Mystifier();
			other.SetProductID("12345-678-9012345-67891");
			other.CreateInstallationIdString();
			// Changing only the last digit still yields a different ID.
			Assert.NotEqual(id, other.GetInstallationIdString());
		}

		[Fact]
		public void MystifierFormatsAndUnformats()
		{
			Mystifier myst = new Mystifier();
			// Each X takes the next character, and other mask characters are copied. A short text
			// stops at its end (AB gives AB), and a long text has its extra characters appended
			// after the mask.
			Assert.Equal("ABC-DE", myst.Format("XXX-XX", "ABCDE"));
			Assert.Equal("AB", myst.Format("XX-XX", "AB"));
			Assert.Equal("ABC-DEFG", myst.Format("XXX-X", "ABCDEFG"));
			// Unformat strips the mask's separators again.
			Assert.Equal("ABCDE", myst.Unformat("XXX-XX", "ABC-DE"));
			Assert.Equal("ABCDEFG", myst.Unformat("XXX-X", "ABC-DEFG"));
		}
	}
}
