using System;
using Microsoft.Win32;

namespace RenveZo
{
  /// <summary>
  /// This class combines HWID and Mystifier to deliver a fairly
  /// robust authentication check.
  /// </summary>
  public class SYVEZAValidator
  {
    Mystifier Myst;
    bool InstallationIdIsValid;         // Set to true if the Installation ID is valid
    bool Authenticated;                 // Set to true if the Authentication Code is Temporary and valid or Permanent and valid
    bool AuthCodeIsTemporary;           // Set to true if the Authentication Code is Temporary
    bool AuthCodeIsPermanent;           // Set to true if the Authentication Code is Permanent
    bool NoAuthCode;                    // Set to true if there is no Authentication Code
    int  DaysRemainingInTrial;          // The number of trial days remaining

    #region CONSTRUCTOR
    /// <summary>
    /// SYVEZAValidator Class constructor
    /// </summary>
    public SYVEZAValidator()
    {
      this.Myst = new Mystifier();
      this.InstallationIdIsValid = false;
      this.Authenticated = false;
      this.AuthCodeIsTemporary = false;
      this.AuthCodeIsPermanent = false;
      this.DaysRemainingInTrial = 0;
      this.NoAuthCode = false;
    }
    #endregion

    #region PUBLIC METHODS
    /// <summary>
    /// Registry read and write methods for Installation ID strings
    /// </summary>
    /// <returns></returns>
    public string GetInstallationId()
    {
      // Declare local installationId string
      string installationId = "";

      // Create RegistryKey object to represent LocalMachine (ie. HKLM)
      RegistryKey SoftwareKey = Registry.LocalMachine;
      // Create RegistryKey object to represent Software (ie. HKLM/Software)
      SoftwareKey = SoftwareKey.CreateSubKey("Software");
      // Create RegistryKey object to represent the Manufacturer
      SoftwareKey = SoftwareKey.CreateSubKey("Example Software LLC");
      // Create RegistryKey object to represent the Application
      SoftwareKey = SoftwareKey.CreateSubKey("Sudoku Advisor");
      // Create RegistryKey object to represent the version. Set CreateSubKey return value to this
      //   because we then read and write directly to the this key.
      SoftwareKey = SoftwareKey.CreateSubKey("CurrentVersion");

      // Read the Installation ID key value. Test it for a NULL value, if it is not NULL,
      //   then convert the return value from an Object to a String.
      object o = SoftwareKey.GetValue("InstallationId");
      // An empty stored value is treated the same as a missing one.
      if (o != null && o.ToString().Length > 0)
      {
        installationId = o.ToString();
      }

      // Return the installationId local string that may be empty or the valid key string value
      return installationId;

    }

    /// <summary>
    /// Set the Installation ID string in Registry
    /// </summary>
    /// <param name="installationId"></param>
    public void SetInstallationId(String installationId)
    {
      // Create RegistryKey object to represent LocalMachine (ie. HKLM)
      RegistryKey SoftwareKey = Registry.LocalMachine;
      // Create RegistryKey object to represent Software (ie. HKLM/Software)
      SoftwareKey = SoftwareKey.CreateSubKey("Software");
      // Create RegistryKey object to represent the Manufacturer
      SoftwareKey = SoftwareKey.CreateSubKey("Example Software LLC");
      // Create RegistryKey object to represent the Application
      SoftwareKey = SoftwareKey.CreateSubKey("Sudoku Advisor");
      // Create RegistryKey object to represent the version. Set CreateSubKey return value to this
      //   because we then read and write directly to the this key.
      SoftwareKey = SoftwareKey.CreateSubKey("CurrentVersion");
      // Set the installation ID value
      SoftwareKey.SetValue("InstallationId", installationId);
    }

