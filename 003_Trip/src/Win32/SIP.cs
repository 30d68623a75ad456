namespace Trip.Win32
{
    using System.Runtime.InteropServices;

	using Vallanix.WindowsMobile.Device;

    /// <summary>
    /// Shows or hides the soft input panel and tracks the last requested state.
    /// </summary>
    public class SIP
    {
        #region Constant & Data Fields

		private const uint SIPF_OFF			= 0x00;
		private const uint SIPF_ON			= 0x00000001;
        /// <summary>
        /// Only reflects calls through this class; a user toggling the panel directly does not
        /// update it.
        /// </summary>
        private static bool showKeyboard;
        #endregion

        #region Win32 API

		[DllImport("coredll.dll")]
        private static extern void SipShowIM(uint dwFlag);
       
        #endregion
        /// <summary>
        /// Gets or set the show keyboard.
        /// </summary>
        /// <value>The show keyboard.</value>
		public static bool ShowKeyboard
		{
            // Setting this does not show or hide the panel; only the two methods below call the
            // system.
            get { return showKeyboard; }
            set { showKeyboard = value; }
		
		}
		/// <summary>
		/// Shows the SIP button.
		/// </summary>
		public static void ShowSIPButton()
		{
			// The flag is set even though SipShowIM gives no result to confirm the panel appeared.
			SipShowIM(SIPF_ON);
			showKeyboard = true;
		}

		/// <summary>
		/// Hides the SIP button.
		/// </summary>
		public static void HideSIPButton()
		{
			SipShowIM(SIPF_OFF);
			showKeyboard = false;
		}
      
    }
}
