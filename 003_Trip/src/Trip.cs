using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using Vallanix.WindowsMobile.Forms;
using Vallanix.WindowsMobile.Media;

namespace Trip
{
    /// <summary>
    /// Represents the trial version of Trip
    /// </summary>
    public class TrialVersion
    {
        #region "Constants"
        /// <summary>
        /// XML file that stores trial information
        /// </summary>
        private const string XML_TRIAL_FILE = @"\Windows\Trip.xml";
        #endregion

        #region "Properties"
        private static int _TrialPeriod = 90;
        /// <summary>
        /// Gets or sets the number of days to be set for the trial
        /// </summary>
        public static int TrialPeriod
        {
            get { return _TrialPeriod; }
            // Setting the period also recalculates the end date from the start date, so the two
            // values stay consistent. Assigning _TrialPeriod directly skips this step.
            set { _TrialPeriod = value; _TrialEndDate = TrialStartDate.AddDays(_TrialPeriod); }
        }

        /// <summary>
        /// Until CheckIfExpired reads the trial file, the start date is the moment this class was
        /// first touched.
        /// </summary>
        private static DateTime _TrialStartDate = DateTime.Now;
        /// <summary>
        /// Gets the start date for the trial
        /// </summary>
        public static DateTime TrialStartDate
        {
            get { return _TrialStartDate; }
        }

        /// <summary>
        /// This must stay below _TrialStartDate and _TrialPeriod: static initializers run in
        /// textual order, and moving it above would read the start date before it is set. With the
        /// defaults, a start of now plus 90 days gives an end 90 days away.
        /// </summary>
        private static DateTime _TrialEndDate = TrialStartDate.AddDays(_TrialPeriod);
        /// <summary>
        /// Gets the end date for the trial
        /// </summary>
        public static DateTime TrialEndDate
        {
            get { return _TrialEndDate; }
        }

        /// <summary>
        /// Gets the number of days left till trial version expires
        /// </summary>
        public static int TrialPeriodLeft
        {
            get 
            {               
                // The cast to int truncates toward zero. An end 2.9 days away gives 2, and an end
                // 0.5 days past gives 0 rather than -1.
                TimeSpan timeSpan;
                timeSpan = TrialEndDate.Subtract(DateTime.Now);
                return ((int)timeSpan.TotalDays);
            }
        }
        #endregion

        #region "Public Methods"

