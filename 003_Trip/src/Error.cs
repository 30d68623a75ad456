using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Trip
{
	/// <summary>
	/// Error handling.
	/// </summary>
	class Error
	{
		/// <summary>
		/// Method writes an error to Errors.txt in the application folder
		/// </summary>
		/// <param name="sender">Class where the error occured</param>
		/// <param name="error">Error message</param>
		public static void WriteErrorToLog(string sender, string error)
		{
			// Logging must never throw into the caller, so every failure here is swallowed.
			try
			{
				string strErrorFile = string.Format("{0}\\Errors.txt", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

				if(File.Exists(strErrorFile))
				{
					FileInfo fi = new FileInfo(strErrorFile);
					// Past 102400 bytes (100 KB) the log is deleted and started over rather than
					// trimmed, so all older entries are lost.
					if(fi.Length > 102400)
					{
						fi.Delete();
					}
				}

                using (StreamWriter sw = new StreamWriter(strErrorFile, true, Encoding.UTF8))
				{
					sw.WriteLine(string.Format("{0}:  {1} due to a call by {2}", DateTime.Now, error, sender));
				}
			}
            catch (Exception)
            {
            }
		}
	}
}
