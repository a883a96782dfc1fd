/*
 * Reads two facts about the machine from Windows: the ProductId value under the local machine's
 * Software\Microsoft\Windows\CurrentVersion registry key, and a readable name for the running
 * Windows version. The two methods are independent and share no state.
 */
using System;
using Microsoft.Win32;

namespace RenveZo
{
	/// <summary>
	/// Summary description for HWID.
	/// </summary>
	public class HWID
	{
		public HWID()
		{
		}

		public String GetWindowsProductId()
		{
			String prodId = "";
			RegistryKey rk = Registry.LocalMachine;
			// CreateSubKey opens each level and creates it if absent, which needs write access to
			// the local machine hive.
			rk = rk.CreateSubKey( "Software" );
			rk = rk.CreateSubKey( "Microsoft" );
			rk = rk.CreateSubKey( "Windows" );
			rk = rk.CreateSubKey( "CurrentVersion" );
			// A missing value gives null, and the ToString call below then throws.
			Object o = rk.GetValue( "ProductId" );
			if( o.ToString().Length > 0 )
			{
				prodId = o.ToString();
			}
			return prodId;
		
		}

		public String GetWindowsVersion()
		{
			String strWv = "";

			System.OperatingSystem osInfo = System.Environment.OSVersion;

			// Names only the Windows 95 family and NT major versions 3 to 5; any other version or
			// platform returns an empty string. Build 2222 marks 98 Second Edition, and any 5.x
			// other than 5.0 is reported as XP.
			switch (osInfo.Platform)
			{
				case System.PlatformID.Win32Windows:
					switch (osInfo.Version.Minor)
					{
						case 00:
							strWv = "Windows 95";
							break;
						case 10:
							if (osInfo.Version.Build == 2222)
								strWv = "Windows 98 Second Edition";
							else
								strWv = "Windows 98";
							break;
						case 90:
							strWv = "Windows Me";
							break;
					}
					break;
				case System.PlatformID.Win32NT:
					switch (osInfo.Version.Major)
					{
						case 3:
							strWv = "Windows NT 3.51";
							break;
						case 4:
							strWv = "Windows NT 4.0";
							break;
						case 5:
							if (osInfo.Version.Minor == 0)
								strWv = "Windows 2000";
							else
								strWv = "Windows XP";
							break;
					}
					break;
			}

			return strWv;
		}
	}
}
