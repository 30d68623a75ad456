using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace Trip
{
	// Form with Splash screen
	public class frmSplashScreen: System.Windows.Forms.Form
	{
		Bitmap bmpSplashScreen;

		public frmSplashScreen(int timerInterval)
		{
			InitializeComponent();	
		}

		public frmSplashScreen()
		{
			InitializeComponent();	
		}

		/// <summary>
		/// The splash bitmap is owned by this form and released here, so references handed out
		/// through BackgroundImage become invalid after disposal.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && bmpSplashScreen != null) bmpSplashScreen.Dispose();
			base.Dispose( disposing );
		}

		// Designer code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SplashScreen
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Location = new System.Drawing.Point(0, 0);
			this.MinimizeBox = false;
			this.Name = "SplashScreen";
			this.Text = "SplashScreen";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}

		// Paints the splash image matching the screen orientation
		protected override void OnPaint(PaintEventArgs e)
		{
            try
            {
                // read full path where current assembly is (.exe) file is placed
                string currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Each paint loads the image again, so the one from the last paint is freed first.
                if (bmpSplashScreen != null) bmpSplashScreen.Dispose();
                // Checked first, because a square screen would otherwise fall into the portrait
                // branch.
                if (Screen.PrimaryScreen.Bounds.Height == Screen.PrimaryScreen.Bounds.Width)
                {
                    //Device has a square screen - load square size splash screen 
                    bmpSplashScreen = new Bitmap((currentPath + "\\Images\\splash_screen_square.jpg").Replace('\\', Path.DirectorySeparatorChar));
                    // The whole bitmap is stretched to the client rectangle, so its aspect ratio
                    // is not preserved.
                    e.Graphics.DrawImage(bmpSplashScreen, this.ClientRectangle, new System.Drawing.Rectangle(0, 0, bmpSplashScreen.Width, bmpSplashScreen.Height), GraphicsUnit.Pixel);
                }
                else if (Screen.PrimaryScreen.Bounds.Height < Screen.PrimaryScreen.Bounds.Width)
                {
                    //Device in landscape mode - load landscape size splash screen
                    bmpSplashScreen = new Bitmap((currentPath + "\\Images\\splash_screen_landscape.jpg").Replace('\\', Path.DirectorySeparatorChar));
                    e.Graphics.DrawImage(bmpSplashScreen, this.ClientRectangle, new System.Drawing.Rectangle(0, 0, bmpSplashScreen.Width, bmpSplashScreen.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    //Device in portrait mode - load portrait size splash screen
                    bmpSplashScreen = new Bitmap((currentPath + "\\Images\\splash_screen.jpg").Replace('\\', Path.DirectorySeparatorChar));
                    e.Graphics.DrawImage(bmpSplashScreen, this.ClientRectangle, new System.Drawing.Rectangle(0, 0, bmpSplashScreen.Width, bmpSplashScreen.Height), GraphicsUnit.Pixel);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a missing image leaves the form unpainted
                // instead of failing.
                Trip.Error.WriteErrorToLog("Trip", string.Format("Error in loading Splash Screen Image: {0}", ex.Message));
            }
		}

		/// <summary>
		/// Null before the first paint; each paint replaces and disposes the previous bitmap, so
		/// callers must not keep the returned image.
		/// </summary>
		public Image BackgroundImage
		{
			get
			{
				return bmpSplashScreen;
			}
		}

		#region FullScreen 
		/// <summary>
		/// Gives immersive feeling - full screen to our win ce app
		/// </summary>
		private void DisplayFullScreen()
		{
			this.Text = string.Empty;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.None;
			this.WindowState = FormWindowState.Maximized;
			this.Menu = null;
		}
		#endregion
    }
}