    /// <summary>
    /// Registry read and write methods for Authentication strings
    /// </summary>
    /// <returns>String</returns>
    public string GetAuthenticationCode()
    {
      // Declare local authenticationCode string
      string authenticationCode = "";

      // Create RegistryKey object to represent LocalMachine (ie. HKLM)
      RegistryKey SoftwareKey = Registry.LocalMachine;
      // Create RegistryKey object to represent Software (ie. HKLM/Software)
      SoftwareKey = SoftwareKey.CreateSubKey("Software");
      // Create RegistryKey object to represent the Manufacturer
      SoftwareKey = SoftwareKey.CreateSubKey("Example Software LLC");
      // Create RegistryKey object to represent the Application
      SoftwareKey = SoftwareKey.CreateSubKey("Sudoku Advisor");
      // Create RegistryKey object to represent the version. Set CreateSubKey return value to this
      //   because we then read and write directly to the this key.
      SoftwareKey = SoftwareKey.CreateSubKey("CurrentVersion");

      // Read the Authentication Code key value. Test it for a NULL value, if it is not NULL,
      //   then convert the return value from an Object to a String.
      object o = SoftwareKey.GetValue("AuthenticationCode");
      // An empty code is treated the same as a missing one, and Validate then reports it as not
      // found.
      if (o != null && o.ToString().Length > 0)
      {
        authenticationCode = o.ToString();
      }

      // Return the authenticationCode local string that may be empty or the valid key string value
      return authenticationCode;
    }

    /// <summary>
    /// Set Authentication Code into Registry
    /// </summary>
    /// <param name="authenticationCode"></param>
    public void SetAuthenticationCode(String authenticationCode)
    {
      // Create RegistryKey object to represent LocalMachine (ie. HKLM)
      RegistryKey SoftwareKey = Registry.LocalMachine;
      // Create RegistryKey object to represent Software (ie. HKLM/Software)
      SoftwareKey = SoftwareKey.CreateSubKey("Software");
      // Create RegistryKey object to represent the Manufacturer
      SoftwareKey = SoftwareKey.CreateSubKey("Example Software LLC");
      // Create RegistryKey object to represent the Application
      SoftwareKey = SoftwareKey.CreateSubKey("Sudoku Advisor");
      // Create RegistryKey object to represent the version. Set CreateSubKey return value to this
      //   because we then read and write directly to the this key.
      SoftwareKey = SoftwareKey.CreateSubKey("CurrentVersion");
      // Set the Authentication Code value
      SoftwareKey.SetValue("AuthenticationCode", authenticationCode);
    }

    /// <summary>
    /// The Installation ID is valid
    /// </summary>
    /// <returns></returns>
    public bool IsInstallationIdValid()
    {
      return this.InstallationIdIsValid;
    }

    /// <summary>
    /// The Authentication Code is temporary and valid
    /// </summary>
    /// <returns></returns>
    public bool TemporaryAuthenticationIsValid()
    {
      return (this.Authenticated && this.AuthCodeIsTemporary);
    }

    /// <summary>
    /// The Authentication Code is temporary
    /// </summary>
    /// <returns></returns>
    public bool AuthenticationTypeIsTemporary()
    {
      return this.AuthCodeIsTemporary;
    }

    /// <summary>
    /// The number of days remaining in a temporary license
    /// </summary>
    /// <returns></returns>
    public int DaysRemainingInTemporaryLicense()
    {
      return this.DaysRemainingInTrial;
    }

    /// <summary>
    /// The Authentication Code is permanent
    /// </summary>
    /// <returns></returns>
    public bool AuthenticationTypeIsPermanent()
    {
      return this.AuthCodeIsPermanent;
    }

    /// <summary>
    /// The license has been authenticated
    /// </summary>
    /// <returns></returns>
    public bool LicenseHasBeenAuthenticated()
    {
      return this.Authenticated;
    }

    /// <summary>
    /// The Authentication Code could not be found
    /// </summary>
    /// <returns></returns>
    public bool AuthCodeNotFound()
    {
      return this.NoAuthCode;
    }

    /// <summary>
    /// The Authentication Code is permanent and valid
    /// </summary>
    /// <returns></returns>
    public bool PermanentAuthenticationIsValid()
    {
      return (this.Authenticated && this.AuthCodeIsPermanent);
    }
    #endregion

