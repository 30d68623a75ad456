/*
 * Collects an activation code on a touch keypad and checks it. The constructor builds the form,
 * and LoadImageButtons then swaps the designer's placeholder labels for image buttons; only after
 * that is the code box seeded with the prefix "TRIP-". Keypad clicks and keyboard digits append to
 * the box, while Back, Delete and the delete key trim it, but never below the prefix. Every change
 * raises TextChanged, which passes a full 13-character code to Activation. For a valid code it
 * calls Activate if IsActivated reports false, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace Trip
{
    /// <summary>
    /// Show the activation window
    /// </summary>
    public class frmActivate : Form
    {
        #region Local Variables
        /// <summary>
        /// Full code length: the five-character "TRIP-" prefix plus eight digits, as in
        /// "TRIP-12345678".
        /// </summary>
        private const int CODE_LENGTH = 13;

        private System.Windows.Forms.Label lblClosePos;
        private System.Windows.Forms.Label lblDeletePos;
        private System.Windows.Forms.Label lblPos0;
        private System.Windows.Forms.Label lblPos9;
        private System.Windows.Forms.Label lblPos8;
        private System.Windows.Forms.Label lblPos7;
        private System.Windows.Forms.Label lblPos6;
        private System.Windows.Forms.Label lblPos5;
        private System.Windows.Forms.Label lblPos4;
        private System.Windows.Forms.Label lblPos3;
        private System.Windows.Forms.Label lblPos2;
        private System.Windows.Forms.Label lblPos1;
        private System.Windows.Forms.TextBox tbActivationCode;

        /// <summary>
        /// Filled by LoadImageButtons in Controls order, so ibtnNumber[0] holds "0", ibtnNumber[1]
        /// holds "9" and so on. The handlers read a button's Text, never its index.
        /// </summary>
        private ImageButton[] ibtnNumber = new ImageButton[10];
        private ImageButton ibtnDelete;
        private ImageButton ibtnClose;
        private Activation _activation;
        #endregion
		
        #region Constructor - Destructor
		public frmActivate()
		{
			InitializeComponent();

            // Runs before "TRIP-" is set, so the code box's text is still empty and never matches
            // the single-character test used to find digit placeholders.
            LoadImageButtons();
			
            // Stretches the client area to the primary screen's bounds, replacing the 234x295
            // designer size.
            this.ClientSize = new System.Drawing.Size(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, 
                                                      System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height);

            _activation = new Activation();

            // These five characters are never removed by cbDelete_Click. Setting Text here also
            // raises TextChanged, which ignores it because the length is not 13.
            tbActivationCode.Text = "TRIP-";

            // The form sees the keys first, whichever keypad button has the focus.
            this.KeyPreview = true;
            // Back and Delete arrive through KeyDown, and digits through KeyPress. Both handlers
            // set Text directly because the box itself is disabled and read-only, and its
            // MaxLength of 5 does not limit these assignments.
            this.KeyDown += new KeyEventHandler(frmActivate_KeyDown);
            this.KeyPress += new KeyPressEventHandler(frmActivate_KeyPress);
        }
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
        #endregion

        #region Window Init And Destructure
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblClosePos = new System.Windows.Forms.Label();
            this.lblDeletePos = new System.Windows.Forms.Label();
            this.lblPos0 = new System.Windows.Forms.Label();
            this.lblPos9 = new System.Windows.Forms.Label();
            this.lblPos8 = new System.Windows.Forms.Label();
            this.lblPos7 = new System.Windows.Forms.Label();
            this.lblPos6 = new System.Windows.Forms.Label();
            this.lblPos5 = new System.Windows.Forms.Label();
            this.lblPos4 = new System.Windows.Forms.Label();
            this.lblPos3 = new System.Windows.Forms.Label();
            this.lblPos2 = new System.Windows.Forms.Label();
            this.lblPos1 = new System.Windows.Forms.Label();

            this.tbActivationCode = new System.Windows.Forms.TextBox();

            //
            // lblClosePos
            // 

            this.lblClosePos.Location = new System.Drawing.Point(184, 152);
            this.lblClosePos.Size = new System.Drawing.Size(40, 40);
            this.lblClosePos.Text = "Close";

            // 
            // lblDeletePos
            // 
            this.lblDeletePos.Location = new System.Drawing.Point(128, 152);
            this.lblDeletePos.Size = new System.Drawing.Size(40, 40);
            this.lblDeletePos.Text = "Delete";

            // 
            // lblPos0
            // 
            this.lblPos0.Location = new System.Drawing.Point(72, 152);
            this.lblPos0.Size = new System.Drawing.Size(40, 40);
            this.lblPos0.Text = "0";

            // 
            // lblPos9
            // 
            this.lblPos9.Location = new System.Drawing.Point(16, 152);
            this.lblPos9.Size = new System.Drawing.Size(40, 40);
            this.lblPos9.Text = "9";

            // 
            // lblPos8
            // 
            this.lblPos8.Location = new System.Drawing.Point(184, 104);
            this.lblPos8.Size = new System.Drawing.Size(40, 40);
            this.lblPos8.Text = "8";

            // 
            // lblPos7
            // 
            this.lblPos7.Location = new System.Drawing.Point(128, 104);
            this.lblPos7.Size = new System.Drawing.Size(40, 40);
            this.lblPos7.Text = "7";

            // 
            // lblPos6
            // 
            this.lblPos6.Location = new System.Drawing.Point(72, 104);
            this.lblPos6.Size = new System.Drawing.Size(40, 40);
            this.lblPos6.Text = "6";

            // 
            // lblPos5
            // 
            this.lblPos5.Location = new System.Drawing.Point(16, 104);
            this.lblPos5.Size = new System.Drawing.Size(40, 40);
            this.lblPos5.Text = "5";

            // 
            // lblPos4
            // 
            this.lblPos4.Location = new System.Drawing.Point(184, 56);
            this.lblPos4.Size = new System.Drawing.Size(40, 40);
            this.lblPos4.Text = "4";

            // 
            // lblPos3
            // 
            this.lblPos3.Location = new System.Drawing.Point(128, 56);
            this.lblPos3.Size = new System.Drawing.Size(40, 40);
            this.lblPos3.Text = "3";

            // 
            // lblPos2
            // 
            this.lblPos2.ForeColor = System.Drawing.Color.Black;
            this.lblPos2.Location = new System.Drawing.Point(72, 56);
            this.lblPos2.Size = new System.Drawing.Size(40, 40);
            this.lblPos2.Text = "2";

            // 
            // lblPos1
            // 
            this.lblPos1.Location = new System.Drawing.Point(16, 56);
            this.lblPos1.Size = new System.Drawing.Size(40, 40);
            this.lblPos1.Text = "1";

            // 
            // tbActivationCode
            // 

            this.tbActivationCode.BackColor = System.Drawing.Color.White;
            this.tbActivationCode.Enabled = false;
            this.tbActivationCode.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold);
            this.tbActivationCode.Location = new System.Drawing.Point(16, 8);
            this.tbActivationCode.MaxLength = 5;
            this.tbActivationCode.ReadOnly = true;
            this.tbActivationCode.Size = new System.Drawing.Size(207, 33);
            this.tbActivationCode.Text = "";
            this.tbActivationCode.TextChanged += new System.EventHandler(this.tbActivationCode_TextChanged);

            // 
            // frmActivate
            // 

            this.ClientSize = new System.Drawing.Size(234, 295);
            this.Controls.Add(this.lblClosePos);
            this.Controls.Add(this.lblDeletePos);
            this.Controls.Add(this.lblPos0);
            this.Controls.Add(this.lblPos9);
            this.Controls.Add(this.lblPos8);
            this.Controls.Add(this.lblPos7);
            this.Controls.Add(this.lblPos6);
            this.Controls.Add(this.lblPos5);
            this.Controls.Add(this.lblPos4);
            this.Controls.Add(this.lblPos3);
            this.Controls.Add(this.lblPos2);
            this.Controls.Add(this.lblPos1);
            this.Controls.Add(this.tbActivationCode);

            this.Text = "Activation";
        }

        /// <summary>
        /// Loads three bitmaps from the assembly's embedded resources. It then replaces each
        /// placeholder label with an ImageButton at the same location and size: single-character
        /// labels become digit keys, and "Delete" and "Close" become the two command keys.
        /// </summary>
        private void LoadImageButtons()
        { 
            Bitmap btnClose = null;
            Bitmap btnDelete = null;
            Bitmap btnNumber = null;
            
            try
            {
                // If loading a stream or bitmap throws, the error is logged and Close is called,
                // and the loop below still runs with whichever bitmaps stayed null.
                Assembly TheAssembly = Assembly.Load( Trip.Settings.AssemblyName );
                
                 btnClose = new Bitmap(TheAssembly.GetManifestResourceStream(Trip.Settings.AssemblyImages + "activation_close.jpg"));
                 btnDelete = new Bitmap(TheAssembly.GetManifestResourceStream(Trip.Settings.AssemblyImages + "activation_delete.jpg"));
                 btnNumber = new Bitmap(TheAssembly.GetManifestResourceStream(Trip.Settings.AssemblyImages + "activation_number.bmp"));
            }
            catch (Exception ex)
            {
                Error.WriteErrorToLog(Trip.Settings.AssemblyName, String.Format("Error in loading ImageButton in frmActivate(): {0}", ex.Message));
                this.Close();
            }
      
      
            // create the number buttons
            int i = 0;
            // A copy is walked, since the loop takes the placeholders out of Controls.
            foreach (Control ctrl in new System.Collections.ArrayList(this.Controls))
            {
                // The i < 10 guard keeps the digit keys within the array; the ten single-character
                // labels are the digits 0 to 9.
                if ((ctrl.Text.Length == 1) && (i < 10))
                {
                    try
                    {
                        this.Controls.Remove(ctrl);

                        ibtnNumber[i] = new ImageButton();
                        // All ten digit keys share the same Bitmap instance and differ only in
                        // Text.
                        ibtnNumber[i].Image = btnNumber;
                        ibtnNumber[i].Location = ctrl.Location;
                        ibtnNumber[i].Size = ctrl.Size;
                        ibtnNumber[i].ForeColor = Color.FromArgb(78, 78, 78);
                        ibtnNumber[i].Font = new Font("Arial", 14F, FontStyle.Bold);
                        // Copies the label's digit, whose first character cbNumber_Click appends
                        // to the code.
                        ibtnNumber[i].Text = ctrl.Text;
                        ibtnNumber[i].Click += new System.EventHandler(this.cbNumber_Click);

                        this.Controls.Add(ibtnNumber[i]);

                        i++;
                    }
                    catch (Exception ex)
                    {
                        Error.WriteErrorToLog(Trip.Settings.AssemblyName, String.Format("Error in loading Button {0} in frmActivate(): {1}", ctrl.Text, ex.Message));
                    }
                }
            
            
                // create the delete button
                if (ctrl.Text == "Delete")
                {
                    try
                    {
                        this.Controls.Remove(ctrl);

                        ibtnDelete = new ImageButton();
                        ibtnDelete.Image = btnDelete;
                        ibtnDelete.Location = ctrl.Location;
                        ibtnDelete.Size = ctrl.Size;
                        ibtnDelete.Click += new System.EventHandler(this.cbDelete_Click);

                        this.Controls.Add(ibtnDelete);
                    }
                    catch(Exception ex)
                    {
                        Error.WriteErrorToLog(Trip.Settings.AssemblyName, String.Format("Error in loading Delete Button {0} in frmActivate(): {1}", ctrl.Text, ex.Message));
                    }
                }
    		
                // create the close button
                if (ctrl.Text == "Close")
                {
                    try
                    {
                        this.Controls.Remove(ctrl);

                        ibtnClose = new ImageButton();
                        ibtnClose.Image = btnClose;
                        ibtnClose.Location = ctrl.Location;
                        ibtnClose.Size = ctrl.Size;
                        ibtnClose.Click += new System.EventHandler(this.cbClose_Click);

                        this.Controls.Add(ibtnClose);
                    }
                    catch (Exception ex)
                    {
                        Error.WriteErrorToLog(Trip.Settings.AssemblyName, String.Format("Error in loading Close Button {0} in frmActivate(): {1}", ctrl.Text, ex.Message));
                    }
                }
            }        
        }
        #endregion

        #region Window Events
        // only 13 characters allowed, so lets check of the activation code is correct
        private void tbActivationCode_TextChanged(object sender, EventArgs e)
        {
            // check if the lenght of the code is ok
            if (tbActivationCode.Text.Length == CODE_LENGTH)
            {
                // is the code valid ?
                if (_activation.ValidateActivationCode(tbActivationCode.Text))
                {
                    // A valid code closes the form either way, and Activate is called only when
                    // IsActivated reports false. An invalid 13-character code leaves the form open
                    // until digits are deleted.
                    if (!_activation.IsActivated())
                    {
                        _activation.Activate();
                        this.Close();
                    }
                    else
                        this.Close();
                }
            }
        }

        /// <summary>
        /// Appends the clicked key's digit, taken from the first character of its Text.
        /// </summary>
        private void cbNumber_Click(object sender, EventArgs e)
        {
            if (tbActivationCode.TextLength <= CODE_LENGTH)
            {
                ImageButton tmp = (ImageButton)sender;
                tbActivationCode.Text += tmp.Text[0];
            }
        }

        private void cbDelete_Click(object sender, EventArgs e)
        {
            // chechk if we are within the limints (TRIP-)
            if (tbActivationCode.TextLength > 5)
            {
                // Drops the last character: "TRIP-123" becomes "TRIP-12", while "TRIP-" stays as
                // it is because of the length check.
                tbActivationCode.Text = tbActivationCode.Text.Remove(tbActivationCode.TextLength - 1, 1);
            }
        }

		// close button press down 
		private void cbClose_Click(object sender, EventArgs e)
		{
            this.Close();
		}

        private void frmActivate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Non-digit characters are ignored, so only 0 to 9 reach the code box from the
            // keyboard.
            if (Char.IsDigit(e.KeyChar))
            {
                // Keyboard input stops at 13 characters, the length at which TextChanged
                // validates.
                if (tbActivationCode.TextLength < CODE_LENGTH)
                    tbActivationCode.Text += e.KeyChar;
            }
        }

        private void frmActivate_KeyDown(object sender, KeyEventArgs e)
        {
            // Back and Delete both trim one character through cbDelete_Click. It reads neither
            // argument, so null is passed for the event data.
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Back:
                    cbDelete_Click(sender, null);
                    break;
                case System.Windows.Forms.Keys.Delete:
                    cbDelete_Click(sender, null);
                    break;
            }
        }
        #endregion
    }
}
