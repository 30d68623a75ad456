/*
 * Shows a borderless 198x160 dialog, centred on the primary screen, that reports a missing signal
 * and offers Retry and Cancel image buttons over a background image taken from embedded resources.
 * The constructor flag picks one of two modes. In retry mode, Retry asks the parent frmMainDialog
 * to start logging. Otherwise Retry asks the navigator singleton for an address at the current
 * position. Each handler records its outcome in _bGoodSignal and _address and closes the form, and
 * callers read GoodSignal and Address after it closes.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Trip
{
    public class frmNoSignal : Form
    {
                        
        /// <summary>
        /// Both bitmaps are read from the same no_signal_button.bmp resource; the form owns them
        /// and frees them in Dispose.
        /// </summary>
        Bitmap bmpRetry;
        Bitmap bmpCancel;
        ImageButton ibtnRetry;
        ImageButton ibtnCancel;

        /// <summary>
        /// Chooses the mode for both click handlers: true starts logging through the parent, false
        /// fetches an address through the navigator.
        /// </summary>
        private bool _bRetry;
        /// <summary>
        /// Only meaningful once the form has closed; false until a handler sets it.
        /// </summary>
        private bool _bGoodSignal;
        private string _address = string.Empty;

        #region Properties

        public bool GoodSignal
        {
            get { return _bGoodSignal; }
        }

        public string Address
        {
            get { return _address; }
        }
        #endregion

        /// <summary>
        /// Native call from coredll.dll, the Windows CE system library, used to raise this window
        /// above others.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern int SetForegroundWindow(IntPtr hwnd);

        private System.Windows.Forms.Timer timer;
                    
        /// <summary>
        /// frmNoSignal overloaded constructor
        /// </summary>
        /// <param name="bRetry"></param>
        public frmNoSignal(bool bRetry)
        {
            _bRetry = bRetry;

            // Must run before CenterForm, which centres using the size set here.
            InitializeComponent();
            
            LoadRetryButton();
            LoadCancelButton();
            CenterForm();

            this.Update();
        }

        /// <summary>
        /// ForceToFront
        /// </summary>
        private void ForceToFront()
        {
            // Every 2000 ms the tick pushes this form to the foreground again, for as long as the
            // timer runs.
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 2000;
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// timer_Tick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(Object sender, EventArgs e) 
        {
            SetForegroundWindow(this.Handle);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The button fonts are created in the Load methods and disposed here; the buttons
                // themselves are child controls that the base form disposes.
                if (bmpRetry != null) bmpRetry.Dispose();
                if (bmpCancel != null) bmpCancel.Dispose();
                if (ibtnRetry != null) ibtnRetry.Font.Dispose();
                if (ibtnCancel != null) ibtnCancel.Font.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmNoSignal
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(198, 160);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmNoSignal";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// OnPaint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // The background is not cached, so each repaint repeats the resource lookup; any
                // failure is only logged and leaves the form unpainted.
                Assembly myAssembly = Assembly.Load(Settings.AssemblyName);

                // The background bitmap is loaded again from the resource stream on every paint
                // and disposed, with its stream, once drawn.
                using (System.IO.Stream stream = myAssembly.GetManifestResourceStream(Settings.AssemblyImages + "no_signal.jpg"))
                using (Bitmap background = new Bitmap(stream))
                    e.Graphics.DrawImage(background, 0, 0);
            }
            catch (Exception)
            {
                Trip.Error.WriteErrorToLog(Settings.AssemblyName, "Unable to load No Signal image in frmNoSignal()");
            }
        }

        /// <summary>
        /// LoadRetryButton
        /// </summary>
        private void LoadRetryButton()
        {                        
            try
            {
                Assembly myAssembly = Assembly.Load(Settings.AssemblyName);
                bmpRetry = new Bitmap(myAssembly.GetManifestResourceStream(Settings.AssemblyImages + "no_signal_button.bmp"));

            }
            catch (Exception e)
            {
                Trip.Error.WriteErrorToLog(Settings.AssemblyName, string.Format("Error loading Retry button in frmNoSignal(): {0}", e.Message));
                // Close is requested, but the button below is still built, in that case with a
                // null image.
                this.Close();
            }

            // Initialize retry button
            ibtnRetry = new Trip.ImageButton();        
            ibtnRetry.Image = bmpRetry;
            // The buttons split the width evenly: Retry spans x 8 to 96 and Cancel 104 to 192,
            // both from y 72 to 152 within the 160-pixel height.
            ibtnRetry.Location = new System.Drawing.Point(8, 72);
            ibtnRetry.Size = new System.Drawing.Size(88, 80);
            ibtnRetry.ForeColor = System.Drawing.Color.FromArgb(78, 78, 78);
            ibtnRetry.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            ibtnRetry.Text = "Retry?";
            ibtnRetry.Click += new System.EventHandler(Retry_Click);
            this.Controls.Add(ibtnRetry);
        }

        /// <summary>
        /// LoadCancelButton
        /// </summary>
        private void LoadCancelButton()
        {
            try
            {
                Assembly myAssembly = Assembly.Load(Settings.AssemblyName);
                bmpCancel = new Bitmap(myAssembly.GetManifestResourceStream(Settings.AssemblyImages + "no_signal_button.bmp"));

            }
            catch (Exception e)
            {
                Trip.Error.WriteErrorToLog(Settings.AssemblyName, string.Format("Error loading Cancel button in frmNoSignal(): {0}", e.Message));
                this.Close();
            }

            // Initialize cancel button
            ibtnCancel = new Trip.ImageButton();
            ibtnCancel.Image = bmpCancel;
            ibtnCancel.Location = new System.Drawing.Point(104, 72);
            ibtnCancel.Size = new System.Drawing.Size(88, 80);
            ibtnCancel.ForeColor = System.Drawing.Color.FromArgb(78, 78, 78);
            ibtnCancel.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            ibtnCancel.Text = "Cancel";
            ibtnCancel.Click += new System.EventHandler(Cancel_Click);
            this.Controls.Add(ibtnCancel);
        }

        /// <summary>
        /// CenterForm
        /// </summary>
        private void CenterForm()
        {
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            // Integer division truncates; e.g. a 240x320 screen and a 198x160 form give (21, 80).
            this.Location = new Point((rect.Width - this.Width) / 2, (rect.Height - this.Height) / 2);
        }

        /// <summary>
        /// Retry_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Retry_Click(object sender, EventArgs e)
        {
            if (_bRetry)
            {
                // Parent must be a frmMainDialog, or the cast throws; StartLogging returning true
                // counts as a good signal.
                if (((Trip.frmMainDialog)this.Parent).StartLogging())
                {
                    _bGoodSignal = true;
                    this.Close();                                
                } 
                
                // On a failed StartLogging the form stays open so the user can retry or cancel.
                return;
            }
            else
            {
                try
                {
                    GenericNavigator.INavigator navigator = GenericNavigator.Navigator.Instance;
                    if (navigator.BringNavigatorToForeground())
                    {
                        // The sender is built from the owner's caption, so Owner must be set
                        // before Retry can be clicked in address mode.
                        Navigator.Common.Sender messageSender = new Navigator.Common.Sender(this.Owner.Text);
                        navigator.FlashMessage(Trip.Language.MessageBoxStrings.InitiatingGpsLogging, 1500, messageSender);
                        // Only reached if the navigator came to the foreground; otherwise _address
                        // keeps its previous value.
                        _address = navigator.GetAddressFromCurrentPosition(messageSender).ToString();
                    }
                
                    // A non-empty address is taken as proof of a good signal; an empty one leaves
                    // the dialog open.
                    if (!String.IsNullOrEmpty(_address))
                    {
                        _bGoodSignal = true;
                    }
                }
                catch (Exception ex)
                {
                    // Navigator errors are logged and swallowed, so the form stays open for
                    // another attempt.
                    Trip.Error.WriteErrorToLog(Settings.AssemblyName, string.Format("Error getting the current address in frmNoSignal(): {0}", ex.Message));
                }
            }

            // Only the address branch reaches this check, since the retry branch returns earlier.
            if (_bGoodSignal)
            {
                this.Close();
            }   
        }

        /// <summary>
        /// Cancel_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, EventArgs e)
        {
            if (!_bRetry)
            {
                // In address mode, cancelling stores a readable fallback text in Address and
                // reports no signal.
                _address = Trip.Language.MessageBoxStrings.CannotRetrieveLocationText;
                _bGoodSignal = false;
                this.Close();
                return;
            }
            else
            {
                // In retry mode, Cancel also reports GoodSignal as true before closing.
                _bGoodSignal = true;
                this.Close();
            }           
        }
    }// End class frmNoSignal
}
