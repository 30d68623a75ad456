/*
 * Shows every saved trip as one row of a detail list, with a layout chosen from the screen's
 * shape. The constructor builds one of three control sets: portrait, with a title and OK button,
 * or landscape or square, with the list filling the form. It then hooks the resize and click
 * handlers, replaces all texts with the language strings and fills the list. On each resize the
 * handler moves the same controls into the layout for the current shape rather than rebuilding
 * them. Rows come from the shared route list, with distances converted to miles when the metric
 * option is off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace Trip
{
	public class frmOverviewDialog : System.Windows.Forms.Form
	{
		private const int KILOMETERS = 1000;
		/// <summary>
		/// Meters in one statute mile; dividing meters by it gives miles.
		/// </summary>
		private const double MILES = 1609.344;

		private System.Windows.Forms.ColumnHeader chType;
		private System.Windows.Forms.Label lblOverviewTitle;
		private System.Windows.Forms.ColumnHeader chStartKm;
		private System.Windows.Forms.ColumnHeader chEndKm;
		private System.Windows.Forms.ColumnHeader chDistance;
		private System.Windows.Forms.ColumnHeader chFrom;
		private System.Windows.Forms.ListView lvOverview;
		private System.Windows.Forms.ColumnHeader chDate;
		private System.Windows.Forms.ColumnHeader chPurpose;
		private System.Windows.Forms.ColumnHeader chTo;
		private System.Windows.Forms.Button cbOverviewOk;

		public frmOverviewDialog()
		{
			// The wait cursor stays up while routes load below and is reset at the end of the
			// constructor.
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			// Required for Windows Form Designer support
			int w = Screen.PrimaryScreen.Bounds.Width;
			int h = Screen.PrimaryScreen.Bounds.Height;

			// Landscape and square add the title label and OK button hidden, so turning the device
			// to portrait can show them.
			if (h > w)
			{
				// Taller than wide: portrait layout, with the title and OK button visible.
				InitializeComponent();
			}
			else if (h < w)
			{
				InitializeComponent_Landscape();
			}
			else if (h == w)
			{
				InitializeComponent_Square();
			}

			// Hooked only after a layout method has created the controls, since both handlers use
			// the control fields. The OK click is wired here because none of the three layout
			// methods attaches it.
			this.Resize += new EventHandler(frmOverviewDialog_Resize);
			cbOverviewOk.Click += new EventHandler(cbOverviewOk_Click);

			// Runs after the layout, so it replaces each text the layout methods set, such as the
			// Meters and Slut Km headers. Editing those designer texts therefore changes nothing
			// on screen.
			InitializeLanguageSettings();
			LoadRoutes();

			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Picks the layout from the screen bounds, not the form size, using the same height and
		/// width test as the constructor. Any exception while moving controls is ignored, and the
		/// form is still repainted.
		/// </summary>
		private void frmOverviewDialog_Resize(object sender, EventArgs e)
		{
			try
			{
				// Find out in which direction the device panel is shown
				if (Screen.PrimaryScreen.Bounds.Height > Screen.PrimaryScreen.Bounds.Width)
				{
					ResizeToPortrait();
				}
				else if (Screen.PrimaryScreen.Bounds.Height < Screen.PrimaryScreen.Bounds.Width)
				{
					ResizeToLandscape();
				}
				else
				{
					ResizeToSquare();
				}
			}
			catch { }

			this.Refresh();
		}

		/// <summary>
		/// With Dock set to Fill the list takes the whole client area, so the location and size set
		/// next are replaced by the docking.
		/// </summary>
		private void ResizeToLandscape()
		{
			// Resize controls
			lvOverview.Dock = DockStyle.Fill;
			lvOverview.Location = new Point(0, 0);
			lvOverview.Size = new Size(320, 214);
			
			// Make title and button invisible
			lblOverviewTitle.Visible = false;
			cbOverviewOk.Visible = false;
		}

		private void ResizeToSquare()
		{

			// Resize controls
			lvOverview.Dock = DockStyle.Fill;
			lvOverview.Location = new Point(0, 0);
			// Same as the landscape layout except for the narrower width.
			lvOverview.Size = new Size(240, 214);

			// Make title and button invisible
			lblOverviewTitle.Visible = false;
			cbOverviewOk.Visible = false;

		}

		private void ResizeToPortrait()
		{

			lblOverviewTitle.TextAlign = ContentAlignment.TopCenter;
			lblOverviewTitle.Location = new Point(4, 17);
			lblOverviewTitle.Size = new Size(232, 20);

			// Docking must be cleared first; while the list is docked to Fill, its location and
			// size would be overridden.
			lvOverview.Dock = DockStyle.None;
			lvOverview.Location = new Point(12, 41);
			lvOverview.Size = new Size(216, 208);

			cbOverviewOk.Location = new Point(73, 260);
			cbOverviewOk.Size = new Size(95, 23);

			// Shows the title and button that the landscape and square layouts hide.
			lblOverviewTitle.Visible = true;
			cbOverviewOk.Visible = true;
		}

		/// <summary>
		/// Child controls were added to Controls, and the base class disposes them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chDistance = new System.Windows.Forms.ColumnHeader();
			chType = new System.Windows.Forms.ColumnHeader();
			lblOverviewTitle = new System.Windows.Forms.Label();
			chFrom = new System.Windows.Forms.ColumnHeader();
			lvOverview = new System.Windows.Forms.ListView();
			chDate = new System.Windows.Forms.ColumnHeader();
			chPurpose = new System.Windows.Forms.ColumnHeader();
			chStartKm = new System.Windows.Forms.ColumnHeader();
			chEndKm = new System.Windows.Forms.ColumnHeader();
			chTo = new System.Windows.Forms.ColumnHeader();
			cbOverviewOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// chDistance
			// 
			this.chDistance.Text = "Meters";
			this.chDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chDistance.Width = 60;
			// 
			// chType
			// 
			this.chType.Text = "Type";
			this.chType.Width = 60;
			// 
			// lblOverviewTitle
			// 
			this.lblOverviewTitle.Location = new System.Drawing.Point(4, 17);
			this.lblOverviewTitle.Name = "lblOverviewTitle";
			this.lblOverviewTitle.Size = new System.Drawing.Size(232, 20);
			this.lblOverviewTitle.Text = "List of saved trips";
			this.lblOverviewTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// chFrom
			// 
			this.chFrom.Text = "From";
			this.chFrom.Width = 150;
			// 
			// lvOverview
			// 
			this.lvOverview.Columns.Add(this.chDate);
			this.lvOverview.Columns.Add(this.chPurpose);
			this.lvOverview.Columns.Add(this.chStartKm);
			this.lvOverview.Columns.Add(this.chEndKm);
			this.lvOverview.Columns.Add(this.chDistance);
			this.lvOverview.Columns.Add(this.chFrom);
			this.lvOverview.Columns.Add(this.chTo);
			this.lvOverview.Columns.Add(chType);
			this.lvOverview.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvOverview.Location = new System.Drawing.Point(12, 41);
			this.lvOverview.Name = "lvOverview";
			this.lvOverview.Size = new System.Drawing.Size(216, 208);
			this.lvOverview.TabIndex = 1;
			this.lvOverview.View = System.Windows.Forms.View.Details;
			// 
			// chDate
			// 
			this.chDate.Text = "Date";
			this.chDate.Width = 120;
			// 
			// chPurpose
			// 
			this.chPurpose.Text = "Purpose";
			this.chPurpose.Width = 120;
			// 
			// chStartKm
			// 
			this.chStartKm.Text = "Start Km";
			this.chStartKm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chStartKm.Width = 60;
			// 
			// chEndKm
			// 
			this.chEndKm.Text = "Slut Km";
			this.chEndKm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chEndKm.Width = 60;
			// 
			// chTo
			// 
			this.chTo.Text = "To";
			this.chTo.Width = 150;
			// 
			// cbOverviewOk
			// 
			this.cbOverviewOk.Location = new System.Drawing.Point(73, 260);
			this.cbOverviewOk.Name = "cbOverviewOk";
			this.cbOverviewOk.Size = new System.Drawing.Size(95, 23);
			this.cbOverviewOk.TabIndex = 2;
			this.cbOverviewOk.Text = "OK";
			// 
			// Trip.frmOverviewDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 295);
			this.Controls.Add(this.lblOverviewTitle);
			this.Controls.Add(this.lvOverview);
			this.Controls.Add(this.cbOverviewOk);
			this.Name = "frmOverviewDialog";
			this.Text = "Overview";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Creates the same eight columns in the same order as the portrait layout, which
		/// LoadRoutes relies on when it fills row cells by position. The title and button are built
		/// but hidden.
		/// </summary>
		private void InitializeComponent_Landscape()
		{
			this.lblOverviewTitle = new System.Windows.Forms.Label();
			this.cbOverviewOk = new System.Windows.Forms.Button();
			this.lvOverview = new System.Windows.Forms.ListView();
			this.chDate = new System.Windows.Forms.ColumnHeader();
			this.chPurpose = new System.Windows.Forms.ColumnHeader();
			this.chStartKm = new System.Windows.Forms.ColumnHeader();
			this.chEndKm = new System.Windows.Forms.ColumnHeader();
			this.chDistance = new System.Windows.Forms.ColumnHeader();
			this.chFrom = new System.Windows.Forms.ColumnHeader();
			this.chTo = new System.Windows.Forms.ColumnHeader();
			this.chType = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lvOverview
			// 
			this.lvOverview.Columns.Add(this.chDate);
			this.lvOverview.Columns.Add(this.chPurpose);
			this.lvOverview.Columns.Add(this.chStartKm);
			this.lvOverview.Columns.Add(this.chEndKm);
			this.lvOverview.Columns.Add(this.chDistance);
			this.lvOverview.Columns.Add(this.chFrom);
			this.lvOverview.Columns.Add(this.chTo);
			this.lvOverview.Columns.Add(this.chType);
			this.lvOverview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvOverview.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvOverview.Location = new System.Drawing.Point(0, 0);
			this.lvOverview.Name = "lvOverview";
			this.lvOverview.Size = new System.Drawing.Size(320, 214);
			this.lvOverview.TabIndex = 5;
			this.lvOverview.View = System.Windows.Forms.View.Details;
			// 
			// chDate
			// 
			this.chDate.Text = "Date";
			this.chDate.Width = 120;
			// 
			// chPurpose
			// 
			this.chPurpose.Text = "Purpose";
			this.chPurpose.Width = 120;
			// 
			// chStartKm
			// 
			this.chStartKm.Text = "Start";
			this.chStartKm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chStartKm.Width = 60;
			// 
			// chEndKm
			// 
			this.chEndKm.Text = "End";
			this.chEndKm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chEndKm.Width = 60;
			// 
			// chDistance
			// 
			this.chDistance.Text = "Distance";
			this.chDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chDistance.Width = 60;
			// 
			// chFrom
			// 
			this.chFrom.Text = "From";
			this.chFrom.Width = 150;
			// 
			// chTo
			// 
			this.chTo.Text = "To";
			this.chTo.Width = 150;
			// 
			// chType
			// 
			this.chType.Text = "Type";
			this.chType.Width = 60;
			// 
			// frmOverviewDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(320, 214);
			this.Controls.Add(this.lvOverview);
			this.lblOverviewTitle.Visible = false;
			this.Controls.Add(this.lblOverviewTitle);
			this.cbOverviewOk.Visible = false;
			this.Controls.Add(this.cbOverviewOk);
			this.Name = "frmOverviewDialog";
			this.Text = "Overview";
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Matches the landscape layout apart from a 240-pixel width for the list and the form.
		/// </summary>
		private void InitializeComponent_Square()
		{
			this.lblOverviewTitle = new System.Windows.Forms.Label();
			this.cbOverviewOk = new System.Windows.Forms.Button();
			this.lvOverview = new System.Windows.Forms.ListView();
			this.chDate = new System.Windows.Forms.ColumnHeader();
			this.chPurpose = new System.Windows.Forms.ColumnHeader();
			this.chStartKm = new System.Windows.Forms.ColumnHeader();
			this.chEndKm = new System.Windows.Forms.ColumnHeader();
			this.chDistance = new System.Windows.Forms.ColumnHeader();
			this.chFrom = new System.Windows.Forms.ColumnHeader();
			this.chTo = new System.Windows.Forms.ColumnHeader();
			this.chType = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lvOverview
			// 
			this.lvOverview.Columns.Add(this.chDate);
			this.lvOverview.Columns.Add(this.chPurpose);
			this.lvOverview.Columns.Add(this.chStartKm);
			this.lvOverview.Columns.Add(this.chEndKm);
			this.lvOverview.Columns.Add(this.chDistance);
			this.lvOverview.Columns.Add(this.chFrom);
			this.lvOverview.Columns.Add(this.chTo);
			this.lvOverview.Columns.Add(this.chType);
			this.lvOverview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvOverview.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvOverview.Location = new System.Drawing.Point(0, 0);
			this.lvOverview.Name = "lvOverview";
			this.lvOverview.Size = new System.Drawing.Size(240, 214);
			this.lvOverview.TabIndex = 4;
			this.lvOverview.View = System.Windows.Forms.View.Details;
			// 
			// chDate
			// 
			this.chDate.Text = "Date";
			this.chDate.Width = 120;
			// 
			// chPurpose
			// 
			this.chPurpose.Text = "Purpose";
			this.chPurpose.Width = 120;
			// 
			// chStartKm
			// 
			this.chStartKm.Text = "Start";
			this.chStartKm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chStartKm.Width = 60;
			// 
			// chEndKm
			// 
			this.chEndKm.Text = "End";
			this.chEndKm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chEndKm.Width = 60;
			// 
			// chDistance
			// 
			this.chDistance.Text = "Distance";
			this.chDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chDistance.Width = 60;
			// 
			// chFrom
			// 
			this.chFrom.Text = "From";
			this.chFrom.Width = 150;
			// 
			// chTo
			// 
			this.chTo.Text = "To";
			this.chTo.Width = 150;
			// 
			// chType
			// 
			this.chType.Text = "Type";
			this.chType.Width = 60;
			// 
			// frmOverviewDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 214);
			this.Controls.Add(this.lvOverview);
			this.lblOverviewTitle.Visible = false;
			this.Controls.Add(this.lblOverviewTitle);
			this.cbOverviewOk.Visible = false;
			this.Controls.Add(this.cbOverviewOk);
			this.Name = "frmOverviewDialog";
			this.Text = "Overview";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Every visible text on the form and its columns is overwritten here, in all three
		/// layouts.
		/// </summary>
		private void InitializeLanguageSettings()
		{
			// Via UI language utility class for later extention of multi-language support
			this.Text = Language.OverviewDialogStrings.OverviewDialogTitle;
			lblOverviewTitle.Text = Language.OverviewDialogStrings.OverviewTitleLabel;
			chDate.Text = Language.OverviewDialogStrings.DateColumn;
			chPurpose.Text = Language.OverviewDialogStrings.PurposeColumn;
			chStartKm.Text = Language.OverviewDialogStrings.StartKmColumn;
			chEndKm.Text = Language.OverviewDialogStrings.EndKmColumn;
			chDistance.Text = Language.OverviewDialogStrings.DistanceColumn;
			chFrom.Text = Language.OverviewDialogStrings.FromColumn;
			chTo.Text = Language.OverviewDialogStrings.ToColumn;
			chType.Text = Language.OverviewDialogStrings.TypeColumn;
			cbOverviewOk.Text = Language.OverviewDialogStrings.OverviewOkButton;
		}

		/// <summary>
		/// If Routes.LoadRoutes reports failure, the list stays empty. Each route becomes one row
		/// whose cells are filled by position: date, purpose, start, end, distance, from, to, type.
		/// </summary>
		private void LoadRoutes()
		{
			if (!Routes.LoadRoutes())
				return;
			else
			{
				// One array is reused for every row; each pass assigns cells 0 through 7 again
				// before the row is built.
				string[] s = new string[9];
				ListViewItem lvItem = null;
	
				foreach (RouteItem item in Routes.RoutesList)
				{
					s[0] = item.Date;			
					s[1] = item.Purpose;

					// Routes without start and end readings get blank start and end cells.
					if (item.UseStartStopKm)
					{
						if (Options.UseMetricSystem)
						{
							// In metric mode the stored kilometer values are shown as they are,
							// without rounding.
							s[2] = item.StartKm.ToString();
							s[3] = item.EndKm.ToString();
						}
						else
						{
							// Miles come from the meter values, rounded to one decimal with
							// Decimal.Round's to-even rule on ties. For example, 4000 meters /
							// 1609.344 = 2.485..., shown as 2.5.
							s[2] = Decimal.Round((decimal)(item.StartMeters / MILES), 1).ToString();
							s[3] = Decimal.Round((decimal)(item.EndMeters / MILES), 1).ToString();
						}
					}
					else
					{
						s[2] = string.Empty;
						s[3] = string.Empty;
					}

					// Distance is converted on its own, so it shows even when the start and end
					// cells are blank.
					if (Options.UseMetricSystem)
					{
						s[4] = item.Distance.ToString();
					}
					else
					{
						s[4] = Decimal.Round((decimal)(item.DistanceMeters / MILES), 1).ToString();
					}

					s[5] = item.From;
					s[6] = item.To;
					s[7] = item.Type;
					
					lvItem = new ListViewItem(s);
					lvOverview.Items.Add(lvItem);
					// Repaints the list after each added row.
					lvOverview.Refresh();
				}
			}
		}

		/// <summary>
		/// Closing is the button's only effect. In landscape and square the button is hidden, so it
		/// cannot be clicked until a resize switches to the portrait layout.
		/// </summary>
		private void cbOverviewOk_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