    #region PRIVATE METHODS
    /// <summary>
    /// Validate the Installation ID string
    /// </summary>
    private void ValidateInstallationIdString()
    {
      // Create an HWID object
      HWID QuadHash = new HWID();

      // Get the Microsoft Windows Cd-Key for the current installation
      String MicrosoftWindowsCDKey = QuadHash.GetWindowsProductId();

      // Pass the Microsoft Windows Cd-Key to Mystifier as the product ID
      Myst.SetProductID(MicrosoftWindowsCDKey);

      // Create the installation Id string
      Myst.CreateInstallationIdString();

      // Test the installation Id in the Registry 
      if (this.GetInstallationId() == "")
      {
        // Not found, therefore this must be the first execution.
        // Write the new installation Id string
        this.SetInstallationId(Myst.GetInstallationIdString());
        // Set the Installation Id valid flag
        this.InstallationIdIsValid = true;
      }
      else
        // Check the registered installation Id to ensure it matches the newly generated installation ID
        if (this.GetInstallationId() != Myst.GetInstallationIdString())
      {
        // A mismatch means the stored ID was produced from a different product ID than this
        // machine now reports.
        this.InstallationIdIsValid = false;
      }
      else
      {
        this.InstallationIdIsValid = true;
      }
    }

    /// <summary>
    /// Validate the Authentication Code
    /// </summary>
    private void ValidateAuthenticationCode()
    {
      // Get the Authentication Code
      String authCode = this.GetAuthenticationCode();

      // Set the authentication code to assign it to Mystifier
      Myst.SetString(authCode);

      // Initialize Authentication Code variables
      this.NoAuthCode = false;
      // Every flag is reset first, so the result reflects only the current registry value and not
      // an earlier Validate.
      this.Authenticated = false;
      this.AuthCodeIsTemporary = false;
      this.AuthCodeIsPermanent = false;
      this.DaysRemainingInTrial = 0;

      // Check for no authentication code stored in the registry
      if (authCode.Length == 0)
      {
        // Set the indicator to true (an auth code is not available)
        this.NoAuthCode = true;
      }
      else
        // If the Authentication code is temporary and valid, update the threshold indicator
        if (authCode.Length == 17)
      {
        // The type is decided by length alone: 17 characters means temporary and 41 means
        // permanent. The type flag is set even when the check below fails, so callers should use
        // the IsValid methods to get the result.
        this.AuthCodeIsTemporary = true;

        Myst.ExtractTempActivationInfo();
        // Only version "01" with application number 200 is accepted. Any other code of the right
        // length is left not authenticated.
        if (Myst.GetVersion() == "01" && Myst.GetAppNumber() == 200)
        {
          // Var Declarations
          DateTime activationDate = Myst.GetActivationDate();
          DateTime todayDate = DateTime.Today;

          // Do the math, determine if the license is valid, and set the threshold day accumulation variable
          TimeSpan diffDateTimes = activationDate - todayDate;

          // The activation date is used as the end of the trial, since today is subtracted from
          // it. For example, with an end date 3 days after today, Days = 3 and 3 trial days
          // remain. A date in the past, or more than 7 days ahead, is rejected.
          if (diffDateTimes.Days >= 0 && diffDateTimes.Days <= 7)
          {
            this.DaysRemainingInTrial = diffDateTimes.Days;
            this.Authenticated = true;
          }
        }
      }
      else
          // If the Authentication code is permanent and valid, update the permanent indicator
          if (authCode.Length == 41)
      {
        // Var Declarations
        string productId = "";

        this.AuthCodeIsPermanent = true;

        //Break up the AuthorizationCode into its parts
        productId = Myst.ExtractPermActivationInfo();
        // A permanent code is accepted only if its embedded product ID matches the one set in
        // ValidateInstallationIdString. This depends on that method having run first.
        if (Myst.GetVersion() == "01" && Myst.GetAppNumber() == 200 && productId == Myst.GetProductID())
        {
          this.Authenticated = true;
        }
      }
    }
    #endregion

    #region PUBLIC METHODS
    // Function to perform validation of the installation ID and the authentication code.
    public void Validate()
    {
      // The order matters. The installation check sets Myst's product ID, and the permanent code
      // check compares against it.
      this.ValidateInstallationIdString();
      this.ValidateAuthenticationCode();
    }
    #endregion
  }
}
