/*
 * Shows a tabbed options dialog that edits the general switches, the ordered purpose list, the
 * display language and the distance units, and writes changes back through the static Options and
 * PurposeHandler classes. The constructor picks one of three hand-placed layouts from the screen
 * shape and then wires the handlers. Load fills the controls from Options, replaces placeholder
 * labels with image buttons and runs the trial check. Edit handlers only raise the changes,
 * optionChanges and purposeChanges flags, and Closing saves just the flagged groups. Language and
 * unit picks go to Options at once, and OnPaint keeps the activation button's warning state up to
 * date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Collections.Generic;
using Vallanix.WindowsMobile.Forms;

namespace Trip
{
	/// <summary>
	/// Summary description for OptionsDialog.
	/// </summary>
	public class frmOptionsDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every control field is created by whichever of the three layout methods the constructor
		/// runs, so all of them are non-null before AddEventHandlers and Load touch them.
		/// </summary>
		private System.Windows.Forms.TabPage GeneralTabPage;
        private System.Windows.Forms.CheckBox cbUseStartStopKm;
        private System.Windows.Forms.Button cbOkOptions;
        private System.Windows.Forms.Label lblGotoTrip;
        private System.Windows.Forms.CheckBox cbAutoGoToNavigator;
        private System.Windows.Forms.CheckBox cbAutoGetTrip;
        private System.Windows.Forms.TextBox tbCopyrightInfo;
		private System.Windows.Forms.TabPage PurposeTabPage;
		private System.Windows.Forms.Label lblPurposeHeadline;
		private System.Windows.Forms.Button cbRemovePurpose;
		/// <summary>
		/// Holds five entries, None and Button 1 to 4. The selected index is stored directly as
		/// Options.GoToTripButton, so the order of the entries is part of the stored meaning.
		/// </summary>
		private System.Windows.Forms.ComboBox cbGotoTripApp;
		private System.Windows.Forms.Button cbAddPurpose;
		private System.Windows.Forms.TextBox tbNewPurpose;
		private System.Windows.Forms.ListBox lbPurposes;
		/// <summary>
		/// Only the portrait layout creates this menu and assigns it to the form; the landscape and
		/// square layouts leave it null.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu;
		/// <summary>
		/// Created only by the portrait InitializeComponent. In the landscape and square layouts it
		/// stays null, and the focus handlers of tbNewPurpose then use the Win32.SIP calls instead.
		/// </summary>
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
		private System.Windows.Forms.Button cbSavePurpose;
        /// <summary>
        /// Hidden label that is removed from its page at Load and kept only for its bounds. The
        /// move-up ImageButton copies its Location and Size at creation and again on every handled
        /// resize.
        /// </summary>
        private System.Windows.Forms.Label lblPurposeMoveUpPos;
        private System.Windows.Forms.Label lblPurposeMoveDownPos;
        /// <summary>
        /// The four pages are General, Purposes, Language and Units. Their captions are replaced by
        /// localized text in InitializeLanguageSettings.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.CheckBox cbUseGpsLogging;
        private System.Windows.Forms.CheckBox cbAutoSaveTrip;
        /// <summary>
        /// Hidden placeholder for the activation button. LoadActivateButton takes it off the
        /// General page, and ResizeImageButtons later copies its bounds, which the relayout methods
        /// still update.
        /// </summary>
        private System.Windows.Forms.Label lblTrialPeriodLeft;
        /// <summary>
        /// Built in code by LoadActivateButton, not by the layout methods. Its text and colours
        /// show the remaining trial days, and it is removed and disposed once activation succeeds
        /// in OnPaint.
        /// </summary>
        private ImageButton ibtnActivate;
        /// <summary>
        /// Built in code by LoadMoveUpButton from an embedded image. It is placed over
        /// lblPurposeMoveUpPos and moves the selected purpose one row up.
        /// </summary>
        private ImageButton ibtnMoveUp;
        private ImageButton ibtnMoveDown;

        /// <summary>
        /// Master dirty flag that every edit handler sets. Closing returns without saving while it
        /// is false; when true, the two flags below choose which groups are written.
        /// </summary>
        private bool changes = false;
        /// <summary>
        /// Set by the check-box and combo handlers, and tells Closing to run SaveOptions.
        /// </summary>
        private bool optionChanges = false;
        /// <summary>
        /// Set by the purpose add, remove, save and move handlers, and tells Closing to run
        /// SavePurposes.
        /// </summary>
        private bool purposeChanges = false;
        /// <summary>
        /// False until the end of Load. OnPaint ignores paints while it is false, and
        /// TrialPeriodCheck creates the activate button only while it is false.
        /// </summary>
        private bool hasLoaded = false;
        /// <summary>
        /// Set by TrialPeriodCheck when the install is already activated, or after a successful
        /// activation from OnPaint or the button. OnPaint then only hides the activate button.
        /// </summary>
        private bool isActivated = false;
        /// <summary>
        /// The Language page holds the four flag pictures pbLang0 to pbLang3 and the
        /// current-language labels.
        /// </summary>
        private System.Windows.Forms.TabPage LanguageTabPage;
        private System.Windows.Forms.Label lblCurrentLanguage;
        private System.Windows.Forms.Label lblCurrentLanguageCaption;
        /// <summary>
        /// Each flag picture's Tag holds a language name. PictureBox_Click uses the Tag both to
        /// identify the language and to build the language and purpose file names.
        /// </summary>
        private System.Windows.Forms.PictureBox pbLang2;
        private System.Windows.Forms.PictureBox pbLang1;
        private System.Windows.Forms.PictureBox pbLang0;
        private System.Windows.Forms.TabPage UnitsTabPage;
        private System.Windows.Forms.RadioButton rbKilometers;
        private System.Windows.Forms.RadioButton rbMiles;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.Label lblSelectedNavigator;
        /// <summary>
        /// Lists Options.Navigators in the same order, so a combo index is also an index into that
        /// collection. It is shown only when more than one navigator exists.
        /// </summary>
        private System.Windows.Forms.ComboBox cbSelectedNavigator;
        private System.Windows.Forms.PictureBox pbLang3;
        /// <summary>
        /// Limits the expired-trial message and activation dialog in OnPaint to a single showing
        /// per dialog instance.
        /// </summary>
        private bool wasActivatePrompted = false;
        /// <summary>
        /// Screen height when the form object was created, refreshed after each handled Resize. The
        /// resize handler compares the current screen against it and this width to decide whether
        /// to relayout.
        /// </summary>
        private Int32 SCREEN_HEIGHT = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
        private Int32 SCREEN_WIDTH = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;



		/// <summary>
		/// Shows the wait cursor until Load resets it. Between the two, the layout is chosen and
		/// the handlers are attached.
		/// </summary>
		public frmOptionsDialog()
		{
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // The screen shape picks the layout. For example, 240 wide by 320 high gives
            // InitializeComponent (portrait), 320 by 240 gives the landscape builder, and 240 by
            // 240 gives the square one. All three create the same tabs and controls at different
            // positions.
            Int32 height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            Int32 width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;

            if (height > width)
            {
                InitializeComponent();
            }
            else if (height < width)
            {
                InitializeComponent_Landscape();
            }
            else if (height == width)
            {
                InitializeComponent_Square();
            }

            // Must follow the layout call, because every subscription dereferences a control field
            // that the layout method has just created.
            AddEventHandlers();
		}

        /// <summary>
        /// Attach events to their respective handlers
        /// </summary>
        private void AddEventHandlers()
        {
            // Load fills the controls, Closing saves the flagged changes, and Resize relayouts
            // when the screen rotates.
            this.Load += new EventHandler(frmOptionsDialog_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(frmOptionsDialog_Closing);
            this.Resize += new EventHandler(frmOptionsDialog_Resize);

            // Focus on the new-purpose box brings up the on-screen keyboard, and losing focus
            // hides it again.
            this.tbNewPurpose.GotFocus += new EventHandler(tbNewPurpose_GotFocus);
            this.tbNewPurpose.LostFocus += new EventHandler(tbNewPurpose_LostFocus);

            // These handlers only mark options as changed; SaveOptions reads the actual values
            // from the controls when the form closes. cbUseGpsLogging's handler also refreshes
            // which auto check box is visible.
            this.cbAutoGetTrip.CheckStateChanged += new System.EventHandler(cbAutoGetTrip_CheckStateChanged);
            this.cbUseGpsLogging.CheckStateChanged += new System.EventHandler(cbUseGpsLogging_CheckStateChanged);
            this.cbUseStartStopKm.CheckStateChanged += new System.EventHandler(cbUseStartStopKm_CheckStateChanged);
            this.cbAutoGoToNavigator.CheckStateChanged += new System.EventHandler(cbAutoGoToNavigator_CheckStateChanged);
            this.cbGotoTripApp.SelectedIndexChanged += new System.EventHandler(cbGotoTrip_SelectedIndexChanged);
            this.cbSelectedNavigator.SelectedIndexChanged += new System.EventHandler(cbNavigator_SelectedIndexChanged);

            // The OK button only closes the form; saving happens in the Closing handler.
            this.cbOkOptions.Click += new System.EventHandler(Ok_Click);

            this.cbSavePurpose.Click += new System.EventHandler(cbSave_Click);
            this.cbAddPurpose.Click += new System.EventHandler(cbAddPurpose_Click);
            this.cbRemovePurpose.Click += new System.EventHandler(cbRemovePurpose_Click);
            this.lbPurposes.SelectedIndexChanged += new System.EventHandler(lbPurposes_SelectedIndexChanged);

            // The four flag pictures share the same three handlers. Click finds the chosen
            // language through the sender's Tag, and MouseDown and MouseUp give a one-pixel press
            // effect.
            this.pbLang1.Click += new System.EventHandler(this.PictureBox_Click);
            this.pbLang1.MouseDown += new MouseEventHandler(this.PictureBox_MouseDown);
            this.pbLang1.MouseUp += new MouseEventHandler(this.PictureBox_MouseUp);

            this.pbLang0.Click += new System.EventHandler(this.PictureBox_Click);
            this.pbLang0.MouseDown += new MouseEventHandler(this.PictureBox_MouseDown);
            this.pbLang0.MouseUp += new MouseEventHandler(this.PictureBox_MouseUp);

            this.pbLang2.Click += new System.EventHandler(this.PictureBox_Click);
            this.pbLang2.MouseDown += new MouseEventHandler(this.PictureBox_MouseDown);
            this.pbLang2.MouseUp += new MouseEventHandler(this.PictureBox_MouseUp);

            this.pbLang3.Click += new System.EventHandler(this.PictureBox_Click);
            this.pbLang3.MouseDown += new MouseEventHandler(this.PictureBox_MouseDown);
            this.pbLang3.MouseUp += new MouseEventHandler(this.PictureBox_MouseUp);

            // Click is used rather than CheckedChanged, so setting Checked from LoadOptions writes
            // nothing back to Options.UseMetricSystem; only a user tap does.
            this.rbKilometers.Click += new EventHandler(rbKilometers_Click);
            this.rbMiles.Click += new EventHandler(rbMiles_Click);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only forwards to the base Form, which disposes the controls still in its control
			// tree.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Order matters here. The strings come first, LoadOptions must run before
		/// UpdateCheckBoxControls reads the check states, and both TrialPeriodCheck and the
		/// navigator-version check run after LoadOptions, so their disabling overrides the stored
		/// values.
		/// </summary>
		private void frmOptionsDialog_Load(object sender, EventArgs e)
        {
            // Replaces the five cbGotoTripApp entries by index, so it relies on the layout having
            // added all five.
            InitializeLanguageSettings();

			// Assigning Checked and SelectedIndex here can raise the change handlers already wired
			// in the constructor, so optionChanges may be true before the user has touched
			// anything.
			LoadOptions();
			LoadPurposes();
            // These two calls take the hidden move-label placeholders off the Purposes page and
            // add ImageButtons at the same bounds.
            LoadMoveUpButton();
            LoadMoveDownButton();
            
            // Picks which of the two auto check boxes that share a position is shown, based on the
            // GPS logging value just loaded.
            UpdateCheckBoxControls();
            TrialPeriodCheck();
            // Runs after LoadOptions, so the black highlight on the current flag was chosen
            // against the designer Tag values. Only now are the Tags replaced with names from the
            // Languages collection.
            LoadLanguages();
           
            
            // check that the navigator is newer than or equal to the required version
            if (!Options.NavigatorVersionIsOk)
            {
                // With an older navigator, the four navigator-dependent features are disabled and
                // unchecked. Unchecking raises their change handlers where one is wired, so the
                // cleared values can be written on close.
                cbAutoGetTrip.Enabled = false;
                cbAutoGetTrip.Checked = false;
                cbAutoSaveTrip.Enabled = false;
                cbAutoSaveTrip.Checked = false;
                cbAutoGoToNavigator.Enabled = false;
                cbAutoGoToNavigator.Checked = false;
                cbUseGpsLogging.Enabled = false;
                cbUseGpsLogging.Checked = false;
            }


            // Set copytext for version
            System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            string appVersion = currentAssembly.GetName().Version.ToString();
            // Always empty here, so the {2} slot after the version adds nothing.
            string betaString = String.Empty;

            // The second line joins Settings.AssemblyCopyright with the current year from the
            // device clock, formatted with the invariant culture.
            this.tbCopyrightInfo.Text = String.Format("{0} {1}{2} (Build {3})\r\nCopyright© {4} {5}\r\n",
                Settings.AssemblyName, appVersion.Substring(0,5),
                betaString, appVersion.Remove(0,6),
                Settings.AssemblyCopyright, DateTime.Now.Year.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // Restores the cursor that the constructor set to wait.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // From here on OnPaint does its trial handling, and a repeated TrialPeriodCheck no
            // longer creates a second activate button.
            hasLoaded = true;
        }

        /// <summary>
        /// Check the paint event, to check for re-draw.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Paints that arrive during construction and Load are ignored; TrialPeriodCheck sets
            // up the button state during Load instead.
            if (!hasLoaded)
            {
                return;
            }

            // Once activated, each later paint only keeps the activate button hidden and returns.
            if (isActivated)
            {
                ibtnActivate.Visible = false;
                return;
            }

            // While days remain, the warning grows as the trial runs down. For example, 25 days
            // gives red text, 15 days adds "!", 7 days adds "!!", and 3 days uses bold Arial 10
            // with a red background, the form colour for text and "!!!". Above 30 days the text is
            // rebuilt as the count plus the localized TrialDaysLeft string.
            if (TrialVersion.TrialPeriodLeft > 0)
            {
                ibtnActivate.Visible = true;
                Int32 trialPeriodLeft = TrialVersion.TrialPeriodLeft;
                if (trialPeriodLeft <= 30)
                {
                    ibtnActivate.ForeColor = System.Drawing.Color.Red;
                    if (trialPeriodLeft <= 20 && trialPeriodLeft >= 11)
                    {
                        ibtnActivate.Text += "!";
                    }
                    else if (trialPeriodLeft <= 10 && trialPeriodLeft >= 5)
                    {
                        ibtnActivate.Text += "!!";
                    }
                    else if (trialPeriodLeft < 5)
                    {
                        ibtnActivate.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
                        ibtnActivate.BackColor = System.Drawing.Color.Red;
                        ibtnActivate.ForeColor = this.BackColor;
                        ibtnActivate.Text += "!!!";
                    }
                }
                else
                {
                    ibtnActivate.Text = trialPeriodLeft.ToString() + " " + Trip.Language.ActivationStrings.TrialDaysLeft;
                }
                return;
            }

            // This point is reached only when the install is not activated and no trial days are
            // left. The flag stops a second round of message boxes.
            if (wasActivatePrompted)
            {
                return;
            }
            // The flag is set before the modal windows open, because closing them repaints this
            // form and OnPaint runs again.
            wasActivatePrompted = true;
            // either not yet started, or trial has just expired
            MessageBoxEx.Show(Trip.Language.ActivationStrings.TrialPeriodEndedText,
                    Trip.Language.ActivationStrings.TrialPeriodEndedTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

            // Opens the activation form modally. The result is then checked with a fresh
            // Activation object rather than through the form.
            frmActivate actForm = new frmActivate();
            actForm.ShowDialog();

            Activation activation = new Activation();
            if (activation.IsActivated())
            {
                // Setting isActivated first makes the early return at the top of OnPaint handle
                // all later paints.
                isActivated = true;
                cbAutoSaveTrip.Enabled = true;
                cbAutoGetTrip.Enabled = true;
                cbAutoGoToNavigator.Enabled = true;
                cbUseGpsLogging.Enabled = true;

                // The button lives on GeneralTabPage, where LoadActivateButton added it, so it is
                // removed from there before being disposed.
                GeneralTabPage.Controls.Remove(ibtnActivate);
                ibtnActivate.Dispose();

                MessageBoxEx.Show(Trip.Language.ActivationStrings.ActivationSuccessText,
                    Trip.Language.ActivationStrings.ActivationSuccessCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Activation was not completed, so the trial-only features stay disabled and
                // unchecked.
                cbAutoGetTrip.Enabled = false;
                cbAutoGetTrip.Checked = false;
                cbAutoSaveTrip.Enabled = false;
                cbAutoSaveTrip.Checked = false;
                cbAutoGoToNavigator.Enabled = false;
                cbAutoGoToNavigator.Checked = false;
                cbUseGpsLogging.Enabled = false;
                cbUseGpsLogging.Checked = false;
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptionsDialog));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.GeneralTabPage = new System.Windows.Forms.TabPage();
            this.lblSelectedNavigator = new System.Windows.Forms.Label();
            this.cbSelectedNavigator = new System.Windows.Forms.ComboBox();
            this.lblTrialPeriodLeft = new System.Windows.Forms.Label();
            this.cbAutoSaveTrip = new System.Windows.Forms.CheckBox();
            this.cbUseGpsLogging = new System.Windows.Forms.CheckBox();
            this.cbUseStartStopKm = new System.Windows.Forms.CheckBox();
            this.cbOkOptions = new System.Windows.Forms.Button();
            this.lblGotoTrip = new System.Windows.Forms.Label();
            this.cbGotoTripApp = new System.Windows.Forms.ComboBox();
            this.cbAutoGoToNavigator = new System.Windows.Forms.CheckBox();
            this.cbAutoGetTrip = new System.Windows.Forms.CheckBox();
            this.tbCopyrightInfo = new System.Windows.Forms.TextBox();
            this.PurposeTabPage = new System.Windows.Forms.TabPage();
            this.lblPurposeMoveDownPos = new System.Windows.Forms.Label();
            this.lblPurposeMoveUpPos = new System.Windows.Forms.Label();
            this.cbSavePurpose = new System.Windows.Forms.Button();
            this.lbPurposes = new System.Windows.Forms.ListBox();
            this.cbAddPurpose = new System.Windows.Forms.Button();
            this.tbNewPurpose = new System.Windows.Forms.TextBox();
            this.lblPurposeHeadline = new System.Windows.Forms.Label();
            this.cbRemovePurpose = new System.Windows.Forms.Button();
            this.LanguageTabPage = new System.Windows.Forms.TabPage();
            this.pbLang3 = new System.Windows.Forms.PictureBox();
            this.lblCurrentLanguage = new System.Windows.Forms.Label();
            this.lblCurrentLanguageCaption = new System.Windows.Forms.Label();
            this.pbLang2 = new System.Windows.Forms.PictureBox();
            this.pbLang1 = new System.Windows.Forms.PictureBox();
            this.pbLang0 = new System.Windows.Forms.PictureBox();
            this.UnitsTabPage = new System.Windows.Forms.TabPage();
            this.rbKilometers = new System.Windows.Forms.RadioButton();
            this.rbMiles = new System.Windows.Forms.RadioButton();
            this.lblUnits = new System.Windows.Forms.Label();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
            this.tabControl.SuspendLayout();
            this.GeneralTabPage.SuspendLayout();
            this.PurposeTabPage.SuspendLayout();
            this.LanguageTabPage.SuspendLayout();
            this.UnitsTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.GeneralTabPage);
            this.tabControl.Controls.Add(this.PurposeTabPage);
            this.tabControl.Controls.Add(this.LanguageTabPage);
            this.tabControl.Controls.Add(this.UnitsTabPage);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(240, 270);
            this.tabControl.TabIndex = 0;
            // 
            // GeneralTabPage
            // 
            this.GeneralTabPage.Controls.Add(this.lblSelectedNavigator);
            this.GeneralTabPage.Controls.Add(this.cbSelectedNavigator);
            this.GeneralTabPage.Controls.Add(this.lblTrialPeriodLeft);
            this.GeneralTabPage.Controls.Add(this.cbAutoSaveTrip);
            this.GeneralTabPage.Controls.Add(this.cbUseGpsLogging);
            this.GeneralTabPage.Controls.Add(this.cbUseStartStopKm);
            this.GeneralTabPage.Controls.Add(this.cbOkOptions);
            this.GeneralTabPage.Controls.Add(this.lblGotoTrip);
            this.GeneralTabPage.Controls.Add(this.cbGotoTripApp);
            this.GeneralTabPage.Controls.Add(this.cbAutoGoToNavigator);
            this.GeneralTabPage.Controls.Add(this.cbAutoGetTrip);
            this.GeneralTabPage.Controls.Add(this.tbCopyrightInfo);
            this.GeneralTabPage.Location = new System.Drawing.Point(0, 0);
            this.GeneralTabPage.Name = "GeneralTabPage";
            this.GeneralTabPage.Size = new System.Drawing.Size(240, 247);
            this.GeneralTabPage.Text = "Options";
            // 
            // lblSelectedNavigator
            // 
            this.lblSelectedNavigator.Location = new System.Drawing.Point(132, 188);
            this.lblSelectedNavigator.Name = "lblSelectedNavigator";
            this.lblSelectedNavigator.Size = new System.Drawing.Size(99, 20);
            this.lblSelectedNavigator.Text = "Navigator";
            // 
            // cbSelectedNavigator
            // 
            this.cbSelectedNavigator.Location = new System.Drawing.Point(20, 184);
            this.cbSelectedNavigator.Name = "cbSelectedNavigator";
            this.cbSelectedNavigator.Size = new System.Drawing.Size(106, 22);
            this.cbSelectedNavigator.TabIndex = 11;
            // 
            // lblTrialPeriodLeft
            // 
            this.lblTrialPeriodLeft.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTrialPeriodLeft.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(78)), ((System.Byte)(78)), ((System.Byte)(78)));
            this.lblTrialPeriodLeft.Location = new System.Drawing.Point(4, 220);
            this.lblTrialPeriodLeft.Name = "lblTrialPeriodLeft";
            this.lblTrialPeriodLeft.Size = new System.Drawing.Size(96, 20);
            this.lblTrialPeriodLeft.Text = "90 Days left";
            this.lblTrialPeriodLeft.Visible = false;
            // 
            // cbAutoSaveTrip
            // 
            this.cbAutoSaveTrip.Location = new System.Drawing.Point(20, 72);
            this.cbAutoSaveTrip.Name = "cbAutoSaveTrip";
            this.cbAutoSaveTrip.Size = new System.Drawing.Size(213, 20);
            this.cbAutoSaveTrip.TabIndex = 1;
            this.cbAutoSaveTrip.Text = "Auto get when saving trip";
            this.cbAutoSaveTrip.Visible = false;
            // 
            // cbUseGpsLogging
            // 
            this.cbUseGpsLogging.Location = new System.Drawing.Point(20, 132);
            this.cbUseGpsLogging.Name = "cbUseGpsLogging";
            this.cbUseGpsLogging.Size = new System.Drawing.Size(213, 20);
            this.cbUseGpsLogging.TabIndex = 2;
            this.cbUseGpsLogging.Text = "Use GPS Logging";
            // 
            // cbUseStartStopKm
            // 
            this.cbUseStartStopKm.Location = new System.Drawing.Point(20, 112);
            this.cbUseStartStopKm.Name = "cbUseStartStopKm";
            this.cbUseStartStopKm.Size = new System.Drawing.Size(213, 20);
            this.cbUseStartStopKm.TabIndex = 3;
            this.cbUseStartStopKm.Text = "Use start and stop km";
            // 
            // cbOkOptions
            // 
            this.cbOkOptions.Location = new System.Drawing.Point(132, 214);
            this.cbOkOptions.Name = "cbOkOptions";
            this.cbOkOptions.Size = new System.Drawing.Size(84, 23);
            this.cbOkOptions.TabIndex = 4;
            this.cbOkOptions.Text = "OK";
            // 
            // lblGotoTrip
            // 
            this.lblGotoTrip.Location = new System.Drawing.Point(104, 160);
            this.lblGotoTrip.Name = "lblGotoTrip";
            this.lblGotoTrip.Size = new System.Drawing.Size(129, 20);
            this.lblGotoTrip.Text = "Go to Trip";
            // 
            // cbGotoTripApp
            // 
            this.cbGotoTripApp.Items.Add("None");
            this.cbGotoTripApp.Items.Add("Button 1");
            this.cbGotoTripApp.Items.Add("Button 2");
            this.cbGotoTripApp.Items.Add("Button 3");
            this.cbGotoTripApp.Items.Add("Button 4");
            this.cbGotoTripApp.Location = new System.Drawing.Point(20, 156);
            this.cbGotoTripApp.Name = "cbGotoTripApp";
            this.cbGotoTripApp.Size = new System.Drawing.Size(80, 22);
            this.cbGotoTripApp.TabIndex = 6;
            // 
            // cbAutoGoToNavigator
            // 
            this.cbAutoGoToNavigator.Location = new System.Drawing.Point(20, 92);
            this.cbAutoGoToNavigator.Name = "cbAutoGoToNavigator";
            this.cbAutoGoToNavigator.Size = new System.Drawing.Size(213, 20);
            this.cbAutoGoToNavigator.TabIndex = 7;
            this.cbAutoGoToNavigator.Text = "Go to navigator after save trip";
            // 
            // cbAutoGetTrip
            // 
            this.cbAutoGetTrip.Location = new System.Drawing.Point(20, 72);
            this.cbAutoGetTrip.Name = "cbAutoGetTrip";
            this.cbAutoGetTrip.Size = new System.Drawing.Size(184, 20);
            this.cbAutoGetTrip.TabIndex = 8;
            this.cbAutoGetTrip.Text = "Auto get when saving trip";
            // 
            // tbCopyrightInfo
            // 
            this.tbCopyrightInfo.BackColor = System.Drawing.Color.White;
            this.tbCopyrightInfo.Location = new System.Drawing.Point(20, 17);
            this.tbCopyrightInfo.Multiline = true;
            this.tbCopyrightInfo.Name = "tbCopyrightInfo";
            this.tbCopyrightInfo.ReadOnly = true;
            this.tbCopyrightInfo.Size = new System.Drawing.Size(196, 48);
            this.tbCopyrightInfo.TabIndex = 9;
            this.tbCopyrightInfo.Text = "Trip [version] [build] Copyright Vallanix A/S 2006";
            this.tbCopyrightInfo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PurposeTabPage
            // 
            this.PurposeTabPage.Controls.Add(this.lblPurposeMoveDownPos);
            this.PurposeTabPage.Controls.Add(this.lblPurposeMoveUpPos);
            this.PurposeTabPage.Controls.Add(this.cbSavePurpose);
            this.PurposeTabPage.Controls.Add(this.lbPurposes);
            this.PurposeTabPage.Controls.Add(this.cbAddPurpose);
            this.PurposeTabPage.Controls.Add(this.tbNewPurpose);
            this.PurposeTabPage.Controls.Add(this.lblPurposeHeadline);
            this.PurposeTabPage.Controls.Add(this.cbRemovePurpose);
            this.PurposeTabPage.Location = new System.Drawing.Point(0, 0);
            this.PurposeTabPage.Name = "PurposeTabPage";
            this.PurposeTabPage.Size = new System.Drawing.Size(240, 247);
            this.PurposeTabPage.Text = "Purposes";
            // 
            // lblPurposeMoveDownPos
            // 
            this.lblPurposeMoveDownPos.Location = new System.Drawing.Point(184, 140);
            this.lblPurposeMoveDownPos.Name = "lblPurposeMoveDownPos";
            this.lblPurposeMoveDownPos.Size = new System.Drawing.Size(32, 40);
            this.lblPurposeMoveDownPos.Text = "Move Down";
            this.lblPurposeMoveDownPos.Visible = false;
            // 
            // lblPurposeMoveUpPos
            // 
            this.lblPurposeMoveUpPos.Location = new System.Drawing.Point(184, 92);
            this.lblPurposeMoveUpPos.Name = "lblPurposeMoveUpPos";
            this.lblPurposeMoveUpPos.Size = new System.Drawing.Size(32, 40);
            this.lblPurposeMoveUpPos.Text = "Move Up";
            this.lblPurposeMoveUpPos.Visible = false;
            // 
            // cbSavePurpose
            // 
            this.cbSavePurpose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbSavePurpose.Location = new System.Drawing.Point(132, 40);
            this.cbSavePurpose.Name = "cbSavePurpose";
            this.cbSavePurpose.Size = new System.Drawing.Size(84, 23);
            this.cbSavePurpose.TabIndex = 2;
            this.cbSavePurpose.Text = "Save";
            // 
            // lbPurposes
            // 
            this.lbPurposes.Location = new System.Drawing.Point(20, 72);
            this.lbPurposes.Name = "lbPurposes";
            this.lbPurposes.Size = new System.Drawing.Size(156, 128);
            this.lbPurposes.TabIndex = 3;
            // 
            // cbAddPurpose
            // 
            this.cbAddPurpose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbAddPurpose.Location = new System.Drawing.Point(20, 212);
            this.cbAddPurpose.Name = "cbAddPurpose";
            this.cbAddPurpose.Size = new System.Drawing.Size(84, 23);
            this.cbAddPurpose.TabIndex = 4;
            this.cbAddPurpose.Text = "Add";
            // 
            // tbNewPurpose
            // 
            this.tbNewPurpose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular);
            this.tbNewPurpose.Location = new System.Drawing.Point(20, 40);
            this.tbNewPurpose.Name = "tbNewPurpose";
            this.tbNewPurpose.Size = new System.Drawing.Size(104, 22);
            this.tbNewPurpose.TabIndex = 5;
            // 
            // lblPurposeHeadline
            // 
            this.lblPurposeHeadline.Location = new System.Drawing.Point(8, 8);
            this.lblPurposeHeadline.Name = "lblPurposeHeadline";
            this.lblPurposeHeadline.Size = new System.Drawing.Size(212, 20);
            this.lblPurposeHeadline.Text = "Edit Purposes";
            this.lblPurposeHeadline.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cbRemovePurpose
            // 
            this.cbRemovePurpose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbRemovePurpose.Location = new System.Drawing.Point(132, 212);
            this.cbRemovePurpose.Name = "cbRemovePurpose";
            this.cbRemovePurpose.Size = new System.Drawing.Size(84, 23);
            this.cbRemovePurpose.TabIndex = 7;
            this.cbRemovePurpose.Text = "Remove";
            // 
            // LanguageTabPage
            // 
            this.LanguageTabPage.Controls.Add(this.pbLang3);
            this.LanguageTabPage.Controls.Add(this.lblCurrentLanguage);
            this.LanguageTabPage.Controls.Add(this.lblCurrentLanguageCaption);
            this.LanguageTabPage.Controls.Add(this.pbLang2);
            this.LanguageTabPage.Controls.Add(this.pbLang1);
            this.LanguageTabPage.Controls.Add(this.pbLang0);
            this.LanguageTabPage.Location = new System.Drawing.Point(0, 0);
            this.LanguageTabPage.Name = "LanguageTabPage";
            this.LanguageTabPage.Size = new System.Drawing.Size(240, 247);
            this.LanguageTabPage.Text = "Language";
            // 
            // pbLang3
            // 
            this.pbLang3.Image = ((System.Drawing.Image)(resources.GetObject("pbLang3.Image")));
            this.pbLang3.Location = new System.Drawing.Point(122, 131);
            this.pbLang3.Name = "pbLang3";
            this.pbLang3.Size = new System.Drawing.Size(101, 70);
            this.pbLang3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang3.Tag = "Norsk";
            // 
            // lblCurrentLanguage
            // 
            this.lblCurrentLanguage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCurrentLanguage.Location = new System.Drawing.Point(140, 27);
            this.lblCurrentLanguage.Name = "lblCurrentLanguage";
            this.lblCurrentLanguage.Size = new System.Drawing.Size(93, 20);
            this.lblCurrentLanguage.Text = "English";
            // 
            // lblCurrentLanguageCaption
            // 
            this.lblCurrentLanguageCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCurrentLanguageCaption.Location = new System.Drawing.Point(7, 27);
            this.lblCurrentLanguageCaption.Name = "lblCurrentLanguageCaption";
            this.lblCurrentLanguageCaption.Size = new System.Drawing.Size(127, 20);
            this.lblCurrentLanguageCaption.Text = "Current Language:";
            // 
            // pbLang2
            // 
            this.pbLang2.Image = ((System.Drawing.Image)(resources.GetObject("pbLang2.Image")));
            this.pbLang2.Location = new System.Drawing.Point(16, 131);
            this.pbLang2.Name = "pbLang2";
            this.pbLang2.Size = new System.Drawing.Size(101, 70);
            this.pbLang2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang2.Tag = "German";
            // 
            // pbLang1
            // 
            this.pbLang1.Image = ((System.Drawing.Image)(resources.GetObject("pbLang1.Image")));
            this.pbLang1.Location = new System.Drawing.Point(122, 55);
            this.pbLang1.Name = "pbLang1";
            this.pbLang1.Size = new System.Drawing.Size(101, 70);
            this.pbLang1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang1.Tag = "Danish";
            // 
            // pbLang0
            // 
            this.pbLang0.Image = ((System.Drawing.Image)(resources.GetObject("pbLang0.Image")));
            this.pbLang0.Location = new System.Drawing.Point(16, 55);
            this.pbLang0.Name = "pbLang0";
            this.pbLang0.Size = new System.Drawing.Size(101, 70);
            this.pbLang0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang0.Tag = "English";
            // 
            // UnitsTabPage
            // 
            this.UnitsTabPage.Controls.Add(this.rbKilometers);
            this.UnitsTabPage.Controls.Add(this.rbMiles);
            this.UnitsTabPage.Controls.Add(this.lblUnits);
            this.UnitsTabPage.Location = new System.Drawing.Point(0, 0);
            this.UnitsTabPage.Name = "UnitsTabPage";
            this.UnitsTabPage.Size = new System.Drawing.Size(232, 244);
            this.UnitsTabPage.Text = "Units";
            // 
            // rbKilometers
            // 
            this.rbKilometers.Checked = true;
            this.rbKilometers.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.rbKilometers.Location = new System.Drawing.Point(41, 168);
            this.rbKilometers.Name = "rbKilometers";
            this.rbKilometers.Size = new System.Drawing.Size(158, 45);
            this.rbKilometers.TabIndex = 6;
            this.rbKilometers.Text = "Kilometers";
            // 
            // rbMiles
            // 
            this.rbMiles.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.rbMiles.Location = new System.Drawing.Point(41, 128);
            this.rbMiles.Name = "rbMiles";
            this.rbMiles.Size = new System.Drawing.Size(158, 45);
            this.rbMiles.TabIndex = 5;
            this.rbMiles.TabStop = false;
            this.rbMiles.Text = "Miles";
            // 
            // lblUnits
            // 
            this.lblUnits.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lblUnits.Location = new System.Drawing.Point(3, 33);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(234, 81);
            this.lblUnits.Text = "Please specify the units you prefer distances to be expressed in:";
            this.lblUnits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmOptionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 295);
            this.Controls.Add(this.tabControl);
            this.Menu = this.mainMenu;
            this.Name = "frmOptionsDialog";
            this.Text = "Options";
            this.tabControl.ResumeLayout(false);
            this.GeneralTabPage.ResumeLayout(false);
            this.PurposeTabPage.ResumeLayout(false);
            this.LanguageTabPage.ResumeLayout(false);
            this.UnitsTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Builds the same controls as InitializeComponent for a screen wider than tall, with a 320
        /// by 214 client area. Unlike the portrait builder it creates no MainMenu or InputPanel, so
        /// inputPanel stays null in this layout.
        /// </summary>
        private void InitializeComponent_Landscape()
        {
            // Created although this layout adds it to no page. InitializeLanguageSettings and
            // ResizeToPortrait both write to it, so the field must not be null.
            this.lblPurposeHeadline = new System.Windows.Forms.Label();
            // Used only to read the four flag images embedded with the form.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptionsDialog));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.GeneralTabPage = new System.Windows.Forms.TabPage();
            this.lblSelectedNavigator = new System.Windows.Forms.Label();
            this.cbSelectedNavigator = new System.Windows.Forms.ComboBox();
            this.lblTrialPeriodLeft = new System.Windows.Forms.Label();
            this.cbAutoSaveTrip = new System.Windows.Forms.CheckBox();
            this.cbUseGpsLogging = new System.Windows.Forms.CheckBox();
            this.cbUseStartStopKm = new System.Windows.Forms.CheckBox();
            this.cbOkOptions = new System.Windows.Forms.Button();
            this.lblGotoTrip = new System.Windows.Forms.Label();
            this.cbGotoTripApp = new System.Windows.Forms.ComboBox();
            this.cbAutoGoToNavigator = new System.Windows.Forms.CheckBox();
            this.cbAutoGetTrip = new System.Windows.Forms.CheckBox();
            this.tbCopyrightInfo = new System.Windows.Forms.TextBox();
            this.PurposeTabPage = new System.Windows.Forms.TabPage();
            this.lblPurposeMoveDownPos = new System.Windows.Forms.Label();
            this.lblPurposeMoveUpPos = new System.Windows.Forms.Label();
            this.cbSavePurpose = new System.Windows.Forms.Button();
            this.lbPurposes = new System.Windows.Forms.ListBox();
            this.cbAddPurpose = new System.Windows.Forms.Button();
            this.tbNewPurpose = new System.Windows.Forms.TextBox();
            this.cbRemovePurpose = new System.Windows.Forms.Button();
            this.LanguageTabPage = new System.Windows.Forms.TabPage();
            this.pbLang3 = new System.Windows.Forms.PictureBox();
            this.lblCurrentLanguage = new System.Windows.Forms.Label();
            this.lblCurrentLanguageCaption = new System.Windows.Forms.Label();
            this.pbLang2 = new System.Windows.Forms.PictureBox();
            this.pbLang1 = new System.Windows.Forms.PictureBox();
            this.pbLang0 = new System.Windows.Forms.PictureBox();
            this.UnitsTabPage = new System.Windows.Forms.TabPage();
            this.rbKilometers = new System.Windows.Forms.RadioButton();
            this.rbMiles = new System.Windows.Forms.RadioButton();
            this.lblUnits = new System.Windows.Forms.Label();
            // Layout is suspended on the tab control, each page and the form while positions are
            // set, and resumed at the end of the method.
            this.tabControl.SuspendLayout();
            this.GeneralTabPage.SuspendLayout();
            this.PurposeTabPage.SuspendLayout();
            this.LanguageTabPage.SuspendLayout();
            this.UnitsTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.GeneralTabPage);
            this.tabControl.Controls.Add(this.PurposeTabPage);
            this.tabControl.Controls.Add(this.LanguageTabPage);
            this.tabControl.Controls.Add(this.UnitsTabPage);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // The tab control fills the whole 320 by 214 client area. Each page is 320 by 191,
            // leaving 23 pixels (214 - 191) for the tab strip.
            this.tabControl.Size = new System.Drawing.Size(320, 214);
            this.tabControl.TabIndex = 3;
            // 
            // GeneralTabPage
            // 
            this.GeneralTabPage.Controls.Add(this.lblSelectedNavigator);
            this.GeneralTabPage.Controls.Add(this.cbSelectedNavigator);
            this.GeneralTabPage.Controls.Add(this.lblTrialPeriodLeft);
            this.GeneralTabPage.Controls.Add(this.cbAutoSaveTrip);
            this.GeneralTabPage.Controls.Add(this.cbUseGpsLogging);
            this.GeneralTabPage.Controls.Add(this.cbUseStartStopKm);
            this.GeneralTabPage.Controls.Add(this.cbOkOptions);
            this.GeneralTabPage.Controls.Add(this.lblGotoTrip);
            this.GeneralTabPage.Controls.Add(this.cbGotoTripApp);
            this.GeneralTabPage.Controls.Add(this.cbAutoGoToNavigator);
            this.GeneralTabPage.Controls.Add(this.cbAutoGetTrip);
            this.GeneralTabPage.Controls.Add(this.tbCopyrightInfo);
            this.GeneralTabPage.Location = new System.Drawing.Point(0, 0);
            this.GeneralTabPage.Name = "GeneralTabPage";
            this.GeneralTabPage.Size = new System.Drawing.Size(320, 191);
            // Designer caption only; InitializeLanguageSettings replaces it with the localized tab
            // name at Load.
            this.GeneralTabPage.Text = "General";
            // 
            // lblSelectedNavigator
            // 
            this.lblSelectedNavigator.Location = new System.Drawing.Point(139, 145);
            this.lblSelectedNavigator.Name = "lblSelectedNavigator";
            this.lblSelectedNavigator.Size = new System.Drawing.Size(163, 18);
            this.lblSelectedNavigator.Text = "Navigator";
            // 
            // cbSelectedNavigator
            // 
            this.cbSelectedNavigator.Location = new System.Drawing.Point(16, 141);
            this.cbSelectedNavigator.Name = "cbSelectedNavigator";
            this.cbSelectedNavigator.Size = new System.Drawing.Size(117, 22);
            this.cbSelectedNavigator.TabIndex = 27;
            // 
            // lblTrialPeriodLeft
            // 
            this.lblTrialPeriodLeft.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTrialPeriodLeft.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(78)), ((System.Byte)(78)), ((System.Byte)(78)));
            this.lblTrialPeriodLeft.Location = new System.Drawing.Point(5, 167);
            this.lblTrialPeriodLeft.Name = "lblTrialPeriodLeft";
            this.lblTrialPeriodLeft.Size = new System.Drawing.Size(96, 20);
            this.lblTrialPeriodLeft.Text = "90 Days left";
            // Hidden in every layout. LoadActivateButton uses only its bounds for the activate
            // button.
            this.lblTrialPeriodLeft.Visible = false;
            // 
            // cbAutoSaveTrip
            // 
            this.cbAutoSaveTrip.Location = new System.Drawing.Point(16, 41);
            this.cbAutoSaveTrip.Name = "cbAutoSaveTrip";
            this.cbAutoSaveTrip.Size = new System.Drawing.Size(286, 21);
            this.cbAutoSaveTrip.TabIndex = 19;
            this.cbAutoSaveTrip.Text = "Auto get when saving trip";
            // Sits almost on top of cbAutoGetTrip (y 41 against 43). UpdateCheckBoxControls shows
            // only one of the two at a time.
            this.cbAutoSaveTrip.Visible = false;
            // 
            // cbUseGpsLogging
            // 
            this.cbUseGpsLogging.Location = new System.Drawing.Point(16, 96);
            this.cbUseGpsLogging.Name = "cbUseGpsLogging";
            this.cbUseGpsLogging.Size = new System.Drawing.Size(286, 20);
            this.cbUseGpsLogging.TabIndex = 20;
            this.cbUseGpsLogging.Text = "Use GPS Logging";
            // 
            // cbUseStartStopKm
            // 
            this.cbUseStartStopKm.Location = new System.Drawing.Point(16, 78);
            this.cbUseStartStopKm.Name = "cbUseStartStopKm";
            this.cbUseStartStopKm.Size = new System.Drawing.Size(286, 20);
            this.cbUseStartStopKm.TabIndex = 21;
            this.cbUseStartStopKm.Text = "Use start and stop km";
            // 
            // cbOkOptions
            // 
            this.cbOkOptions.Location = new System.Drawing.Point(218, 164);
            this.cbOkOptions.Name = "cbOkOptions";
            this.cbOkOptions.Size = new System.Drawing.Size(84, 23);
            this.cbOkOptions.TabIndex = 22;
            this.cbOkOptions.Text = "OK";
            // 
            // lblGotoTrip
            // 
            this.lblGotoTrip.Location = new System.Drawing.Point(107, 118);
            this.lblGotoTrip.Name = "lblGotoTrip";
            this.lblGotoTrip.Size = new System.Drawing.Size(195, 20);
            this.lblGotoTrip.Text = "Go to Trip";
            // 
            // cbGotoTripApp
            // 
            this.cbGotoTripApp.Items.Add("None");
            this.cbGotoTripApp.Items.Add("Button 1");
            this.cbGotoTripApp.Items.Add("Button 2");
            this.cbGotoTripApp.Items.Add("Button 3");
            this.cbGotoTripApp.Items.Add("Button 4");
            this.cbGotoTripApp.Location = new System.Drawing.Point(16, 116);
            this.cbGotoTripApp.Name = "cbGotoTripApp";
            this.cbGotoTripApp.Size = new System.Drawing.Size(85, 22);
            this.cbGotoTripApp.TabIndex = 23;
            // 
            // cbAutoGoToNavigator
            // 
            this.cbAutoGoToNavigator.Location = new System.Drawing.Point(16, 60);
            this.cbAutoGoToNavigator.Name = "cbAutoGoToNavigator";
            this.cbAutoGoToNavigator.Size = new System.Drawing.Size(286, 20);
            this.cbAutoGoToNavigator.TabIndex = 24;
            this.cbAutoGoToNavigator.Text = "Go to navigator after save trip";
            // 
            // cbAutoGetTrip
            // 
            this.cbAutoGetTrip.Location = new System.Drawing.Point(16, 43);
            this.cbAutoGetTrip.Name = "cbAutoGetTrip";
            this.cbAutoGetTrip.Size = new System.Drawing.Size(286, 20);
            this.cbAutoGetTrip.TabIndex = 25;
            this.cbAutoGetTrip.Text = "Auto get when saving trip";
            // 
            // tbCopyrightInfo
            // 
            this.tbCopyrightInfo.BackColor = System.Drawing.Color.White;
            this.tbCopyrightInfo.Location = new System.Drawing.Point(16, 3);
            this.tbCopyrightInfo.Multiline = true;
            this.tbCopyrightInfo.Name = "tbCopyrightInfo";
            this.tbCopyrightInfo.ReadOnly = true;
            this.tbCopyrightInfo.Size = new System.Drawing.Size(286, 37);
            this.tbCopyrightInfo.TabIndex = 26;
            this.tbCopyrightInfo.Text = "Trip [version] [build] Copyright Vallanix A/S 2006";
            this.tbCopyrightInfo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PurposeTabPage
            // 
            this.PurposeTabPage.Controls.Add(this.lblPurposeMoveDownPos);
            this.PurposeTabPage.Controls.Add(this.lblPurposeMoveUpPos);
            this.PurposeTabPage.Controls.Add(this.cbSavePurpose);
            this.PurposeTabPage.Controls.Add(this.lbPurposes);
            this.PurposeTabPage.Controls.Add(this.cbAddPurpose);
            this.PurposeTabPage.Controls.Add(this.tbNewPurpose);
            this.PurposeTabPage.Controls.Add(this.cbRemovePurpose);
            this.PurposeTabPage.Location = new System.Drawing.Point(0, 0);
            this.PurposeTabPage.Name = "PurposeTabPage";
            this.PurposeTabPage.Size = new System.Drawing.Size(320, 191);
            this.PurposeTabPage.Text = "Purposes";
            // 
            // lblPurposeMoveDownPos
            // 
            this.lblPurposeMoveDownPos.Location = new System.Drawing.Point(268, 94);
            this.lblPurposeMoveDownPos.Name = "lblPurposeMoveDownPos";
            this.lblPurposeMoveDownPos.Size = new System.Drawing.Size(32, 40);
            this.lblPurposeMoveDownPos.Text = "Move Down";
            // Hidden placeholder whose bounds the move-down ImageButton takes.
            this.lblPurposeMoveDownPos.Visible = false;
            // 
            // lblPurposeMoveUpPos
            // 
            this.lblPurposeMoveUpPos.Location = new System.Drawing.Point(268, 54);
            this.lblPurposeMoveUpPos.Name = "lblPurposeMoveUpPos";
            this.lblPurposeMoveUpPos.Size = new System.Drawing.Size(32, 40);
            this.lblPurposeMoveUpPos.Text = "Move Up";
            this.lblPurposeMoveUpPos.Visible = false;
            // 
            // cbSavePurpose
            // 
            this.cbSavePurpose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbSavePurpose.Location = new System.Drawing.Point(216, 7);
            this.cbSavePurpose.Name = "cbSavePurpose";
            this.cbSavePurpose.Size = new System.Drawing.Size(84, 23);
            this.cbSavePurpose.TabIndex = 2;
            this.cbSavePurpose.Text = "Save";
            // 
            // lbPurposes
            // 
            this.lbPurposes.Location = new System.Drawing.Point(21, 38);
            this.lbPurposes.Name = "lbPurposes";
            this.lbPurposes.Size = new System.Drawing.Size(241, 114);
            this.lbPurposes.TabIndex = 3;
            // 
            // cbAddPurpose
            // 
            this.cbAddPurpose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbAddPurpose.Location = new System.Drawing.Point(67, 158);
            this.cbAddPurpose.Name = "cbAddPurpose";
            this.cbAddPurpose.Size = new System.Drawing.Size(84, 23);
            this.cbAddPurpose.TabIndex = 4;
            this.cbAddPurpose.Text = "Add";
            // 
            // tbNewPurpose
            // 
            this.tbNewPurpose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular);
            this.tbNewPurpose.Location = new System.Drawing.Point(21, 7);
            this.tbNewPurpose.Name = "tbNewPurpose";
            this.tbNewPurpose.Size = new System.Drawing.Size(189, 22);
            this.tbNewPurpose.TabIndex = 5;
            // 
            // cbRemovePurpose
            // 
            this.cbRemovePurpose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbRemovePurpose.Location = new System.Drawing.Point(169, 158);
            this.cbRemovePurpose.Name = "cbRemovePurpose";
            this.cbRemovePurpose.Size = new System.Drawing.Size(84, 23);
            this.cbRemovePurpose.TabIndex = 7;
            this.cbRemovePurpose.Text = "Remove";
            // 
            // LanguageTabPage
            // 
            this.LanguageTabPage.Controls.Add(this.pbLang3);
            this.LanguageTabPage.Controls.Add(this.lblCurrentLanguage);
            this.LanguageTabPage.Controls.Add(this.lblCurrentLanguageCaption);
            this.LanguageTabPage.Controls.Add(this.pbLang2);
            this.LanguageTabPage.Controls.Add(this.pbLang1);
            this.LanguageTabPage.Controls.Add(this.pbLang0);
            this.LanguageTabPage.Location = new System.Drawing.Point(0, 0);
            this.LanguageTabPage.Name = "LanguageTabPage";
            this.LanguageTabPage.Size = new System.Drawing.Size(320, 191);
            this.LanguageTabPage.Text = "Language";
            // 
            // pbLang3
            // 
            this.pbLang3.Image = ((System.Drawing.Image)(resources.GetObject("pbLang3.Image")));
            this.pbLang3.Location = new System.Drawing.Point(163, 108);
            this.pbLang3.Name = "pbLang3";
            this.pbLang3.Size = new System.Drawing.Size(101, 70);
            this.pbLang3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // Tags in this layout are partly native names (Deutsch, Dansk), while portrait uses
            // German and Danish. LoadOptions compares Options.Language against these designer Tags
            // before LoadLanguages overwrites them.
            this.pbLang3.Tag = "Norsk";
            // 
            // lblCurrentLanguage
            // 
            this.lblCurrentLanguage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCurrentLanguage.Location = new System.Drawing.Point(163, 4);
            this.lblCurrentLanguage.Name = "lblCurrentLanguage";
            this.lblCurrentLanguage.Size = new System.Drawing.Size(93, 20);
            this.lblCurrentLanguage.Text = "English";
            // 
            // lblCurrentLanguageCaption
            // 
            this.lblCurrentLanguageCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCurrentLanguageCaption.Location = new System.Drawing.Point(30, 4);
            this.lblCurrentLanguageCaption.Name = "lblCurrentLanguageCaption";
            this.lblCurrentLanguageCaption.Size = new System.Drawing.Size(127, 20);
            this.lblCurrentLanguageCaption.Text = "Current Language:";
            // 
            // pbLang2
            // 
            this.pbLang2.Image = ((System.Drawing.Image)(resources.GetObject("pbLang2.Image")));
            this.pbLang2.Location = new System.Drawing.Point(57, 108);
            this.pbLang2.Name = "pbLang2";
            this.pbLang2.Size = new System.Drawing.Size(101, 70);
            this.pbLang2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang2.Tag = "Deutsch";
            // 
            // pbLang1
            // 
            this.pbLang1.Image = ((System.Drawing.Image)(resources.GetObject("pbLang1.Image")));
            this.pbLang1.Location = new System.Drawing.Point(163, 32);
            this.pbLang1.Name = "pbLang1";
            this.pbLang1.Size = new System.Drawing.Size(101, 70);
            this.pbLang1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang1.Tag = "Dansk";
            // 
            // pbLang0
            // 
            this.pbLang0.Image = ((System.Drawing.Image)(resources.GetObject("pbLang0.Image")));
            this.pbLang0.Location = new System.Drawing.Point(57, 32);
            this.pbLang0.Name = "pbLang0";
            this.pbLang0.Size = new System.Drawing.Size(101, 70);
            this.pbLang0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang0.Tag = "English";
            // 
            // UnitsTabPage
            // 
            this.UnitsTabPage.Controls.Add(this.rbKilometers);
            this.UnitsTabPage.Controls.Add(this.rbMiles);
            this.UnitsTabPage.Controls.Add(this.lblUnits);
            this.UnitsTabPage.Location = new System.Drawing.Point(0, 0);
            this.UnitsTabPage.Name = "UnitsTabPage";
            this.UnitsTabPage.Size = new System.Drawing.Size(312, 188);
            this.UnitsTabPage.Text = "Units";
            // 
            // rbKilometers
            // 
            this.rbKilometers.Checked = true;
            this.rbKilometers.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.rbKilometers.Location = new System.Drawing.Point(81, 140);
            this.rbKilometers.Name = "rbKilometers";
            this.rbKilometers.Size = new System.Drawing.Size(158, 45);
            this.rbKilometers.TabIndex = 6;
            this.rbKilometers.Text = "Kilometers";
            // 
            // rbMiles
            // 
            this.rbMiles.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.rbMiles.Location = new System.Drawing.Point(81, 100);
            this.rbMiles.Name = "rbMiles";
            this.rbMiles.Size = new System.Drawing.Size(158, 45);
            this.rbMiles.TabIndex = 5;
            // Keeps the Miles button out of the tab order.
            this.rbMiles.TabStop = false;
            this.rbMiles.Text = "Miles";
            // 
            // lblUnits
            // 
            this.lblUnits.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lblUnits.Location = new System.Drawing.Point(7, 5);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(306, 81);
            this.lblUnits.Text = "Please specify the units you prefer distances to be expressed in:";
            this.lblUnits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmOptionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // Lets the form scroll if its content is larger than the visible area.
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(320, 214);
            this.Controls.Add(this.tabControl);
            // The form name differs in each layout; nothing in this class reads it.
            this.Name = "OptionsDialog_240x320";
            this.Text = "Options";
            this.tabControl.ResumeLayout(false);
            this.GeneralTabPage.ResumeLayout(false);
            this.PurposeTabPage.ResumeLayout(false);
            this.LanguageTabPage.ResumeLayout(false);
            this.UnitsTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Square-screen builder with a 240 by 214 client area. It creates the same controls as the
        /// landscape one, also without a MainMenu or InputPanel.
        /// </summary>
        private void InitializeComponent_Square()
        {

            // Created but placed on no page here. Like the landscape builder, it exists for the
            // code that sets its text and position.
            this.lblPurposeHeadline = new System.Windows.Forms.Label();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptionsDialog));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.GeneralTabPage = new System.Windows.Forms.TabPage();
            this.lblSelectedNavigator = new System.Windows.Forms.Label();
            this.cbSelectedNavigator = new System.Windows.Forms.ComboBox();
            this.lblTrialPeriodLeft = new System.Windows.Forms.Label();
            this.cbAutoSaveTrip = new System.Windows.Forms.CheckBox();
            this.cbUseGpsLogging = new System.Windows.Forms.CheckBox();
            this.cbUseStartStopKm = new System.Windows.Forms.CheckBox();
            this.cbOkOptions = new System.Windows.Forms.Button();
            this.lblGotoTrip = new System.Windows.Forms.Label();
            this.cbGotoTripApp = new System.Windows.Forms.ComboBox();
            this.cbAutoGoToNavigator = new System.Windows.Forms.CheckBox();
            this.cbAutoGetTrip = new System.Windows.Forms.CheckBox();
            this.tbCopyrightInfo = new System.Windows.Forms.TextBox();
            this.PurposeTabPage = new System.Windows.Forms.TabPage();
            this.lblPurposeMoveDownPos = new System.Windows.Forms.Label();
            this.lblPurposeMoveUpPos = new System.Windows.Forms.Label();
            this.cbSavePurpose = new System.Windows.Forms.Button();
            this.lbPurposes = new System.Windows.Forms.ListBox();
            this.cbAddPurpose = new System.Windows.Forms.Button();
            this.tbNewPurpose = new System.Windows.Forms.TextBox();
            this.cbRemovePurpose = new System.Windows.Forms.Button();
            this.LanguageTabPage = new System.Windows.Forms.TabPage();
            this.pbLang3 = new System.Windows.Forms.PictureBox();
            this.lblCurrentLanguage = new System.Windows.Forms.Label();
            this.lblCurrentLanguageCaption = new System.Windows.Forms.Label();
            this.pbLang2 = new System.Windows.Forms.PictureBox();
            this.pbLang1 = new System.Windows.Forms.PictureBox();
            this.pbLang0 = new System.Windows.Forms.PictureBox();
            this.UnitsTabPage = new System.Windows.Forms.TabPage();
            this.rbKilometers = new System.Windows.Forms.RadioButton();
            this.rbMiles = new System.Windows.Forms.RadioButton();
            this.lblUnits = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.GeneralTabPage.SuspendLayout();
            this.PurposeTabPage.SuspendLayout();
            this.LanguageTabPage.SuspendLayout();
            this.UnitsTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.GeneralTabPage);
            this.tabControl.Controls.Add(this.PurposeTabPage);
            this.tabControl.Controls.Add(this.LanguageTabPage);
            this.tabControl.Controls.Add(this.UnitsTabPage);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // Same 214-pixel height as landscape but at portrait width, so the General page gets
            // the compact vertical spacing of the landscape layout.
            this.tabControl.Size = new System.Drawing.Size(240, 214);
            this.tabControl.TabIndex = 2;
            // 
            // GeneralTabPage
            // 
            this.GeneralTabPage.Controls.Add(this.lblSelectedNavigator);
            this.GeneralTabPage.Controls.Add(this.cbSelectedNavigator);
            this.GeneralTabPage.Controls.Add(this.lblTrialPeriodLeft);
            this.GeneralTabPage.Controls.Add(this.cbAutoSaveTrip);
            this.GeneralTabPage.Controls.Add(this.cbUseGpsLogging);
            this.GeneralTabPage.Controls.Add(this.cbUseStartStopKm);
            this.GeneralTabPage.Controls.Add(this.cbOkOptions);
            this.GeneralTabPage.Controls.Add(this.lblGotoTrip);
            this.GeneralTabPage.Controls.Add(this.cbGotoTripApp);
            this.GeneralTabPage.Controls.Add(this.cbAutoGoToNavigator);
            this.GeneralTabPage.Controls.Add(this.cbAutoGetTrip);
            this.GeneralTabPage.Controls.Add(this.tbCopyrightInfo);
            this.GeneralTabPage.Location = new System.Drawing.Point(0, 0);
            this.GeneralTabPage.Name = "GeneralTabPage";
            this.GeneralTabPage.Size = new System.Drawing.Size(240, 191);
            this.GeneralTabPage.Text = "General";
            // 
            // lblSelectedNavigator
            // 
            this.lblSelectedNavigator.Location = new System.Drawing.Point(131, 145);
            this.lblSelectedNavigator.Name = "lblSelectedNavigator";
            this.lblSelectedNavigator.Size = new System.Drawing.Size(99, 20);
            this.lblSelectedNavigator.Text = "Navigator";
            // 
            // cbSelectedNavigator
            // 
            this.cbSelectedNavigator.Location = new System.Drawing.Point(19, 141);
            this.cbSelectedNavigator.Name = "cbSelectedNavigator";
            this.cbSelectedNavigator.Size = new System.Drawing.Size(106, 22);
            this.cbSelectedNavigator.TabIndex = 15;
            // 
            // lblTrialPeriodLeft
            // 
            this.lblTrialPeriodLeft.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTrialPeriodLeft.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(78)), ((System.Byte)(78)), ((System.Byte)(78)));
            this.lblTrialPeriodLeft.Location = new System.Drawing.Point(8, 167);
            this.lblTrialPeriodLeft.Name = "lblTrialPeriodLeft";
            this.lblTrialPeriodLeft.Size = new System.Drawing.Size(96, 20);
            this.lblTrialPeriodLeft.Text = "90 Days left";
            this.lblTrialPeriodLeft.Visible = false;
            // 
            // cbAutoSaveTrip
            // 
            this.cbAutoSaveTrip.Location = new System.Drawing.Point(19, 41);
            this.cbAutoSaveTrip.Name = "cbAutoSaveTrip";
            this.cbAutoSaveTrip.Size = new System.Drawing.Size(214, 21);
            this.cbAutoSaveTrip.TabIndex = 1;
            this.cbAutoSaveTrip.Text = "Auto get when saving trip";
            this.cbAutoSaveTrip.Visible = false;
            // 
            // cbUseGpsLogging
            // 
            this.cbUseGpsLogging.Location = new System.Drawing.Point(19, 96);
            this.cbUseGpsLogging.Name = "cbUseGpsLogging";
            this.cbUseGpsLogging.Size = new System.Drawing.Size(214, 20);
            this.cbUseGpsLogging.TabIndex = 2;
            this.cbUseGpsLogging.Text = "Use GPS Logging";
            // 
            // cbUseStartStopKm
            // 
            this.cbUseStartStopKm.Location = new System.Drawing.Point(19, 78);
            this.cbUseStartStopKm.Name = "cbUseStartStopKm";
            this.cbUseStartStopKm.Size = new System.Drawing.Size(214, 20);
            this.cbUseStartStopKm.TabIndex = 3;
            this.cbUseStartStopKm.Text = "Use start and stop km";
            // 
            // cbOkOptions
            // 
            this.cbOkOptions.Location = new System.Drawing.Point(131, 165);
            this.cbOkOptions.Name = "cbOkOptions";
            this.cbOkOptions.Size = new System.Drawing.Size(84, 23);
            this.cbOkOptions.TabIndex = 4;
            this.cbOkOptions.Text = "OK";
            // 
            // lblGotoTrip
            // 
            this.lblGotoTrip.Location = new System.Drawing.Point(105, 118);
            this.lblGotoTrip.Name = "lblGotoTrip";
            this.lblGotoTrip.Size = new System.Drawing.Size(128, 20);
            this.lblGotoTrip.Text = "Go to Trip";
            // 
            // cbGotoTripApp
            // 
            this.cbGotoTripApp.Items.Add("None");
            this.cbGotoTripApp.Items.Add("Button 1");
            this.cbGotoTripApp.Items.Add("Button 2");
            this.cbGotoTripApp.Items.Add("Button 3");
            this.cbGotoTripApp.Items.Add("Button 4");
            this.cbGotoTripApp.Location = new System.Drawing.Point(19, 116);
            this.cbGotoTripApp.Name = "cbGotoTripApp";
            this.cbGotoTripApp.Size = new System.Drawing.Size(80, 22);
            this.cbGotoTripApp.TabIndex = 6;
            // 
            // cbAutoGoToNavigator
            // 
            this.cbAutoGoToNavigator.Location = new System.Drawing.Point(19, 60);
            this.cbAutoGoToNavigator.Name = "cbAutoGoToNavigator";
            this.cbAutoGoToNavigator.Size = new System.Drawing.Size(214, 20);
            this.cbAutoGoToNavigator.TabIndex = 7;
            this.cbAutoGoToNavigator.Text = "Go to navigator after save trip";
            // 
            // cbAutoGetTrip
            // 
            this.cbAutoGetTrip.Location = new System.Drawing.Point(19, 43);
            this.cbAutoGetTrip.Name = "cbAutoGetTrip";
            this.cbAutoGetTrip.Size = new System.Drawing.Size(214, 20);
            this.cbAutoGetTrip.TabIndex = 8;
            this.cbAutoGetTrip.Text = "Auto get when saving trip";
            // 
            // tbCopyrightInfo
            // 
            this.tbCopyrightInfo.BackColor = System.Drawing.Color.White;
            this.tbCopyrightInfo.Location = new System.Drawing.Point(19, 3);
            this.tbCopyrightInfo.Multiline = true;
            this.tbCopyrightInfo.Name = "tbCopyrightInfo";
            this.tbCopyrightInfo.ReadOnly = true;
            this.tbCopyrightInfo.Size = new System.Drawing.Size(196, 37);
            this.tbCopyrightInfo.TabIndex = 9;
            this.tbCopyrightInfo.Text = "Trip [version] [build] Copyright Vallanix A/S 2006";
            this.tbCopyrightInfo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PurposeTabPage
            // 
            this.PurposeTabPage.Controls.Add(this.lblPurposeMoveDownPos);
            this.PurposeTabPage.Controls.Add(this.lblPurposeMoveUpPos);
            this.PurposeTabPage.Controls.Add(this.cbSavePurpose);
            this.PurposeTabPage.Controls.Add(this.lbPurposes);
            this.PurposeTabPage.Controls.Add(this.cbAddPurpose);
            this.PurposeTabPage.Controls.Add(this.tbNewPurpose);
            this.PurposeTabPage.Controls.Add(this.cbRemovePurpose);
            this.PurposeTabPage.Location = new System.Drawing.Point(0, 0);
            this.PurposeTabPage.Name = "PurposeTabPage";
            // The Purposes and Units pages are 232 by 188 here, while the General and Language
            // pages are 240 by 191.
            this.PurposeTabPage.Size = new System.Drawing.Size(232, 188);
            this.PurposeTabPage.Text = "Purposes";
            // 
            // lblPurposeMoveDownPos
            // 
            this.lblPurposeMoveDownPos.Location = new System.Drawing.Point(182, 96);
            this.lblPurposeMoveDownPos.Name = "lblPurposeMoveDownPos";
            this.lblPurposeMoveDownPos.Size = new System.Drawing.Size(32, 40);
            this.lblPurposeMoveDownPos.Text = "Move Down";
            this.lblPurposeMoveDownPos.Visible = false;
            // 
            // lblPurposeMoveUpPos
            // 
            this.lblPurposeMoveUpPos.Location = new System.Drawing.Point(182, 56);
            this.lblPurposeMoveUpPos.Name = "lblPurposeMoveUpPos";
            this.lblPurposeMoveUpPos.Size = new System.Drawing.Size(32, 40);
            this.lblPurposeMoveUpPos.Text = "Move Up";
            this.lblPurposeMoveUpPos.Visible = false;
            // 
            // cbSavePurpose
            // 
            this.cbSavePurpose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbSavePurpose.Location = new System.Drawing.Point(132, 7);
            this.cbSavePurpose.Name = "cbSavePurpose";
            this.cbSavePurpose.Size = new System.Drawing.Size(84, 23);
            this.cbSavePurpose.TabIndex = 2;
            this.cbSavePurpose.Text = "Save";
            // 
            // lbPurposes
            // 
            this.lbPurposes.Location = new System.Drawing.Point(20, 38);
            this.lbPurposes.Name = "lbPurposes";
            this.lbPurposes.Size = new System.Drawing.Size(156, 114);
            this.lbPurposes.TabIndex = 3;
            // 
            // cbAddPurpose
            // 
            this.cbAddPurpose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbAddPurpose.Location = new System.Drawing.Point(20, 158);
            this.cbAddPurpose.Name = "cbAddPurpose";
            this.cbAddPurpose.Size = new System.Drawing.Size(84, 23);
            this.cbAddPurpose.TabIndex = 4;
            this.cbAddPurpose.Text = "Add";
            // 
            // tbNewPurpose
            // 
            this.tbNewPurpose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular);
            this.tbNewPurpose.Location = new System.Drawing.Point(20, 7);
            this.tbNewPurpose.Name = "tbNewPurpose";
            this.tbNewPurpose.Size = new System.Drawing.Size(104, 22);
            this.tbNewPurpose.TabIndex = 5;
            // 
            // cbRemovePurpose
            // 
            this.cbRemovePurpose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbRemovePurpose.Location = new System.Drawing.Point(132, 158);
            this.cbRemovePurpose.Name = "cbRemovePurpose";
            this.cbRemovePurpose.Size = new System.Drawing.Size(84, 23);
            this.cbRemovePurpose.TabIndex = 7;
            this.cbRemovePurpose.Text = "Remove";
            // 
            // LanguageTabPage
            // 
            this.LanguageTabPage.Controls.Add(this.pbLang3);
            this.LanguageTabPage.Controls.Add(this.lblCurrentLanguage);
            this.LanguageTabPage.Controls.Add(this.lblCurrentLanguageCaption);
            this.LanguageTabPage.Controls.Add(this.pbLang2);
            this.LanguageTabPage.Controls.Add(this.pbLang1);
            this.LanguageTabPage.Controls.Add(this.pbLang0);
            this.LanguageTabPage.Location = new System.Drawing.Point(0, 0);
            this.LanguageTabPage.Name = "LanguageTabPage";
            this.LanguageTabPage.Size = new System.Drawing.Size(240, 191);
            this.LanguageTabPage.Text = "Language";
            // 
            // pbLang3
            // 
            this.pbLang3.Image = ((System.Drawing.Image)(resources.GetObject("pbLang3.Image")));
            this.pbLang3.Location = new System.Drawing.Point(122, 108);
            this.pbLang3.Name = "pbLang3";
            this.pbLang3.Size = new System.Drawing.Size(101, 70);
            this.pbLang3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // Same designer Tags as the landscape layout; LoadLanguages replaces them at Load.
            this.pbLang3.Tag = "Norsk";
            // 
            // lblCurrentLanguage
            // 
            this.lblCurrentLanguage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCurrentLanguage.Location = new System.Drawing.Point(140, 4);
            this.lblCurrentLanguage.Name = "lblCurrentLanguage";
            this.lblCurrentLanguage.Size = new System.Drawing.Size(93, 20);
            this.lblCurrentLanguage.Text = "English";
            // 
            // lblCurrentLanguageCaption
            // 
            this.lblCurrentLanguageCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCurrentLanguageCaption.Location = new System.Drawing.Point(7, 4);
            this.lblCurrentLanguageCaption.Name = "lblCurrentLanguageCaption";
            this.lblCurrentLanguageCaption.Size = new System.Drawing.Size(127, 20);
            this.lblCurrentLanguageCaption.Text = "Current Language:";
            // 
            // pbLang2
            // 
            this.pbLang2.Image = ((System.Drawing.Image)(resources.GetObject("pbLang2.Image")));
            this.pbLang2.Location = new System.Drawing.Point(16, 108);
            this.pbLang2.Name = "pbLang2";
            this.pbLang2.Size = new System.Drawing.Size(101, 70);
            this.pbLang2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang2.Tag = "Deutsch";
            // 
            // pbLang1
            // 
            this.pbLang1.Image = ((System.Drawing.Image)(resources.GetObject("pbLang1.Image")));
            this.pbLang1.Location = new System.Drawing.Point(122, 32);
            this.pbLang1.Name = "pbLang1";
            this.pbLang1.Size = new System.Drawing.Size(101, 70);
            this.pbLang1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang1.Tag = "Dansk";
            // 
            // pbLang0
            // 
            this.pbLang0.Image = ((System.Drawing.Image)(resources.GetObject("pbLang0.Image")));
            this.pbLang0.Location = new System.Drawing.Point(16, 32);
            this.pbLang0.Name = "pbLang0";
            this.pbLang0.Size = new System.Drawing.Size(101, 70);
            this.pbLang0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang0.Tag = "English";
            // 
            // UnitsTabPage
            // 
            this.UnitsTabPage.Controls.Add(this.rbKilometers);
            this.UnitsTabPage.Controls.Add(this.rbMiles);
            this.UnitsTabPage.Controls.Add(this.lblUnits);
            this.UnitsTabPage.Location = new System.Drawing.Point(0, 0);
            this.UnitsTabPage.Name = "UnitsTabPage";
            this.UnitsTabPage.Size = new System.Drawing.Size(232, 188);
            this.UnitsTabPage.Text = "Units";
            // 
            // rbKilometers
            // 
            this.rbKilometers.Checked = true;
            this.rbKilometers.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.rbKilometers.Location = new System.Drawing.Point(41, 140);
            this.rbKilometers.Name = "rbKilometers";
            this.rbKilometers.Size = new System.Drawing.Size(158, 45);
            this.rbKilometers.TabIndex = 6;
            this.rbKilometers.Text = "Kilometers";
            // 
            // rbMiles
            // 
            this.rbMiles.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.rbMiles.Location = new System.Drawing.Point(41, 100);
            this.rbMiles.Name = "rbMiles";
            this.rbMiles.Size = new System.Drawing.Size(158, 45);
            this.rbMiles.TabIndex = 5;
            this.rbMiles.TabStop = false;
            this.rbMiles.Text = "Miles";
            // 
            // lblUnits
            // 
            this.lblUnits.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lblUnits.Location = new System.Drawing.Point(3, 5);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(234, 81);
            this.lblUnits.Text = "Please specify the units you prefer distances to be expressed in:";
            this.lblUnits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmOptionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // Scrolling is enabled because the square screen gives only 214 pixels of height.
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 214);
            this.Controls.Add(this.tabControl);
            // Layout name only; not read anywhere in this class.
            this.Name = "OptionsDialog_240x240";
            this.Text = "Options";
            this.tabControl.ResumeLayout(false);
            this.GeneralTabPage.ResumeLayout(false);
            this.PurposeTabPage.ResumeLayout(false);
            this.LanguageTabPage.ResumeLayout(false);
            this.UnitsTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion

        #region Eventhandlers

        /// <summary>
        /// Occurs when the form changes.
        /// </summary>
        private void frmOptionsDialog_Resize(object sender, System.EventArgs e)
        {
            // Relayout proceeds only when both the height and the width differ from the last
            // recorded values. For example, 240x320 to 320x240 passes, while a change that keeps
            // one dimension returns here.
            if (this.SCREEN_HEIGHT == System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height ||
                this.SCREEN_WIDTH == System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width)
            {
                // No form size change so don't do anything.
                return;
            }

            // The relayout and the image-button update each have their own try, so a failure in
            // one is logged and the other still runs.
            try
            {
                // A square screen is not narrower than tall, so it takes the portrait branch.
                if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height < System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width)
                    ResizeToLandscape();
                else
                    ResizeToPortrait();
            }
            catch (Exception ex)
            {
                Error.WriteErrorToLog(Settings.AssemblyName, "Error at re-layouting controls in frmOptionsDialog(): " + ex.Message);
            }

            try
            {
                // Must run after the relayout, because it copies the placeholder labels' new
                // bounds onto the image buttons.
                ResizeImageButtons();
            }
            catch (Exception ex)
            {
                Error.WriteErrorToLog(Settings.AssemblyName, "Error at re-layouting controls in frmOptionsDialog(): " + ex.Message);
            }
            
                        
            // Repaint first, then record the new size so the next Resize compares against it.
            this.Refresh();
            this.SCREEN_HEIGHT = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            this.SCREEN_WIDTH = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
        }

        /// <summary>
        /// For use with dynamic resize.
        /// Resizes the ImageButtons.
        /// </summary>
        private void ResizeImageButtons()
        {
            // The placeholder labels are off their pages but still receive positions from
            // ResizeToPortrait and ResizeToLandscape, which makes them the layout anchors for the
            // three ImageButtons.
            this.ibtnActivate.Location = this.lblTrialPeriodLeft.Location;
            this.ibtnActivate.Size = this.lblTrialPeriodLeft.Size;

            this.ibtnMoveUp.Location = this.lblPurposeMoveUpPos.Location;
            this.ibtnMoveUp.Size = this.lblPurposeMoveUpPos.Size;

            this.ibtnMoveDown.Location = this.lblPurposeMoveDownPos.Location;
            this.ibtnMoveDown.Size = this.lblPurposeMoveDownPos.Size;

        }

        /// <summary>
        /// For use with dynamic resize.
        /// Re-layouts the ui to portrait view.
        /// </summary>
        private void ResizeToPortrait()
        {
            // Hard-coded portrait positions. The General page entries match the square builder
            // (for example OK at 131,165), while the Purposes, Language and Units entries match
            // InitializeComponent.
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Size = new System.Drawing.Size(240, 270);

            this.GeneralTabPage.Location = new System.Drawing.Point(0, 0);
            this.GeneralTabPage.Size = new System.Drawing.Size(240, 247);

            this.lblSelectedNavigator.Location = new System.Drawing.Point(131, 145);
            this.lblSelectedNavigator.Size = new System.Drawing.Size(99, 20);

            this.cbSelectedNavigator.Location = new System.Drawing.Point(19, 141);
            this.cbSelectedNavigator.Size = new System.Drawing.Size(106, 22);

            // Moves the activation placeholder; ResizeImageButtons then carries ibtnActivate to
            // this spot.
            this.lblTrialPeriodLeft.Location = new System.Drawing.Point(8, 167);
            this.lblTrialPeriodLeft.Size = new System.Drawing.Size(96, 20);

            this.cbAutoSaveTrip.Location = new System.Drawing.Point(19, 41);
            this.cbAutoSaveTrip.Size = new System.Drawing.Size(214, 21);

            this.cbUseGpsLogging.Location = new System.Drawing.Point(19, 96);
            this.cbUseGpsLogging.Size = new System.Drawing.Size(214, 20);

            this.cbUseStartStopKm.Location = new System.Drawing.Point(19, 78);
            this.cbUseStartStopKm.Size = new System.Drawing.Size(214, 20);

            this.cbOkOptions.Location = new System.Drawing.Point(131, 165);
            this.cbOkOptions.Size = new System.Drawing.Size(84, 23);

            this.lblGotoTrip.Location = new System.Drawing.Point(105, 118);
            this.lblGotoTrip.Size = new System.Drawing.Size(128, 20);

            this.cbGotoTripApp.Location = new System.Drawing.Point(19, 116);
            this.cbGotoTripApp.Size = new System.Drawing.Size(80, 22);

            this.cbAutoGoToNavigator.Location = new System.Drawing.Point(19, 60);
            this.cbAutoGoToNavigator.Size = new System.Drawing.Size(214, 20);

            this.cbAutoGetTrip.Location = new System.Drawing.Point(19, 43);
            this.cbAutoGetTrip.Size = new System.Drawing.Size(214, 20);

            this.tbCopyrightInfo.Location = new System.Drawing.Point(19, 3);
            this.tbCopyrightInfo.Size = new System.Drawing.Size(196, 37);


            this.PurposeTabPage.Location = new System.Drawing.Point(0, 0);
            this.PurposeTabPage.Size = new System.Drawing.Size(240, 247);

            // The move-label placeholders get the portrait positions from InitializeComponent, and
            // the move ImageButtons follow in ResizeImageButtons.
            this.lblPurposeMoveDownPos.Location = new System.Drawing.Point(184, 140);
            this.lblPurposeMoveDownPos.Size = new System.Drawing.Size(32, 40);

            this.lblPurposeMoveUpPos.Location = new System.Drawing.Point(184, 92);
            this.lblPurposeMoveUpPos.Size = new System.Drawing.Size(32, 40);

            this.cbSavePurpose.Location = new System.Drawing.Point(132, 40);
            this.cbSavePurpose.Size = new System.Drawing.Size(84, 23);

            this.lbPurposes.Location = new System.Drawing.Point(20, 72);
            this.lbPurposes.Size = new System.Drawing.Size(156, 128);

            this.cbAddPurpose.Location = new System.Drawing.Point(20, 212);
            this.cbAddPurpose.Size = new System.Drawing.Size(84, 23);

            this.tbNewPurpose.Location = new System.Drawing.Point(20, 40);
            this.tbNewPurpose.Size = new System.Drawing.Size(104, 22);

            // Only the portrait relayout positions the headline label.
            this.lblPurposeHeadline.Location = new System.Drawing.Point(8, 8);
            this.lblPurposeHeadline.Size = new System.Drawing.Size(212, 20);

            this.cbRemovePurpose.Location = new System.Drawing.Point(132, 212);
            this.cbRemovePurpose.Size = new System.Drawing.Size(84, 23);


            this.LanguageTabPage.Location = new System.Drawing.Point(0, 0);
            this.LanguageTabPage.Size = new System.Drawing.Size(240, 247);

            this.lblCurrentLanguage.Location = new System.Drawing.Point(140, 27);
            this.lblCurrentLanguage.Size = new System.Drawing.Size(93, 20);

            this.lblCurrentLanguageCaption.Location = new System.Drawing.Point(7, 27);
            this.lblCurrentLanguageCaption.Size = new System.Drawing.Size(127, 20);

            // The flags are moved but not resized; they keep their 101 by 70 size from the
            // builders.
            this.pbLang0.Location = new System.Drawing.Point(16, 55);
            this.pbLang1.Location = new System.Drawing.Point(122, 55);
            this.pbLang2.Location = new System.Drawing.Point(16, 131);
            this.pbLang3.Location = new System.Drawing.Point(122, 131);


            this.UnitsTabPage.Location = new System.Drawing.Point(0, 0);
            this.UnitsTabPage.Size = new System.Drawing.Size(240, 247);

            // Kilometers sits 40 pixels below Miles, with each button 45 pixels high.
            this.rbKilometers.Location = new System.Drawing.Point(41, 168);
            this.rbKilometers.Size = new System.Drawing.Size(158, 45);

            this.rbMiles.Location = new System.Drawing.Point(41, 128);
            this.rbMiles.Size = new System.Drawing.Size(158, 45);

            this.lblUnits.Location = new System.Drawing.Point(3, 33);
            this.lblUnits.Size = new System.Drawing.Size(234, 81);
        }

        /// <summary>
        /// For use with dynamic resize.
        /// Re-layouts the ui to landscape view.
        /// </summary>
        private void ResizeToLandscape()
        {
            // The values match InitializeComponent_Landscape one for one, so a change to one of
            // the two should be mirrored in the other.
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Size = new System.Drawing.Size(320, 214);

            this.GeneralTabPage.Location = new System.Drawing.Point(0, 0);
            this.GeneralTabPage.Size = new System.Drawing.Size(320, 191);

            this.lblSelectedNavigator.Location = new System.Drawing.Point(139, 145);
            this.lblSelectedNavigator.Size = new System.Drawing.Size(163, 18);

            this.cbSelectedNavigator.Location = new System.Drawing.Point(16, 141);
            this.cbSelectedNavigator.Size = new System.Drawing.Size(117, 22);

            this.lblTrialPeriodLeft.Location = new System.Drawing.Point(5, 167);
            this.lblTrialPeriodLeft.Size = new System.Drawing.Size(96, 20);

            this.cbAutoSaveTrip.Location = new System.Drawing.Point(16, 41);
            this.cbAutoSaveTrip.Size = new System.Drawing.Size(286, 21);

            this.cbUseGpsLogging.Location = new System.Drawing.Point(16, 96);
            this.cbUseGpsLogging.Size = new System.Drawing.Size(286, 20);

            this.cbUseStartStopKm.Location = new System.Drawing.Point(16, 78);
            this.cbUseStartStopKm.Size = new System.Drawing.Size(286, 20);

            this.cbOkOptions.Location = new System.Drawing.Point(218, 164);
            this.cbOkOptions.Size = new System.Drawing.Size(84, 23);

            this.lblGotoTrip.Location = new System.Drawing.Point(107, 118);
            this.lblGotoTrip.Size = new System.Drawing.Size(195, 20);

            this.cbGotoTripApp.Location = new System.Drawing.Point(16, 116);
            this.cbGotoTripApp.Size = new System.Drawing.Size(85, 22);

            this.cbAutoGoToNavigator.Location = new System.Drawing.Point(16, 60);
            this.cbAutoGoToNavigator.Size = new System.Drawing.Size(286, 20);

            this.cbAutoGetTrip.Location = new System.Drawing.Point(16, 43);
            this.cbAutoGetTrip.Size = new System.Drawing.Size(286, 20);

            this.tbCopyrightInfo.Location = new System.Drawing.Point(16, 3);
            this.tbCopyrightInfo.Size = new System.Drawing.Size(286, 37);


            this.PurposeTabPage.Location = new System.Drawing.Point(0, 0);
            this.PurposeTabPage.Size = new System.Drawing.Size(320, 191);

            // Move-label placeholders at the right edge of the wider purpose list;
            // ResizeImageButtons moves the buttons here.
            this.lblPurposeMoveDownPos.Location = new System.Drawing.Point(268, 94);
            this.lblPurposeMoveDownPos.Size = new System.Drawing.Size(32, 40);

            this.lblPurposeMoveUpPos.Location = new System.Drawing.Point(268, 54);
            this.lblPurposeMoveUpPos.Size = new System.Drawing.Size(32, 40);

            this.cbSavePurpose.Location = new System.Drawing.Point(216, 7);
            this.cbSavePurpose.Size = new System.Drawing.Size(84, 23);

            this.lbPurposes.Location = new System.Drawing.Point(21, 38);
            this.lbPurposes.Size = new System.Drawing.Size(241, 114);

            this.cbAddPurpose.Location = new System.Drawing.Point(67, 158);
            this.cbAddPurpose.Size = new System.Drawing.Size(84, 23);

            this.tbNewPurpose.Location = new System.Drawing.Point(21, 7);
            this.tbNewPurpose.Size = new System.Drawing.Size(189, 22);

            this.cbRemovePurpose.Location = new System.Drawing.Point(169, 158);
            this.cbRemovePurpose.Size = new System.Drawing.Size(84, 23);


            this.LanguageTabPage.Location = new System.Drawing.Point(0, 0);
            this.LanguageTabPage.Size = new System.Drawing.Size(320, 191);

            this.lblCurrentLanguage.Location = new System.Drawing.Point(163, 4);
            this.lblCurrentLanguage.Size = new System.Drawing.Size(93, 20);

            this.lblCurrentLanguageCaption.Location = new System.Drawing.Point(30, 4);
            this.lblCurrentLanguageCaption.Size = new System.Drawing.Size(127, 20);

            // Flags in a two-by-two grid shifted right to centre them on the 320-pixel page.
            this.pbLang0.Location = new System.Drawing.Point(57, 32);
            this.pbLang1.Location = new System.Drawing.Point(163, 32);
            this.pbLang2.Location = new System.Drawing.Point(57, 108);
            this.pbLang3.Location = new System.Drawing.Point(163, 108);


            this.UnitsTabPage.Location = new System.Drawing.Point(0, 0);
            this.UnitsTabPage.Size = new System.Drawing.Size(320, 191);

            // Units radio buttons moved 40 pixels right compared with portrait, to centre them on
            // the wider page.
            this.rbKilometers.Location = new System.Drawing.Point(81, 140);
            this.rbKilometers.Size = new System.Drawing.Size(158, 45);

            this.rbMiles.Location = new System.Drawing.Point(81, 100);
            this.rbMiles.Size = new System.Drawing.Size(158, 45);

            this.lblUnits.Location = new System.Drawing.Point(7, 5);
            this.lblUnits.Size = new System.Drawing.Size(306, 81);
        }

        #endregion

        #region Custom Methods

        /// <summary>
        /// Initialize the form according to language settings and if any other language setting file is available, use it.
        /// </summary>
        private void InitializeLanguageSettings()
        {
            // Reads the static string tables in Trip.Language. It runs at Load and again after a
            // language change, once PictureBox_Click has reloaded those tables.
            this.Text = Trip.Language.OptionsDialogStrings.OptionsHeadline;

            /* General Options Tab */
            this.GeneralTabPage.Text = Trip.Language.OptionsDialogStrings.GeneralTabName;
            this.cbAutoGetTrip.Text = Trip.Language.OptionsDialogStrings.AutoGetTripChkBox;
            this.cbAutoSaveTrip.Text = Trip.Language.OptionsDialogStrings.AutoSaveTripChkBox;
            this.cbAutoGoToNavigator.Text = Trip.Language.OptionsDialogStrings.GoToNavigatorChkBox;
            this.cbUseStartStopKm.Text = Trip.Language.OptionsDialogStrings.UseStartStopKmChkBox;
            this.cbUseGpsLogging.Text = Trip.Language.OptionsDialogStrings.UseGpsLoggingChkBox;
            this.lblGotoTrip.Text = Trip.Language.OptionsDialogStrings.GoToTripLabel;
            // Replaces the combo entries in place by index, which leaves the selected index, and
            // so the stored Options.GoToTripButton, unchanged.
            this.cbGotoTripApp.Items[0] = Trip.Language.OptionsDialogStrings.NoneComboElement;
            this.cbGotoTripApp.Items[1] = Trip.Language.OptionsDialogStrings.Button1ComboElement;
            this.cbGotoTripApp.Items[2] = Trip.Language.OptionsDialogStrings.Button2ComboElement;
            this.cbGotoTripApp.Items[3] = Trip.Language.OptionsDialogStrings.Button3ComboElement;
            this.cbGotoTripApp.Items[4] = Trip.Language.OptionsDialogStrings.Button4ComboElement;
            this.cbOkOptions.Text = Trip.Language.OptionsDialogStrings.OkButton;

            /* Purpose Tab */
            this.PurposeTabPage.Text = Trip.Language.OptionsDialogStrings.PurposeTabName;
            // The label exists in every layout, but only the portrait builder adds it to the
            // Purposes page.
            this.lblPurposeHeadline.Text = Trip.Language.OptionsDialogStrings.PurposeHeadline;
            this.cbAddPurpose.Text = Trip.Language.OptionsDialogStrings.PurposeAddButton;
            this.cbSavePurpose.Text = Trip.Language.OptionsDialogStrings.PurposeSaveButton;
            this.cbRemovePurpose.Text = Trip.Language.OptionsDialogStrings.PurposeRemoveButton;

            /* Language Tab */
            this.LanguageTabPage.Text = Trip.Language.OptionsDialogStrings.LanguageTabName;
            // Only the caption is localized; lblCurrentLanguage shows the language name held in
            // Options or the flag's Tag.
            this.lblCurrentLanguageCaption.Text = Trip.Language.OptionsDialogStrings.LanguageCurrentLanguage;

            /* Units Tab */
            this.UnitsTabPage.Text = Trip.Language.OptionsDialogStrings.UnitsTabName;
            // Only the Units page texts are localized here; the radio states come from
            // LoadOptions.
            this.lblUnits.Text = Trip.Language.OptionsDialogStrings.UnitsSelectHeadline;
            this.rbMiles.Text = Trip.Language.OptionsDialogStrings.UnitsMiles;
            this.rbKilometers.Text = Trip.Language.OptionsDialogStrings.UnitsKilometers;
        }

		/// <summary>
		/// Sets the activate button's text and colours from the trial state. It starts the trial on
		/// the first run, and once the trial has expired it disables and clears the trial-only
		/// check boxes. With an activated install it only sets isActivated.
		/// </summary>
		private void TrialPeriodCheck()
		{	
			// Asked once here. OnPaint and the button handler create their own Activation objects
			// after the activation dialog closes.
			Activation activation = new Activation();

            // The activate button is created only on the first call, before Load finishes, so
            // a repeated check does not add a second button. OnPaint hides it once activated.
            if (!hasLoaded)
            {
                LoadActivateButton();
            }

			if (!activation.IsActivated())
			{
				// this is a trialversion
				if (TrialVersion.CheckIfFirstRun())
				{
					// On the first run only the trial is started here; no trial branch below runs.
					TrialVersion.StartTrialVersion();
				}
				else
				{
					if (TrialVersion.CheckIfExpired())
					{
                        // Expired trial: the button shows the localized ended title. The four
                        // feature boxes are turned off, and OnPaint's prompt can re-enable them if
                        // activation then succeeds.
                        ibtnActivate.Text = Trip.Language.ActivationStrings.TrialPeriodEndedTitle;

                        cbAutoGetTrip.Enabled = false;
                        cbAutoGetTrip.Checked = false;
                        cbAutoSaveTrip.Enabled = false;
                        cbAutoSaveTrip.Checked = false;
                        cbAutoGoToNavigator.Enabled = false;
                        cbAutoGoToNavigator.Checked = false;
                        cbUseGpsLogging.Enabled = false;
                        cbUseGpsLogging.Checked = false;
					}
					else
					{
                        ibtnActivate.Visible = true;
                        Int32 trialPeriodLeft = TrialVersion.TrialPeriodLeft;
                        // The text is set only when more than one day is left. For example, 45
                        // days gives "45 <TrialDaysLeft>" in the default grey, 15 days gives red
                        // text with "!", and 3 days gives a red background, text in the form's
                        // colour and "!!!".
                        if (trialPeriodLeft > 1)
                        {
                            ibtnActivate.Text = String.Format("{0} {1}", trialPeriodLeft.ToString(),
                                Trip.Language.ActivationStrings.TrialDaysLeft);
                         
                            if (trialPeriodLeft <= 30)
                            {
                                ibtnActivate.ForeColor = System.Drawing.Color.Red;
                                if (trialPeriodLeft <= 20 && trialPeriodLeft >= 11)
                                {
                                    ibtnActivate.Text += "!";
                                }
                                else if (trialPeriodLeft <= 10 && trialPeriodLeft >= 5)
                                {
                                    ibtnActivate.Text += "!!";
                                }
                                else if (trialPeriodLeft < 5)
                                {
                                    ibtnActivate.BackColor = System.Drawing.Color.Red;
                                    ibtnActivate.ForeColor = this.BackColor;
                                    ibtnActivate.Text += "!!!";
                                }
                            }
                            else
                            {
                                // Over 30 days the same text is rebuilt from a fresh read of
                                // TrialVersion.TrialPeriodLeft.
                                ibtnActivate.Text = String.Format("{0} {1}", TrialVersion.TrialPeriodLeft.ToString(),
                                    Trip.Language.ActivationStrings.TrialDaysLeft);
                            }
                        }
					}
				}
			}
			else
			{
				isActivated = true;
			}
		}
        
        /// <summary>
        /// Load the options into the controls.
        /// </summary>
		private void LoadOptions()
		{
            // Copies each stored option into its control. SaveOptions compares the controls back
            // against the same Options properties on close.
            cbAutoGetTrip.Checked = Options.AutoGetAtSave;
            cbAutoSaveTrip.Checked = Options.AutoSaveAtStop;
            cbAutoGoToNavigator.Checked = Options.GoToNavigatorAfterSave;
            cbUseStartStopKm.Checked = Options.UseStartStopKm;
            cbUseGpsLogging.Checked = Options.UseGpsLogging;
            // Used directly as the combo index, so the stored value must be between 0 and 4.
            cbGotoTripApp.SelectedIndex = Options.GoToTripButton;

            // Add available navigators to list
            for (int i = 0; i < Options.Navigators.Count; i++)
            {
                // Navigators are added in Options.Navigators order, so the combo index SaveOptions
                // stores as SelectedNavigator points into that collection.
                cbSelectedNavigator.Items.Add(Options.Navigators[i]);
            }

            // The stored default is selected only if it is set and in the list. Otherwise the
            // selection stays at -1, and SaveOptions then skips the default-navigator update.
            if (Options.DefaultNavigator != null && cbSelectedNavigator.Items.Contains(Options.DefaultNavigator))
            {
                cbSelectedNavigator.SelectedItem = Options.DefaultNavigator;
            }

            // Both controls are shown only when there is more than one navigator. With one or none
            // they stay hidden, and SaveOptions skips the default-navigator update.
            cbSelectedNavigator.Visible = lblSelectedNavigator.Visible = (Options.Navigators.Count > 1);

            // Language
            lblCurrentLanguage.Text = Options.Language;

            // A black background marks the flag of the current language.
            if (Options.Language == pbLang0.Tag.ToString())
            {
                // At most one flag gets the black background, and none if no Tag matches. The
                // others keep their default background.
                pbLang0.BackColor = System.Drawing.Color.Black;
            }
            else if (Options.Language == pbLang1.Tag.ToString())
            {
                pbLang1.BackColor = System.Drawing.Color.Black;
            }
            else if (Options.Language == pbLang2.Tag.ToString())
            {
                pbLang2.BackColor = System.Drawing.Color.Black;
            }
            else if (Options.Language == pbLang3.Tag.ToString())
            {
                pbLang3.BackColor = System.Drawing.Color.Black;
            }


            // Units
            if (Options.UseMetricSystem)
            {
                // Both radio buttons are set explicitly. Assigning Checked raises no Click, so
                // Options.UseMetricSystem is not written back.
                rbKilometers.Checked = true;
                rbMiles.Checked = false;
            }
            else
            {
                rbMiles.Checked = true;
                rbKilometers.Checked = false;
            }
        }

		/// <summary>
		/// The two auto check boxes share one position. With GPS logging checked cbAutoSaveTrip is
		/// shown, and otherwise cbAutoGetTrip. Called at Load and on each logging toggle.
		/// </summary>
		private void UpdateCheckBoxControls()
		{
            if (cbUseGpsLogging.Checked)
            {
                cbAutoSaveTrip.Visible = true;
                cbAutoGetTrip.Visible = false;

                // Queried live from the navigator singleton. While it is logging, both the logging
                // and the start/stop km boxes are locked so neither can change mid-log.
                if (GenericNavigator.Navigator.Instance.IsLoggingGPS)
                {
                    cbUseGpsLogging.Enabled = false;
                    cbUseStartStopKm.Enabled = false;
                }
                else
                {
                    cbUseGpsLogging.Enabled = true;
                    cbUseStartStopKm.Enabled = true;
                }
            }
            else
            {
                cbAutoGetTrip.Visible = true;
                cbAutoSaveTrip.Visible = false;
            }
		}

        /// <summary>
        /// Load the purpose list into listbox.
        /// </summary>
		private void LoadPurposes()
		{
            // Clearing first lets PictureBox_Click call this again after a language switch without
            // doubling the entries.
            lbPurposes.Items.Clear();
			foreach (PurposeItem purpose in PurposeHandler.PurposeList)
			{
				// Only the text goes into the list box; a purpose's position is implied by the
				// order in which PurposeHandler.PurposeList enumerates.
				this.lbPurposes.Items.Add(purpose.Text);
			}
		}

        /// <summary>
        /// Load the activate button and add it to the controls.
        /// </summary>
        private void LoadActivateButton()
        {
            // The label is taken off the page but kept, because ResizeImageButtons still reads its
            // bounds.
            GeneralTabPage.Controls.Remove(lblTrialPeriodLeft);

            ibtnActivate = new ImageButton();
            // The image is an empty bitmap of the placeholder's size, 96 by 20 in every layout.
            ibtnActivate.Image = new System.Drawing.Bitmap(this.lblTrialPeriodLeft.Width, this.lblTrialPeriodLeft.Height);
            ibtnActivate.Location = lblTrialPeriodLeft.Location;
            ibtnActivate.Size = lblTrialPeriodLeft.Size;
            // Same grey and Arial 9.75 as the placeholder label, but underlined instead of bold.
            ibtnActivate.ForeColor = System.Drawing.Color.FromArgb(78, 78, 78);
            ibtnActivate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Underline);
            // A tap opens the activation form; see ibtnActivate_Click.
            ibtnActivate.Click += new EventHandler(ibtnActivate_Click);

            GeneralTabPage.Controls.Add(ibtnActivate);
        }
        
        /// <summary>
        /// Load the move up button and add it to the controls.
        /// </summary>
        private void LoadMoveUpButton()
        {
            // Removes the placeholder, which stays as the source of the button's bounds.
            PurposeTabPage.Controls.Remove(lblPurposeMoveUpPos);

            ibtnMoveUp = new ImageButton();

            try
            {
                // Loads the assembly named by Settings.AssemblyName and reads the embedded
                // resource Settings.AssemblyImages plus "move_up.jpg". Any exception is shown in a
                // warning box.
                System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(Settings.AssemblyName);
                
                ibtnMoveUp.Image = new Bitmap(assembly.GetManifestResourceStream(Settings.AssemblyImages + "move_up.jpg"));
            }
            catch (Exception exp)
            {
                String strMessage = "Error Loading Move Up button\n\n" + exp.Message;

                Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(strMessage, "Image Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                // Close is requested, but the method carries on, so the button is still placed and
                // wired below.
                Close();
            }

            ibtnMoveUp.Location = lblPurposeMoveUpPos.Location;
            ibtnMoveUp.Size = lblPurposeMoveUpPos.Size;
            // Drawn as a bare image. The click gives a movement effect instead of a box or border.
            ibtnMoveUp.DrawBorder = false;
            ibtnMoveUp.DrawBoxOnClick = false;
            ibtnMoveUp.OnClickMovementEffectEnabled = true;
            ibtnMoveUp.Click += new EventHandler(ibtnMoveUp_Click);

            PurposeTabPage.Controls.Add(ibtnMoveUp);
        }

        /// <summary>
        /// Load the move down button and add it to the controls.
        /// </summary>
        private void LoadMoveDownButton()
        {
            // Mirrors LoadMoveUpButton for the move-down placeholder and the "move_down.jpg"
            // resource.
            PurposeTabPage.Controls.Remove(lblPurposeMoveDownPos);

            ibtnMoveDown = new ImageButton();

            try
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(Settings.AssemblyName);

                ibtnMoveDown.Image = new Bitmap(assembly.GetManifestResourceStream(Settings.AssemblyImages + "move_down.jpg"));
            }
            catch (Exception exp)
            {
                String strMessage = "Error Loading Move Down button\n\n" + exp.Message;

                Vallanix.WindowsMobile.Forms.MessageBoxEx.Show(strMessage, "Image Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                Close();
            }

            ibtnMoveDown.Location = lblPurposeMoveDownPos.Location;
            ibtnMoveDown.Size = lblPurposeMoveDownPos.Size;
            ibtnMoveDown.DrawBorder = false;
            ibtnMoveDown.DrawBoxOnClick = false;
            ibtnMoveDown.OnClickMovementEffectEnabled = true;
            ibtnMoveDown.Click += new EventHandler(ibtnMoveDown_Click);

            PurposeTabPage.Controls.Add(ibtnMoveDown);
        }

        /// <summary>
        /// Load the languages and icons from the Language.Languages collection.
        /// </summary>
        private void LoadLanguages()
        {
            // The language collection is loaded from its own source, separate from the designer
            // Tags and images.
            Language.Languages lang = new Trip.Language.Languages();
            lang.Load();

            // Language i goes to the picture box named pbLang{i}; for example, the second language
            // fills pbLang1. Languages past index 3 have no box, and boxes past the collection's
            // count keep their designer Tag and image.
            for (Int32 i = 0; i < lang.Count; i++)
            {
                foreach (Control ctrl in LanguageTabPage.Controls)
                {
                    PictureBox pb = ctrl as PictureBox;
                    if (pb != null && pb.Name == String.Format("pbLang{0}", i.ToString()))
                    {
                        // The Tag is set before the image is loaded, so a language whose flag
                        // fails still gets its name on the box.
                        pb.Tag = lang[i].Name;
                        try
                        {
                            pb.Image = lang[i].Flag;
                        }
                        catch (Exception exp)
                        {
                            // A flag image that cannot be loaded is logged, and the box keeps its
                            // previous image.
                            String eMsg = String.Format("Unable to load flag image for {0} due to: {1}", lang[i].Name, exp.Message);
                            Error.WriteErrorToLog("Trip", eMsg);
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save the options.
        /// </summary>
        private void SaveOptions()
        {
            // Each option is written only when it differs from the stored value. Any exception is
            // logged and swallowed, so closing the form goes on.
            try
            {
                if (Options.AutoGetAtSave != cbAutoGetTrip.Checked)
                {
                    Options.AutoGetAtSave = cbAutoGetTrip.Checked;
                }

                if (Options.AutoSaveAtStop != cbAutoSaveTrip.Checked)
                {
                    Options.AutoSaveAtStop = cbAutoSaveTrip.Checked;
                }

                if (Options.GoToNavigatorAfterSave != cbAutoGoToNavigator.Checked)
                {
                    Options.GoToNavigatorAfterSave = cbAutoGoToNavigator.Checked;
                }

                if (Options.UseStartStopKm != cbUseStartStopKm.Checked)
                {
                    Options.UseStartStopKm = cbUseStartStopKm.Checked;
                }

                if (Options.UseGpsLogging != cbUseGpsLogging.Checked)
                {
                    Options.UseGpsLogging = cbUseGpsLogging.Checked;
                }

                if (Options.GoToTripButton != cbGotoTripApp.SelectedIndex)
                {
                    // Stored as the raw combo index, 0 for None and 1 to 4 for the buttons.
                    Options.GoToTripButton = cbGotoTripApp.SelectedIndex;
                }

                if (Options.SelectedNavigator != cbSelectedNavigator.SelectedIndex)
                {
                    // Stores the combo index, which is -1 when nothing is selected.
                    Options.SelectedNavigator = cbSelectedNavigator.SelectedIndex;
                }

                // The default navigator is updated only when the combo is shown (more than one
                // navigator) and an entry is selected. It is stored by name through
                // SetDefaultNavigator.
                if (cbSelectedNavigator.Visible)
                {
                    if (cbSelectedNavigator.SelectedIndex != -1)
                    {
                        String navigatorName = cbSelectedNavigator.SelectedItem.ToString();

                        if (Options.DefaultNavigator != navigatorName)
                        {
                            Options.SetDefaultNavigator(navigatorName);
                        }
                    }
                }
            }
            catch (System.Xml.XmlException exp)
            {
                // XML errors are caught separately only so the log line can name them.
                Error.WriteErrorToLog(Settings.AssemblyName, "An XML Error occured while trying to save settings: " + exp.Message);
            }
            catch (Exception exp)
            {
                Error.WriteErrorToLog(Settings.AssemblyName, "An Error occured while trying to save settings: " + exp.Message);
            }
        }

        /// <summary>
        /// Save the purpose list.
        /// </summary>
		private void SavePurposes()
		{
			// Rebuilds the whole purpose list from the list box order. For example, items Work and
			// Home become Work at position 0 and Home at position 1.
			List<PurposeItem> purposeList = new List<PurposeItem>();
			
			PurposeItem item;
            Int32 i = 0;
			// The items are strings, because LoadPurposes and the add, save and move handlers
			// insert only text.
			foreach (String purpose in this.lbPurposes.Items)
			{
				item = new PurposeItem();
				item.Text = purpose;
				item.Position = i;
				purposeList.Add(item);
				i++;
			}

			// The complete list replaces what PurposeHandler holds. Removed entries disappear
			// because they are simply not in the new list.
			PurposeHandler.SavePurposes(purposeList);
		}

        #endregion

        #region Event Handlers

        /// <summary>
        /// User-started version of the activation path that OnPaint takes when the trial ends. It
        /// opens the activation form modally and then checks the result again.
        /// </summary>
        private void ibtnActivate_Click(object sender, EventArgs e)
        {
            frmActivate activateForm = new frmActivate();
            activateForm.ShowDialog();

            Activation activation = new Activation();
            if (activation.IsActivated())
            {
                // With isActivated set, OnPaint keeps the button hidden from the next paint on.
                this.isActivated = true;
                MessageBoxEx.Show(Trip.Language.ActivationStrings.ActivationSuccessText, 
                    Trip.Language.ActivationStrings.ActivationSuccessCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                // Re-enables the four trial-only features but leaves them unchecked; the user must
                // tick them again.
                this.cbAutoSaveTrip.Enabled = true;
                this.cbAutoGetTrip.Enabled = true;
                this.cbAutoGoToNavigator.Enabled = true;
                this.cbUseGpsLogging.Enabled = true;

                this.Controls.Remove(ibtnActivate);
                ibtnActivate.Dispose();
            }
        }

        /// <summary>
        /// Handles occurances of the Ok clickevent.
        /// </summary>
        private void Ok_Click(Object sender, EventArgs e)
		{
            // Closing runs the flagged saves, so closing the form by any route saves the same way.
            this.Close();
		}

        /// <summary>
        /// Handles the Add Purpose clickEvent
        /// </summary>
        private void cbAddPurpose_Click(object sender, EventArgs e)
        {
            // Empty text adds nothing. Duplicates are not checked, so the same purpose text can
            // appear twice.
            if (tbNewPurpose.Text.Length > 0)
            {
                this.lbPurposes.Items.Add(tbNewPurpose.Text);
                tbNewPurpose.Text = String.Empty;
            }

            // The flags are set even when nothing was added, so closing rewrites the purpose list
            // anyway.
            changes = true;
            purposeChanges = true;
        }

        /// <summary>
        /// Handles the Remove Purpose clickEvent
        /// </summary>
        private void cbRemovePurpose_Click(object sender, EventArgs e)
        {
            // With no selection nothing is removed, but the flags below are still set.
            if (lbPurposes.SelectedIndex > -1)
            {
                this.lbPurposes.Items.RemoveAt(this.lbPurposes.SelectedIndex);
            }

            changes = true;
            purposeChanges = true;
        }

        /// <summary>
        /// Handles occurances of the Gotfocus eventhandler.
        /// </summary>
        private void tbNewPurpose_GotFocus(object sender, EventArgs e)
        {
            // inputPanel exists only in the portrait layout. Otherwise the Win32.SIP helper is
            // used.
            if (this.inputPanel != null)
            {
                // Enabled is set only when it differs, so repeated focus events do not toggle the
                // panel again.
                if (!this.inputPanel.Enabled)
                    this.inputPanel.Enabled = true;
            }
            else
            {
                Win32.SIP.ShowSIPButton();
            }
        }

        /// <summary>
        /// Handles occurances of the LostFocus eventhandler.
        /// </summary>
        private void tbNewPurpose_LostFocus(object sender, EventArgs e)
        {
            // Mirror of the focus handler: it disables the panel, or without one uses the
            // Win32.SIP hide call.
            if (this.inputPanel != null)
            {
                if (this.inputPanel.Enabled)
                    this.inputPanel.Enabled = false;
            }
            else
            {
                Win32.SIP.HideSIPButton();
            }
        }

        /// <summary>
        /// Occurs when the form closes.
        /// </summary>
        private void frmOptionsDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Nothing is saved unless some handler set changes. Options and purposes are then
            // saved independently, and the close is never cancelled.
            if (changes)
            {
                // The wait cursor covers the possibly slow save calls.
                Cursor.Current = Cursors.WaitCursor;

                if (optionChanges)
                {
                    SaveOptions();
                }

                if (purposeChanges)
                {
                    SavePurposes();
                }

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the Save purpose clickEvent
        /// </summary>
        private void cbSave_Click(object sender, EventArgs e)
        {
            // update or new
            if (lbPurposes.SelectedIndex == -1)
            {
                // No purpose is selected, new purpose: the typed text is added, then the list saved
                cbAddPurpose_Click(sender, e);
                // With no selection, the typed text is added by the add handler and the list is
                // saved at once, not only on close.
                SavePurposes();
            }
            // update
            else if (lbPurposes.SelectedIndex >= 0)
            {
                // Replaces the selected entry at the same index. For example, with A, B, C and B
                // selected (which copied "B" into the box), editing to "Bus" and saving gives A,
                // Bus, C. Empty text leaves the entry as it was.
                if (tbNewPurpose.Text.Length > 0)
                {
                    int index = lbPurposes.SelectedIndex;
                    lbPurposes.Items.RemoveAt(index);
                    lbPurposes.Items.Insert(index, tbNewPurpose.Text);
                    tbNewPurpose.Text = String.Empty;
                }
            }
            // new
            else
            {
                if (tbNewPurpose.Text.Length > 0)
                {
                    lbPurposes.Items.Add(tbNewPurpose.Text);
                    tbNewPurpose.Text = String.Empty;
                    lbPurposes.SelectedIndex = -1; // unselect the list item
                }
            }
            
            // Flags the purposes as changed on every Save tap, so Closing writes the list again.
            changes = true;
            purposeChanges = true;
        }

        /// <summary>
        /// Handles occurances of the SelectedIndexChanged eventhandler.
        /// </summary>
        private void lbPurposes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the selected text into the edit box so Save can replace it. A cleared
            // selection leaves the box as it is.
            if (lbPurposes.SelectedIndex != -1)
            {
                tbNewPurpose.Text = lbPurposes.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Handles occurances of the Click eventhandler
        /// </summary>
        private void ibtnMoveUp_Click(object sender, EventArgs e)
        {
            // With nothing selected or the first entry selected, the handler returns before any
            // change flag is set.
            if (lbPurposes.SelectedIndex == -1 || lbPurposes.SelectedIndex == 0)
            {
                return;
            }

            int selectedindex = lbPurposes.SelectedIndex;
            if (selectedindex > 0)
            {
                // For example, with A, B, C and C selected (index 2), C is removed and inserted at
                // 1, giving A, C, B.
                String sValue = lbPurposes.SelectedItem.ToString();
                lbPurposes.Items.RemoveAt(selectedindex);
                lbPurposes.Items.Insert(selectedindex - 1, sValue);
                // Reselecting the moved item lets repeated taps keep moving it. It also raises
                // SelectedIndexChanged, which copies its text into tbNewPurpose.
                lbPurposes.SelectedIndex = selectedindex - 1;
            }

            changes = true;
            purposeChanges = true;
        }

        /// <summary>
        /// Handles occurances of the Click eventhandler
        /// </summary>
        private void ibtnMoveDown_Click(object sender, EventArgs e)
        {
            // With nothing selected or the last entry selected (index Count - 1), the handler
            // returns before any flag is set.
            if (lbPurposes.SelectedIndex == -1 || lbPurposes.SelectedIndex == lbPurposes.Items.Count - 1)
            {
                return;
            }

            int selectedindex = lbPurposes.SelectedIndex;
            if (selectedindex >= 0 && selectedindex < lbPurposes.Items.Count - 1)
            {
                // For example, with A, B, C and A selected, A is removed and inserted at 1, giving
                // B, A, C, and index 1 is reselected.
                String sValue = lbPurposes.SelectedItem.ToString();
                lbPurposes.Items.RemoveAt(selectedindex);
                lbPurposes.Items.Insert(selectedindex + 1, sValue);
                lbPurposes.SelectedIndex = selectedindex + 1;
            }

            changes = true;
            purposeChanges = true;
        }

        private void cbAutoGetTrip_CheckStateChanged(object sender, EventArgs e)
        {
            // Only records that an option changed; SaveOptions reads the current value from the
            // control on close.
            changes = true;
            optionChanges = true;
        }

        private void cbAutoGoToNavigator_CheckStateChanged(object sender, EventArgs e)
        {
            // Same flag-only handler for the go-to-navigator-after-save box.
            changes = true;
            optionChanges = true;
        }

        private void cbUseStartStopKm_CheckStateChanged(object sender, EventArgs e)
        {
            // Same flag-only handler for the start and stop km box.
            changes = true;
            optionChanges = true;
        }

        private void cbGotoTrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Flags a change of the hardware button choice, which SaveOptions stores as the combo
            // index.
            changes = true;
            optionChanges = true;
        }

        /// <summary>
        /// Navigator select index changed.
        /// </summary>
        private void cbNavigator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Flags a navigator change; SaveOptions stores both the index and, when the combo is
            // shown, the default navigator name.
            changes = true;
            optionChanges = true;
        }

        private void cbUseGpsLogging_CheckStateChanged(object sender, EventArgs e)
        {
            changes = true;
            optionChanges = true;
            // Also re-runs the visibility switch, so cbAutoSaveTrip and cbAutoGetTrip change
            // places as logging is toggled.
            UpdateCheckBoxControls();
        }

        /// <summary>
        /// Event thrown when user clicks the Miles checkbox.
        /// </summary>
        private void rbMiles_Click(object sender, EventArgs e)
        {
            // Written straight to Options, outside the change flags, so the Closing save plays no
            // part in units.
            Options.UseMetricSystem = false;
        }

        /// <summary>
        /// Event thrown when user clicks the Kilometers checkbox.
        /// </summary>
        private void rbKilometers_Click(object sender, EventArgs e)
        {
            // Same direct write as rbMiles_Click, selecting the metric system.
            Options.UseMetricSystem = true;
        }

        /// <summary>
        /// Occurs when user clicks a flag picture.
        /// </summary>
        private void PictureBox_Click(object sender, EventArgs e)
        {
            // The sender is always one of pbLang0 to pbLang3, the only controls wired to this
            // handler.
            PictureBox pb = (PictureBox)sender;

            // Tapping the flag of the current language does nothing.
            if (Options.Language == pb.Tag.ToString())
            {
                return;
            }

            // The question is the localized ConfirmLanguageChange text followed directly by the
            // language name from the Tag.
            if (System.Windows.Forms.DialogResult.No == MessageBoxEx.Show(Trip.Language.MessageBoxStrings.ConfirmLanguageChange + pb.Tag.ToString(),
                Trip.Language.MessageBoxStrings.QuestionCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                return;
            }

            this.lblCurrentLanguage.Text = pb.Tag.ToString();
            pb.BackColor = System.Drawing.Color.Black;

            // Only the flag pictures are PictureBox controls on this page, so every flag other
            // than the tapped one goes white.
            foreach (Control ctrl in LanguageTabPage.Controls)
            {
                if (ctrl is PictureBox)
                {
                    // When every picture is not the selected one, change backcolor to white
                    if (!ctrl.Equals(sender))
                    {
                        ctrl.BackColor = System.Drawing.Color.White;
                    }
                }
            }

            Options.Language = pb.Tag.ToString();
            // The file names use the first two letters of the upper-cased name. For example, Dansk
            // gives DANSK, then DA, then Lang-DA.xml and Purpose-DA.xml. The name needs at least
            // two characters.
            Options.LanguageFile = String.Format("Lang-{0}.xml", pb.Tag.ToString().ToUpper().Substring(0, 2));
            Options.PurposeFile = String.Format("Purpose-{0}.xml", pb.Tag.ToString().ToUpper().Substring(0, 2));

            /* Reload language settings */
            Language.LanguageSettings.LoadOptionsFormStrings();
            // The string tables are reloaded before InitializeLanguageSettings reads them; in the
            // reverse order the form would keep the old texts.
            Language.LanguageSettings.LoadMessageBoxStrings();
            Language.LanguageSettings.LoadActivationStrings();

            // Relabels the form in the new language without reopening it.
            InitializeLanguageSettings();
            // Force the purpose to be reloaded
           
            String purposeFile = String.Format("{0}\\Config\\{1}", System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                            Options.PurposeFile);
            
            // Reads Config\<PurposeFile> next to the executable, for example <exe
            // folder>\Config\Purpose-DA.xml. The list box is then refilled, which replaces any
            // unsaved purpose edits it held.
            PurposeHandler.LoadPurposes(purposeFile);
            LoadPurposes();
        }

        /// <summary>
        /// The user releases a PictureBox, move it back.
        /// </summary>
        private void PictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Undoes MouseDown's shift, for example (16,55) to (17,56) and back to (16,55). The
            // two handlers must stay paired, or each tap would leave the flag displaced.
            PictureBox pb = (PictureBox)sender;
            // Move it back to its orginal location
            pb.Location = new System.Drawing.Point(pb.Location.X - 1, pb.Location.Y - 1);
        }

        /// <summary>
        /// The user presses a PictureBox, move it one pixel.
        /// </summary>
        private void PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Moves the flag one pixel right and down as press feedback; MouseUp moves it back.
            PictureBox pb = (PictureBox)sender;
            // Move it ONE pixel to clearly display that the object has been pressed
            pb.Location = new System.Drawing.Point(pb.Location.X + 1, pb.Location.Y + 1);
        }

        #endregion

    }
}
