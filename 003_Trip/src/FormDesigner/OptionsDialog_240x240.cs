/*
 * Builds a 240 by 214 options form for a small square screen, with a tab control holding General,
 * Purposes, Language and Units pages. The constructor's InitializeComponent call creates and lays
 * out every control, and the form itself attaches no event handlers. Flag images load from the
 * form's resources, and each flag's Tag holds its language name.
 */
namespace Trip.FormDesigner
{
    using System.Drawing;
    using System.Windows.Forms;

    public class OptionsDialog_240x240 : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null unless set elsewhere.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage GeneralTabPage;
        /// <summary>
        /// Starts hidden, so its fixed text appears only if the label is made visible at run time.
        /// </summary>
        private System.Windows.Forms.Label lblTrialPeriodLeft;
        /// <summary>
        /// Hidden and placed two pixels above cbAutoGetTrip with the same caption, so only
        /// cbAutoGetTrip is seen.
        /// </summary>
        private System.Windows.Forms.CheckBox cbAutoSaveTrip;
        private System.Windows.Forms.CheckBox cbUseGpsLogging;
        private System.Windows.Forms.CheckBox cbUseStartStopKm;
        private System.Windows.Forms.Button cbOkOptions;
        private System.Windows.Forms.Label lblGotoTrip;
        private System.Windows.Forms.ComboBox cbGotoTripApp;
        private System.Windows.Forms.CheckBox cbAutoGoToNavigator;
        private System.Windows.Forms.CheckBox cbAutoGetTrip;
        private System.Windows.Forms.TextBox tbCopyrightInfo;
        private System.Windows.Forms.TabPage PurposeTabPage;
        private System.Windows.Forms.Label lblPurposeMoveDownPos;
        private System.Windows.Forms.Label lblPurposeMoveUpPos;
        private System.Windows.Forms.Button cbSavePurpose;
        private System.Windows.Forms.ListBox lbPurposes;
        private System.Windows.Forms.Button cbAddPurpose;
        private System.Windows.Forms.TextBox tbNewPurpose;
        private System.Windows.Forms.Button cbRemovePurpose;
        private System.Windows.Forms.TabPage LanguageTabPage;
        /// <summary>
        /// The flags form a two by two grid: pbLang0 English and pbLang1 Dansk on top, pbLang2
        /// Deutsch and pbLang3 Norsk below.
        /// </summary>
        private System.Windows.Forms.PictureBox pbLang2;
        private System.Windows.Forms.PictureBox pbLang1;
        private System.Windows.Forms.PictureBox pbLang0;
        private System.Windows.Forms.TabPage UnitsTabPage;
        private System.Windows.Forms.Label lblCurrentLanguageCaption;
        private System.Windows.Forms.Label lblCurrentLanguage;
        /// <summary>
        /// Kilometers starts checked; Miles has TabStop off.
        /// </summary>
        private System.Windows.Forms.RadioButton rbKilometers;
        private System.Windows.Forms.RadioButton rbMiles;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.Label lblSelectedNavigator;
        private System.Windows.Forms.ComboBox cbSelectedNavigator;
        private System.Windows.Forms.PictureBox pbLang3;

        public OptionsDialog_240x240()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on an explicit dispose, never from the finalizer.
            if (disposing)
            {
                // Because components can be null here, this check keeps Dispose from throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsDialog_240x240));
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
            this.lblTrialPeriodLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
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
            // OptionsDialog_240x240
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 214);
            this.Controls.Add(this.tabControl);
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
    }
}
