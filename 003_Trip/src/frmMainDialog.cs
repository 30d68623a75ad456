/*
 * Runs the main trip-logging form. It records a trip's departure, destination, purpose, private or
 * work type and distance, and appends the trip to the saved routes. The values can be typed in,
 * read from a navigation program's planned route, or measured by that program's GPS logging. The
 * constructor shows a splash screen and builds one of three layouts by screen shape. The Load
 * handler then reads settings, options, language strings, navigators and purposes, creates image
 * buttons over hidden placeholder labels, picks and checks the navigator, and runs the trial and
 * activation check. Button handlers drive SaveRoute, GetRoute and the logging start and stop
 * paths, which share the navigator field and the text boxes; while logging lasts, a background
 * thread refreshes the distance every five seconds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using Microsoft.Win32;
using Trip.Language;
using Trip.Resources;
using Trip.Win32;
using GenericNavigator;
using Navigator.Common;
using Vallanix.WindowsMobile.Forms;

namespace Trip
{
	/// <summary>
	/// Layout lives in this class rather than a designer file. The three InitializeComponent
	/// variants each create the same controls, so a new control must be added to all three, to
	/// ResizeToPortrait and ResizeToLandscape, and, if it is an image button, to ResizeImageButtons
	/// as well.
	/// </summary>
	public class frmMainDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Meters per km: km × 1000 gives meters, e.g. 12.3 km becomes 12300.
		/// </summary>
		const int KM_TO_METERS = 1000;
		/// <summary>
		/// Used as meters per mile: miles × 1609.344 gives meters and meters ÷ 1609.344 gives
		/// miles, e.g. 16093 m gives about 10.0.
		/// </summary>
		const double METERS_TO_MILES = 1609.344;
		/// <summary>
		/// Km per mile: miles × 1.609344 gives km, e.g. 10 miles gives 16.09344, stored rounded as
		/// 16.1.
		/// </summary>
		const double MILES_TO_KM = 1.609344;
		/// <summary>
		/// The lbl…Image labels and lblSipPos are hidden placeholders that only carry a location
		/// and size. Each Load…Button method creates an ImageButton with the same bounds, and
		/// ResizeImageButtons copies the bounds again after a rotation. To move a button, move its
		/// label in every layout method.
		/// </summary>
		private System.Windows.Forms.Label lblOptionsImage;
		private System.Windows.Forms.Label lblGetRouteImage;
		private System.Windows.Forms.Label lblSaveRouteImage;
		private System.Windows.Forms.Label lblNavigatorImage;
		private System.Windows.Forms.Label lblOverviewImage;
		private System.Windows.Forms.Label lblKm;
		private System.Windows.Forms.Label lblPurpose;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Label lblEndKm;
		private System.Windows.Forms.ComboBox cbPurpose;
		/// <summary>
		/// Whichever radio button is checked sets trip.Type in SaveRoute; Load checks rbWork at
		/// each start.
		/// </summary>
		private System.Windows.Forms.RadioButton rbPrivate;
		private System.Windows.Forms.Label lblSipPos;
		private System.Windows.Forms.RadioButton rbWork;
		private System.Windows.Forms.TextBox tbTo;
		private System.Windows.Forms.TextBox tbFrom;
		private System.Windows.Forms.TextBox tbKm;
		private System.Windows.Forms.TextBox tbEndKm;
		/// <summary>
		/// Several of these stay null until Load or VerifyNavigator creates them, which is why many
		/// uses check for null first.
		/// </summary>
		private ImageButton ibtnStartLogging;
		private ImageButton ibtnStopLogging;
		private ImageButton ibtnOverview;
		private ImageButton ibtnNavigator;
		private ImageButton ibtnActivate;
		private ImageButton ibtnSaveRoute;
		private ImageButton ibtnGetRoute;
		private ImageButton ibtnOptions;
		private ImageButton ibtnSip;

		/// <summary>
		/// Set from GenericNavigator.Navigator.Instance in LoadNavigatorSettings, and again in
		/// ibtnOptions_Click when the default navigator changes; it is null until Load runs.
		/// </summary>
		private INavigator navigator;
		/// <summary>
		/// Holds the last summary read by GetRoute.
		/// </summary>
		private RouteInfo routeInfo;
		/// <summary>
		/// The no-position form, shown when starting logging fails or when no destination address
		/// is read; a new one is created each time.
		/// </summary>
		private frmNoSignal noSignal;
		/// <summary>
		/// Directory of the executing assembly. All config paths, the GPS log path and the
		/// Detect.exe path used at closing are built from it.
		/// </summary>
		private string XML_FILE_PATH;
		private string XML_CONFIG_FILE;
		private string XML_OPTIONS_FILE;
		/// <summary>
		/// The constructor leaves this unset because it depends on Options.PurposeFile.
		/// LoadPurposes and ibtnOptions_Click build it after options are loaded.
		/// </summary>
		private string XML_PURPOSES_FILE;
		private string XML_NAVIGATORS_FILE;
		private string TEXT_GPS_LOG_FILE;
		/// <summary>
		/// Stays false until the end of the Load handler, so OnPaint does nothing while the splash
		/// screen and startup dialogs are up.
		/// </summary>
		private bool _bHasLoaded = false;
		/// <summary>
		/// Set once an activation check succeeds; OnPaint then just shows the plain assembly name.
		/// </summary>
		private bool _bActivated = false;
		/// <summary>
		/// Keeps OnPaint from showing the expired-trial message and activation dialog more than
		/// once per run; only OnPaint sets it.
		/// </summary>
		private bool _bActivatePrompted = false;
		private frmSplashScreen splash;
		/// <summary>
		/// Last screen size seen. frmMainDialog_Resize compares against it to detect a rotation,
		/// and ibtnGetRoute_Click uses it to tell portrait from landscape.
		/// </summary>
		private int SCREEN_HEIGHT = Screen.PrimaryScreen.Bounds.Height;
		private int SCREEN_WIDTH = Screen.PrimaryScreen.Bounds.Width;

		public frmMainDialog()
		{
			// The splash is shown before any other work, so it covers layout building and the
			// whole Load handler, which closes it at the end.
			this.ShowSplashScreen();
			XML_FILE_PATH = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			XML_CONFIG_FILE = string.Format(@"{0}\Config\Config.xml", XML_FILE_PATH);
			XML_OPTIONS_FILE = string.Format(@"{0}\Config\Options.xml", XML_FILE_PATH);
			XML_NAVIGATORS_FILE = string.Format(@"{0}\Config\Navigators.xml", XML_FILE_PATH);
			TEXT_GPS_LOG_FILE = string.Format(@"{0}\GpsLog.txt", XML_FILE_PATH);
			int ScreenWidth = Screen.PrimaryScreen.Bounds.Width;
			int ScreenHeight = Screen.PrimaryScreen.Bounds.Height;
			// Taller than wide builds the portrait layout (240 × 295 client), wider builds
			// landscape (320 × 214), and equal sides build the square one (240 × 214). The three
			// tests cover every case, so exactly one branch runs.
			if (ScreenHeight > ScreenWidth)
			{
				InitializeComponent();
			}
			else if (ScreenHeight < ScreenWidth)
			{
				InitializeComponent_Landscape();
			}
			else if (ScreenHeight == ScreenWidth)
			{
				InitializeComponent_Square();
			}
			// Turns off the scrolling that each layout method switches on.
			this.AutoScroll = false;
			// Must follow the layout call, because the handlers attach to text boxes that do not
			// exist before it.
			LoadEventHandlers();
			// Replaces the TabIndex values set in the layout methods with one order for all three
			// layouts: From, To, Purpose, Km, End Km, Private, Work.
			SetTabOrder();
			this.MinimizeBox = true;
		}

		/// <summary>
		/// Wires the form and text box events in code, so the three layout methods need not repeat
		/// them; the Load handler attached here does the rest of the startup.
		/// </summary>
		private void LoadEventHandlers()
		{
			this.Load += new EventHandler(frmMainDialog_Load);
			this.Resize += new EventHandler(frmMainDialog_Resize);
			this.KeyDown += new KeyEventHandler(frmMainDialog_KeyDown);
			this.Closing += new CancelEventHandler(frmMainDialog_Closing);
			this.Activated += new EventHandler(frmMainDialog_Activated);
			// Each text box shows the SIP on focus and hides it on leaving, so moving between two
			// boxes hides it and shows it again.
			this.tbFrom.GotFocus += new EventHandler(this.TextBox_GotFocus);
			this.tbTo.GotFocus += new EventHandler(this.TextBox_GotFocus);
			this.tbKm.GotFocus += new EventHandler(this.TextBox_GotFocus);
			this.tbEndKm.GotFocus += new EventHandler(this.TextBox_GotFocus);
			this.tbFrom.LostFocus += new EventHandler(this.TextBox_LostFocus);
			this.tbTo.LostFocus += new EventHandler(this.TextBox_LostFocus);
			this.tbKm.LostFocus += new EventHandler(this.TextBox_LostFocus);
			this.tbEndKm.LostFocus += new EventHandler(this.TextBox_LostFocus);
			// Only the two km boxes get key filtering; From and To accept any key.
			this.tbKm.KeyPress += new KeyPressEventHandler(this.tbKm_KeyPress);
			this.tbEndKm.KeyPress += new KeyPressEventHandler(this.tbEndKm_KeyPress);
		}

		private void SetTabOrder()
		{
			this.tbFrom.TabIndex = 0;
			this.tbTo.TabIndex = 1;
			this.cbPurpose.TabIndex = 2;
			this.tbKm.TabIndex = 3;
			this.tbEndKm.TabIndex = 4;
			this.rbPrivate.TabIndex = 5;
			this.rbWork.TabIndex = 6;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}

		/// <summary>
		/// Once loading has finished, recomputes the title on every paint. Activated builds show
		/// the assembly name, trial builds show the days left, and an expired trial prompts for
		/// activation once.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (_bHasLoaded == false) return;
			if (_bActivated == false)
			{
				// Example: with 5 days left the title is the assembly name, a dash, 5, then the
				// localized days-left text.
				if (TrialVersion.TrialPeriodLeft > 0)
				{
					this.Text = string.Format("{0} - {1} {2}",
						Settings.AssemblyName,
						TrialVersion.TrialPeriodLeft.ToString(),
						ActivationStrings.TrialDaysLeft);
				}
				else
				{
					if (_bActivatePrompted == false)
					{					
						_bActivatePrompted = true;
						Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(ActivationStrings.TrialPeriodEndedText, ActivationStrings.TrialPeriodEndedTitle,
							MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation,
							MessageBoxDefaultButton.Button1);
						// The dialog is modal, so activation is checked again, with a new
						// Activation object, only after it closes.
						new frmActivate().ShowDialog();
						Activation ActivationObj = new Activation();
						if (ActivationObj.IsActivated() == true)
						{
							_bActivated = true;
							Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(ActivationStrings.ActivationSuccessText, ActivationStrings.ActivationSuccessCaption,
								MessageBoxButtons.OK,
								MessageBoxIcon.Asterisk,
								MessageBoxDefaultButton.Button1);						
							this.Text = Settings.AssemblyName;
							// The buttons may not exist yet; the null checks let this path run
							// either way.
							if (ibtnActivate!=null && ibtnSaveRoute != null)
							{
								this.ibtnActivate.Visible = false;
								this.ibtnSaveRoute.Visible = true;
							}
							this.Refresh();
						}
						else
						{
							this.Text = ActivationStrings.TrialPeriodEndedTitle;
							// Creates the activation button on demand over the Save Route bounds;
							// the visibility swap below shows it in place of Save Route.
							if (ibtnActivate==null) LoadActivationButton();
							if (ibtnActivate!=null && ibtnSaveRoute != null)
							{
								this.ibtnActivate.Visible = true;
								this.ibtnSaveRoute.Visible = false;
							}
						}
					}
				}
			}
			else
			{
				this.Text = Settings.AssemblyName;
			}
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Portrait layout for a 240 × 295 client area, and the only layout that subscribes
		/// cbPurpose.SelectedIndexChanged. The landscape and square methods do not wire it, so in
		/// those layouts the combo does not update PurposeItem.LastUsedPosition.
		/// </summary>
		private void InitializeComponent()
		{
			lblOptionsImage = new System.Windows.Forms.Label();
			lblGetRouteImage = new System.Windows.Forms.Label();
			lblSaveRouteImage = new System.Windows.Forms.Label();
			this.lblEndKm = new System.Windows.Forms.Label();
			this.lblNavigatorImage = new System.Windows.Forms.Label();
			this.lblOverviewImage = new System.Windows.Forms.Label();
			this.cbPurpose = new System.Windows.Forms.ComboBox();
			this.lblKm = new System.Windows.Forms.Label();
			this.lblPurpose = new System.Windows.Forms.Label();
			this.lblTo = new System.Windows.Forms.Label();
			this.lblFrom = new System.Windows.Forms.Label();
			this.rbPrivate = new System.Windows.Forms.RadioButton();
			this.rbWork = new System.Windows.Forms.RadioButton();
			this.lblSipPos = new System.Windows.Forms.Label();
			this.tbKm = new System.Windows.Forms.TextBox();
			this.tbTo = new System.Windows.Forms.TextBox();
			this.tbEndKm = new System.Windows.Forms.TextBox();
			this.tbFrom = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblOptionsImage
			// 
			this.lblOptionsImage.Location = new System.Drawing.Point(212, 93);
			this.lblOptionsImage.Name = "lblOptionsImage";
			this.lblOptionsImage.Size = new System.Drawing.Size(25, 25);
			this.lblOptionsImage.Text = "Options";
			this.lblOptionsImage.Visible = false;
			// 
			// lblGetRouteImage
			// 
			this.lblGetRouteImage.Location = new System.Drawing.Point(24, 212);
			this.lblGetRouteImage.Name = "lblGetRouteImage";
			this.lblGetRouteImage.Size = new System.Drawing.Size(81, 71);
			this.lblGetRouteImage.Text = "Get Route Position";
			this.lblGetRouteImage.Visible = false;
			// 
			// lblSaveRouteImage
			// 
			this.lblSaveRouteImage.Location = new System.Drawing.Point(24, 132);
			this.lblSaveRouteImage.Name = "lblSaveRouteImage";
			this.lblSaveRouteImage.Size = new System.Drawing.Size(81, 71);
			this.lblSaveRouteImage.Text = "Save Route Position";
			this.lblSaveRouteImage.Visible = false;
			// 
			// lblEndKm
			// 
			this.lblEndKm.Location = new System.Drawing.Point(9, 101);
			this.lblEndKm.Name = "lblEndKm";
			this.lblEndKm.Size = new System.Drawing.Size(64, 17);
			this.lblEndKm.Text = "End Km";
			this.lblEndKm.Visible = false;
			// 
			// lblNavigatorImage
			// 
			this.lblNavigatorImage.Location = new System.Drawing.Point(130, 212);
			this.lblNavigatorImage.Name = "lblNavigatorImage";
			this.lblNavigatorImage.Size = new System.Drawing.Size(81, 71);
			this.lblNavigatorImage.Text = "Navigator Position";
			this.lblNavigatorImage.Visible = false;
			// 
			// lblOverviewImage
			// 
			this.lblOverviewImage.Location = new System.Drawing.Point(130, 132);
			this.lblOverviewImage.Name = "lblOverviewImage";
			this.lblOverviewImage.Size = new System.Drawing.Size(81, 71);
			this.lblOverviewImage.Text = "Overview Position";
			this.lblOverviewImage.Visible = false;
			// 
			// cbPurpose
			// 
			this.cbPurpose.Location = new System.Drawing.Point(73, 54);
			this.cbPurpose.Name = "cbPurpose";
			this.cbPurpose.Size = new System.Drawing.Size(152, 22);
			this.cbPurpose.TabIndex = 7;
			this.cbPurpose.SelectedIndexChanged += new System.EventHandler(this.cbPurpose_SelectedIndexChanged);
			// 
			// lblKm
			// 
			this.lblKm.Location = new System.Drawing.Point(9, 79);
			this.lblKm.Name = "lblKm";
			this.lblKm.Size = new System.Drawing.Size(64, 20);
			this.lblKm.Text = "Km";
			// 
			// lblPurpose
			// 
			this.lblPurpose.Location = new System.Drawing.Point(9, 55);
			this.lblPurpose.Name = "lblPurpose";
			this.lblPurpose.Size = new System.Drawing.Size(64, 20);
			this.lblPurpose.Text = "Purpose";
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(9, 31);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(64, 20);
			this.lblTo.Text = "To";
			// 
			// lblFrom
			// 
			this.lblFrom.Location = new System.Drawing.Point(9, 9);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(64, 20);
			this.lblFrom.Text = "From";
			// 
			// rbPrivate
			// 
			this.rbPrivate.Location = new System.Drawing.Point(136, 84);
			this.rbPrivate.Name = "rbPrivate";
			this.rbPrivate.TabIndex = 14;
			this.rbPrivate.Text = "Private";
			this.rbPrivate.Size = new System.Drawing.Size(76, 20);
			// 
			// rbWork
			// 
			this.rbWork.Location = new System.Drawing.Point(136, 104);
			this.rbWork.Name = "rbWork";
			this.rbWork.TabIndex = 15;
			this.rbWork.Text = "Work";
			this.rbWork.Size = new System.Drawing.Size(76, 20);
			// 
			// lblSipPos
			// 
			this.lblSipPos.Location = new System.Drawing.Point(212, 268);
			this.lblSipPos.Name = "lblSipPos";
			this.lblSipPos.Size = new System.Drawing.Size(25, 25);
			this.lblSipPos.Text = "Keyboard";
			this.lblSipPos.Visible = false;
			// 
			// tbKm
			// 
			this.tbKm.Location = new System.Drawing.Point(73, 76);
			this.tbKm.Name = "tbKm";
			this.tbKm.Size = new System.Drawing.Size(55, 21);
			this.tbKm.TabIndex = 19;
			// 
			// tbTo
			// 
			this.tbTo.Location = new System.Drawing.Point(73, 31);
			this.tbTo.Name = "tbTo";
			this.tbTo.Size = new System.Drawing.Size(152, 21);
			this.tbTo.TabIndex = 16;
			// 
			// tbEndKm
			// 
			this.tbEndKm.Location = new System.Drawing.Point(73, 99);
			this.tbEndKm.Name = "tbEndKm";
			this.tbEndKm.Size = new System.Drawing.Size(55, 21);
			this.tbEndKm.TabIndex = 18;
			this.tbEndKm.Visible = false;
			// 
			// tbFrom
			// 
			this.tbFrom.Location = new System.Drawing.Point(73, 8);
			this.tbFrom.Name = "tbFrom";
			this.tbFrom.Size = new System.Drawing.Size(152, 21);
			this.tbFrom.TabIndex = 17;
			// 
			// frmMainDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 295);
			this.AutoScroll = true;
			this.Controls.Add(this.lblSipPos);
			this.Controls.Add(this.lblOptionsImage);
			this.Controls.Add(this.lblGetRouteImage);
			this.Controls.Add(this.lblSaveRouteImage);
			this.Controls.Add(this.lblEndKm);
			this.Controls.Add(this.lblNavigatorImage);
			this.Controls.Add(this.lblOverviewImage);
			this.Controls.Add(this.cbPurpose);
			this.Controls.Add(this.lblKm);
			this.Controls.Add(this.lblPurpose);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.lblFrom);
			this.Controls.Add(this.rbPrivate);
			this.Controls.Add(this.rbWork);
			this.Controls.Add(this.tbTo);
			this.Controls.Add(this.tbFrom);
			this.Controls.Add(this.tbEndKm);
			this.Controls.Add(this.tbKm);
			this.Name = "frmMainDialog";
			this.Text = "Trip";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Landscape layout for a 320 × 214 client area. It has wider text fields (233 px) and puts
		/// the four button placeholders in one row at y = 120 instead of a two-by-two grid.
		/// </summary>
		private void InitializeComponent_Landscape()
		{
			lblSipPos = new System.Windows.Forms.Label();
			lblOptionsImage = new System.Windows.Forms.Label();
			lblEndKm = new System.Windows.Forms.Label();
			cbPurpose = new System.Windows.Forms.ComboBox();
			lblKm = new System.Windows.Forms.Label();
			lblPurpose = new System.Windows.Forms.Label();
			lblTo = new System.Windows.Forms.Label();
			lblFrom = new System.Windows.Forms.Label();
			rbPrivate = new System.Windows.Forms.RadioButton();
			rbWork = new System.Windows.Forms.RadioButton();
			tbTo = new System.Windows.Forms.TextBox();
			tbFrom = new System.Windows.Forms.TextBox();
			tbEndKm = new System.Windows.Forms.TextBox();
			tbKm = new System.Windows.Forms.TextBox();
			lblSaveRouteImage = new System.Windows.Forms.Label();
			lblOverviewImage = new System.Windows.Forms.Label();
			lblGetRouteImage = new System.Windows.Forms.Label();
			lblNavigatorImage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblSipPos
			// 
			this.lblSipPos.Location = new System.Drawing.Point(292, 189);
			this.lblSipPos.Name = "lblSipPos";
			this.lblSipPos.Size = new System.Drawing.Size(25, 25);
			this.lblSipPos.Text = "SIP";
			this.lblSipPos.Visible = false;
			// 
			// lblOptionsImage
			// 
			this.lblOptionsImage.Location = new System.Drawing.Point(276, 88);
			this.lblOptionsImage.Name = "lblOptionsImage";
			this.lblOptionsImage.Size = new System.Drawing.Size(25, 25);
			this.lblOptionsImage.Text = "Options";
			this.lblOptionsImage.Visible = false;
			// 
			// lblEndKm
			// 
			this.lblEndKm.Location = new System.Drawing.Point(4, 99);
			this.lblEndKm.Name = "lblEndKm";
			this.lblEndKm.Size = new System.Drawing.Size(64, 17);
			this.lblEndKm.Text = "End Km";
			this.lblEndKm.Visible = false;
			// 
			// cbPurpose
			// 
			this.cbPurpose.Location = new System.Drawing.Point(68, 49);
			this.cbPurpose.Name = "cbPurpose";
			this.cbPurpose.Size = new System.Drawing.Size(233, 22);
			// TabIndex values set in the layout methods are replaced by SetTabOrder after
			// construction.
			this.cbPurpose.TabIndex = 67;
			// 
			// lblKm
			// 
			this.lblKm.Location = new System.Drawing.Point(4, 73);
			this.lblKm.Name = "lblKm";
			this.lblKm.Size = new System.Drawing.Size(64, 20);
			this.lblKm.Text = "Km";
			// 
			// lblPurpose
			// 
			this.lblPurpose.Location = new System.Drawing.Point(4, 49);
			this.lblPurpose.Name = "lblPurpose";
			this.lblPurpose.Size = new System.Drawing.Size(64, 20);
			this.lblPurpose.Text = "Purpose";
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(4, 26);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(64, 20);
			this.lblTo.Text = "To";
			// 
			// lblFrom
			// 
			this.lblFrom.Location = new System.Drawing.Point(4, 4);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(64, 20);
			this.lblFrom.Text = "From";
			// 
			// rbPrivate
			// 
			this.rbPrivate.Location = new System.Drawing.Point(194, 73);
			this.rbPrivate.Name = "rbPrivate";
			this.rbPrivate.Size = new System.Drawing.Size(76, 20);
			this.rbPrivate.TabIndex = 74;
			this.rbPrivate.Text = "Private";
			// 
			// rbWork
			// 
			this.rbWork.Location = new System.Drawing.Point(194, 93);
			this.rbWork.Name = "rbWork";
			this.rbWork.Size = new System.Drawing.Size(76, 20);
			this.rbWork.TabIndex = 75;
			this.rbWork.Text = "Work";
			// 
			// tbTo
			// 
			this.tbTo.Location = new System.Drawing.Point(68, 26);
			this.tbTo.Name = "tbTo";
			this.tbTo.Size = new System.Drawing.Size(233, 21);
			this.tbTo.TabIndex = 76;
			// 
			// tbFrom
			// 
			this.tbFrom.Location = new System.Drawing.Point(68, 3);
			this.tbFrom.Name = "tbFrom";
			this.tbFrom.Size = new System.Drawing.Size(233, 21);
			this.tbFrom.TabIndex = 77;
			// 
			// tbEndKm
			// 
			this.tbEndKm.Location = new System.Drawing.Point(68, 96);
			this.tbEndKm.Name = "tbEndKm";
			this.tbEndKm.Size = new System.Drawing.Size(122, 21);
			this.tbEndKm.TabIndex = 78;
			// End Km starts hidden; LoadOptions shows it when the start/stop km option is on.
			this.tbEndKm.Visible = false;
			// 
			// tbKm
			// 
			this.tbKm.Location = new System.Drawing.Point(68, 73);
			this.tbKm.Name = "tbKm";
			this.tbKm.Size = new System.Drawing.Size(122, 21);
			this.tbKm.TabIndex = 79;
			// 
			// lblSaveRouteImage
			// 
			this.lblSaveRouteImage.Location = new System.Drawing.Point(9, 120);
			this.lblSaveRouteImage.Name = "lblSaveRouteImage";
			this.lblSaveRouteImage.Size = new System.Drawing.Size(71, 65);
			this.lblSaveRouteImage.Text = "Save Route Position";
			this.lblSaveRouteImage.Visible = false;
			// 
			// lblOverviewImage
			// 
			this.lblOverviewImage.Location = new System.Drawing.Point(86, 120);
			this.lblOverviewImage.Name = "lblOverviewImage";
			this.lblOverviewImage.Size = new System.Drawing.Size(71, 65);
			this.lblOverviewImage.Text = "Overview Position";
			this.lblOverviewImage.Visible = false;
			// 
			// lblGetRouteImage
			// 
			this.lblGetRouteImage.Location = new System.Drawing.Point(163, 120);
			this.lblGetRouteImage.Name = "lblGetRouteImage";
			this.lblGetRouteImage.Size = new System.Drawing.Size(71, 65);
			this.lblGetRouteImage.Text = "Get Route Position";
			this.lblGetRouteImage.Visible = false;
			// 
			// lblNavigatorImage
			// 
			this.lblNavigatorImage.Location = new System.Drawing.Point(240, 120);
			this.lblNavigatorImage.Name = "lblNavigatorImage";
			this.lblNavigatorImage.Size = new System.Drawing.Size(71, 65);
			this.lblNavigatorImage.Text = "Navigator Position";
			this.lblNavigatorImage.Visible = false;
			// 
			// frmMainDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(320, 214);
			this.Controls.Add(this.lblGetRouteImage);
			this.Controls.Add(this.lblNavigatorImage);
			this.Controls.Add(this.lblSaveRouteImage);
			this.Controls.Add(this.lblOverviewImage);
			this.Controls.Add(this.lblSipPos);
			this.Controls.Add(this.lblOptionsImage);
			this.Controls.Add(this.lblEndKm);
			this.Controls.Add(this.cbPurpose);
			this.Controls.Add(this.lblKm);
			this.Controls.Add(this.lblPurpose);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.lblFrom);
			this.Controls.Add(this.rbPrivate);
			this.Controls.Add(this.rbWork);
			this.Controls.Add(this.tbTo);
			this.Controls.Add(this.tbFrom);
			this.Controls.Add(this.tbEndKm);
			this.Controls.Add(this.tbKm);
			this.Name = "frmMainDialog";
			this.Text = "Trip";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Square layout for a 240 × 214 client area: portrait field widths, with a single row of
		/// four 55 × 65 placeholders at y = 119.
		/// </summary>
		private void InitializeComponent_Square()
		{
			lblOptionsImage = new System.Windows.Forms.Label();
			lblGetRouteImage = new System.Windows.Forms.Label();
			lblSaveRouteImage = new System.Windows.Forms.Label();
			this.lblEndKm = new System.Windows.Forms.Label();
			this.lblNavigatorImage = new System.Windows.Forms.Label();
			this.lblOverviewImage = new System.Windows.Forms.Label();
			this.cbPurpose = new System.Windows.Forms.ComboBox();
			this.lblKm = new System.Windows.Forms.Label();
			this.lblPurpose = new System.Windows.Forms.Label();
			this.lblTo = new System.Windows.Forms.Label();
			this.lblFrom = new System.Windows.Forms.Label();
			this.rbPrivate = new System.Windows.Forms.RadioButton();
			this.rbWork = new System.Windows.Forms.RadioButton();
			this.tbTo = new System.Windows.Forms.TextBox();
			this.tbFrom = new System.Windows.Forms.TextBox();
			this.tbEndKm = new System.Windows.Forms.TextBox();
			this.tbKm = new System.Windows.Forms.TextBox();
			this.lblSipPos = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblOptionsImage
			// 
			this.lblOptionsImage.Location = new System.Drawing.Point(209, 84);
			this.lblOptionsImage.Name = "lblOptionsImage";
			this.lblOptionsImage.Size = new System.Drawing.Size(25, 25);
			this.lblOptionsImage.Text = "Options";
			this.lblOptionsImage.Visible = false;
			// 
			// lblGetRouteImage
			// 
			this.lblGetRouteImage.Location = new System.Drawing.Point(184, 119);
			this.lblGetRouteImage.Name = "lblGetRouteImage";
			this.lblGetRouteImage.Size = new System.Drawing.Size(55, 65);
			this.lblGetRouteImage.Text = "Get Route Position";
			this.lblGetRouteImage.Visible = false;
			// 
			// lblSaveRouteImage
			// 
			this.lblSaveRouteImage.Location = new System.Drawing.Point(1, 119);
			this.lblSaveRouteImage.Name = "lblSaveRouteImage";
			this.lblSaveRouteImage.Size = new System.Drawing.Size(55, 65);
			this.lblSaveRouteImage.Text = "Save Route Position";
			this.lblSaveRouteImage.Visible = false;
			// 
			// lblEndKm
			// 
			this.lblEndKm.Location = new System.Drawing.Point(6, 98);
			this.lblEndKm.Name = "lblEndKm";
			this.lblEndKm.Size = new System.Drawing.Size(64, 17);
			this.lblEndKm.Text = "End Km";
			this.lblEndKm.Visible = false;
			// 
			// lblNavigatorImage
			// 
			this.lblNavigatorImage.Location = new System.Drawing.Point(123, 119);
			this.lblNavigatorImage.Name = "lblNavigatorImage";
			this.lblNavigatorImage.Size = new System.Drawing.Size(55, 65);
			this.lblNavigatorImage.Text = "Navigator Position";
			this.lblNavigatorImage.Visible = false;
			// 
			// lblOverviewImage
			// 
			this.lblOverviewImage.Location = new System.Drawing.Point(62, 119);
			this.lblOverviewImage.Name = "lblOverviewImage";
			this.lblOverviewImage.Size = new System.Drawing.Size(55, 65);
			this.lblOverviewImage.Text = "Overview Position";
			this.lblOverviewImage.Visible = false;
			// 
			// cbPurpose
			// 
			this.cbPurpose.Location = new System.Drawing.Point(70, 48);
			this.cbPurpose.Name = "cbPurpose";
			this.cbPurpose.Size = new System.Drawing.Size(152, 22);
			this.cbPurpose.TabIndex = 47;
			// 
			// lblKm
			// 
			this.lblKm.Location = new System.Drawing.Point(6, 72);
			this.lblKm.Name = "lblKm";
			this.lblKm.Size = new System.Drawing.Size(64, 20);
			this.lblKm.Text = "Km";
			// 
			// lblPurpose
			// 
			this.lblPurpose.Location = new System.Drawing.Point(6, 48);
			this.lblPurpose.Name = "lblPurpose";
			this.lblPurpose.Size = new System.Drawing.Size(64, 20);
			this.lblPurpose.Text = "Purpose";
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(6, 25);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(64, 20);
			this.lblTo.Text = "To";
			// 
			// lblFrom
			// 
			this.lblFrom.Location = new System.Drawing.Point(6, 3);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(64, 20);
			this.lblFrom.Text = "From";
			// 
			// rbPrivate
			// 
			this.rbPrivate.Location = new System.Drawing.Point(133, 75);
			this.rbPrivate.Name = "rbPrivate";
			this.rbPrivate.Size = new System.Drawing.Size(76, 20);
			this.rbPrivate.TabIndex = 54;
			this.rbPrivate.Text = "Private";
			// 
			// rbWork
			// 
			this.rbWork.Location = new System.Drawing.Point(133, 95);
			this.rbWork.Name = "rbWork";
			this.rbWork.Size = new System.Drawing.Size(76, 20);
			this.rbWork.TabIndex = 55;
			this.rbWork.Text = "Work";
			// 
			// tbTo
			// 
			this.tbTo.Location = new System.Drawing.Point(70, 25);
			this.tbTo.Name = "tbTo";
			this.tbTo.Size = new System.Drawing.Size(152, 21);
			this.tbTo.TabIndex = 56;
			// 
			// tbFrom
			// 
			this.tbFrom.Location = new System.Drawing.Point(70, 2);
			this.tbFrom.Name = "tbFrom";
			this.tbFrom.Size = new System.Drawing.Size(152, 21);
			this.tbFrom.TabIndex = 57;
			// 
			// tbEndKm
			// 
			this.tbEndKm.Location = new System.Drawing.Point(70, 95);
			this.tbEndKm.Name = "tbEndKm";
			this.tbEndKm.Size = new System.Drawing.Size(55, 21);
			this.tbEndKm.TabIndex = 58;
			this.tbEndKm.Visible = false;
			// 
			// tbKm
			// 
			this.tbKm.Location = new System.Drawing.Point(70, 72);
			this.tbKm.Name = "tbKm";
			this.tbKm.Size = new System.Drawing.Size(55, 21);
			this.tbKm.TabIndex = 59;
			// 
			// lblSipPos
			// 
			this.lblSipPos.Location = new System.Drawing.Point(215, 189);
			this.lblSipPos.Name = "lblSipPos";
			this.lblSipPos.Size = new System.Drawing.Size(25, 25);
			this.lblSipPos.Text = "SIP";
			this.lblSipPos.Visible = false;
			// 
			// frmMainDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 214);
			this.Controls.Add(this.lblSipPos);
			this.Controls.Add(this.lblOptionsImage);
			this.Controls.Add(this.lblGetRouteImage);
			this.Controls.Add(this.lblSaveRouteImage);
			this.Controls.Add(this.lblEndKm);
			this.Controls.Add(this.lblNavigatorImage);
			this.Controls.Add(this.lblOverviewImage);
			this.Controls.Add(this.cbPurpose);
			this.Controls.Add(this.lblKm);
			this.Controls.Add(this.lblPurpose);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.lblFrom);
			this.Controls.Add(this.rbPrivate);
			this.Controls.Add(this.rbWork);
			this.Controls.Add(this.tbTo);
			this.Controls.Add(this.tbFrom);
			this.Controls.Add(this.tbEndKm);
			this.Controls.Add(this.tbKm);
			this.Name = "frmMainDialog";
			this.Text = "Trip";
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main() 
		{
			// Application.Run blocks until the form closes, which raises frmMainDialog_Closing.
			Application.Run(new frmMainDialog());
		}

		/// <summary>
		/// Runs the startup sequence in dependency order; each step relies on the state the earlier
		/// ones left.
		/// </summary>
		private void frmMainDialog_Load(object sender, System.EventArgs e)
		{
			this.rbWork.Checked = true;

			// If the config file cannot be loaded, a default file is written in its place.
			if (!Settings.LoadSettings(XML_CONFIG_FILE))
			{
				Settings.CreateDefaultSettingsFile(XML_CONFIG_FILE);
			}

			// Options come first, because the language setup, the purposes path
			// (Options.PurposeFile), the km fields and the navigator check all read Options
			// values.
			LoadOptions();

			// Runs before the image buttons exist, so its footer-text updates are skipped now;
			// each Load…Button method sets its own footer text.
			LoadLanguageSettings();

			LoadNavigators();

			LoadPurposes();

			// Save Route and Overview are created on every start; the navigator-dependent buttons
			// wait for VerifyNavigator.
			LoadSaveRouteButton();

			LoadOverviewButton();

			LoadOptionsButton();

			LoadSipButton();

			// The navigator must be set up before VerifyNavigator, which checks the navigator.
			LoadNavigatorSettings();

			VerifyNavigator();

			// Comes after LoadSaveRouteButton, because its expired path shows and hides
			// ibtnSaveRoute without null checks.
			TrialPeriodCheck();			

			// Registers the hardware button chosen in options; frmMainDialog_KeyDown maps the same
			// setting to key values.
			Win32.Input.RegisterHardwareButton(this, Options.GoToTripButton);

			rbWork.Focus();

			HideSplashScreen();

			// Set last, so OnPaint ignores paints that happen during startup.
			_bHasLoaded = true;
		}

		/// <summary>
		/// The splash is shown non-modally and painted at once with Update. The constructor runs
		/// before Application.Run starts the message loop, so nothing else would paint it.
		/// </summary>
		private void ShowSplashScreen()
		{
			splash = new frmSplashScreen();
			splash.Show();
			splash.Update();
		}

		/// <summary>
		/// Clears the field after closing, so a second call does nothing.
		/// </summary>
		private void HideSplashScreen()
		{
			if(splash != null)
			{
				splash.Close();
				splash.Dispose();
				splash = null;
			}
		}

		/// <summary>
		/// Acts only when both screen dimensions differ from the last ones seen, as on a rotation.
		/// It checks the screen bounds, not the form size, so form resizes without a screen change
		/// do nothing.
		/// </summary>
		private void frmMainDialog_Resize(object sender, System.EventArgs e)
		{
			if (SCREEN_HEIGHT != Screen.PrimaryScreen.Bounds.Height && SCREEN_WIDTH != Screen.PrimaryScreen.Bounds.Width)
			{
				try
				{
					// Height < Width picks landscape. Square screens take the portrait branch
					// here, although the constructor gave them their own layout.
					if (Screen.PrimaryScreen.Bounds.Height < Screen.PrimaryScreen.Bounds.Width)
					{
						ResizeToLandscape();
					}
					else
					{
						ResizeToPortrait();
					}
				}
				catch
				{
				}

				// Each stage has its own empty catch. A failure moving the labels does not stop
				// the buttons from following, and neither failure stops the stored size from being
				// updated below.
				try
				{
					ResizeImageButtons();
				}
				catch
				{
				}

				this.Refresh();

				// The new size is stored after the work, so the next Resize event for the same
				// rotation does nothing.
				SCREEN_HEIGHT = Screen.PrimaryScreen.Bounds.Height;
				SCREEN_WIDTH = Screen.PrimaryScreen.Bounds.Width;

			}
		}

		/// <summary>
		/// Moves each image button onto its placeholder label's bounds and reloads its image. Wide
		/// or square screens get the _small JPEG, tall screens the BMP. Start and Stop Logging take
		/// the Get Route placeholder and Activate takes the Save Route one; visibility decides
		/// which shows. ibtnOptions and ibtnSip are used without null checks: an exception there
		/// ends the method, and the caller's empty catch swallows it.
		/// </summary>
		private void ResizeImageButtons()
		{
			//Resize Options Button
			ibtnOptions.Location = lblOptionsImage.Location;
			ibtnOptions.Size = lblOptionsImage.Size;

			//Resize SIP Button
			ibtnSip.Location = lblSipPos.Location;
			ibtnSip.Size = lblSipPos.Size;

			Assembly thisAssembly;
			try
			{
				// Images are embedded resources of the assembly named in Settings. If that
				// assembly cannot be loaded, the buttons are still moved but keep their old
				// images.
				thisAssembly = Assembly.Load(Settings.AssemblyName);
			}
			catch
			{
				thisAssembly = null;
			}

			//Resize SaveRoute Button
			if (this.ibtnSaveRoute!=null)
			{
				if (thisAssembly!=null)
				{
					try
					{
						if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
						{
							this.ibtnSaveRoute.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "save_trip_small.jpg"));						
						}
						else
						{
							this.ibtnSaveRoute.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "save_trip.bmp"));
						}
					}
				catch (Exception)
					{
					}
				}
			
				// Bounds are copied even when the image reload failed.
				ibtnSaveRoute.Location = lblSaveRouteImage.Location;
				ibtnSaveRoute.Size = lblSaveRouteImage.Size;
			}

			//Resize GetRoute Button
			if (this.ibtnGetRoute!=null)
			{
				if (thisAssembly!=null)
				{
					try
					{
						if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
						{
							this.ibtnGetRoute.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "load_trip_small.jpg"));						
						}
						else
						{
							this.ibtnGetRoute.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "load_trip.bmp"));
						}
					}
				catch (Exception)
					{
					}
				}

				ibtnGetRoute.Location = lblGetRouteImage.Location;
				ibtnGetRoute.Size = lblGetRouteImage.Size;
			}

			//Resize Navigator Button
			if (this.ibtnNavigator!=null)
			{
				if (thisAssembly!=null)
				{
					try
					{
						if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
						{
							this.ibtnNavigator.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "navigate_to_small.jpg"));						
						}
						else
						{
							this.ibtnNavigator.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "navigate_to.bmp"));
						}
					}
				catch (Exception)
					{
					}
				}
			
				ibtnNavigator.Location = lblNavigatorImage.Location;
				ibtnNavigator.Size = lblNavigatorImage.Size;
			}

			//Resize Overview Button
			if (this.ibtnOverview!=null)
			{
				if (thisAssembly!=null)
				{
					try
					{
						if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
						{
							this.ibtnOverview.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "route_view_small.jpg"));						
						}
						else
						{
							this.ibtnOverview.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "route_view.bmp"));
						}
					}
				catch (Exception)
					{
					}
				}
			
				ibtnOverview.Location = lblOverviewImage.Location;
				ibtnOverview.Size = lblOverviewImage.Size;
			}

			//Resize StartLogging Button
			if (this.ibtnStartLogging!=null)
			{
				if (thisAssembly!=null)
				{
					try
					{
						if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
						{
							this.ibtnStartLogging.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "start_trip_small.jpg"));						
						}
						else
						{
							this.ibtnStartLogging.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "start_trip.bmp"));
						}
					}
				catch (Exception)
					{
					}
				}
			
				ibtnStartLogging.Location = lblGetRouteImage.Location;
				ibtnStartLogging.Size = lblGetRouteImage.Size;
			}

			//Resize StopLogging Button
			if (this.ibtnStopLogging!=null)
			{
				if (thisAssembly!=null)
				{
					try
					{
						if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
						{
							this.ibtnStopLogging.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "end_trip_small.jpg"));						
						}
						else
						{
							this.ibtnStopLogging.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "end_trip.bmp"));
						}
					}
				catch (Exception)
					{
					}
				}
			
				ibtnStopLogging.Location = lblGetRouteImage.Location;
				ibtnStopLogging.Size = lblGetRouteImage.Size;
			}

			//Resize Activate Button
			if (this.ibtnActivate!=null)
			{
				if (thisAssembly!=null)
				{
					try
					{
						if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
						{
							this.ibtnActivate.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "activate_small.jpg"));						
						}
						else
						{
							this.ibtnActivate.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "activate.jpg"));
						}
					}
				catch (Exception)
					{
					}
				}
			
				ibtnActivate.Location = lblSaveRouteImage.Location;
				ibtnActivate.Size = lblSaveRouteImage.Size;
			}
		}

		/// <summary>
		/// Uses the same coordinates as InitializeComponent, so any change to the portrait layout
		/// must be made in both places.
		/// </summary>
		private void ResizeToPortrait()
		{
			//Options Button
			lblOptionsImage.Location = new System.Drawing.Point(212, 93);
			lblOptionsImage.Size = new System.Drawing.Size(25, 25);

			//Buttons -1
			lblGetRouteImage.Location = new System.Drawing.Point(24, 212);
			lblGetRouteImage.Size = new System.Drawing.Size(81, 71);
			lblSaveRouteImage.Location = new System.Drawing.Point(24, 132);
			lblSaveRouteImage.Size = new System.Drawing.Size(81, 71);

			//EndKm label
			lblEndKm.Location = new System.Drawing.Point(9, 101);
			lblEndKm.Size = new System.Drawing.Size(64, 17);

			//Buttons -3
			lblNavigatorImage.Location = new System.Drawing.Point(130, 212);
			lblNavigatorImage.Size = new System.Drawing.Size(81, 71);
			lblOverviewImage.Location = new System.Drawing.Point(130, 132);
			lblOverviewImage.Size = new System.Drawing.Size(81, 71);

			//ComboPurpose
			this.cbPurpose.Location = new System.Drawing.Point(73, 54);
			this.cbPurpose.Size = new System.Drawing.Size(152, 22);

			//Km label
			this.lblKm.Location = new System.Drawing.Point(9, 79);
			this.lblKm.Size = new System.Drawing.Size(64, 20);

			//Purpose label
			this.lblPurpose.Location = new System.Drawing.Point(9, 55);
			this.lblPurpose.Size = new System.Drawing.Size(64, 20);

			//To label
			this.lblTo.Location = new System.Drawing.Point(9, 31);
			this.lblTo.Size = new System.Drawing.Size(64, 20);

			//From label
			this.lblFrom.Location = new System.Drawing.Point(9, 9);
			this.lblFrom.Size = new System.Drawing.Size(64, 20);

			//Private / Work radio button
			this.rbPrivate.Location = new System.Drawing.Point(136, 84);
			this.rbPrivate.Size = new System.Drawing.Size(76, 20);
			this.rbWork.Location = new System.Drawing.Point(136, 104);
			this.rbWork.Size = new System.Drawing.Size(76, 20);

			//sip button
			this.lblSipPos.Location = new System.Drawing.Point(212, 268);
			this.lblSipPos.Size = new System.Drawing.Size(25, 25);

			//Text boxes
			this.tbKm.Location = new System.Drawing.Point(73, 76);
			this.tbKm.Size = new System.Drawing.Size(55, 21);
			this.tbTo.Location = new System.Drawing.Point(73, 31);
			this.tbTo.Size = new System.Drawing.Size(152, 21);
			this.tbEndKm.Location = new System.Drawing.Point(73, 99);
			this.tbEndKm.Size = new System.Drawing.Size(55, 21);
			this.tbFrom.Location = new System.Drawing.Point(73, 8);
			this.tbFrom.Size = new System.Drawing.Size(152, 21);
		}

		/// <summary>
		/// Uses the same coordinates as InitializeComponent_Landscape. It changes only positions
		/// and sizes, not ClientSize or tab order.
		/// </summary>
		private void ResizeToLandscape()
		{
			this.lblSipPos.Location = new System.Drawing.Point(292, 189);
			this.lblSipPos.Size = new System.Drawing.Size(25, 25);
			
			this.lblOptionsImage.Location = new System.Drawing.Point(276, 88);
			this.lblOptionsImage.Size = new System.Drawing.Size(25, 25);
	
			this.lblEndKm.Location = new System.Drawing.Point(4, 99);
			this.lblEndKm.Size = new System.Drawing.Size(64, 17);

			//ComboPurpose
			this.cbPurpose.Location = new System.Drawing.Point(68, 49);
			this.cbPurpose.Size = new System.Drawing.Size(233, 22);

			//Km label
			this.lblKm.Location = new System.Drawing.Point(4, 73);
			this.lblKm.Size = new System.Drawing.Size(64, 20);

			//Purpose label
			this.lblPurpose.Location = new System.Drawing.Point(4, 49);
			this.lblPurpose.Size = new System.Drawing.Size(64, 20);

			//To label
			this.lblTo.Location = new System.Drawing.Point(4, 26);
			this.lblTo.Size = new System.Drawing.Size(64, 20);

			//From label
			this.lblFrom.Location = new System.Drawing.Point(4, 4);
			this.lblFrom.Size = new System.Drawing.Size(64, 20);

			//Private / Work radio button
			this.rbPrivate.Location = new System.Drawing.Point(194, 73);
			this.rbPrivate.Size = new System.Drawing.Size(76, 20);
			this.rbWork.Location = new System.Drawing.Point(194, 93);
			this.rbWork.Size = new System.Drawing.Size(76, 20);

			//Text boxes
			this.tbTo.Location = new System.Drawing.Point(68, 26);
			this.tbTo.Size = new System.Drawing.Size(233, 21);
			this.tbFrom.Location = new System.Drawing.Point(68, 3);
			this.tbFrom.Size = new System.Drawing.Size(233, 21);
			this.tbEndKm.Location = new System.Drawing.Point(68, 96);
			this.tbEndKm.Size = new System.Drawing.Size(122, 21);
			this.tbKm.Location = new System.Drawing.Point(68, 73);
			this.tbKm.Size = new System.Drawing.Size(122, 21);

			//Buttons -1
			lblSaveRouteImage.Location = new System.Drawing.Point(9, 120);
			lblSaveRouteImage.Size = new System.Drawing.Size(71, 65);
			
			//Buttons -2
			lblOverviewImage.Location = new System.Drawing.Point(86, 120);
			lblOverviewImage.Size = new System.Drawing.Size(71, 65);

			//Buttons -3
			lblGetRouteImage.Location = new System.Drawing.Point(163, 120);
			lblGetRouteImage.Size = new System.Drawing.Size(71, 65);
			
			//Buttons -4
			lblNavigatorImage.Location = new System.Drawing.Point(240, 120);
			lblNavigatorImage.Size = new System.Drawing.Size(71, 65);
		}



		/// <summary>
		/// Fills five groups of static string tables, falling back to DefaultStrings group by group
		/// when a language load returns false. It then puts the main-dialog strings on this form's
		/// labels and on any buttons already created.
		/// </summary>
		private void LoadLanguageSettings()
		{
			if (!LanguageSettings.LoadMainDialogStrings())
			{
				MainDialogStrings.FromLabel = DefaultStrings.FROM;
				MainDialogStrings.ToLabel = DefaultStrings.TO;
				MainDialogStrings.PurposeLabel = DefaultStrings.PURPOSE;
				MainDialogStrings.KmLabel = DefaultStrings.KM;
				MainDialogStrings.StartKmLabel = DefaultStrings.START_KM;
				MainDialogStrings.EndKmLabel = DefaultStrings.END_KM;
				MainDialogStrings.WorkCheckBox = DefaultStrings.BUSINESS;
				MainDialogStrings.PrivateCheckBox = DefaultStrings.PRIVATE;
				MainDialogStrings.SaveTripButton = DefaultStrings.SAVE_TRIP;
				MainDialogStrings.GetTripButton = DefaultStrings.GET_ROUTE;
				MainDialogStrings.NavigatorButton = DefaultStrings.NAVIGATOR;
				MainDialogStrings.RoutesOverviewButton = DefaultStrings.OVERVIEW;
				MainDialogStrings.RetrievingRouteInformation = DefaultStrings.RETRIEVING_ROUTE_INFO;
			}

			if (!LanguageSettings.LoadMessageBoxStrings())
			{
				MessageBoxStrings.EndKmSmallerThanStartKm = DefaultStrings.END_IS_SMALLER_THAN_START;
				MessageBoxStrings.EnterCorrectNumberInKmField = DefaultStrings.ENTER_CORRECT_NUMBER_IN_KM_FIELD;
				MessageBoxStrings.EnterCorrectNumberInKmFields = DefaultStrings.ENTER_CORRECT_NUMBER_IN_KM_FIELDS;
				MessageBoxStrings.EnterNumberInKmField = DefaultStrings.ENTER_NUMBER_IN_KM_FIELD;
				MessageBoxStrings.ErrorCaption = DefaultStrings.ERROR;
				MessageBoxStrings.MoreThanOneSeperatorInKmField = DefaultStrings.MORE_THAN_ONE_SEPERATOR_IN_KM_FIELD;
				MessageBoxStrings.NoStartKmEntered = DefaultStrings.NO_START_KM_ENTERED;
				MessageBoxStrings.QuestionCaption = DefaultStrings.QUESTION;
				MessageBoxStrings.SaveSameTrip = DefaultStrings.SAVE_SAME_TRIP;
				MessageBoxStrings.WrongNavigator = String.Format("{0} {1}", DefaultStrings.WRONG_NAVIGATOR, Settings.AssemblyName);
				MessageBoxStrings.NoRoutePlanned = DefaultStrings.NO_ROUTE_PLANNED;
				MessageBoxStrings.EmptyField = DefaultStrings.EMPTY_FIELD;
				MessageBoxStrings.CannotRetrieveLocationText = DefaultStrings.CANNOT_RETRIEVE_LOCATION_TEXT;
				MessageBoxStrings.CannotRetrieveLocationCaption = DefaultStrings.CANNOT_RETRIEVE_LOCATION_CAPTION;
				MessageBoxStrings.WarningCaption = DefaultStrings.WARNING;
				MessageBoxStrings.FieldsContainBadCharacters = DefaultStrings.FIELD_CONTAINS_BAD_CHARACTERS;
			}

			if (!LanguageSettings.LoadOptionsFormStrings())
			{
				OptionsDialogStrings.OptionsHeadline = DefaultStrings.OPTIONS;
				OptionsDialogStrings.GeneralTabName = DefaultStrings.OPTIONS;
				OptionsDialogStrings.UseStartStopKmChkBox = DefaultStrings.USE_START_STOP_KM;
				OptionsDialogStrings.OkButton = DefaultStrings.OK;
				OptionsDialogStrings.GoToTripLabel = String.Format("{0} {1}", DefaultStrings.GO_TO, Settings.AssemblyName);
				OptionsDialogStrings.GoToNavigatorChkBox = DefaultStrings.GO_TO_NAVIGATOR;
				OptionsDialogStrings.AutoGetTripChkBox = DefaultStrings.AUTO_GET_TRIP;
				OptionsDialogStrings.AutoSaveTripChkBox = DefaultStrings.AUTO_SAVE_TRIP;
				OptionsDialogStrings.PurposeHeadline = DefaultStrings.PURPOSES;
				OptionsDialogStrings.PurposeTabName = DefaultStrings.PURPOSES;
				OptionsDialogStrings.PurposeAddButton = DefaultStrings.ADD;
				OptionsDialogStrings.PurposeSaveButton = DefaultStrings.SAVE;
				// PurposeHeadline is assigned twice in this block; the later EDIT_PURPOSES value
				// is the one kept.
				OptionsDialogStrings.PurposeHeadline = DefaultStrings.EDIT_PURPOSES;
				OptionsDialogStrings.PurposeRemoveButton = DefaultStrings.REMOVE;
				OptionsDialogStrings.LanguageTabName = DefaultStrings.LANGUAGE;
				OptionsDialogStrings.LanguageCurrentLanguage = DefaultStrings.CURRENT_LANGUAGE;
				OptionsDialogStrings.UnitsTabName = DefaultStrings.UNITS;
				OptionsDialogStrings.UnitsSelectHeadline = DefaultStrings.UNITS_SELECT_HEADLINE;
				OptionsDialogStrings.UnitsMiles = DefaultStrings.MILES;
				OptionsDialogStrings.UnitsKilometers = DefaultStrings.KILOMETERS;
				OptionsDialogStrings.NoneComboElement = DefaultStrings.NONE;
				OptionsDialogStrings.Button1ComboElement = DefaultStrings.BUTTON_1;
				OptionsDialogStrings.Button2ComboElement = DefaultStrings.BUTTON_2;
				OptionsDialogStrings.Button3ComboElement = DefaultStrings.BUTTON_3;
				OptionsDialogStrings.Button4ComboElement = DefaultStrings.BUTTON_4;
			}

			if (!LanguageSettings.LoadOverviewFormStrings())
			{
				OverviewDialogStrings.OverviewDialogTitle = DefaultStrings.OVERVIEW;
				OverviewDialogStrings.OverviewTitleLabel = DefaultStrings.LIST_OF_SAVED_TRIPS;
				OverviewDialogStrings.DateColumn = DefaultStrings.DATE;
				OverviewDialogStrings.PurposeColumn = DefaultStrings.PURPOSE_COLUMN;
				OverviewDialogStrings.StartKmColumn = DefaultStrings.START_KM_COLUMN;
				OverviewDialogStrings.EndKmColumn = DefaultStrings.END_KM_COLUMN;
				OverviewDialogStrings.DistanceColumn = DefaultStrings.DISTANCE_COLUMN;
				OverviewDialogStrings.FromColumn = DefaultStrings.FROM_COLUMN;
				OverviewDialogStrings.ToColumn = DefaultStrings.TO_COLUMN;
				OverviewDialogStrings.TypeColumn = DefaultStrings.TYPE_COLUMN;
				OverviewDialogStrings.OverviewOkButton = DefaultStrings.OK;
			}

			if (!LanguageSettings.LoadActivationStrings())
			{
				// The trial length in these fallback texts matches TrialPeriodCheck: 14 days when
				// the lower-cased assembly name starts with the prefix tested here, 90 otherwise.
				int TrialPeriod = 0;
				if (Settings.AssemblyName.ToLower().StartsWith("easy"))
				{
					TrialPeriod = 14;
				}
				else
				{
					TrialPeriod = 90;
				}

				ActivationStrings.ActivationSuccessCaption = DefaultStrings.CONGRATULATIONS;
				ActivationStrings.ActivationSuccessText = String.Format("{0} {1}!", DefaultStrings.THANKS_FOR_CHOOSING, Settings.AssemblyName);
				ActivationStrings.TrialDaysLeft = DefaultStrings.DAYS_LEFT;
				ActivationStrings.TrialPeriodStartTitle = TrialPeriod.ToString() + DefaultStrings.DAY_FULL_VERSION;
				// In these format strings {0} is the assembly name and {1} the trial length, so 90
				// yields a 90-day text.
				ActivationStrings.TrialPeriodStartText = String.Format("This is a {1}-day Full Version of {0}. You can use this product for only {1} days. \r\n          If you wish to continue using {0} please go to the website", Settings.AssemblyName, TrialPeriod.ToString());
				ActivationStrings.TrialPeriodEndedTitle = DefaultStrings.TRIAL_EXPIRED;
				ActivationStrings.TrialPeriodEndedText = String.Format("Thank you for choosing {0}. The {1}-day period has expired. \r\n          You can buy the latest version of {0} on the website", Settings.AssemblyName, TrialPeriod.ToString());
			}

			lblFrom.Text = MainDialogStrings.FromLabel;
			lblTo.Text = MainDialogStrings.ToLabel;
			lblPurpose.Text = MainDialogStrings.PurposeLabel;
			rbWork.Text = MainDialogStrings.WorkCheckBox;
			rbPrivate.Text = MainDialogStrings.PrivateCheckBox;
			lblEndKm.Text = MainDialogStrings.EndKmLabel;
			// At startup these buttons are still null and are skipped; later calls, such as after
			// the options dialog, update their footers.
			if (this.ibtnActivate!=null)
			{
				this.ibtnActivate.FooterText = MainDialogStrings.ActivateButton;
			}
			if (this.ibtnGetRoute!=null)
			{
				this.ibtnGetRoute.FooterText = MainDialogStrings.GetTripButton;
			}
			if (this.ibtnNavigator!=null)
			{
				this.ibtnNavigator.FooterText = MainDialogStrings.NavigatorButton;
			}
			if (this.ibtnOverview!=null)
			{
				this.ibtnOverview.FooterText = MainDialogStrings.RoutesOverviewButton;
			}
			if (this.ibtnSaveRoute!=null)
			{
				this.ibtnSaveRoute.FooterText = MainDialogStrings.SaveTripButton;
			}
			if (this.ibtnStartLogging!=null)
			{
				this.ibtnStartLogging.FooterText = MainDialogStrings.StartLoggingButton;
			}
			if (this.ibtnStopLogging!=null)
			{
				this.ibtnStopLogging.FooterText = MainDialogStrings.StopLoggingButton;
			}
			// Repeats the km label choice from LoadOptions, now with the localized strings.
			if (Options.UseStartStopKm)
			{
				lblKm.Text = MainDialogStrings.StartKmLabel;
			}
			else
			{
				lblKm.Text = MainDialogStrings.KmLabel;
			}
		}

		/// <summary>
		/// Sets the trial length, then handles a copy that is not activated: on the first run it
		/// starts the trial; on expiry it shows the activation dialog; otherwise it shows the days
		/// left in the title. An activated copy only sets _bActivated.
		/// </summary>
		private void TrialPeriodCheck()
		{
			if (Settings.AssemblyName.ToLower().StartsWith("easy"))
			{
				TrialVersion.TrialPeriod = 14;
			}
			else
			{
				TrialVersion.TrialPeriod = 90;
			}

			Activation ActivationObj = new Activation();
			if (ActivationObj.IsActivated() == false)
			{
				if (TrialVersion.CheckIfFirstRun())
				{
					TrialVersion.StartTrialVersion();
				}
				else
				{
					if (TrialVersion.CheckIfExpired())
					{
						// The activation button must exist before the visibility changes below,
						// which use it and ibtnSaveRoute without null checks.
						LoadActivationButton();
						Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(ActivationStrings.TrialPeriodEndedText, ActivationStrings.TrialPeriodEndedTitle,
							MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation,
							MessageBoxDefaultButton.Button1);
						new frmActivate().ShowDialog();
						// The same Activation object is asked again after the modal dialog closes,
						// so an activation made in the dialog is seen here.
						if (ActivationObj.IsActivated() == true)
						{
							_bActivated = true;
							Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(ActivationStrings.ActivationSuccessText, ActivationStrings.ActivationSuccessCaption,
								MessageBoxButtons.OK,
								MessageBoxIcon.Asterisk,
								MessageBoxDefaultButton.Button1);						
							this.Text = Settings.AssemblyName;
							if (ibtnActivate!=null && ibtnSaveRoute != null)
							{
								this.ibtnActivate.Visible = false;
								this.ibtnSaveRoute.Visible = true;
							}
							this.Refresh();
						}
						else
						{
							this.Text = Trip.Language.ActivationStrings.TrialPeriodEndedTitle;
							this.ibtnActivate.Visible = true;
							this.ibtnSaveRoute.Visible = false;
						}
					}
					else
					{
						this.Text = String.Format("{0} - {1} {2}",
							Settings.AssemblyName,
							TrialVersion.TrialPeriodLeft.ToString(),
							Trip.Language.ActivationStrings.TrialDaysLeft);
					}
				}
			}
			else
			{
				_bActivated = true;
			}
		}

		/// <summary>
		/// The registry key depends on the exact assembly name "solteNor" (case-sensitive), as in
		/// Options.
		/// </summary>
		private void LoadNavigatorSettings()
		{
			// The key path depends on an exact, case-sensitive match of the assembly name.
			string REG_NAVIGATOR = string.Empty;
			if (Settings.AssemblyName == "solteNor")
			{
				REG_NAVIGATOR = @"SOFTWARE\lorlaTix.com\Navigators";
			}
			else
			{
				REG_NAVIGATOR = @"SOFTWARE\Vallanix\Navigators";
			}

			string NavigatorName = string.Empty;
			RegistryKey rk = null;
			try
			{
				// Reads under LocalMachine. If the key exists but has no Default value, the
				// fallback name is returned, and it selects the first navigator type below. A
				// missing key or any read error leaves the name empty, which selects the other
				// type.
				rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REG_NAVIGATOR);

				if (rk != null)
				{
					NavigatorName = (string)rk.GetValue("Default", "easyNavigator");
					rk.Close();
					rk = null;
				}
			}
			catch (Exception)
			{
				NavigatorName = string.Empty;
			}
			finally
			{
				try
				{
					// Closes the key when an exception came after it was opened. The success path
					// already closed it and set rk to null, so it is not closed twice.
					if (rk != null) rk.Close();
				}
				catch (Exception)
				{
				}
			}

			if (NavigatorName == "easyNavigator")
			{
				// Instance is read only after Initialize has been given the type name;
				// ibtnOptions_Click uses the same order.
				GenericNavigator.Navigator.Initialize( "NavigatorDll.Navigator, NavigatorDll, Culture=Neutral" );
			}
			else
			{
				GenericNavigator.Navigator.Initialize( "TomTom.TTSDK6.Navigator, TomTom, Culture=neutral, PublicKeyToken=null" );
			}

			this.navigator = GenericNavigator.Navigator.Instance;
		}

		/// <summary>
		/// Status 0 from Options.VerifyNavigator creates any missing navigator buttons and sets
		/// which of Get Route and the logging buttons show. Status 1 reports the wrong navigator.
		/// Any other status hides all of them.
		/// </summary>
		private void VerifyNavigator()
		{
			int VerificationStatus;
			VerificationStatus = Options.VerifyNavigator(navigator);

			if (VerificationStatus==0)
			{
				if (ibtnNavigator==null)
				{
					LoadNavigatorButton();
				}
				if (ibtnGetRoute==null)
				{
					LoadGetRouteButton();
				}
				if (ibtnStartLogging==null)
				{
					LoadStartLoggingButton();
				}
				if (ibtnStopLogging==null)
				{
					LoadStopLoggingButton();
				}

				// With GPS logging, Start Logging replaces Get Route in their shared spot, and
				// Stop Logging stays hidden until logging starts. Without logging, Get Route keeps
				// the visibility it already had.
				if (Options.UseGpsLogging)
				{
					ibtnStartLogging.Visible = true;
					ibtnStopLogging.Visible = false;
					ibtnGetRoute.Visible = false;
				}
				else
				{
					ibtnStartLogging.Visible = false;
					ibtnStopLogging.Visible = false;
				}
			}
			else if (VerificationStatus==1)
			{
				Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(Language.MessageBoxStrings.WrongNavigator, MessageBoxStrings.ErrorCaption,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
				// Status 1 creates no navigator buttons; they stay null unless a later call
				// returns status 0.
				this.lblNavigatorImage.Visible = false;
				this.lblGetRouteImage.Visible = false;
			}
			else
			{
				//not installed or other error
				this.lblNavigatorImage.Visible = false;
				this.lblGetRouteImage.Visible = false;
				if (ibtnNavigator!=null)
				{
					ibtnNavigator.Visible = false;
				}
				if (ibtnGetRoute!=null)
				{
					ibtnGetRoute.Visible = false;
				}
				if (ibtnStartLogging!=null)
				{
					ibtnStartLogging.Visible = false;
				}
				if (ibtnStopLogging!=null)
				{
					ibtnStopLogging.Visible = false;
				}
			}
		}

		/// <summary>
		/// Builds the purposes path from Options.PurposeFile. Only if loading succeeds does it
		/// refill the combo and restore the last used purpose; on failure the combo keeps its
		/// current items.
		/// </summary>
		private void LoadPurposes()
		{
			XML_PURPOSES_FILE = string.Format(@"{0}\Config\{1}", XML_FILE_PATH, Options.PurposeFile);

			if (PurposeHandler.LoadPurposes(XML_PURPOSES_FILE))
			{
				this.cbPurpose.Items.Clear();
				foreach (PurposeItem SinglePurpose in PurposeHandler.PurposeList)
				{
					this.cbPurpose.Items.Add(SinglePurpose.Text);
				}
				this.cbPurpose.Refresh();

				try
				{
					// Restores the selection only when LastUsedPosition lies between 0 and the
					// list count, both inclusive. Any exception from setting SelectedIndex, such
					// as an index the combo does not have, clears the selection to -1.
					if (PurposeItem.LastUsedPosition >= 0 && PurposeItem.LastUsedPosition <= PurposeHandler.PurposeList.Count)
					{
						this.cbPurpose.SelectedIndex = PurposeHandler.GetLastUsedPurpose();
					}
				}
				catch
				{
					this.cbPurpose.SelectedIndex = -1;
				}
			}
		}

		/// <summary>
		/// Loads options, showing the first-run dialog with the options path when the file cannot
		/// be loaded, then shows or hides the End Km field by the start/stop option.
		/// </summary>
		private void LoadOptions()
		{
			if (!Options.LoadOptionsFile(XML_OPTIONS_FILE))
			{
				frmFirstRun FirstRunScreen = new frmFirstRun(XML_OPTIONS_FILE);
				FirstRunScreen.ShowDialog();
			}

			if (Options.UseStartStopKm)
			{
				this.lblKm.Text = MainDialogStrings.StartKmLabel;
				this.lblEndKm.Show();
				this.tbEndKm.Show();
			}
			else
			{
				this.lblKm.Text = MainDialogStrings.KmLabel;
				this.lblEndKm.Hide();
				this.tbEndKm.Hide();
			}
		}

		/// <summary>
		/// Only warns on failure; startup continues, and the navigator is still chosen from the
		/// registry later.
		/// </summary>
		private void LoadNavigators()
		{
			if (!Options.LoadNavigators(XML_NAVIGATORS_FILE))
			{
				Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(MessageBoxStrings.NoNavigationSoftware, MessageBoxStrings.WarningCaption,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Replaces the Options placeholder label with an image button of the same bounds. The
		/// label is removed from Controls but kept in its field, because ResizeImageButtons still
		/// reads its bounds. If the image fails to load, a message is shown and the button is added
		/// without an image.
		/// </summary>
		private void LoadOptionsButton()
		{
			this.Controls.Remove(lblOptionsImage);
			this.ibtnOptions = new ImageButton();
			try
			{
				Assembly thisAssembly = Assembly.Load(Settings.AssemblyName);
				this.ibtnOptions.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "options.jpg"));
			}
			catch (Exception)
			{
				MessageBoxEx.Show("Error Loading Options button", "Image Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
			}
			this.ibtnOptions.Location = lblOptionsImage.Location;
			this.ibtnOptions.Size = lblOptionsImage.Size;
			this.ibtnOptions.Click += new EventHandler(ibtnOptions_Click);
			this.Controls.Add(this.ibtnOptions);
		}

		/// <summary>
		/// Unlike the other loaders, it keeps the placeholder label and does not check the field.
		/// Each call creates and adds a new button over the Save Route bounds.
		/// </summary>
		private void LoadActivationButton()
		{
			this.ibtnActivate = new ImageButton();
			try
			{
				Assembly thisAssembly = Assembly.Load(Settings.AssemblyName);
				if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
				{
					this.ibtnActivate.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "activate_small.jpg"));						
				}
				else
				{
					this.ibtnActivate.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "activate.jpg"));
				}
			}
			catch (Exception)
			{
				MessageBoxEx.Show("Error Loading Activation Button", "Image Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
			}
			this.ibtnActivate.Location = lblSaveRouteImage.Location;
			this.ibtnActivate.Size = lblSaveRouteImage.Size;
			this.ibtnActivate.FooterTextBottomOffset = 1;
			// The footer style (offset 1, gray 85,85,85, Arial 8 bold) is the same on each
			// footer-bearing button created in this class.
			this.ibtnActivate.ForeColor = Color.FromArgb( 85, 85, 85 );
			this.ibtnActivate.Font = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
			this.ibtnActivate.FooterText = MainDialogStrings.ActivateButton;
			this.ibtnActivate.Click += new EventHandler(ibtnActivate_Click);
			this.Controls.Add(this.ibtnActivate);
		}

		private void LoadSaveRouteButton()
		{
			// Created on every start, before VerifyNavigator; the activation logic later swaps it
			// with the activation button at the same spot.
			this.Controls.Remove(lblSaveRouteImage);
			this.ibtnSaveRoute = new ImageButton();
			try
			{
				Assembly thisAssembly = Assembly.Load(Settings.AssemblyName);
				if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
				{
					this.ibtnSaveRoute.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "save_trip_small.jpg"));						
				}
				else
				{
					this.ibtnSaveRoute.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "save_trip.bmp"));
				}
			}
			catch (Exception)
			{
				MessageBoxEx.Show("Error Loading Save Route button", "Image Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
			}
			this.ibtnSaveRoute.Location = lblSaveRouteImage.Location;
			this.ibtnSaveRoute.Size = lblSaveRouteImage.Size;
			this.ibtnSaveRoute.FooterTextBottomOffset = 1;
			this.ibtnSaveRoute.ForeColor = Color.FromArgb( 85, 85, 85 );
			this.ibtnSaveRoute.Font = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
			this.ibtnSaveRoute.FooterText = MainDialogStrings.SaveTripButton;
			this.ibtnSaveRoute.Click += new EventHandler(this.ibtnSaveRoute_Click);
			this.Controls.Add(this.ibtnSaveRoute);
		}

		private void LoadGetRouteButton()
		{
			// The null check means repeated calls from VerifyNavigator add only one button.
			if (ibtnGetRoute == null)
			{
				this.Controls.Remove(lblGetRouteImage);
				this.ibtnGetRoute = new ImageButton();
				try
				{
					Assembly thisAssembly = Assembly.Load(Settings.AssemblyName);
					if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
					{
						this.ibtnGetRoute.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "load_trip_small.jpg"));						
					}
					else
					{
						this.ibtnGetRoute.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "load_trip.bmp"));
					}
				}
				catch (Exception)
				{
					MessageBoxEx.Show("Error Loading Get Route button", "Image Error",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);
				}
				this.ibtnGetRoute.Location = lblGetRouteImage.Location;
				this.ibtnGetRoute.Size = lblGetRouteImage.Size;
				this.ibtnGetRoute.FooterTextBottomOffset = 1;
				this.ibtnGetRoute.ForeColor = Color.FromArgb( 85, 85, 85 );
				this.ibtnGetRoute.Font = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
				this.ibtnGetRoute.FooterText = MainDialogStrings.GetTripButton;
				this.ibtnGetRoute.Click += new EventHandler(ibtnGetRoute_Click);
				this.Controls.Add(this.ibtnGetRoute);
			}
		}

		private void LoadNavigatorButton()
		{
			if (ibtnNavigator == null)
			{
				this.Controls.Remove(lblNavigatorImage);
				this.ibtnNavigator = new ImageButton();
				try
				{
					Assembly thisAssembly = Assembly.Load(Settings.AssemblyName);
					if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
					{
						this.ibtnNavigator.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "navigate_to_small.jpg"));						
					}
					else
					{
						this.ibtnNavigator.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "navigate_to.bmp"));
					}
				}
				catch (Exception)
				{
					MessageBoxEx.Show("Error loading Navigator button", "Image Error",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);
				}
				this.ibtnNavigator.Location = lblNavigatorImage.Location;
				this.ibtnNavigator.Size = lblNavigatorImage.Size;
				this.ibtnNavigator.FooterTextBottomOffset = 1;
				this.ibtnNavigator.ForeColor = Color.FromArgb( 85, 85, 85 );
				this.ibtnNavigator.Font = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
				this.ibtnNavigator.FooterText = MainDialogStrings.NavigatorButton;
				this.ibtnNavigator.Click += new EventHandler(ibtnNavigator_Click);
				this.Controls.Add(this.ibtnNavigator);
			}
		}

		private void LoadOverviewButton()
		{
			this.Controls.Remove(lblOverviewImage);
			this.ibtnOverview = new ImageButton();
			try
			{
				Assembly thisAssembly = Assembly.Load(Settings.AssemblyName);
				if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
				{
					this.ibtnOverview.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "route_view_small.jpg"));						
				}
				else
				{
					this.ibtnOverview.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "route_view.bmp"));
				}
			}
			catch (Exception)
			{
				MessageBoxEx.Show("Error Loading Overview button", "Image Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
			}
			this.ibtnOverview.Location = lblOverviewImage.Location;
			this.ibtnOverview.Size = lblOverviewImage.Size;
			this.ibtnOverview.FooterTextBottomOffset = 1;
			this.ibtnOverview.ForeColor = Color.FromArgb( 85, 85, 85 );
			this.ibtnOverview.Font = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
			this.ibtnOverview.FooterText = MainDialogStrings.RoutesOverviewButton;
			this.ibtnOverview.Click += new EventHandler(ibtnOverview_Click);
			this.Controls.Add(this.ibtnOverview);
		}

		private void LoadStartLoggingButton()
		{
			// Start Logging shares the Get Route placeholder and starts hidden; VerifyNavigator
			// decides whether it shows. The label is removed by LoadGetRouteButton, not here.
			if (this.ibtnStartLogging == null)
			{
				this.ibtnStartLogging = new ImageButton();

				try
				{
					Assembly thisAssembly = Assembly.Load(Settings.AssemblyName);
					if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
					{
						this.ibtnStartLogging.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "start_trip_small.jpg"));						
					}
					else
					{
						this.ibtnStartLogging.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "start_trip.bmp"));
					}
				}
				catch (Exception)
				{
					MessageBoxEx.Show("Error Loading Start Logging button", "Image Error",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);
				}
				this.ibtnStartLogging.Location = lblGetRouteImage.Location;
				this.ibtnStartLogging.Size = lblGetRouteImage.Size;
				this.ibtnStartLogging.FooterTextBottomOffset = 1;
				this.ibtnStartLogging.ForeColor = Color.FromArgb( 85, 85, 85 );
				this.ibtnStartLogging.Font = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
				this.ibtnStartLogging.FooterText = MainDialogStrings.StartLoggingButton;
				this.ibtnStartLogging.Click += new EventHandler(ibtnStartLogging_Click);
				this.ibtnStartLogging.Visible = false;
				this.Controls.Add(this.ibtnStartLogging);
			}
		}

		private void LoadStopLoggingButton()
		{
			// Same as Start Logging, but shown only while logging runs.
			if (this.ibtnStopLogging == null)
			{
				this.ibtnStopLogging = new ImageButton();

				try
				{
					Assembly thisAssembly = Assembly.Load(Settings.AssemblyName);
					if (Screen.PrimaryScreen.Bounds.Height <= Screen.PrimaryScreen.Bounds.Width)
					{
						this.ibtnStopLogging.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "end_trip_small.jpg"));						
					}
					else
					{
						this.ibtnStopLogging.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "end_trip.bmp"));
					}
				}
				catch (Exception)
				{
					MessageBoxEx.Show("Error Loading Stop Logging button", "Image Error",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);
				}
				this.ibtnStopLogging.Location = lblGetRouteImage.Location;
				this.ibtnStopLogging.Size = lblGetRouteImage.Size;
				this.ibtnStopLogging.FooterTextBottomOffset = 1;
				this.ibtnStopLogging.ForeColor = Color.FromArgb( 85, 85, 85 );
				this.ibtnStopLogging.Font = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
				this.ibtnStopLogging.FooterText = MainDialogStrings.StopLoggingButton;
				this.ibtnStopLogging.Click += new EventHandler(ibtnStopLogging_Click);
				this.ibtnStopLogging.Visible = false;
				this.Controls.Add(this.ibtnStopLogging);
			}
		}

		private void LoadSipButton()
		{
			// The SIP button toggles the SIP through ibtnSip_Click.
			this.Controls.Remove(lblSipPos);
			this.ibtnSip = new ImageButton();
			try
			{
				Assembly thisAssembly = Assembly.Load(Settings.AssemblyName);
				this.ibtnSip.Image = new System.Drawing.Bitmap(thisAssembly.GetManifestResourceStream(Settings.AssemblyImages + "keyboard.gif"));
			}
			catch (Exception)
			{
				MessageBoxEx.Show("Error Loading SIP button", "Image Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
			}
			this.ibtnSip.Location = lblSipPos.Location;
			this.ibtnSip.Size = lblSipPos.Size;
			this.ibtnSip.Click += new EventHandler(ibtnSip_Click);
			this.Controls.Add(this.ibtnSip);
		}

		private void frmMainDialog_KeyDown(object sender, KeyEventArgs e)
		{
			// Options.GoToTripButton 1 to 5 picks which key value opens the navigator: the value
			// is 192 plus the setting, so setting 3 reacts to 195. Any other setting ignores keys.
			if (Options.GoToTripButton == 1)
			{
				if (e.KeyValue == 193)
				{
					this.OpenNavigator();
				}
			}
			else if (Options.GoToTripButton == 2)
			{
				if (e.KeyValue == 194)
				{
					this.OpenNavigator();
				}
			}
			else if (Options.GoToTripButton == 3)
			{
				if (e.KeyValue == 195)
				{
					this.OpenNavigator();
				}
			}
			else if (Options.GoToTripButton == 4)
			{
				if (e.KeyValue == 196)
				{
					this.OpenNavigator();
				}
			}
			else if (Options.GoToTripButton == 5)
			{
				if (e.KeyValue == 197)
				{
					this.OpenNavigator();
				}
			}		
		}

		private void ibtnOptions_Click(object sender, EventArgs e)
		{
			// Captured before the dialog, so a change of default navigator can be detected
			// afterwards. The steps below then reapply language, purposes, km fields, navigator,
			// buttons, activation and the hardware button.
			string DefaultNavigator = Options.DefaultNavigator;
			// Any exception from the dialog is ignored, and the reapply steps still run.
			try
			{
				frmOptionsDialog OptionForm = new frmOptionsDialog();
				OptionForm.ShowDialog();
			}
			catch (Exception)
			{
			}
			LoadLanguageSettings();
			XML_PURPOSES_FILE = string.Format(@"{0}\Config\{1}", XML_FILE_PATH, Options.PurposeFile);
			// Unlike LoadPurposes, the return value is not checked, and the first purpose is
			// selected instead of the last used one.
			PurposeHandler.LoadPurposes(XML_PURPOSES_FILE);
			this.cbPurpose.Items.Clear();
			foreach (PurposeItem SinglePurpose in PurposeHandler.PurposeList)
			{
				this.cbPurpose.Items.Add(SinglePurpose.Text);
			}
			if (this.cbPurpose.Items.Count > 0)
			{
				this.cbPurpose.SelectedIndex = 0;
			}

			if (Options.UseStartStopKm)
			{
				this.lblKm.Text = MainDialogStrings.StartKmLabel;
				this.lblEndKm.Show();
				this.tbEndKm.Show();
			}
			else
			{
				this.lblKm.Text = MainDialogStrings.KmLabel;
				this.lblEndKm.Hide();
				this.tbEndKm.Hide();
			}

			// Here the navigator type comes from Options.DefaultNavigator, not from the registry
			// as at startup; VerifyNavigator then creates any missing buttons.
			if (DefaultNavigator != Options.DefaultNavigator)
			{
				if (Options.DefaultNavigator == "easyNavigator")
				{
					GenericNavigator.Navigator.Initialize( "NavigatorDll.Navigator, NavigatorDll, Culture=Neutral" );
				}
				else
				{
					GenericNavigator.Navigator.Initialize( "TomTom.TTSDK6.Navigator, TomTom, Culture=neutral, PublicKeyToken=null" );
				}
				this.navigator = GenericNavigator.Navigator.Instance;
				VerifyNavigator();
			}

			// This block uses ibtnGetRoute and the logging buttons without null checks, so it
			// relies on VerifyNavigator having created them.
			if (Options.NavigatorVersionIsOk)
			{
				if (Options.UseGpsLogging)
				{
					ibtnGetRoute.Visible = false;
					// While logging runs, Stop Logging shows; otherwise Start Logging shows.
					if (navigator.IsLoggingGPS)
					{
						ibtnStartLogging.Visible = false;
						ibtnStopLogging.Visible = true;
					}
					else
					{
						ibtnStartLogging.Visible = true;
						ibtnStopLogging.Visible = false;
					}
				}
				else
				{
					ibtnGetRoute.Visible = true;
					ibtnStartLogging.Visible = false;
					ibtnStopLogging.Visible = false;
				}
			}

			// Picks up an activation made since startup; the title follows on the next paint.
			if (!_bActivated)
			{
				Activation ActivationObj = new Activation();
				if (ActivationObj.IsActivated() == true)
				{
					_bActivated = true;
				}
			}

			Win32.Input.RegisterHardwareButton(this, Options.GoToTripButton);
		}

		private void ibtnActivate_Click(object sender, EventArgs e)
		{
			// After the modal activation dialog, a successful activation removes and disposes the
			// activation button and brings back Save Route, creating it if it was never made.
			frmActivate frmActivateDialog = new frmActivate();
			frmActivateDialog.ShowDialog();

			Activation ActivationObj = new Activation();
			if (ActivationObj.IsActivated() == true)
			{
				Controls.Remove(ibtnActivate);
				ibtnActivate.Dispose();
				if (ibtnSaveRoute != null)
				{
					ibtnSaveRoute.Enabled = true;
					ibtnSaveRoute.Visible = true;
				}
				else
				{
					LoadSaveRouteButton();
				}
			}
		}

		private void ibtnSaveRoute_Click(object sender, EventArgs e)
		{
			// Only plays a sound for the result; SaveRoute has already shown any message.
			if (SaveRoute())
			{
				Sound.PlaySuccessSound();
			}
			else
			{
				Sound.PlayErrorSound();
			}
		}

		private void ibtnGetRoute_Click(object sender, EventArgs e)
		{
			// After a failed GetRoute, asks whether to retry and keeps retrying while the answer
			// is Yes; a success returns at once, and No ends the loop.
			if (!GetRoute())
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(MessageBoxStrings.UnableToGetRoute);
				sb.Append("\r\n");
				sb.Append(MessageBoxStrings.VerifyRoutePlanned);
				// Adds a blank line only when the last screen seen was taller than wide.
				if (this.SCREEN_HEIGHT > this.SCREEN_WIDTH)
				{
					sb.Append("\r\n\r\n");
				}
				sb.Append(MessageBoxStrings.RetryGetRoute);
				DialogResult Result = Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(sb.ToString(), MessageBoxStrings.QuestionCaption,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1);

				while (Result == DialogResult.Yes)
				{
					if (GetRoute())
					{
						return;
					}
					else
					{
						Result = Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(sb.ToString(), MessageBoxStrings.QuestionCaption,
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question,
							MessageBoxDefaultButton.Button1);
					}
				}
			}
		}

		private void ibtnNavigator_Click(object sender, EventArgs e)
		{
			OpenNavigator();
		}

		private void ibtnOverview_Click(object sender, EventArgs e)
		{
			frmOverviewDialog OverviewForm = new frmOverviewDialog();
			OverviewForm.ShowDialog();
		}

		private void ibtnSip_Click(object sender, EventArgs e)
		{
			// Toggles on SIP.ShowKeyboard: when it is false the SIP is shown, otherwise hidden.
			if (!SIP.ShowKeyboard)
			{
				SIP.ShowSIPButton();
			}
			else
			{
				SIP.HideSIPButton();
			}
		}

		private void TextBox_GotFocus(object sender, EventArgs e)
		{
			SIP.ShowSIPButton();
		}

		private void TextBox_LostFocus(object sender, EventArgs e)
		{
			SIP.HideSIPButton();
		}

		private void cbPurpose_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Records the selection in PurposeItem.LastUsedPosition, which LoadPurposes
			// range-checks.
			PurposeItem.LastUsedPosition = cbPurpose.SelectedIndex;
		}

		/// <summary>
		/// Builds a RouteItem from the form and validates and converts the distances. It asks
		/// before saving bad characters or a repeat of the last trip, then appends the trip to the
		/// loaded routes and saves. Returns true only when the save, and the optional switch to the
		/// navigator, succeed.
		/// </summary>
		private bool SaveRoute()
		{
			RouteItem trip = new RouteItem();
			trip.UseStartStopKm = Options.UseStartStopKm;
			// Minute precision in a fixed year-month-day hour:minute form.
			trip.Date = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
			// With auto-get, the fields are filled from the navigator's route instead of being
			// checked for emptiness. With GPS logging on, the fields from the logging run are used
			// as they are.
			if (Options.AutoGetAtSave)
			{
				if(!Options.NavigatorVersionIsOk)
				{
					Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(MessageBoxStrings.WrongNavigator, MessageBoxStrings.ErrorCaption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);
					return false;
				}
				if (!Options.UseGpsLogging && !GetRoute())
				{
					Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(MessageBoxStrings.NoRoutePlanned, MessageBoxStrings.ErrorCaption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);
					return false;
				}
			}
			else
			{
				// Manual entry: the required fields are checked in order, and the first empty one
				// is named in the message with any colon removed from its label, so "From:"
				// becomes "From".
				if (tbFrom.Text.Length == 0)
				{
					Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(string.Format("{0} {1}", MainDialogStrings.FromLabel.Replace(":", string.Empty), MessageBoxStrings.EmptyField), MessageBoxStrings.ErrorCaption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);
					return false;
				}
				if (tbTo.Text.Length == 0)
				{
					Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(string.Format("{0} {1}", MainDialogStrings.ToLabel.Replace(":", string.Empty), MessageBoxStrings.EmptyField), MessageBoxStrings.ErrorCaption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);
					return false;
				}
				if (tbKm.Text.Length == 0)
				{
					Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(string.Format("{0} {1}", MainDialogStrings.KmLabel.Replace(":", string.Empty), MessageBoxStrings.EmptyField), MessageBoxStrings.ErrorCaption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);
					return false;
				}
				// End Km is required only with start/stop readings.
				if (Options.UseStartStopKm && tbEndKm.Text.Length == 0)
				{
					Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(string.Format("{0} {1}", MainDialogStrings.EndKmLabel.Replace(":", string.Empty), MessageBoxStrings.EmptyField), MessageBoxStrings.ErrorCaption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);
					return false;
				}
			}

			if (Options.UseStartStopKm)
			{
				if (Options.UseMetricSystem)
				{
					// Metric: readings are rounded to 0.1 km, and meters come from the rounded
					// value. Example: "100.46" and "112.8" give 100.5 and 112.8 km, and 100500 and
					// 112800 m.
					trip.StartKm = Decimal.Round(decimal.Parse(tbKm.Text), 1);
					trip.EndKm = Decimal.Round(decimal.Parse(tbEndKm.Text), 1);
					trip.StartMeters = (int)(Decimal.Round(trip.StartKm, 1) * KM_TO_METERS);
					trip.EndMeters = (int)(Decimal.Round(trip.EndKm, 1) * KM_TO_METERS);
				}
				else
				{
					// Miles: readings are converted to km, then rounded. Example: a reading of
					// "10" gives 16.09344, stored as 16.1 km and 16100 m.
					trip.StartKm = Decimal.Round((decimal)(double.Parse(tbKm.Text) * MILES_TO_KM), 1);
					trip.EndKm = Decimal.Round((decimal)(double.Parse(tbEndKm.Text) * MILES_TO_KM), 1);
					trip.StartMeters = (int)(trip.StartKm * KM_TO_METERS);
					trip.EndMeters = (int)(trip.EndKm * KM_TO_METERS);
				}
				// End must be strictly greater than start, so equal readings are rejected too.
				// Example: 112.8 − 100.5 gives 12.3 km and 12300 m.
				if (trip.EndKm > trip.StartKm)
				{
					trip.Distance = trip.EndKm - trip.StartKm;
					trip.DistanceMeters = trip.EndMeters - trip.StartMeters;
				}
				else
				{
					Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(MessageBoxStrings.EndKmSmallerThanStartKm, MessageBoxStrings.ErrorCaption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);
					return false;
				}
			}
			else
			{
				if (Options.UseMetricSystem)
				{
					// Metric single distance: "12.34" gives 12.3 km and 12300 m.
					trip.Distance = Decimal.Round(decimal.Parse(tbKm.Text), 1);
					trip.DistanceMeters = (int)(Decimal.Round(decimal.Parse(tbKm.Text), 1) * KM_TO_METERS);
				}
				else
				{
					// Miles single distance: km comes from miles × 1.609344, and meters from the
					// rounded miles × 1609.344, truncated. Example: "10" gives 16.1 km but 16093
					// m.
					trip.Distance = Decimal.Round((decimal)(double.Parse(tbKm.Text) * MILES_TO_KM), 1);
					trip.DistanceMeters = (int)((double)Decimal.Round(decimal.Parse(tbKm.Text), 1) * METERS_TO_MILES);
				}
			}

			// Empty text also fails IsValidCharacter, so an empty From or To reaches this prompt;
			// No, the default button, cancels the save.
			if(!IsValidCharacter(tbFrom.Text.ToCharArray()) || !IsValidCharacter(tbTo.Text.ToCharArray()))
			{
				if(DialogResult.No == Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(string.Format("{0}!!\r\n\r\n{1}", MessageBoxStrings.WarningCaption, MessageBoxStrings.FieldsContainBadCharacters),
					MessageBoxStrings.WarningCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
				{
					return false;
				}
			}

			// Only leading carriage returns, line feeds and tabs are trimmed; trailing ones and
			// spaces stay.
			char[] chars = { '\r', '\n', '\t'};

			trip.From = tbFrom.Text.TrimStart(chars);
			trip.To = tbTo.Text.TrimStart(chars);
			trip.Via = string.Empty;
			// With no purpose selected, SelectedItem is null and the trip is saved with an empty
			// purpose.
			trip.Purpose = Convert.ToString(cbPurpose.SelectedItem);
			// If neither radio button is checked, Type is left at the value RouteItem gives it.
			if (rbWork.Checked==true) //Work
			{
				trip.Type = MainDialogStrings.WorkCheckBox;
			}
			else if (rbPrivate.Checked==true) //Private
			{
				trip.Type = MainDialogStrings.PrivateCheckBox;
			}

			// The repeat check compares the raw, untrimmed texts with the last saved pair, and
			// both must match.
			if (Routes.LastDeparture.CompareTo(tbFrom.Text) == 0 && Routes.LastDestination.CompareTo(tbTo.Text) == 0)
			{
				DialogResult AnswerResult = Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(MessageBoxStrings.SaveSameTrip,
					MessageBoxStrings.QuestionCaption,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1);
				if(AnswerResult == DialogResult.No) return false;
			}

			Routes.LoadRoutes();
			Routes.RoutesList.Add(trip);
			// A failed save returns false before the last departure and destination are updated,
			// so the repeat check is unaffected.
			if (!Routes.SaveRoute()) return false;

			Routes.LastDeparture = tbFrom.Text;
			Routes.LastDestination = tbTo.Text;

			// The trip is already saved when this runs, so a false here from the navigator check
			// still leaves it stored.
			if (Options.GoToNavigatorAfterSave)
			{
				if (!OpenNavigator()) return false;
			}

			return true;
		}

		/// <summary>
		/// Returns true only when every character is a letter, digit, punctuation, separator,
		/// symbol or whitespace. It stops at the first other character, such as a non-whitespace
		/// control character. An empty array returns false.
		/// </summary>
		private bool IsValidCharacter(char[] c)
		{
			bool legal = false;

			for(int i=0;i<c.Length; i++)
			{
				char k = c[i];

				if(char.IsLetterOrDigit(k) || char.IsPunctuation(k) || char.IsSeparator(k) || char.IsSymbol(k) || char.IsWhiteSpace(k))
				{
					legal=true;
				}
				else
				{
					legal = false;
					break;
				}
			}

			return legal;
		}

		/// <summary>
		/// Asks the navigator for the planned route and writes From, To and the distance into the
		/// form. Returns false if the start reading is refused, the navigator cannot be opened, no
		/// summary comes back, or the route is incomplete.
		/// </summary>
		private bool GetRoute()
		{
			DialogResult Result;
			if (Options.UseStartStopKm)
			{
				// With start/stop readings and no start entered, Yes sets the start to 0 and
				// continues; No aborts.
				if (tbKm.Text.Length == 0)
				{
					Result = Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(MessageBoxStrings.NoStartKmEntered,
						MessageBoxStrings.QuestionCaption,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button1);

					if (Result == DialogResult.Yes)
					{
						tbKm.Text = 0.ToString();
					}
					else
					{
						return false;
					}
				}
			}

			if (this.OpenNavigator())
			{
				// The wait cursor covers the notice and the summary request, and is reset before
				// the result is checked.
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// The Sender carries this form's title text to the navigator calls.
				Navigator.Common.Sender TripSender = new Navigator.Common.Sender(Text);
				navigator.FlashMessage(MainDialogStrings.RetrievingRouteInformation, 1500, TripSender);
				// routeInfo keeps this summary after the method returns.
				routeInfo = navigator.GetRouteSummary(TripSender);
				// Brings the form back to the front after OpenNavigator brought the navigator
				// forward, before the fields are filled.
				Win32.ScreenManipulator.BringToForeground(this);
				Cursor.Current = System.Windows.Forms.Cursors.Default;

				if (routeInfo == null)
				{
					return false;
				}
				// A route counts only with both addresses non-empty and a positive distance;
				// otherwise the no-route message is shown.
				if (routeInfo.From.Length > 0 && routeInfo.To.Length > 0 && routeInfo.DistanceMeters > 0)
				{
					if (Options.UseStartStopKm)
					{
						int EndTripMeters = routeInfo.DistanceMeters;
						if (Options.UseMetricSystem)
						{
							// Metric: the start km is turned into meters, the route meters are
							// added, and the sum goes back to km without rounding. Example: start
							// "100.5", route 12345 m: 100500 + 12345 = 112845 m, so the end field
							// shows 112.845.
							int StartTripMeters = (int)(decimal.Parse(tbKm.Text)*KM_TO_METERS);
							int CurrentTripMeters = StartTripMeters + EndTripMeters;
							tbKm.Text = Decimal.Round(decimal.Parse(tbKm.Text), 1).ToString();
							tbEndKm.Text = ((decimal)CurrentTripMeters / KM_TO_METERS).ToString();
						}
						else
						{
							// Miles: the start miles are turned into meters, the route is added,
							// and the sum is converted back and rounded. Example: start "100",
							// route 16093 m: 160934.4 + 16093 = 177027.4 m, so the end field shows
							// 110.0.
							double StartTripMeters = double.Parse(tbKm.Text)*METERS_TO_MILES;
							double CurrentTripMeters = StartTripMeters + EndTripMeters;
							tbKm.Text = Decimal.Round(decimal.Parse(tbKm.Text), 1).ToString();
							tbEndKm.Text = Decimal.Round((decimal)(CurrentTripMeters / METERS_TO_MILES), 1).ToString();
						}
					}
					else
					{
						if (Options.UseMetricSystem)
						{
							// Example: 12345 m gives 12.3 km; in miles, 12345 ÷ 1609.344 ≈ 7.67
							// gives 7.7.
							tbKm.Text = Decimal.Round(((decimal)routeInfo.DistanceMeters / KM_TO_METERS), 1).ToString();
						}
						else
						{
							tbKm.Text = Decimal.Round((decimal)(routeInfo.DistanceMeters / METERS_TO_MILES), 1).ToString();
						}
					}

					tbFrom.Text = routeInfo.From;
					tbTo.Text = routeInfo.To;
					return true;
				}
				else
				{
					Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(MessageBoxStrings.NoRoutePlanned, MessageBoxStrings.ErrorCaption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns false with an error message when the navigator version is not accepted.
		/// Otherwise it calls BringNavigatorToForeground when the navigator reports it is not
		/// running, or ApplicationToForeground when it is, and returns true without checking either
		/// call's result.
		/// </summary>
		private bool OpenNavigator()
		{
			if (Options.NavigatorVersionIsOk == true)
			{
				if( !navigator.IsApplicationRunning() ) 
				{
					navigator.BringNavigatorToForeground();
				}
				else
				{
					navigator.ApplicationToForeground();
				}
				return true;
			}
			else
			{
				Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(MessageBoxStrings.WrongNavigator, MessageBoxStrings.ErrorCaption,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
				return false;
			}
		}

		/// <summary>
		/// Returns true for characters to reject, and the key handlers store that in e.Handled.
		/// Digits, control keys such as backspace, and '.' pass; 'a' or ',' returns true and the
		/// key is dropped.
		/// </summary>
		private bool CheckValidKmCharsEntered(char inputChar)
		{
			if (!Char.IsDigit(inputChar) && !Char.IsControl(inputChar) && (inputChar != '.' ))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// True when the text has two or more '.', because the first and last positions then
		/// differ. Example: "12.5" plus '.' gives "12.5.", with first 2 and last 4, so true. The
		/// callers append the key at the end, whatever the caret position.
		/// </summary>
		private bool CheckForMoreThan1PointCharacter(string inputString)
		{
			int Seperator = inputString.IndexOf('.');
			if (Seperator != inputString.LastIndexOf('.'))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Stores the selected purpose index, stops any GPS logging, deletes the navigators file
		/// and starts Detect.exe from the program folder with "/noreg", ignoring any error from
		/// that start.
		/// </summary>
		private void frmMainDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			PurposeHandler.SaveLastUsedPurpose(cbPurpose.SelectedIndex);
			// Stopping the logging also ends the distance thread's loop at its next check of
			// IsLoggingGPS.
			if (navigator.IsLoggingGPS)
			{
				navigator.StopGPSLogging(new Navigator.Common.Sender(this.Text));
			}

			// Navigators.xml is removed at every close, so LoadNavigators finds it at the next
			// start only if it has been written again in between.
			if (File.Exists(XML_NAVIGATORS_FILE))
			{
				File.Delete(XML_NAVIGATORS_FILE);
			}

			try
			{
				// Backslashes are replaced with the platform's separator; on Windows this leaves
				// the path unchanged.
				Process.Start(string.Format(@"{0}\Detect.exe", XML_FILE_PATH).Replace('\\', Path.DirectorySeparatorChar), "/noreg");
			}
			catch (Win32Exception)
			{
				//nothing to do fileNotFound
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Each activation brings the form forward and moves focus to the checked trip type. No
		/// text box then has focus, so its GotFocus handler does not show the SIP.
		/// </summary>
		private void frmMainDialog_Activated(object sender, System.EventArgs e)
		{
			Win32.ScreenManipulator.BringToForeground(this);
			if (rbWork.Checked)
			{
				rbWork.Focus();
			}
			else
			{
				rbPrivate.Focus();
			}
		}

		/// <summary>
		/// Checks the text with the new key appended. On a second '.', it shows a message, selects
		/// the whole field and drops the key; otherwise CheckValidKmCharsEntered decides.
		/// </summary>
		private void tbKm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (CheckForMoreThan1PointCharacter(tbKm.Text + e.KeyChar))
			{
				Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(MessageBoxStrings.MoreThanOneSeperatorInKmField,
					MessageBoxStrings.ErrorCaption,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
				tbKm.Focus();
				tbKm.Select(0, tbKm.Text.Length);
				e.Handled = true;
				return;
			}
			e.Handled = CheckValidKmCharsEntered(e.KeyChar);
		}

		/// <summary>
		/// Same filtering as tbKm_KeyPress, for the end reading.
		/// </summary>
		private void tbEndKm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (CheckForMoreThan1PointCharacter(tbEndKm.Text + e.KeyChar))
			{
				Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(MessageBoxStrings.MoreThanOneSeperatorInKmField,
					MessageBoxStrings.ErrorCaption,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
				tbEndKm.Focus();
				tbEndKm.Select(0, tbEndKm.Text.Length);
				e.Handled = true;
				return;
			}
			e.Handled = CheckValidKmCharsEntered(e.KeyChar);
		}

		/// <summary>
		/// Same filtering for whichever TextBox raised the event; the sender must be a TextBox or
		/// the cast throws.
		/// </summary>
		private void Distance_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			TextBox tmpTextBox = (TextBox)sender;
			if (CheckForMoreThan1PointCharacter(tmpTextBox.Text + e.KeyChar))
			{
				Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(MessageBoxStrings.MoreThanOneSeperatorInKmField,
					MessageBoxStrings.ErrorCaption,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
				tmpTextBox.Focus();
				tmpTextBox.Select(0, tmpTextBox.Text.Length);
				e.Handled = true;
				return;
			}
			e.Handled = CheckValidKmCharsEntered(e.KeyChar);
		}

		/// <summary>
		/// When StartLogging fails, a frmNoSignal is shown as a child of this form (TopLevel false)
		/// rather than as a modal dialog. The handler ends with the cursor hidden.
		/// </summary>
		private void ibtnStartLogging_Click(object sender, EventArgs e)
		{
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			if (!StartLogging())
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				noSignal = new frmNoSignal(true);
				noSignal.TopLevel = false;
				noSignal.Parent = this;
				noSignal.Show();
				noSignal.BringToFront();
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			}
			Cursor.Current = System.Windows.Forms.Cursors.Default;
			Cursor.Hide();
		}

		/// <summary>
		/// Starts GPS logging from the current position. It prepares the start reading, fills From
		/// with the current address, starts the navigator's logging and a thread that refreshes the
		/// distance, and swaps Start for Stop Logging. Returns false at any failed step.
		/// </summary>
		public bool StartLogging()
		{
			Navigator.Common.Sender TripSender = new Navigator.Common.Sender(this.Text);
			// If logging is already running, this call stops it and returns false, so the caller
			// then shows the no-signal form.
			if (navigator.IsLoggingGPS == true)
			{
				navigator.StopGPSLogging(TripSender);
				return false;
			}
			if (Options.UseStartStopKm)
			{
				if (tbKm.Text.Length == 0)
				{
					DialogResult Result;
					Result = Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(MessageBoxStrings.NoStartKmEntered,
						MessageBoxStrings.QuestionCaption,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button1);

					if (Result == DialogResult.Yes)
					{
						tbKm.Text = 0.ToString();
					}
					else
					{
						return false;
					}
				}
				// The start reading is reduced to one decimal, so "100.46" becomes "100.5";
				// UpdateGpsTrackedDistance parses it on every update.
				tbKm.Text = Decimal.Round(decimal.Parse(tbKm.Text), 1).ToString();
			}
			else
			{
				// Without start/stop readings, the Km field restarts at 0 for the logged distance.
				tbKm.Text = 0.ToString();
			}
			try
			{
				// Invoke runs the delegate synchronously on the text box's thread and returns
				// after it, so From is already filled when it is checked below.
				tbFrom.Invoke(new EventHandler(this.StartLoggingDelegate));
				this.tbTo.Text = string.Empty;
				// An empty From means no address was read, so logging is not started.
				if (this.tbFrom.Text == string.Empty)
				{
					return false;
				}
			}
			catch (Exception)
			{
				return false;
			}
			try
			{
				navigator.StartGPSLogging(TripSender);
				// The thread is started only after StartGPSLogging has returned, so its loop
				// condition sees logging on.
				Thread newThread = new Thread(UpdateDistanceThread);
				newThread.Start();
				ibtnStartLogging.Visible = false;
				ibtnStopLogging.Visible = true;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Brings the navigator forward, flashes a notice, and writes the current address into From
		/// when one is read. If BringNavigatorToForeground returns false, From is left as it was. A
		/// null address throws at ToString, and StartLogging's catch turns that into false.
		/// </summary>
		private void StartLoggingDelegate(object sender, EventArgs e)
		{
			Navigator.Common.Sender TripSender = new Navigator.Common.Sender(this.Text);
			if (navigator.BringNavigatorToForeground())
			{
				navigator.FlashMessage(MessageBoxStrings.InitiatingGpsLogging, 1500, TripSender);
				string TmpAddress = navigator.GetAddressFromCurrentPosition(TripSender).ToString();
				if (!string.IsNullOrEmpty(TmpAddress))
				{
					tbFrom.Text = TmpAddress;
					tbFrom.Update();
				}
				Win32.ScreenManipulator.BringToForeground(this);
			}
		}

		/// <summary>
		/// Updates the distance field at once, then every 5000 ms until IsLoggingGPS is false.
		/// Invoke moves each update onto the UI thread, because this thread may not touch the
		/// controls. The loop ends on the first check after StopGPSLogging, so one more update may
		/// run after stopping.
		/// </summary>
		private void UpdateDistanceThread()
		{
			do
			{
				if (Options.UseStartStopKm)
				{
					tbEndKm.Invoke(new EventHandler(this.UpdateGpsTrackedDistance));
				}
				else
				{
					tbKm.Invoke(new EventHandler(this.UpdateGpsTrackedDistance));
				}
				Thread.Sleep(5000);
			}
			while (navigator.IsLoggingGPS == true);
		}

		/// <summary>
		/// Logged meters become km rounded to 0.1. Example: 12345 m gives 12.3. With start/stop km,
		/// the start reading is added, e.g. 100.5 + 12.3 = 112.8 in the end field. With miles
		/// selected, the meters become miles instead, as the readings are in miles.
		/// </summary>
		private void UpdateGpsTrackedDistance(object sender, EventArgs e)
		{
			// Converting METERS_TO_MILES to decimal keeps the division in decimal; in both cases
			// meters ÷ UnitMeters gives the unit of the readings.
			decimal UnitMeters = Options.UseMetricSystem ? KM_TO_METERS : (decimal)METERS_TO_MILES;
			if (Options.UseStartStopKm)
			{
				decimal Currentkm = decimal.Parse(tbKm.Text);
				decimal Distancekm = Decimal.Round((decimal)navigator.GetLoggedDistance(new Navigator.Common.Sender(this.Text)) / UnitMeters, 1) + Currentkm;
				tbEndKm.Text = Distancekm.ToString();
				tbEndKm.Update();
			}
			else
			{
				tbKm.Text = Decimal.Round((decimal)navigator.GetLoggedDistance(new Navigator.Common.Sender(this.Text)) / UnitMeters, 1).ToString();
				tbKm.Update();
			}
		}

		private void ibtnStopLogging_Click(object sender, EventArgs e)
		{
			// Runs the stop path with a wait cursor and hides the cursor afterwards, as the start
			// handler does.
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			StopLogging();
			Cursor.Current = System.Windows.Forms.Cursors.Default;
			Cursor.Hide();
		}

		/// <summary>
		/// Swaps the buttons back first, stops logging if it runs, fills To from the current
		/// position, and saves the trip when the auto-save option is on. Errors from stopping and
		/// from the address lookup are ignored.
		/// </summary>
		private void StopLogging()
		{
			ibtnStartLogging.Visible = true;
			ibtnStopLogging.Visible = false;
			try
			{
				if (navigator.IsLoggingGPS)
				{
					Navigator.Common.Sender TripSender = new Navigator.Common.Sender(this.Text);
					navigator.StopGPSLogging(TripSender);
				}
			}
			catch(Exception)
			{

			}
			try
			{
				tbTo.Invoke(new EventHandler(this.StopLoggingDelegate));
			}
			catch (Exception)
			{
			}

			// Only a successful auto-save plays a sound; a failed one relies on SaveRoute's own
			// messages.
			if (Options.AutoSaveAtStop)
			{
				if (SaveRoute())
				{
					Sound.PlaySuccessSound();
				}
			}
		}

		/// <summary>
		/// Uses the current address as the destination. When none is read, a modal frmNoSignal
		/// owned by this form is shown, and its Address, read after the dialog has closed and been
		/// disposed, becomes the To text.
		/// </summary>
		private void StopLoggingDelegate(object sender, EventArgs e)
		{
			Address Destination = navigator.GetAddressFromCurrentPosition(new Navigator.Common.Sender(this.Text));
			if (Destination != null)
			{
				tbTo.Text = Destination.ToString();
			}
			else
			{
				noSignal = new frmNoSignal(false);
				noSignal.Owner = this;
				noSignal.ShowDialog();
				noSignal.Dispose();
				tbTo.Text = noSignal.Address;
			}
			tbTo.Update();
		}
	}
}
