using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.WindowsCE.Forms;


namespace Trip
{
	/// <summary>
	/// Reads the device identity through KernelIoControl and the phone number stored on the SIM
	/// through sms.dll. Both members are static and go straight to native calls, so nothing is
	/// cached between calls.
	/// </summary>
	public class Hardware
	{
		// Define here the Device ID's IOCTL
		private static int IOCTL_HAL_GET_DEVICEID = 16842836;

		private const int MAX_PATH					= 260;
		private const int METHOD_BUFFERED			= 0;
		private const int FILE_ANY_ACCESS			= 0;
		private const int FILE_DEVICE_HAL			= 257;
		private const int ERROR_NOT_SUPPORTED		= 50;
		private const int DEVICE_ID_dwPresetIDOffset		= 4;
		private const int DEVICE_ID_dwPresetSize			= 8;
		private const int DEVICE_ID_dwPlatformIDOffset	= 12;
		private const int DEVICE_ID_dwPlatformIDSize		= 16;

		[DllImport("coredll.dll", SetLastError = true)]
		static extern bool KernelIoControl(int dwIoControlCode,
											byte [] inBuf,
											int inBufSize,
											byte [] outBuf,
											int outBufSize,
											ref int bytesReturned);

		/// <summary>
		/// Returns the whole MAX_PATH buffer, not just nBytesReturned bytes, so callers must read
		/// the offsets and sizes stored inside it rather than rely on the array length.
		/// </summary>
		private static byte [] GetRawDeviceID ()
		{
			int nBytesReturned = 0;
			int nOutBufSize = MAX_PATH;
			byte [] outbuff = new byte [nOutBufSize];
			bool bRetVal = false;
			// The first Int32 of the output buffer is set to the buffer size before the call, so
			// the native side can see how much room it was given.
			BitConverter.GetBytes (nOutBufSize).CopyTo (outbuff,0);
		
			// The loop runs at most once: a successful call ends it and any failure throws, so it
			// never retries with a larger buffer.
			while (!bRetVal)
			{
				if (KernelIoControl (IOCTL_HAL_GET_DEVICEID, null, 0, outbuff, nOutBufSize, ref nBytesReturned))
				{
					bRetVal = true;
				}
				else
				{
					throw new Exception ("Unexpected error in retrieving Raw Device ID");
				}
			}
			return outbuff;
		}

		public static string GetDeviceID()
		{
			byte [] deviceIDBuffer = GetRawDeviceID ();

			// The header fields are read from the buffer itself. An ID whose offset plus size runs
			// past 260 bytes would make the loops below throw IndexOutOfRangeException.
			int		nPresetIDOffset = BitConverter.ToInt32 (deviceIDBuffer, DEVICE_ID_dwPresetIDOffset);
			int		nPresetIDSize = BitConverter.ToInt32 (deviceIDBuffer, DEVICE_ID_dwPresetSize);
			int		nPlatformIDOffset = BitConverter.ToInt32 (deviceIDBuffer, DEVICE_ID_dwPlatformIDOffset);
			int		nPlatformIDSize = BitConverter.ToInt32 (deviceIDBuffer, DEVICE_ID_dwPlatformIDSize);

			StringBuilder strbPrefixID = new StringBuilder();
			// Each byte becomes two uppercase hex digits, so the result is the preset part and the
			// platform part joined by a dash. For example, bytes 0x0A 0xFF give "0AFF".
			for (int i = nPresetIDOffset; i < (nPresetIDOffset + nPresetIDSize); i++)
				strbPrefixID.Append (string.Format ("{0:X2}", deviceIDBuffer[i]));

			strbPrefixID.Append ("-");

			for (int i = nPlatformIDOffset; i < (nPlatformIDOffset + nPlatformIDSize); i++)
				strbPrefixID.Append (string.Format ("{0:X2}", deviceIDBuffer[i]));

			return  strbPrefixID.ToString();
		}
		
		///<summary>The different values the message center can assign to an address</summary>
		public enum SMS_ADDRESS_TYPE
		{
			SMSAT_UNKNOWN           = 0x00,// Unknown
			SMSAT_INTERNATIONAL     = 0x01,// International number
			SMSAT_NATIONAL          = 0x02,// National number
			SMSAT_NETWORKSPECIFIC   = 0x03,// Network-specific number
			SMSAT_SUBSCRIBER        = 0x04,// Subscriber number */
			SMSAT_ALPHANUMERIC      = 0x05,// Unicode character string
			SMSAT_ABBREVIATED       = 0x06 // Abbreviated number
		} 

