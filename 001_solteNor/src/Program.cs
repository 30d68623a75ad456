/*
 * Runs the main trip dialog as the Windows Forms message loop and, if an exception escapes it,
 * shows a generic error box and exits.
 */
using System;
using System.Windows.Forms;

namespace solteNor
{
    public class Program
    {
        public static void Main(string[] args)
        {
            try
            {
                Application.Run(new Trip.frmMainDialog());
            }
            catch (Exception)
            {
                // The exception itself is discarded; the user sees only this fixed message.
                MessageBox.Show("An unexpected error occured. Please restart the application", "Application Error");
                Application.Exit();
            }
        }
    }
}
