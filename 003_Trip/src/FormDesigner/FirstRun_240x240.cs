/*
 * Lays out a first-run screen as three 240x214 panels placed side by side at x 3, 249 and 495
 * inside a 741-pixel-wide scrolling client area. The panels hold four language pictures tagged
 * with language names, a Yes/No confirmation of the chosen language, and a Miles/Kilometers choice
 * with Kilometers preselected. No event handlers are attached here.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Trip.FormDesigner
{
    public class FirstRun_240x240 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelLanguage;
        private System.Windows.Forms.Panel panelLanguageConfirm;
        private System.Windows.Forms.Panel panelMetrics;

        private System.Windows.Forms.Label lblLanguageConfirm;
        private System.Windows.Forms.RadioButton rbKilometers;
        private System.Windows.Forms.RadioButton rbMiles;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.PictureBox pbLang2;
        private System.Windows.Forms.PictureBox pbLang1;
        private System.Windows.Forms.PictureBox pbLang0;

        public FirstRun_240x240()
		{
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        /// <summary>
        /// Laid out with the other three language pictures, in the bottom-right cell of their 2x2
        /// grid at (123, 110).
        /// </summary>
        private System.Windows.Forms.PictureBox pbLang3;

        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstRun_240x240));
            this.panelLanguage = new System.Windows.Forms.Panel();
            this.pbLang2 = new System.Windows.Forms.PictureBox();
            this.pbLang1 = new System.Windows.Forms.PictureBox();
            this.pbLang0 = new System.Windows.Forms.PictureBox();
            this.panelLanguageConfirm = new System.Windows.Forms.Panel();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.lblLanguageConfirm = new System.Windows.Forms.Label();
            this.panelMetrics = new System.Windows.Forms.Panel();
            this.rbKilometers = new System.Windows.Forms.RadioButton();
            this.rbMiles = new System.Windows.Forms.RadioButton();
            this.lblUnits = new System.Windows.Forms.Label();
            this.pbLang3 = new System.Windows.Forms.PictureBox();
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
            // pbLang3
            // 
            this.pbLang3.Image = ((System.Drawing.Image)(resources.GetObject("pbLang3.Image")));
            this.pbLang3.Location = new System.Drawing.Point(123, 110);
            this.pbLang3.Name = "pbLang3";
            this.pbLang3.Size = new System.Drawing.Size(100, 70);
            this.pbLang3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLang3.Tag = "Norsk";
            // 
            // FirstRun_240x240
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(741, 222);
            this.ControlBox = false;
            this.Controls.Add(this.panelMetrics);
            this.Controls.Add(this.panelLanguageConfirm);
            this.Controls.Add(this.panelLanguage);
            this.MinimizeBox = false;
            this.Name = "FirstRun_240x240";
            this.panelLanguage.ResumeLayout(false);
            this.panelLanguageConfirm.ResumeLayout(false);
            this.panelMetrics.ResumeLayout(false);
            this.ResumeLayout(false);

		}
    }
}