		/// <summary>
		/// Struct holding information about an Address
		/// </summary>
		private struct SMS_ADDRESS 
		{
			public SMS_ADDRESS_TYPE smsatAddressType;// Type of address
			public string ptsAddress;       // Pointer to address information */
		};

		///<summary>The Error Codes that can be returned</summary>
		private enum SimErrorCodes
		{
			SUCCESS = 0,
			NOT_IMPLEMENTED = 1,
			OUT_OF_MEMORY = 2,
			INVALID_ARGUMENTS = 3,
			NO_INTERFACE = 4,
			INVALID_POINTER = 5,
			INVALID_HANDLER = 6,
			ABORTED = 7,
			GENERAL_FAILURE = 8,
			ACCESS_DENIED = 9,
		}

		/// <summary>
		/// Gets the phone number if it has been stored on the SIM Card.
		/// Use of this function requires the Phone Edition of Windows mobile 5.0, 
		/// otherwise an exception will be thrown.
		/// </summary>
		/// <returns>Phone Number as String or an Exception</returns>
		[DllImport("sms.dll", SetLastError = true)]
		private static extern IntPtr SmsGetPhoneNumber(IntPtr psmsaAddress);
		/// <summary>
		/// Returns the address text that SmsGetPhoneNumber writes into the buffer. A non-zero
		/// return becomes an Exception whose message names the error code. If sms.dll or its export
		/// cannot be bound, the MissingMethodException is turned into
		/// PlatformNotSupportedException.
		/// </summary>
		public static string GetPhoneNumber()
		{
			// The stuff I am trying to retreive
			SMS_ADDRESS smsa = new SMS_ADDRESS();

			// 524 bytes holds the 4-byte address type followed by 260 UTF-16 characters (4 + 260 *
			// 2).
			byte[] buffer = new byte[524];

			try
			{
				// Turn the byte array into a pointer we can pass to the dll
				unsafe
				{
					// The buffer stays pinned only inside this block, so the struct must be read
					// from it here, before the pointer becomes invalid.
					fixed (byte* pfixedBuffer = buffer)
					{
						// Call the dll
						IntPtr ip = SmsGetPhoneNumber((IntPtr)pfixedBuffer);

						// If an error occured, throw an exception
						if (ip != IntPtr.Zero)
						{
							// Only the lowest byte of the returned value is kept as the error
							// code. A code outside 1 to 9 leaves the message empty but still
							// throws.
							int errorCode = int.Parse(BitConverter.GetBytes(ip.ToInt32()).GetValue(0).ToString());
							string errorMessage = string.Empty;
							switch (errorCode)
							{
								case (int)SimErrorCodes.NOT_IMPLEMENTED:
									errorMessage = "Not Implemented";
									break;
								case (int)SimErrorCodes.OUT_OF_MEMORY:
									errorMessage = "Out of Memeory";
									break;
								case (int)SimErrorCodes.INVALID_ARGUMENTS:
									errorMessage = "Invalid Arguments";
									break;
								case (int)SimErrorCodes.NO_INTERFACE:
									errorMessage = "No Interface";
									break;
								case (int)SimErrorCodes.INVALID_POINTER:
									errorMessage = "Invalid Pointer";
									break;
								case (int)SimErrorCodes.INVALID_HANDLER:
									errorMessage = "Invalid Handler";
									break;
								case (int)SimErrorCodes.ABORTED:
									errorMessage = "Operation has been aborted";
									break;
								case (int)SimErrorCodes.GENERAL_FAILURE:
									errorMessage = "General Failure";
									break;
								case (int)SimErrorCodes.ACCESS_DENIED:
									errorMessage = "Access Denied";
									break;
							}

							// Throw exception
							throw new Exception("Could not get Phone Number from SIM:\n\n" + errorMessage);
						}

						// Turn the byte array into a struct
						byte* pb = pfixedBuffer;
						//Get the first element of the struct. It's a Enum so we actually have to read it as an Int32
						smsa.smsatAddressType = (SMS_ADDRESS_TYPE)System.Runtime.InteropServices.Marshal.ReadInt32((IntPtr)pb);
						//move the pointer forward
						pb += System.Runtime.InteropServices.Marshal.SizeOf(smsa.smsatAddressType);
						//Get the next element of the struct and move the pointer forward
						smsa.ptsAddress = System.Runtime.InteropServices.Marshal.PtrToStringUni((IntPtr)pb);
					}
				}

				// Return the number
				return smsa.ptsAddress;
			}
			catch (System.MissingMethodException)
			{
                throw new PlatformNotSupportedException("This Function requires a Phone Edition of Windows Mobile");
			}
		}
	}
}
