/*
 * Runs a three-step first-run setup: the user picks a language by tapping a flag picture box,
 * confirms it with Yes or No, and then picks miles or kilometers. The constructor compares the
 * primary screen's height and width to choose one of three layout builders. It then docks all
 * three panels to fill the form, wires the events and fills the flag boxes from the loaded
 * language list. Each step writes into the static Options class: the language name, the language
 * and purpose file names, and finally UseMetricSystem. Picking a unit closes the form, and the
 * Closing handler saves Options to the XML path the constructor was given. Resize events move the
 * controls to portrait or landscape coordinates when the screen shape changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Trip.Language;
using Trip.Resources;

namespace Trip
{
	/// <summary>
	/// Only one panel is visible at a time, and the Display methods switch between them. The panels
	/// overlap because all three are docked to fill the form.
	/// </summary>
	public class frmFirstRun : Form
	{
        #region Local vars

        // Var for options file name
        private string XML_OPTIONS_FILE;
        // Var for storing selected picturebox
        private PictureBox pbox;
        // Var for storing selected language
        private string _Language = string.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// XmlOptionsFile is kept unchanged and used only when the form closes, as the target of
        /// Options.SaveOptionsFile.
        /// </summary>
        public frmFirstRun(string XmlOptionsFile)
		{
            XML_OPTIONS_FILE = XmlOptionsFile;

            // DETERMINE ORIENTATION (Portrait vs. Landscape)
            int w, h;
            // Width is read from the captured rectangle and height from a fresh read of the same
            // primary screen bounds. For example, 240x320 is portrait, 320x240 is landscape and
            // 240x240 is square.
            Rectangle r = Screen.PrimaryScreen.Bounds;
            w = r.Width;
            h = Screen.PrimaryScreen.Bounds.Height;

            // The three comparisons cover every possible width/height pair, so exactly one
            // initializer runs. This must happen before anything below, because the panels,
            // buttons and picture boxes are created only inside these methods.
            if (h > w) //PORTRAIT x86
            {
                InitializeComponent();
            } 
            else if (h < w) //LANDSCAPE 
            {
                InitializeComponent_Landscape();
            }
            else if (h == w) //SQUARE 
            {
                InitializeComponent_Square();
            }

			// Docking all three panels to Fill makes them share the whole client area. Which step
			// the user sees then depends only on the Visible flags set by the Display methods.
			panelLanguage.Dock			= DockStyle.Fill;
			panelLanguageConfirm.Dock	= DockStyle.Fill;
            panelMetrics.Dock           = DockStyle.Fill;

            // Every layout checks Kilometers by default, so both buttons are cleared here to leave
            // no unit preselected. The unit is recorded only when one of the two radio buttons
            // raises Click.
            rbMiles.Checked = false;
            rbKilometers.Checked = false;

			// Handlers are attached after the controls exist. This call must run once only,
			// because a second call would subscribe every handler twice.
			AddEventHandlers();

            // Replaces the designer's tags and flag images with those from the language list, so
            // PictureBox_Click later reads the loaded names.
            LoadLanguages();
		}

        /// <summary>
        /// Matches language index i to the picture box named "pbLang" plus i; for example, langs[2]
        /// goes to pbLang2. An index with no matching box is skipped, and a box with no matching
        /// language keeps its designer tag and image. The inner foreach casts every child of
        /// panelLanguage to PictureBox, so that panel must hold only picture boxes.
        /// </summary>
        private void LoadLanguages()
        {
            Languages langs = new Languages();
            langs.Load();
            for (int i = 0; i < langs.Count; i++)
            {
                //find pbox
                foreach (PictureBox pbox in panelLanguage.Controls)
                {
                    if (pbox.Name == String.Format("pbLang{0}", i.ToString()))
                    {
                        // The tag is set before the image is loaded, so a failed flag still leaves
                        // the box selectable under the loaded language name.
                        pbox.Tag = langs[i].Name;
                        try
                        {
                            // If reading the flag throws, the error is written to the log and the
                            // box keeps its designer image. The loop then continues with the next
                            // language.
                            pbox.Image = langs[i].Flag;
                        }
                        catch (Exception ex)
                        {
                            string message = String.Format(
                                "Unable to load flag image for {0} due to: {1}",
                                langs[i].Name,
                                ex.Message);

                            Error.WriteErrorToLog(
                                "Trip",
                                message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Portrait layout: three 240x320 panels sit side by side at x = 3, 249 and 495 in a
        /// 740x329 client area. The flag images come from the form's resources under the keys
        /// "pbLang0.Image" to "pbLang3.Image". The preset tags are the names PictureBox_Click uses
        /// when LoadLanguages does not replace them. ResizeToPortrait repeats these coordinates, so
        /// a change here needs the same change there.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmFirstRun));
            this.panelMetrics = new System.Windows.Forms.Panel();
            this.rbKilometers = new System.Windows.Forms.RadioButton();
            this.rbMiles = new System.Windows.Forms.RadioButton();
            this.lblUnits = new System.Windows.Forms.Label();
            this.panelLanguageConfirm = new System.Windows.Forms.Panel();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.lblLanguageConfirm = new System.Windows.Forms.Label();
            this.panelLanguage = new System.Windows.Forms.Panel();
            this.pbLang2 = new System.Windows.Forms.PictureBox();
            this.pbLang1 = new System.Windows.Forms.PictureBox();
            this.pbLang0 = new System.Windows.Forms.PictureBox();
            this.pbLang3 = new System.Windows.Forms.PictureBox();
            this.panelMetrics.SuspendLayout();
            this.panelLanguageConfirm.SuspendLayout();
            this.panelLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMetrics
            // 
            this.panelMetrics.Controls.Add(this.rbKilometers);
            this.panelMetrics.Controls.Add(this.rbMiles);
            this.panelMetrics.Controls.Add(this.lblUnits);
            this.panelMetrics.Location = new System.Drawing.Point(495, 3);
            this.panelMetrics.Name = "panelMetrics";
            this.panelMetrics.Size = new System.Drawing.Size(240, 320);
            // 
            // rbKilometers
            // 
            this.rbKilometers.Checked = true;
            this.rbKilometers.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.rbKilometers.Location = new System.Drawing.Point(41, 194);
            this.rbKilometers.Name = "rbKilometers";
            this.rbKilometers.Size = new System.Drawing.Size(158, 45);
            this.rbKilometers.TabIndex = 3;
            this.rbKilometers.Text = "Kilometers";
            // 
            // rbMiles
            // 
            this.rbMiles.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.rbMiles.Location = new System.Drawing.Point(41, 154);
            this.rbMiles.Name = "rbMiles";
            this.rbMiles.Size = new System.Drawing.Size(158, 45);
            this.rbMiles.TabIndex = 2;
            this.rbMiles.TabStop = false;
            this.rbMiles.Text = "Miles";
            // 
            // lblUnits
            // 
            this.lblUnits.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lblUnits.Location = new System.Drawing.Point(3, 59);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(234, 81);
            this.lblUnits.Text = "Please specify the units you prefer distances to be expressed in:";
            this.lblUnits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelLanguageConfirm
            // 
            this.panelLanguageConfirm.Controls.Add(this.btnNo);
            this.panelLanguageConfirm.Controls.Add(this.btnYes);
            this.panelLanguageConfirm.Controls.Add(this.lblLanguageConfirm);
            this.panelLanguageConfirm.Location = new System.Drawing.Point(249, 3);
            this.panelLanguageConfirm.Name = "panelLanguageConfirm";
            this.panelLanguageConfirm.Size = new System.Drawing.Size(240, 320);
            // 
            // btnNo
            // 
            this.btnNo.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnNo.Location = new System.Drawing.Point(128, 154);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(93, 32);
            this.btnNo.TabIndex = 5;
            this.btnNo.Text = "No";
            // 
            // btnYes
            // 
            this.btnYes.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnYes.Location = new System.Drawing.Point(19, 154);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(93, 32);
            this.btnYes.TabIndex = 4;
            this.btnYes.Text = "Yes";
            // 
            // lblLanguageConfirm
            // 
            this.lblLanguageConfirm.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.lblLanguageConfirm.Location = new System.Drawing.Point(3, 74);
            this.lblLanguageConfirm.Name = "lblLanguageConfirm";
            this.lblLanguageConfirm.Size = new System.Drawing.Size(234, 66);
            this.lblLanguageConfirm.Text = "[Language]?";
            this.lblLanguageConfirm.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelLanguage
            // 
            this.panelLanguage.Controls.Add(this.pbLang3);
            this.panelLanguage.Controls.Add(this.pbLang2);
            this.panelLanguage.Controls.Add(this.pbLang1);
            this.panelLanguage.Controls.Add(this.pbLang0);
            this.panelLanguage.Location = new System.Drawing.Point(3, 3);
            this.panelLanguage.Name = "panelLanguage";
            this.panelLanguage.Size = new System.Drawing.Size(240, 320);
            // 
            // pbLang2
            // 
            this.pbLang2.Image = ((System.Drawing.Image)(resources.GetObject("pbLang2.Image")));
            this.pbLang2.Location = new System.Drawing.Point(17, 135);
            this.pbLang2.Name = "pbLang2";
            this.pbLang2.Size = new System.Drawing.Size(100, 70);
            this.pbLang2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang2.Tag = "Deutsch";
            // 
            // pbLang1
            // 
            this.pbLang1.Image = ((System.Drawing.Image)(resources.GetObject("pbLang1.Image")));
            this.pbLang1.Location = new System.Drawing.Point(123, 59);
            this.pbLang1.Name = "pbLang1";
            this.pbLang1.Size = new System.Drawing.Size(100, 70);
            this.pbLang1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang1.Tag = "Dansk";
            // 
            // pbLang0
            // 
            this.pbLang0.Image = ((System.Drawing.Image)(resources.GetObject("pbLang0.Image")));
            this.pbLang0.Location = new System.Drawing.Point(17, 59);
            this.pbLang0.Name = "pbLang0";
            this.pbLang0.Size = new System.Drawing.Size(100, 70);
            this.pbLang0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang0.Tag = "English";
            // 
            // pbLang3
            // 
            this.pbLang3.Image = ((System.Drawing.Image)(resources.GetObject("pbLang3.Image")));
            this.pbLang3.Location = new System.Drawing.Point(123, 135);
            this.pbLang3.Name = "pbLang3";
            this.pbLang3.Size = new System.Drawing.Size(100, 70);
            this.pbLang3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang3.Tag = "Norsk";
            // 
            // frmFirstRun
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(740, 329);
            this.Controls.Add(this.panelMetrics);
            this.Controls.Add(this.panelLanguageConfirm);
            this.Controls.Add(this.panelLanguage);
            this.Name = "frmFirstRun";
            this.Text = "Trip Setup";
            this.panelMetrics.ResumeLayout(false);
            this.panelLanguageConfirm.ResumeLayout(false);
            this.panelLanguage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Landscape layout: the three panels are 320x214 and stacked vertically at y = 3, 223 and
        /// 443 in a 326x659 client area. AutoScroll covers any part that does not fit.
        /// ResizeToLandscape repeats these coordinates, so the two must be kept in step.
        /// </summary>
        private void InitializeComponent_Landscape()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmFirstRun));
            this.panelLanguage = new System.Windows.Forms.Panel();
            this.pbLang2 = new System.Windows.Forms.PictureBox();
            this.pbLang1 = new System.Windows.Forms.PictureBox();
            this.pbLang0 = new System.Windows.Forms.PictureBox();
            this.pbLang3 = new System.Windows.Forms.PictureBox();
            this.panelLanguageConfirm = new System.Windows.Forms.Panel();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.lblLanguageConfirm = new System.Windows.Forms.Label();
            this.panelMetrics = new System.Windows.Forms.Panel();
            this.rbKilometers = new System.Windows.Forms.RadioButton();
            this.rbMiles = new System.Windows.Forms.RadioButton();
            this.lblUnits = new System.Windows.Forms.Label();
            // Layout is suspended on the three panels and the form while their children are added
            // and placed. The matching ResumeLayout(false) calls at the end of the method release
            // it without forcing an immediate layout pass.
            this.panelLanguage.SuspendLayout();
            this.panelLanguageConfirm.SuspendLayout();
            this.panelMetrics.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLanguage
            // 
            this.panelLanguage.Controls.Add(this.pbLang2);
            // Only the membership of the panel matters here, not the order of these Add calls.
            // LoadLanguages finds each box by its Name.
            this.panelLanguage.Controls.Add(this.pbLang1);
            this.panelLanguage.Controls.Add(this.pbLang0);
            this.panelLanguage.Controls.Add(this.pbLang3);
            this.panelLanguage.Location = new System.Drawing.Point(3, 3);
            this.panelLanguage.Name = "panelLanguage";
            this.panelLanguage.Size = new System.Drawing.Size(320, 214);
            // 
            // pbLang2
            // 
            this.pbLang2.Image = ((System.Drawing.Image)(resources.GetObject("pbLang2.Image")));
            this.pbLang2.Location = new System.Drawing.Point(57, 110);
            this.pbLang2.Name = "pbLang2";
            this.pbLang2.Size = new System.Drawing.Size(100, 70);
            this.pbLang2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang2.Tag = "Deutsch";
            // 
            // pbLang1
            // 
            this.pbLang1.Image = ((System.Drawing.Image)(resources.GetObject("pbLang1.Image")));
            this.pbLang1.Location = new System.Drawing.Point(163, 34);
            this.pbLang1.Name = "pbLang1";
            this.pbLang1.Size = new System.Drawing.Size(100, 70);
            this.pbLang1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang1.Tag = "Dansk";
            // 
            // pbLang3
            // 
            this.pbLang3.Image = ((System.Drawing.Image)(resources.GetObject("pbLang3.Image")));
            this.pbLang3.Location = new System.Drawing.Point(163, 110);
            this.pbLang3.Name = "pbLang3";
            this.pbLang3.Size = new System.Drawing.Size(100, 70);
            this.pbLang3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang3.Tag = "Norsk";
            // 
            // pbLang0
            // 
            this.pbLang0.Image = ((System.Drawing.Image)(resources.GetObject("pbLang0.Image")));
            this.pbLang0.Location = new System.Drawing.Point(57, 34);
            this.pbLang0.Name = "pbLang0";
            this.pbLang0.Size = new System.Drawing.Size(100, 70);
            this.pbLang0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang0.Tag = "English";
            // 
            // panelLanguageConfirm
            // 
            this.panelLanguageConfirm.Controls.Add(this.btnNo);
            this.panelLanguageConfirm.Controls.Add(this.btnYes);
            this.panelLanguageConfirm.Controls.Add(this.lblLanguageConfirm);
            // The confirm panel sits 220 pixels below the language panel: 214 of panel height plus
            // a 6-pixel gap from y = 3. The units panel at y = 443 follows the same spacing.
            this.panelLanguageConfirm.Location = new System.Drawing.Point(3, 223);
            this.panelLanguageConfirm.Name = "panelLanguageConfirm";
            this.panelLanguageConfirm.Size = new System.Drawing.Size(320, 214);
            // 
            // btnNo
            // 
            this.btnNo.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnNo.Location = new System.Drawing.Point(170, 122);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(93, 32);
            // The tab order here numbers Yes and No as 1 and 2, unlike the portrait layout's 4 and
            // 5.
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = "No";
            // 
            // btnYes
            // 
            this.btnYes.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnYes.Location = new System.Drawing.Point(61, 122);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(93, 32);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "Yes";
            // 
            // lblLanguageConfirm
            // 
            this.lblLanguageConfirm.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.lblLanguageConfirm.Location = new System.Drawing.Point(15, 42);
            this.lblLanguageConfirm.Name = "lblLanguageConfirm";
            this.lblLanguageConfirm.Size = new System.Drawing.Size(291, 66);
            this.lblLanguageConfirm.Text = "[Language]?";
            this.lblLanguageConfirm.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelMetrics
            // 
            this.panelMetrics.Controls.Add(this.rbKilometers);
            this.panelMetrics.Controls.Add(this.rbMiles);
            this.panelMetrics.Controls.Add(this.lblUnits);
            this.panelMetrics.Location = new System.Drawing.Point(3, 443);
            this.panelMetrics.Name = "panelMetrics";
            this.panelMetrics.Size = new System.Drawing.Size(320, 214);
            // 
            // rbKilometers
            // 
            this.rbKilometers.Checked = true;
            this.rbKilometers.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.rbKilometers.Location = new System.Drawing.Point(81, 162);
            this.rbKilometers.Name = "rbKilometers";
            this.rbKilometers.Size = new System.Drawing.Size(158, 45);
            this.rbKilometers.TabIndex = 3;
            this.rbKilometers.Text = "Kilometers";
            // 
            // rbMiles
            // 
            this.rbMiles.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.rbMiles.Location = new System.Drawing.Point(81, 122);
            this.rbMiles.Name = "rbMiles";
            this.rbMiles.Size = new System.Drawing.Size(158, 45);
            this.rbMiles.TabIndex = 2;
            this.rbMiles.TabStop = false;
            this.rbMiles.Text = "Miles";
            // 
            // lblUnits
            // 
            this.lblUnits.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lblUnits.Location = new System.Drawing.Point(15, 27);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(291, 81);
            this.lblUnits.Text = "Please specify the units you prefer distances to be expressed in:";
            this.lblUnits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmFirstRun
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(326, 659);
            this.Controls.Add(this.panelMetrics);
            this.Controls.Add(this.panelLanguageConfirm);
            this.Controls.Add(this.panelLanguage);
            this.Name = "frmFirstRun";
            // Unlike the portrait layout, this layout sets an empty caption.
            this.Text = "";
            this.panelLanguage.ResumeLayout(false);
            this.panelLanguageConfirm.ResumeLayout(false);
            this.panelMetrics.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Square layout: the panels sit side by side like the portrait layout at x = 3, 249 and
        /// 495, but each is only 214 tall, inside a 741x222 client area. The flag and button
        /// positions match the landscape offsets shifted 40 pixels left. Only this layout hides the
        /// control box and the minimize box.
        /// </summary>
        private void InitializeComponent_Square()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmFirstRun));
            this.panelLanguage = new System.Windows.Forms.Panel();
            this.pbLang2 = new System.Windows.Forms.PictureBox();
            this.pbLang1 = new System.Windows.Forms.PictureBox();
            this.pbLang0 = new System.Windows.Forms.PictureBox();
            this.pbLang3 = new System.Windows.Forms.PictureBox();
            this.panelLanguageConfirm = new System.Windows.Forms.Panel();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.lblLanguageConfirm = new System.Windows.Forms.Label();
            this.panelMetrics = new System.Windows.Forms.Panel();
            this.rbKilometers = new System.Windows.Forms.RadioButton();
            this.rbMiles = new System.Windows.Forms.RadioButton();
            this.lblUnits = new System.Windows.Forms.Label();
            this.panelLanguage.SuspendLayout();
            this.panelLanguageConfirm.SuspendLayout();
            this.panelMetrics.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLanguage
            // 
            this.panelLanguage.Controls.Add(this.pbLang3);
            this.panelLanguage.Controls.Add(this.pbLang2);
            this.panelLanguage.Controls.Add(this.pbLang1);
            this.panelLanguage.Controls.Add(this.pbLang0);
            this.panelLanguage.Location = new System.Drawing.Point(3, 3);
            this.panelLanguage.Name = "panelLanguage";
            this.panelLanguage.Size = new System.Drawing.Size(240, 214);
            // 
            // pbLang2
            // 
            this.pbLang2.Image = ((System.Drawing.Image)(resources.GetObject("pbLang2.Image")));
            this.pbLang2.Location = new System.Drawing.Point(17, 110);
            this.pbLang2.Name = "pbLang2";
            this.pbLang2.Size = new System.Drawing.Size(100, 70);
            this.pbLang2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang2.Tag = "Deutsch";
            // 
            // pbLang1
            // 
            this.pbLang1.Image = ((System.Drawing.Image)(resources.GetObject("pbLang1.Image")));
            this.pbLang1.Location = new System.Drawing.Point(123, 34);
            this.pbLang1.Name = "pbLang1";
            this.pbLang1.Size = new System.Drawing.Size(100, 70);
            this.pbLang1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang1.Tag = "Dansk";
            // 
            // pbLang3
            // 
            this.pbLang3.Image = ((System.Drawing.Image)(resources.GetObject("pbLang3.Image")));
            this.pbLang3.Location = new System.Drawing.Point(123, 110);
            this.pbLang3.Name = "pbLang3";
            this.pbLang3.Size = new System.Drawing.Size(100, 70);
            this.pbLang3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang3.Tag = "Norsk";
            // 
            // pbLang0
            // 
            this.pbLang0.Image = ((System.Drawing.Image)(resources.GetObject("pbLang0.Image")));
            this.pbLang0.Location = new System.Drawing.Point(17, 34);
            this.pbLang0.Name = "pbLang0";
            this.pbLang0.Size = new System.Drawing.Size(100, 70);
            this.pbLang0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang0.Tag = "English";
            // 
            // panelLanguageConfirm
            // 
            this.panelLanguageConfirm.Controls.Add(this.btnNo);
            this.panelLanguageConfirm.Controls.Add(this.btnYes);
            this.panelLanguageConfirm.Controls.Add(this.lblLanguageConfirm);
            this.panelLanguageConfirm.Location = new System.Drawing.Point(249, 3);
            this.panelLanguageConfirm.Name = "panelLanguageConfirm";
            this.panelLanguageConfirm.Size = new System.Drawing.Size(240, 214);
            // 
            // btnNo
            // 
            this.btnNo.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnNo.Location = new System.Drawing.Point(128, 122);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(93, 32);
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = "No";
            // 
            // btnYes
            // 
            this.btnYes.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnYes.Location = new System.Drawing.Point(19, 122);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(93, 32);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "Yes";
            // 
            // lblLanguageConfirm
            // 
            this.lblLanguageConfirm.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.lblLanguageConfirm.Location = new System.Drawing.Point(3, 42);
            this.lblLanguageConfirm.Name = "lblLanguageConfirm";
            this.lblLanguageConfirm.Size = new System.Drawing.Size(234, 66);
            this.lblLanguageConfirm.Text = "[Language]?";
            this.lblLanguageConfirm.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelMetrics
            // 
            this.panelMetrics.Controls.Add(this.rbKilometers);
            this.panelMetrics.Controls.Add(this.rbMiles);
            this.panelMetrics.Controls.Add(this.lblUnits);
            this.panelMetrics.Location = new System.Drawing.Point(495, 3);
            this.panelMetrics.Name = "panelMetrics";
            this.panelMetrics.Size = new System.Drawing.Size(240, 214);
            // 
            // rbKilometers
            // 
            this.rbKilometers.Checked = true;
            this.rbKilometers.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.rbKilometers.Location = new System.Drawing.Point(41, 162);
            this.rbKilometers.Name = "rbKilometers";
            this.rbKilometers.Size = new System.Drawing.Size(158, 45);
            this.rbKilometers.TabIndex = 3;
            this.rbKilometers.Text = "Kilometers";
            // 
            // rbMiles
            // 
            this.rbMiles.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.rbMiles.Location = new System.Drawing.Point(41, 122);
            this.rbMiles.Name = "rbMiles";
            this.rbMiles.Size = new System.Drawing.Size(158, 45);
            this.rbMiles.TabIndex = 2;
            this.rbMiles.TabStop = false;
            this.rbMiles.Text = "Miles";
            // 
            // lblUnits
            // 
            this.lblUnits.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lblUnits.Location = new System.Drawing.Point(3, 27);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(234, 81);
            this.lblUnits.Text = "Please specify the units you prefer distances to be expressed in:";
            this.lblUnits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmFirstRun
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(741, 222);
            // ControlBox is cleared only in the square layout. The Resize handler never changes
            // it, because it only moves and sizes controls.
            this.ControlBox = false;
            this.Controls.Add(this.panelMetrics);
            this.Controls.Add(this.panelLanguageConfirm);
            this.Controls.Add(this.panelLanguage);
            this.MinimizeBox = false;
            this.Name = "frmFirstRun";
            this.Text = "";
            this.panelLanguage.ResumeLayout(false);
            this.panelLanguageConfirm.ResumeLayout(false);
            this.panelMetrics.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// All four flag boxes share the same Click, MouseDown and MouseUp handlers, and each
        /// handler finds its box through the sender argument. The Load handler shows the first step
        /// and the Closing handler saves the options.
        /// </summary>
        private void AddEventHandlers()
        {
            // frmFirstRun
            this.Load				+= new EventHandler(frmFirstRun_Load);
            this.Closing			+= new System.ComponentModel.CancelEventHandler(frmFirstRun_Closing);
			// Resize lets the layout follow a change in screen shape after construction. It only
			// moves controls and never rebuilds them.
			this.Resize             += new EventHandler(frmFirstRun_Resize);

            // pbLang1
            this.pbLang1.Click      += new EventHandler(PictureBox_Click);
            // MouseDown and MouseUp move the box by one pixel and back to give a pressed look.
            // They rely on arriving in pairs.
            this.pbLang1.MouseDown  += new MouseEventHandler(PictureBox_MouseDown);
            this.pbLang1.MouseUp	+= new MouseEventHandler(PictureBox_MouseUp);

            // pbLang0
            this.pbLang0.Click      += new EventHandler(PictureBox_Click);
            this.pbLang0.MouseDown  += new MouseEventHandler(PictureBox_MouseDown);
            this.pbLang0.MouseUp    += new MouseEventHandler(PictureBox_MouseUp);

            // pbLang2
            this.pbLang2.Click      += new EventHandler(PictureBox_Click);
            this.pbLang2.MouseDown  += new MouseEventHandler(PictureBox_MouseDown);
            this.pbLang2.MouseUp    += new MouseEventHandler(PictureBox_MouseUp);

            // pbLang3
            this.pbLang3.Click      += new EventHandler(PictureBox_Click);
            this.pbLang3.MouseDown  += new MouseEventHandler(PictureBox_MouseDown);
            this.pbLang3.MouseUp    += new MouseEventHandler(PictureBox_MouseUp);

            // btnYes
            this.btnYes.Click       += new EventHandler(ConfirmYes_Click);

            // btnNo
            this.btnNo.Click        += new EventHandler(ConfirmNo_Click);

            // rbKilometers
            this.rbKilometers.Click += new EventHandler(rbKilometers_Click);

            // rbMiles
            this.rbMiles.Click      += new EventHandler(rbMiles_Click);
        }

		/// <summary>
		/// Reads the primary screen bounds again on every form resize. Portrait applies the
		/// portrait coordinates and landscape the landscape ones. A square screen matches neither
		/// branch and leaves the current positions unchanged. Any exception is logged under the
		/// assembly name and swallowed, so a failed re-layout never stops the dialog.
		/// </summary>
		private void frmFirstRun_Resize(object sender, EventArgs e)
		{
			try 
			{ 
				Rectangle r = Screen.PrimaryScreen.Bounds;
				if (r.Height > Screen.PrimaryScreen.Bounds.Width) //PORTRAIT 
				{
					ResizeToPortrait();
					// Refresh repaints at once, so the moved controls show in their new places.
					this.Refresh();
				} 
				else 
				{
					r = Screen.PrimaryScreen.Bounds;
					if (r.Height < Screen.PrimaryScreen.Bounds.Width) //LANDSCAPE
					{
						ResizeToLandscape();
						this.Refresh();
					}
				}
			} 
			catch 
			{
				Error.WriteErrorToLog(Settings.AssemblyName, "Unable to re-layout controls in the First Run dialog");
			}
		}

		/// <summary>
		/// Uses the same coordinates as InitializeComponent. Picture box sizes are not reset
		/// because every layout uses 100x70. The caption, client size and control box set by the
		/// initial layout stay as they were.
		/// </summary>
		private void ResizeToPortrait()
		{
            // Units panel
            panelMetrics.Location       = new Point(495, 3);
            // The panels are docked to Fill, so the docking layout governs their final bounds. The
            // child coordinates inside each panel are what actually move.
            panelMetrics.Size           = new Size(240, 320);
            rbKilometers.Location       = new Point(41, 194);
            rbKilometers.Size           = new Size(158, 45);
            rbMiles.Location            = new Point(41, 154);
            rbMiles.Size                = new Size(158, 45);
            lblUnits.Location           = new Point(3, 59);
            lblUnits.Size               = new Size(234, 81);

            // Language confirm panel
            panelLanguageConfirm.Location = new Point(249, 3);
            panelLanguageConfirm.Size   = new Size(240, 320);
            btnNo.Location              = new Point(128, 154);
            btnNo.Size                  = new Size(93, 32);
            btnYes.Location             = new Point(19, 154);
            btnYes.Size                 = new Size(93, 32);
            lblLanguageConfirm.Location = new Point(3, 74);
            lblLanguageConfirm.Size     = new Size(234, 66);

            // Language panel
            panelLanguage.Location      = new Point(3, 3);
            panelLanguage.Size          = new Size(240, 320);
            pbLang2.Location            = new Point(17, 135);
            pbLang1.Location            = new Point(123, 59);
            pbLang0.Location            = new Point(17, 59);
            pbLang3.Location            = new Point(123, 135);
		}

		/// <summary>
		/// Uses the same coordinates as InitializeComponent_Landscape, including the vertical
		/// stacking of the panels. The flag boxes are placed last here, while the portrait method
		/// places them last within its own panel groups.
		/// </summary>
		private void ResizeToLandscape()
		{
            // Language panel
            panelLanguage.Location      = new Point(3, 3);
            panelLanguage.Size          = new Size(320, 214);

            // Language confirm panel
            panelLanguageConfirm.Location = new Point(3, 223);
            panelLanguageConfirm.Size   = new Size(320, 214);
            btnNo.Location              = new Point(170, 122);
            btnNo.Size					= new Size(93, 32);
            btnYes.Location             = new Point(61, 122);
            btnYes.Size                 = new Size(93, 32);
            lblLanguageConfirm.Location = new Point(15, 42);
            lblLanguageConfirm.Size     = new Size(291, 66);

            // Units panel
            panelMetrics.Location       = new Point(3, 443);
            panelMetrics.Size           = new Size(320, 214);
            rbKilometers.Location       = new Point(81, 162);
            rbKilometers.Size			= new Size(158, 45);
            rbMiles.Location			= new Point(81, 122);
            rbMiles.Size				= new Size(158, 45);
            lblUnits.Location			= new Point(15, 27);
            lblUnits.Size               = new Size(291, 81);

            pbLang2.Location = new Point(57, 110);
            pbLang1.Location = new Point(163, 34);
            pbLang3.Location = new Point(163, 110);
            pbLang0.Location = new Point(57, 34);
		}

		/// <summary>
		/// ToString on each member yields its name, which is compared with Options.Language. A
		/// match therefore needs the stored name to equal "English", "Dansk", "Deutsch" or "Norsk"
		/// exactly, including case.
		/// </summary>
		private enum LanguageEnum
		{
			English,
			Dansk,
            Deutsch,
            Norsk
		}

		/// <summary>
		/// Shows the flag panel and hides the other two. Load calls it to start the sequence, and
		/// the No button calls it to go back.
		/// </summary>
		private void DisplayLanguagePrompt()
		{
			panelLanguageConfirm.Visible	= false;
			panelMetrics.Visible			= false;
			panelLanguage.Visible			= true;
		}

		/// <summary>
		/// Yes and No text comes straight from the built-in per-language classes, not from the
		/// FirstRunStrings values filled in Load. A language name that matches no branch leaves the
		/// buttons with their previous text.
		/// </summary>
		private void DisplayLanguageConfirmationPrompt()
		{
			if (Options.Language == LanguageEnum.English.ToString())
            {
                btnYes.Text = FirstRunStrings_EN.YES;
                btnNo.Text = FirstRunStrings_EN.NO;
            }
			else if (Options.Language == LanguageEnum.Dansk.ToString())
            {
                btnYes.Text = FirstRunStrings_DA.YES;
                btnNo.Text = FirstRunStrings_DA.NO;
            }
            else if (Options.Language == LanguageEnum.Deutsch.ToString())
            {
                btnYes.Text = FirstRunStrings_DE.YES;
                btnNo.Text = FirstRunStrings_DE.NO;
            }
            else if (Options.Language == LanguageEnum.Norsk.ToString())
            {
                btnYes.Text = FirstRunStrings_NO.YES;
                btnNo.Text = FirstRunStrings_NO.NO;
            }

			// For example, choosing the Deutsch flag shows "Deutsch?", whatever text the Yes and
			// No buttons end up with.
			lblLanguageConfirm.Text		= string.Format("{0}?", Options.Language);
			panelLanguageConfirm.Visible = true;
            panelMetrics.Visible = false;
            panelLanguage.Visible = false;
		}

		/// <summary>
		/// The texts come from FirstRunStrings, which Load fills either from the language settings
		/// or from the built-in fallbacks. For that reason, this method must run only after Load.
		/// An unmatched language keeps the current label and button texts.
		/// </summary>
		private void DisplayUnitsPrompt()
		{
			if (Options.Language == LanguageEnum.English.ToString()) 
            {
                lblUnits.Text = FirstRunStrings.EN_SelectUnits;
                rbMiles.Text = FirstRunStrings.EN_Miles;
                rbKilometers.Text = FirstRunStrings.EN_Kilometers;
            }
			else if (Options.Language == LanguageEnum.Dansk.ToString()) 
            {
                lblUnits.Text = FirstRunStrings.DA_SelectUnits;
                rbMiles.Text = FirstRunStrings.DA_Miles;
                rbKilometers.Text = FirstRunStrings.DA_Kilometers;
            }
            else if (Options.Language == LanguageEnum.Deutsch.ToString())
            {
                lblUnits.Text = FirstRunStrings.DE_SelectUnits;
                rbMiles.Text = FirstRunStrings.DE_Miles;
                rbKilometers.Text = FirstRunStrings.DE_Kilometers;
            }
            else if (Options.Language == LanguageEnum.Norsk.ToString())
            {
                lblUnits.Text = FirstRunStrings.NO_SelectUnits;
                rbMiles.Text = FirstRunStrings.NO_Miles;
                rbKilometers.Text = FirstRunStrings.NO_Kilometers;
            }

			panelLanguageConfirm.Visible = false;
            panelMetrics.Visible = true;
            panelLanguage.Visible = false;
		}
		
        /// <summary>
        /// LoadFirstRunStrings is expected to fill FirstRunStrings itself and return true. When it
        /// returns false, every prompt text for all four languages is copied from the built-in
        /// classes, so DisplayUnitsPrompt never reads unset values. The language panel is shown in
        /// either case.
        /// </summary>
        private void frmFirstRun_Load(object sender, EventArgs e)
		{
            // Fall back to the built-in strings
            if (!LanguageSettings.LoadFirstRunStrings())
            {
                // ENGLISH
                FirstRunStrings.EN_Yes = FirstRunStrings_EN.YES;
                FirstRunStrings.EN_No = FirstRunStrings_EN.NO;
                FirstRunStrings.EN_SelectUnits = FirstRunStrings_EN.SELECT_UNITS;
                FirstRunStrings.EN_Miles = FirstRunStrings_EN.MILES;
                FirstRunStrings.EN_Kilometers = FirstRunStrings_EN.KILOMETERS;

                // DANISH
                FirstRunStrings.DA_Yes = FirstRunStrings_DA.YES;
                FirstRunStrings.DA_No = FirstRunStrings_DA.NO;
                FirstRunStrings.DA_SelectUnits = FirstRunStrings_DA.SELECT_UNITS;
                FirstRunStrings.DA_Miles = FirstRunStrings_DA.MILES;
                FirstRunStrings.DA_Kilometers = FirstRunStrings_DA.KILOMETERS;

                // NORWEGIAN
                FirstRunStrings.NO_Yes = FirstRunStrings_NO.YES;
                FirstRunStrings.NO_No = FirstRunStrings_NO.NO;
                FirstRunStrings.NO_SelectUnits = FirstRunStrings_NO.SELECT_UNITS;
                FirstRunStrings.NO_Miles = FirstRunStrings_NO.MILES;
                FirstRunStrings.NO_Kilometers = FirstRunStrings_NO.KILOMETERS;

                // GERMAN
                FirstRunStrings.DE_Yes = FirstRunStrings_DE.YES;
                FirstRunStrings.DE_No = FirstRunStrings_DE.NO;
                FirstRunStrings.DE_SelectUnits = FirstRunStrings_DE.SELECT_UNITS;
                FirstRunStrings.DE_Miles = FirstRunStrings_DE.MILES;
                FirstRunStrings.DE_Kilometers = FirstRunStrings_DE.KILOMETERS;
            }

			// The first step starts visible only after the strings are ready.
			DisplayLanguagePrompt();
		}

		/// <summary>
		/// Runs on every close, whichever way the form closes, and writes the current Options to
		/// the path given to the constructor. It also restores the default cursor set by the unit
		/// handlers.
		/// </summary>
		private void frmFirstRun_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Options.SaveOptionsFile(XML_OPTIONS_FILE);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// The wait cursor covers the close and the options save. Closing restores it.
		/// </summary>
		private void rbMiles_Click(object sender, EventArgs e)
		{
			Cursor.Current  = Cursors.WaitCursor;
			// False records miles. Closing the form triggers the save in frmFirstRun_Closing, so
			// this setting must be made before Close.
			Options.UseMetricSystem = false;
			this.Close();
		}

		private void rbKilometers_Click(object sender, EventArgs e)
		{
			Cursor.Current  = Cursors.WaitCursor;
			// True records kilometers, before the close triggers the save.
			Options.UseMetricSystem = true;
			this.Close();
		}

		/// <summary>
		/// The tag holds the language name. Its first two letters, uppercased, form the file codes;
		/// for example, "Deutsch" gives "DE", which yields "Lang-DE.xml" and "Purpose-DE.xml".
		/// "English" gives EN, "Dansk" gives DA and "Norsk" gives NO. The tag must be non-null and
		/// at least two characters long, or ToString or Substring throws.
		/// </summary>
		private void PictureBox_Click(object sender, EventArgs e)
		{
            // Who was clicked?
			pbox			= (PictureBox)sender;

            // Options.Language is the value that the Display methods compare with LanguageEnum
            // names, so its exact spelling decides which strings are shown.
            Options.Language = pbox.Tag.ToString();

			Options.LanguageFile = string.Format(
                                    "Lang-{0}.xml", 
                                    pbox.Tag.ToString().ToUpper().Substring(0, 2));

            Options.PurposeFile = string.Format(
                                    "Purpose-{0}.xml",
                                    pbox.Tag.ToString().ToUpper().Substring(0, 2));

			// Moves on to the Yes/No step. Options already holds the new language, so answering No
			// and picking another flag overwrites all three values.
			DisplayLanguageConfirmationPrompt();
		}

		/// <summary>
		/// Undoes the one-pixel down-right shift made on MouseDown, so that a complete press leaves
		/// the box where it started.
		/// </summary>
		private void PictureBox_MouseUp(object sender, MouseEventArgs e)
		{
			pbox			= (PictureBox)sender;			
			pbox.Location	= new Point(pbox.Location.X - 1, pbox.Location.Y - 1); 
		}

		/// <summary>
		/// Shifts the pressed box one pixel right and one pixel down. The shared pbox field is
		/// overwritten with whichever box was pressed last.
		/// </summary>
		private void PictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			pbox			= (PictureBox)sender;			
			pbox.Location	= new Point(pbox.Location.X + 1, pbox.Location.Y + 1); 
		}

		/// <summary>
		/// Accepting the language moves on to the units step in that language.
		/// </summary>
		private void ConfirmYes_Click(object sender, EventArgs e)
		{
			DisplayUnitsPrompt();
		}

		/// <summary>
		/// Rejecting the language returns to the flags. The Options values already set stay until
		/// another flag is clicked.
		/// </summary>
		private void ConfirmNo_Click(object sender, EventArgs e)
		{
			DisplayLanguagePrompt();
		}

        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing is true and a container exists. The
            // base call then disposes the form and its child controls.
            if (disposing && (components != null)) components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Control Vars

        /// <summary>
        /// Nothing in the three layout methods assigns this container, so the Dispose check above
        /// decides whether it is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each of these control fields is created by whichever layout method the constructor
        /// chose. They stay null until that method runs, which is why the constructor's docking and
        /// event wiring come after it.
        /// </summary>
        private System.Windows.Forms.Panel panelMetrics;
        private System.Windows.Forms.RadioButton rbKilometers;
        private System.Windows.Forms.RadioButton rbMiles;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.Panel panelLanguageConfirm;
        private System.Windows.Forms.Panel panelLanguage;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Label lblLanguageConfirm;
        private System.Windows.Forms.PictureBox pbLang2;
        private System.Windows.Forms.PictureBox pbLang1;
        private System.Windows.Forms.PictureBox pbLang0;
        private System.Windows.Forms.PictureBox pbLang3;

        #endregion
    }
}