        /// <summary>
        /// Checks to see if it is the first time the user is running Trip
        /// </summary>
        /// <returns>True = First, otherwise false</returns>
        public static bool CheckIfFirstRun()
        {
            // The existence of the trial file is the only marker of a run before this one.
            // Deleting the file restarts the trial.
            if (!System.IO.File.Exists(XML_TRIAL_FILE))
            {
                // The notice is shown before the file is written, so it appears on every run until
                // StartTrialVersion manages to create the file.
                MessageBoxEx.Show(Trip.Language.ActivationStrings.TrialPeriodStartText, Trip.Language.ActivationStrings.TrialPeriodStartTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Initializes the XML file for storing trial period information
        /// </summary>
        public static void StartTrialVersion()
        {
            // Assembly names that start with "easy", in any letter case, get a 14-day trial. All
            // others get 90. The setter recalculates _TrialEndDate, so it must run before the
            // values are written below.
            if (Settings.AssemblyName.ToLower().StartsWith("easy"))
                TrialPeriod = 14;
            else
                TrialPeriod = 90;

            try
            {
                // CreateNew throws an IOException if the file already exists, so an existing trial
                // record is never overwritten.
                System.IO.FileStream trialFile = new System.IO.FileStream(XML_TRIAL_FILE, System.IO.FileMode.CreateNew);

                XmlTextWriter xmlSettings = new XmlTextWriter(trialFile, Encoding.UTF8);

                xmlSettings.Formatting = Formatting.None;
                xmlSettings.WriteStartDocument();
                xmlSettings.WriteStartElement("Trip");
                xmlSettings.WriteElementString("TrialPeriod", _TrialPeriod.ToString());
                // The dates are written with the device's current culture format. CheckIfExpired
                // parses them back with DateTime.Parse, which also uses the current culture.
                xmlSettings.WriteElementString("TrialStartDate", _TrialStartDate.ToString());
                xmlSettings.WriteElementString("TrialEndDate", _TrialEndDate.ToString());
                xmlSettings.WriteEndElement();
                xmlSettings.Close();
            }
            catch (System.IO.IOException e)
            {
                string d = e.Message;
                // If creating or writing the file fails, any partly written file is removed. The
                // next run then counts as a first run again.
                if (System.IO.File.Exists(XML_TRIAL_FILE))
                    System.IO.File.Delete(XML_TRIAL_FILE);
            }
        }

        /// <summary>
        /// Check the trial period to see if it is expired or not
        /// </summary>       
        /// <returns>True = expired, otherwise false</returns>
        public static bool CheckIfExpired()
        {
            // A missing file counts as not expired, because TrialPeriodCheck handles the first run
            // separately.
            if (!System.IO.File.Exists(XML_TRIAL_FILE))
                return false;

            string currentElement = string.Empty;
            string result = string.Empty;

            try
            {
                XmlTextReader xmlFileReader = new XmlTextReader(XML_TRIAL_FILE);
                // Setting the resolver to null stops the reader from fetching external entities or
                // DTDs while it reads the trial file.
                xmlFileReader.XmlResolver = null;
                xmlFileReader.Normalization = true;
          
                // Read nodes individually from file
                while (xmlFileReader.Read())
                {
                    // If element node (<Element>)
                    if (xmlFileReader.NodeType == XmlNodeType.Element)
                    {
                        // Only the most recent element name is tracked. Text is assigned to
                        // whichever of the three names opened last, and any other element's text
                        // is ignored.
                        currentElement = xmlFileReader.Name;
                    }
                    else if (xmlFileReader.NodeType == XmlNodeType.Text)
                    {
                        result = xmlFileReader.Value;
                        switch (currentElement)
                        {
                            case "TrialPeriod":
                                // Parse throws on malformed text. The general catch below then
                                // reports the trial as not expired.
                                _TrialPeriod = int.Parse(result);
                                break;
                            case "TrialStartDate":
                                _TrialStartDate = DateTime.Parse(result);
                                break;
                            case "TrialEndDate":
                                // The stored end date is the value that decides expiry. A stored
                                // TrialPeriod does not recalculate it, because the field is
                                // assigned directly rather than through the property.
                                _TrialEndDate = DateTime.Parse(result);
                                break;
                        }
                    }
                }
                // Close the XmlTextReader
                xmlFileReader.Close();

                // Expiry needs the current time to be strictly later than the end date. At exactly
                // the end moment the trial is still valid.
                if (DateTime.Now > TrialEndDate)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.IO.IOException e)
            {
                string d = e.Message;
                // Every read or parse failure yields false, so an unreadable trial file is treated
                // as not expired.
                return false;
            }
            catch (System.Xml.XmlException e)
            {
                string d = e.Message;
                return false;
            }
            catch (System.Exception e)
            {
                string d = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Runs the process for the trial version
        /// </summary>
        public static void TrialPeriodCheck()
        {
            // A first run starts the trial and skips the expiry check for that launch.
            if (CheckIfFirstRun())
            {
                StartTrialVersion();
            }
            else
            {
                if (CheckIfExpired())
                {
                    MessageBoxEx.Show(Trip.Language.ActivationStrings.TrialPeriodEndedText, Trip.Language.ActivationStrings.TrialPeriodEndedTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    // The program exits after the user dismisses the expiry notice, because the
                    // notice is shown modally before this call.
                    Application.Exit();
                }
            }
        }
        #endregion
    }
}

namespace Vallanix.WindowsMobile.Forms
{
    /// <summary>
    /// Represents the system message box dialog replacement.
    /// </summary>
    internal class MessageBoxDlg : Form
    {
        #region P/Invokes

        [DllImport("aygshell.dll", EntryPoint = "SHFullScreen", SetLastError = true)]
        private static extern Boolean SHFullScreen(IntPtr hwnd, int state);

        [DllImport("coredll.dll", EntryPoint = "GetCapture", SetLastError = true)]
        private static extern IntPtr GetCapture(); 

        #endregion

        [Flags]
        private enum FullScreenFlags
        {
            ShowTaskbar = 0x01,
            HideTaskbar = 0x02,
            ShowSipButton = 0x04,
            HideSipButton = 0x08,
            ShowStartIcon = 0x10,
            HideStartIcon = 0x20
        }

        #region System string helpers

        /// <summary>
        /// Loads a gwes.exe string table.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "LoadLibraryExW", SetLastError = true)]
        public static extern IntPtr LoadLibraryExW(string lpLibFileName, IntPtr hFile, int dwFlags);

        /// <summary>
        /// Copies a string from a module into a buffer.
        /// </summary>
        /// <returns>The length of the string copied into the buffer.</returns>
        [DllImport("coredll.dll", EntryPoint="LoadString", SetLastError=true)]
		public static extern IntPtr LoadString(IntPtr hInstance, int uID, byte[] lpBuffer, int cchBufferMax);

        /// <summary>
        /// Frees an open dll and returns strings.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "FreeLibrary", SetLastError = true)]
		public static extern bool FreeLibrary(IntPtr hLibModule);
 
        /// <summary>
        /// Caching hash of the 515+ choice strings.
        /// </summary>
        static Hashtable strings;
 
        /// <summary>
        /// High resolution phones currently have over 560 lines on the screen, while low definition have 320.
        /// </summary>
        static readonly bool hiDpi;

        #endregion

        #region Private fields

        /// <summary>
        /// Dialog header text.
        /// </summary>
        string header;
        
        /// <summary>
        /// Dialog body text.
        /// </summary>
        string message;

        /// <summary>
        /// Dialog line watermark.
        /// </summary>
        string watermark;

        /// <summary>
        /// System action sound to play.
        /// </summary>
        Vallanix.WindowsMobile.Media.SystemSound sound;

        /// <summary>
        /// Dialog buttons.
        /// </summary>
        Button button1, button2;

        /// <summary>
        /// Dialog body rectangle.
        /// </summary>
        RectangleF bodyRect;

        /// <summary>
        /// Dialog button height.
        /// </summary>
        int buttonHeight;

        /// <summary>
        /// Dialog main menu.
        /// </summary>
        MainMenu mainMenu1;

        /// <summary>
        /// Flag to determine if we are on Windows Mobile 5.0 or greater.
        /// </summary>
        static readonly bool isWM5OrLater;

        #endregion

        #region Constructors

        /// <summary>
        /// Reads the screen size, the OS version and the system button captions once.
        /// </summary>
        static MessageBoxDlg()
        {
            IntPtr hLibrary;
            int index;
            IntPtr pString;
            short cchLength;
			byte[] lpBuffer;

            Rectangle bounds;

            bounds = Screen.PrimaryScreen.WorkingArea;
            // The working area's width and height are added together and compared with 560, for
            // example 240 + 294 = 534 is not hi-DPI and 480 + 588 = 1068 is. All pixel sizes in
            // this dialog are doubled when hiDpi is true.
            hiDpi = (bounds.Width + Screen.PrimaryScreen.WorkingArea.Height) > 560;//640x480 164dpi

            // OS version 5.1 or later takes the menu path in Initialize instead of on-screen
            // buttons.
            isWM5OrLater = Environment.OSVersion.Version >= new Version(5, 1);

			strings = new Hashtable();
            hLibrary = LoadLibraryExW(@"\windows\gwes.exe", IntPtr.Zero, 2);//LOAD_LIBRARY_AS_DATAFILE
            if (hLibrary != IntPtr.Zero)
            {
				// Only string IDs 515 through 520 are cached. Initialize reads entries 515 to 520,
				// so each of these keys must be present, or the string[] cast there fails on null.
				for (index = 515; index < 521; index++)
				{
					// A null buffer with zero length asks LoadString for a pointer to the resource
					// string itself, not a copy.
					pString = LoadString(hLibrary, index, null, 0);
					if (pString != IntPtr.Zero)
					{
						// The string length is stored just before the string
						cchLength = Marshal.ReadInt16((IntPtr)(pString.ToInt32() - 2));

						// The length is a count of UTF-16 characters, so the byte buffer is twice
						// as long. For example, 12 characters need 24 bytes.
						lpBuffer = new byte[cchLength * 2];
						Marshal.Copy(pString, lpBuffer, 0, cchLength * 2);

						string s = Encoding.Unicode.GetString(lpBuffer, 0, cchLength * 2);
						// Splitting on the NUL character turns one stored string into its parts.
						// Index 0, 1 and 2 of the result are used as separate captions.
						strings.Add(index, s.Split(new char[1]));
					}
				}

				// The strings were copied into managed buffers first, so freeing the module
				// afterward leaves the cached text usable.
				FreeLibrary(hLibrary);
			}
		}

		/// <summary>
        /// Creates the dialog.
        /// </summary>
		public MessageBoxDlg(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
            Initialize(text, caption, buttons, icon);
        }

		#endregion

        #region Protected methods

        /// <summary>
        /// Initializes the dialog locals.
        /// </summary>
        /// <param name="text">Dialog message text.</param>
        /// <param name="caption">Dialog header text.</param>
        /// <param name="buttons">Dialog command buttons.</param>
        /// <param name="icon">Dialog action icon.</param>
        void Initialize(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            buttonHeight = 0;

            // For Phone Edition or 3-button messages we use the menu.
            if ((isWM5OrLater) || (buttons == MessageBoxButtons.AbortRetryIgnore) || (buttons == MessageBoxButtons.YesNoCancel))
            {
                mainMenu1 = new MainMenu();
                this.Menu = mainMenu1;
            }
            else
            {
                // The button row height is 26 pixels, or 52 on hi-DPI screens. OnResize and
                // OnPaint subtract this height from the body and watermark areas.
                buttonHeight = (hiDpi ? 52 : 26);

                button1 = new Button();
                // The two buttons split the width in half, side by side, using the form size at
                // the time of construction.
                button1.Bounds = new Rectangle(0, this.Height - buttonHeight, this.Width/2, buttonHeight);
                this.Controls.Add(button1);

                button2 = new Button();
                button2.Bounds = new Rectangle(this.Width/2, this.Height - buttonHeight, this.Width/2, buttonHeight);
                this.Controls.Add(button2);

            }

            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;

            if (string.IsNullOrEmpty(caption))
                this.Text = "  ";
            else
                this.Text = caption;

			message = text;

            // Build our Commands
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    if (!isWM5OrLater)
                    {
						button1.Text = ((string[])strings[515])[0];
                        button1.Click += new EventHandler(OnOk);
                        // With OK only, the second button stays visible but disabled, so the row
                        // keeps two halves.
                        button2.Enabled = false;
                    }
                    else
                    {
                        MenuItem ok = new MenuItem();
						ok.Text = ((string[])strings[515])[0];
                        mainMenu1.MenuItems.Add(ok);
                        ok.Click += new EventHandler(OnOk);
                    }
                    break;

                case MessageBoxButtons.OKCancel:
                    if (!isWM5OrLater)
                    {
						button1.Text = ((string[])strings[515])[0];
                        button1.Click += new EventHandler(OnOk);
						button2.Text = ((string[])strings[515])[1];
                        button2.Click += new EventHandler(OnCancel);
                    }
                    else
                    {
                        MenuItem ok = new MenuItem();
						ok.Text = ((string[])strings[515])[0];
                        mainMenu1.MenuItems.Add(ok);
                        ok.Click += new EventHandler(OnOk);
                        MenuItem cancel = new MenuItem();
						cancel.Text = ((string[])strings[515])[1];
                        mainMenu1.MenuItems.Add(cancel);
                        cancel.Click += new EventHandler(OnCancel);
                    }
                    break;

                case MessageBoxButtons.AbortRetryIgnore:
                    MenuItem abort = new MenuItem();
					abort.Text = ((string[])strings[516])[0];
                    mainMenu1.MenuItems.Add(abort);
                    abort.Click += new EventHandler(OnAbort);
                    MenuItem retry = new MenuItem();
					retry.Text = ((string[])strings[516])[1];
                    mainMenu1.MenuItems.Add(retry);
                    retry.Click += new EventHandler(OnRetry);
                    MenuItem ignore = new MenuItem();
					ignore.Text = ((string[])strings[516])[2];
                    mainMenu1.MenuItems.Add(ignore);
                    ignore.Click += new EventHandler(OnIgnore);
                    break;

                case MessageBoxButtons.YesNoCancel:
                    MenuItem yes = new MenuItem();
					yes.Text = ((string[])strings[517])[0];
                    mainMenu1.MenuItems.Add(yes);
                    yes.Click += new EventHandler(OnYes);
                    MenuItem no = new MenuItem();
					no.Text = ((string[])strings[517])[1];
                    mainMenu1.MenuItems.Add(no);
                    no.Click += new EventHandler(OnNo);
                    MenuItem cancel2 = new MenuItem();
					cancel2.Text = ((string[])strings[517])[2];
                    mainMenu1.MenuItems.Add(cancel2);
                    cancel2.Click += new EventHandler(OnCancel);
                    break;

                case MessageBoxButtons.YesNo:
                    if (!isWM5OrLater)
                    {
						button1.Text = ((string[])strings[518])[0];
                        button1.Click += new EventHandler(OnYes);
						button2.Text = ((string[])strings[518])[1];
                        button2.Click += new EventHandler(OnNo);
                    }
                    else
                    {
                        MenuItem yes2 = new MenuItem();
						yes2.Text = ((string[])strings[518])[0];
                        mainMenu1.MenuItems.Add(yes2);
                        yes2.Click += new EventHandler(OnYes);
                        MenuItem no2 = new MenuItem();
						no2.Text = ((string[])strings[518])[1];
                        mainMenu1.MenuItems.Add(no2);
                        no2.Click += new EventHandler(OnNo);
                    }
                    break;

                case MessageBoxButtons.RetryCancel:
                    if (!isWM5OrLater)
                    {
						button1.Text = ((string[])strings[519])[0];
                        button1.Click += new EventHandler(OnRetry);
						button2.Text = ((string[])strings[519])[1];
                        button2.Click += new EventHandler(OnCancel);
                    }
                    else
                    {
                        MenuItem retry2 = new MenuItem();
						retry2.Text = ((string[])strings[519])[0];
                        mainMenu1.MenuItems.Add(retry2);
                        retry2.Click += new EventHandler(OnRetry);
                        MenuItem cancel3 = new MenuItem();
						cancel3.Text = ((string[])strings[519])[1];
                        mainMenu1.MenuItems.Add(cancel3);
                        cancel3.Click += new EventHandler(OnCancel);
                    }
                    break;

                // For any other button set no command is created, and the dialog offers nothing to
                // close it with.
                default:
                    break;
            }

            switch (icon)
            {
                case MessageBoxIcon.Stop:
					// Only the Stop header comes from the system strings. The other headers are
					// fixed English text.
					header = ((string[])strings[520])[0];
                    watermark = "!";
                    sound = Vallanix.WindowsMobile.Media.SystemSounds.Hand;
                    break;
                case MessageBoxIcon.Question:
                    header = "Confirm";
                    watermark = "?";
                    sound = Vallanix.WindowsMobile.Media.SystemSounds.Question;
                    break;
                case MessageBoxIcon.Exclamation:
                    header = "Alert";
                    watermark = "!";
                    sound = Vallanix.WindowsMobile.Media.SystemSounds.Exclamation;
                    break;
                case MessageBoxIcon.Asterisk:
                    header = "Info";
                    watermark = "i";
                    sound = Vallanix.WindowsMobile.Media.SystemSounds.Asterisk;
                    break;
                // For other icons, header, watermark and sound stay null, and OnPaint and OnLoad
                // skip them.
                default:
                    break;
            }
        }

		/// <summary>
        /// Paints the dialog.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (watermark != null)
            {
                // The large glyph is drawn in the control colour near the lower right corner,
                // above the button row.
                int x = this.Width - (hiDpi ? 96 : 64);
                int y = this.Height - buttonHeight - (hiDpi ? 128 : 96);

                SolidBrush brush = new SolidBrush(SystemColors.Control);
                Font regularFont = new Font(FontFamily.GenericSansSerif, 64, FontStyle.Bold);
                e.Graphics.DrawString(watermark, regularFont, brush, x, y);
                brush.Dispose();
                regularFont.Dispose();
            }

            if (header != null)
            {
                Font regularFont = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold);
                SolidBrush brush = new SolidBrush(SystemColors.Highlight);
                e.Graphics.DrawString(header, regularFont, brush, (hiDpi ? 16 : 8), 8);
                Pen pen = new Pen(Color.Black);
                e.Graphics.DrawLine(pen, 0, (hiDpi ? 72 : 42), this.Width, (hiDpi ? 72 : 42));
                regularFont.Dispose();
                brush.Dispose();
                pen.Dispose();
            }

            if (message != null)
            {
                SolidBrush f = new SolidBrush(Color.Black);
                Rectangle deviceSize = Screen.PrimaryScreen.Bounds;

                // if the device is square Ex: MC9090
                if (deviceSize.Height == Screen.PrimaryScreen.Bounds.Width)
                    e.Graphics.DrawString(message, this.Font, f, this.bodyRect);
                else // Normal
                    using (Font largerFont = new Font(this.Font.Name, this.Font.Size + 2, FontStyle.Regular))
                        e.Graphics.DrawString(message, largerFont, f, this.bodyRect);
                f.Dispose();
            }

            // The taskbar and Start icon are hidden again on every paint, which keeps the dialog
            // full screen after other windows redraw.
            SHFullScreen(this.Handle, (int)FullScreenFlags.HideTaskbar
                    | (int)FullScreenFlags.HideStartIcon); 
            base.OnPaint(e);
        }

        /// <summary>
        /// Handles the Abort event.
        /// </summary>
        /// <param name="sender">Dialog Buttons.</param>
        /// <param name="e">System EventArgs.</param>
        void OnAbort(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Abort;
        }

        /// <summary>
        /// Handles the Cancel event.
        /// </summary>
        /// <param name="sender">Dialog Buttons.</param>
        /// <param name="e">System EventArgs.</param>
        void OnCancel(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Handles the Ignore event.
        /// </summary>
        /// <param name="sender">Dialog Buttons.</param>
        /// <param name="e">System EventArgs.</param>
        void OnIgnore(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Ignore;
        }

        /// <summary>
        /// Plays the message box sound
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // A sound is only set for the four handled icon types.
            if (sound != null)
                sound.Play();
        }

        /// <summary>
        /// Handles the No event.
        /// </summary>
        /// <param name="sender">Dialog Buttons.</param>
        /// <param name="e">System EventArgs.</param>
        void OnNo(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Handles the OK event.
        /// </summary>
        /// <param name="sender">Dialog Buttons.</param>
        /// <param name="e">System EventArgs.</param>
        void OnOk(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sizes the dialog.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // The border is 8 pixels, or 16 on hi-DPI. With a header, the body starts at 6 borders
            // from the top and gives up 8 borders of height, which clears the header line drawn at
            // 42 or 72 pixels. For example, a 320-pixel form with 26-pixel buttons gives a body
            // 320 - 26 - 64 = 230 pixels high.
            int border = (hiDpi ? 16 : 8);

            // room for header
            if (header == null)
                bodyRect = new RectangleF(border, border, this.Width - 2 * border, this.Height - buttonHeight - 2 * border);
            else
                bodyRect = new RectangleF(border, 6 * border, this.Width - 2 * border, this.Height - buttonHeight - 8 * border);

            base.OnResize(e);
        }

        /// <summary>
        /// Handles the Retry event.
        /// </summary>
        /// <param name="sender">Dialog buttons.</param>
        /// <param name="e">System EventArgs.</param>
        void OnRetry(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// Handles the Yes event.
        /// </summary>
        /// <param name="sender">Dialog buttons.</param>
        /// <param name="e">System EventArgs.</param>
        void OnYes(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
        }
		#endregion
	}

    /// <summary>
    /// Shows MessageBoxDlg in place of the system message box.
    /// </summary>
    public class MessageBoxEx
    {
        /// <summary>
        /// Shows the dialog modally and returns the button chosen. The default button is not used.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            using (MessageBoxDlg dialog = new MessageBoxDlg(text, caption, buttons, icon))
            {
                return dialog.ShowDialog();
            }
        }
    }
}

namespace Vallanix.WindowsMobile.Media
{
	/// <summary>
	/// Represents the common sound mappings in Windows Mobile.
	/// </summary>
	public class SystemSounds
	{
		/// <summary>
		/// Sound associated with the asterisk sound event.
		/// </summary>
		public static SystemSound Asterisk
		{
			get
			{
				// Each value is passed unchanged to MessageBeep by SystemSound.Play.
				return new SystemSound(0x00000040);
			}
		}

		/// <summary>
		/// Sound associated with the beep sound event.
		/// </summary>
		public static SystemSound Beep
		{
			get
			{
				// Zero is passed straight to MessageBeep, as with the other values.
				return new SystemSound(0);
			}
		}

		/// <summary>
		/// Sound associated with the exclamation sound event.
		/// </summary>
		public static SystemSound Exclamation
		{
			get
			{
				return new SystemSound(0x00000030);
			}
		}

		/// <summary>
		/// Sound associated with the hand sound event.
		/// </summary>
		public static SystemSound Hand
		{
			get
			{
				return new SystemSound(0x00000010);
			}
		}

		/// <summary>
		/// Sound associated with the question sound event.
		/// </summary>
		public static SystemSound Question
		{
			get
			{
				return new SystemSound(0x00000020);
			}
		}
	}
}

namespace Trip.Resources
{
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FirstRunStrings_DE {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FirstRunStrings_DE() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The manager is created on first use and cached. Two threads racing here
                    // would each build one, and the last one assigned wins.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Trip.Resources.FirstRunStrings_DE", typeof(FirstRunStrings_DE).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kilometern.
        /// </summary>
        internal static string KILOMETERS {
            get {
                // A null culture means the lookup uses the thread's current UI culture.
                return ResourceManager.GetString("KILOMETERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meilen.
        /// </summary>
        internal static string MILES {
            get {
                return ResourceManager.GetString("MILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nein.
        /// </summary>
        internal static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wählen Sie Ihre gewünschte Maßeinheit.
        /// </summary>
        internal static string SELECT_UNITS {
            get {
                return ResourceManager.GetString("SELECT_UNITS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ja.
        /// </summary>
        internal static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}

namespace Trip
{
    /// <summary>
    /// Represents the hot key settings
    /// </summary>
    public class HotKeys
    {
        #region "Constants"
        private const uint MOD_ALT      = 0x0001;
        private const uint MOD_CONTROL  = 0x0002;
        private const uint MOD_SHIFT    = 0x0004;
        private const uint MOD_WIN      = 0x0008;

        private const uint MOD_KEYUP    = 0x1000;
        #endregion

        #region P/Invokes
        /// <summary>
        /// Enumeration for each defined hardware key
        /// </summary>
        public enum HardwareKeys
        {
            kHardwareKey1 = 0xC1,
            kHardwareKey2 = 0xC2,
            kHardwareKey3 = 0xC3,
            kHardwareKey4 = 0xC4,
            kHardwareKey5 = 0xC5,
        };

        [DllImport("aygshell.dll")]
        private static extern byte SHSetAppKeyWndAssoc(
            UInt32 HWButton,
            IntPtr HWnd
        );

        [DllImport("coredll.dll")]
        private static extern UInt32 UnregisterFunc1(
            UInt32 fsModifiers,
            int id
        );
        
        [DllImport("coredll.dll")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        #endregion
        #region "Public Methods"
        /// <summary>
        /// Binds the window passed to the hardware key specified
        /// </summary>
        /// <param name="parent">Window to bind</param>
        /// <param name="hardware_button">Hardware key to bind to</param>
        public static void RegisterHardwareButton(Form parent, int hardware_button)
        {
            // The window is found by its caption alone, so another top-level window with the same
            // text could receive the key.
            RegisterHardwareButton(null, parent.Text, hardware_button);
        }

        /// <summary>
        /// Binds the window passed to the hardware key specified
        /// </summary>
        /// <param name="class_name">Window class of window to bind</param>
        /// <param name="window_name">Window name of window to bind</param>
        /// <param name="hardware_button">Hardware key to bind to</param>
        public static void RegisterHardwareButton(string class_name, string window_name, int hardware_button)
        {
            int HwButton=0;
            UInt32 hwButtonFlag=0x0000;
            IntPtr Hw_HWND;			
            // Only values 1 to 4 are mapped. Any other value leaves the flag and ID at zero, and
            // those zeros are still passed to the calls below.
            switch (hardware_button)
            {
                case 1://Trip 1
                    hwButtonFlag = 0x00C1;
                    HwButton = 0xc1;
                    break;
                case 2://Trip 2
                    hwButtonFlag = 0x00C2;
                    HwButton = 0xc2;
                    break;
                case 3://Trip 3
                    hwButtonFlag = 0x00C3;
                    HwButton = 0xc3;
                    break;
                case 4://Trip 4
                    hwButtonFlag = 0x00C4;
                    HwButton = 0xc4;
                    break;
            }
            // FindWindow returns a zero handle when nothing matches, and that handle is passed on
            // to the association call unchanged.
            Hw_HWND = FindWindow(class_name, window_name);					
            // The key is unregistered with the Windows modifier before being associated with the
            // window.
            UnregisterFunc1(MOD_WIN, HwButton);
            SHSetAppKeyWndAssoc(hwButtonFlag, Hw_HWND);
        }
        #endregion
    }
}

namespace Trip.Language
{
    using System.Drawing;

    /// <summary>
    /// Represents each item in the language
    /// </summary>
    public class LanguageItem
    {
        #region "Private Variables"
        private string _name;
        private string _code;
        private string _file;
        private Image _flag;
        #endregion

        #region "Properties"
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string ImageFile
        {
            get { return _file; }
            set { _file = value; }
        }

        public Image Flag
        {
            // Each read loads a new Bitmap from disk, relative to the application path. Callers
            // own the image that is returned.
            get { return new Bitmap(string.Format(@"{0}\{1}", Settings.CURRENT_PATH, _file).Replace('\\', System.IO.Path.DirectorySeparatorChar)); }
        }
        #endregion

        #region "Public Methods"
        public override string ToString()
        {
            return _name;
        }
        #endregion
    }

    /// <summary>
    /// Represents a list of language items
    /// </summary>
    public class Languages
    {
        #region "Private Variables"
        /// <summary>
        /// The list is static, so every Languages instance shares one list, and Load replaces it
        /// for all of them.
        /// </summary>
        private static System.Collections.Generic.List<LanguageItem> list;
        #endregion

        #region "Constructor"
        public Languages()
        {
            if (list == null)
                list = new System.Collections.Generic.List<LanguageItem>();
        }
        #endregion

        #region "Properties"
        public LanguageItem this[int index]
        {
            get { return list[index]; }
        }

        public int Count
        {
            get { return list.Count; }
        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Loads the settings from the Language settings file
        /// </summary>
        /// <returns>True = (Success), False = (Fail)</returns>
        public bool Load()
        {
            bool bResult = false;

            XmlTextReader xmlReader = null;

            LanguageItem newItem = null;

            string currentElement = null;

            string langFile = string.Format(@"{0}\Config.xml", Settings.CURRENT_PATH);

            if (!System.IO.File.Exists(langFile))
                return false;

            try
            {
                // The list is replaced before parsing starts. A failed load leaves an empty or
                // partial list, not the previous one.
                list = new System.Collections.Generic.List<LanguageItem>();
                newItem = new LanguageItem();

                xmlReader = new XmlTextReader(langFile);
                xmlReader.XmlResolver = null;
                xmlReader.Normalization = true;

                // Read nodes individually from file
                while (xmlReader.Read())
                {
                    // If element node (<Element>)
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        currentElement = xmlReader.Name;
                        // Each Language element starts a new item, so values from an earlier entry
                        // do not carry over.
                        if (currentElement == "Language")
                            newItem = new LanguageItem();
                    }
                    else if (xmlReader.NodeType == XmlNodeType.Text)
                    {
                        switch (currentElement)
                        {
                            case "LanguageName":
                                newItem.Name = xmlReader.Value;
                                break;
                            case "LanguageCode":
                                newItem.Code = xmlReader.Value;
                                break;
                            // An item is only added when its flag text is read, so LanguageFlag
                            // must come after the name and code inside each entry. Entries missing
                            // any of the three values are dropped.
                            case "LanguageFlag":
                                newItem.ImageFile = xmlReader.Value;
                                if (!string.IsNullOrEmpty(newItem.Name) &&
                                    !string.IsNullOrEmpty(newItem.Code) &&
                                    !string.IsNullOrEmpty(newItem.ImageFile))
                                    list.Add(newItem);

                                break;
                        }
                    }
                }

                // File had at least one language in it, so we should be ok
                if (list.Count > 0)
                    bResult = true;
            }
            catch (System.Xml.XmlException)////if error, return false
            {
                bResult = false;
            }
            catch (System.Exception)////if error, return false
            {
                bResult = false;
            }
            finally// will not execute return in here
            {
                // Close the XmlTextReader, if open
                if (xmlReader.ReadState != ReadState.Closed)
                {
                    // Close the XmlTextReader
                    xmlReader.Close();
                }
            }
            return bResult;
        }
        #endregion
    }
}

namespace Trip.Resources
{
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FirstRunStrings_EN {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FirstRunStrings_EN() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Trip.Resources.FirstRunStrings_EN", typeof(FirstRunStrings_EN).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kilometrain.
        /// </summary>
        internal static string KILOMETERS {
            get {
                return ResourceManager.GetString("KILOMETERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Miles.
        /// </summary>
        internal static string MILES {
            get {
                return ResourceManager.GetString("MILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        internal static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select your desired distance unit of measurement.
        /// </summary>
        internal static string SELECT_UNITS {
            get {
                return ResourceManager.GetString("SELECT_UNITS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}

namespace Trip.Win32
{
    using System;
    using System.Runtime.InteropServices;

    public class Sound
    {
        [DllImport("coredll.dll", EntryPoint = "sndPlaySound", CharSet = CharSet.Auto)]
        static extern bool sndPlaySound(string lpszSoundname, uint fuSound);

        public static void PlaySound(string filename)
        {
            // A zero flag value is passed for every call, so each sound plays with the same
            // options.
            sndPlaySound(filename, 0U);
        }

        public static void PlaySuccessSound()
        {
            // These are sound names passed directly to sndPlaySound, not file paths.
            sndPlaySound("Alarm3", 0U);
        }

        public static void PlayErrorSound()
        {
            sndPlaySound("Online", 0U);
        }
    }
}

namespace Vallanix.WindowsMobile.Media
{
	/// <summary>
	/// Represents a system installed sound.
	/// </summary>
	public class SystemSound
	{
		private int soundType;
 
		[DllImport("coredll.dll", SetLastError=true)]
		private static extern void MessageBeep(int type);

		/// <summary>
		/// The constructor is internal, so outside code gets instances only through SystemSounds.
		/// </summary>
		internal SystemSound(int soundType)
		{
			this.soundType = soundType;
		}
 
		/// <summary>
		/// Plays a system sound associated with a PlaySystemSoundType value.
		/// </summary>
		public void Play()
		{
			// The stored value is passed to MessageBeep without being checked.
			MessageBeep(soundType);
		}
	}
}
