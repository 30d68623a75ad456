namespace Vallanix.WindowsMobile.Device
{
	using System;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Windows.Forms;
	using Microsoft.WindowsCE.Forms;

	/// <summary>
	/// Operating system and platform details; platform type and version are queried once and cached
	/// in static fields.
	/// </summary>
	public class OS
	{

		
		#region Constant Data Fields

		/// <summary>
		/// System parameter actions passed to SystemParametersInfo for platform queries.
		/// </summary>
		private enum SPI {
			GETOEMINFO = 258,
			GETPLATFORMTYPE = 257,
			GETPLATFORMVERSION = 224,
		}
		#endregion
		#region Field Data
		static string platformType;
		static Version platformVersion;
		#endregion
		#region Win32 API

		/// <summary>
		/// Calls the HAL.
		/// </summary>
		/// <param name="uiAction">The action to take</param>
		/// <param name="uiParam">The parameter as int.</param>
		/// <param name="pvParam">The parameter as byte[].</param>
		/// <param name="fWinIni">The IniFile (zero if non used).</param>
		/// <returns>Number of bytes returned.</returns>
		[DllImport("coredll.dll", SetLastError = true)]
		private static extern int SystemParametersInfo(SPI uiAction, int uiParam, byte[] pvParam, int fWinIni);
		#endregion
		/// <summary>
		/// Gets the version of the running operating system.
		/// </summary>
		/// <value>The version of the OS.</value>
		public static string OSVersion
		{
			get
			{
				return string.Format("{0}.{1}.{2} (Build {3})",Environment.OSVersion.Version.Major,Environment.OSVersion.Version.Minor,Environment.OSVersion.Version.Build,Environment.OSVersion.Version.Revision);
			}
		}
		/// <summary>
		/// Gets OS Platform.
		/// </summary>
		/// <value>The platform.</value>
		public static string Platform
		{
			get
			{
				return Environment.OSVersion.Platform.ToString();
			}
		}
		/// <summary>
		/// Gets the platform type.
		/// </summary>
		/// <value>The type of the platform.</value>
		public static string PlatformType
		{
			get
			{
				if (platformType == null)
				{
					// 260 bytes hold the platform name as UTF-16, so at most 130 characters.
					byte[] Type = new byte[260];
					// On failure platformType stays null, so the query is retried on every read
					// and the property returns null.
					if (SystemParametersInfo(SPI.GETPLATFORMTYPE, Type.Length, Type, 0) != 0)
					{
						string StrType = Encoding.Unicode.GetString(Type, 0, 260);
						// The buffer is longer than the name; cut at the first null terminator so
						// trailing zeros are dropped.
						int pos=StrType.IndexOf('\0');
						if (pos > -1)
							StrType = StrType.Substring(0, pos);
						platformType = StrType;
					}
				}
				return platformType;
			}
		}
		/// <summary>
		/// Gets the platform version.
		/// </summary>
		/// <value>The platform version.</value>
		public static Version PlatformVersion
		{
			get
			{
				if (platformVersion == null)
				{
					// Reply holds two 32-bit integers, major then minor, at offsets 0 and 4.
					byte[] Data = new byte[16];
					if (SystemParametersInfo(SPI.GETPLATFORMVERSION, Data.Length, Data, 0) != 0)
					{
						int iMajor=BitConverter.ToInt32(Data, 0);
						int iMinor=BitConverter.ToInt32(Data, 4);
						platformVersion=new Version(iMajor, iMinor);
					}
					else if (Environment.OSVersion.Version.Major < 4)
						platformVersion = new Version(0, 0);
					else 
						platformVersion = new Version(Environment.OSVersion.Version.Major - 1, 0);
				}
				return platformVersion;
			}
		}
	}
}
