/*
 * Drives the logbook's main window in the test process: each test writes the options file, opens
 * the window through Open, fills its private text boxes by reflection and calls its private event
 * handlers directly. It then checks the routes file, the overview list, the painted pixels or the
 * key handling. A Dialogs scope wrapped around each step answers the modal message boxes the
 * handlers raise, queued answers first and OK after that, and records their texts for the asserts.
 * Tests that save delete Routes.XmlRoutesFile first, so the text read back holds only that test's
 * trips; Options and Routes.LastDeparture are static and carry over between tests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Trip;
using Xunit;

namespace Tests
{
    public class MainWindowTests
    {
        static readonly string ProgramFolder = Path.GetDirectoryName(typeof(frmMainDialog).Assembly.Location);

        /// <summary>
        /// Writes Options.xml (English, kilometres, then the test's changes) and opens the main window
        /// as the program does, answering the dialogs its start shows.
        /// </summary>
        internal static frmMainDialog Open(Action options = null)
        {
            Options.LoadDefaultOptions();
            Options.SaveOptionsFile(Path.Combine(ProgramFolder, "Config", "Options.xml"));
            // The test's changes run after the save, so they alter only the options in memory, not
            // the written file, before the window is created.
            if (options != null) options();
            frmMainDialog main = new frmMainDialog();
            // Dialogs opened during Show run their own modal loop, in which this scope's timer
            // answers them with OK; DoEvents lets pending messages run before the scope stops
            // answering.
            using (new Dialogs())
            {
                main.Show();
                Application.DoEvents();
            }
            return main;
        }

        internal static void Set(frmMainDialog main, string field, string text)
        {
            ((TextBox)Dialogs.Field(main, field)).Text = text;
        }

        static string SaveTrip(frmMainDialog main, Dialogs dialogs)
        {
            // Calls the private click handler with a null sender; an absent file reads back as an
            // empty string, which the tests take to mean nothing was saved.
            Dialogs.Call(main, "ibtnSaveRoute_Click", null, EventArgs.Empty);
            return File.Exists(Routes.XmlRoutesFile) ? File.ReadAllText(Routes.XmlRoutesFile) : "";
        }

        [Fact]
        public void SaveTripAppendsConvertedDistanceAndAsksBeforeTheSameTripTwice()
        {
            if (File.Exists(Routes.XmlRoutesFile)) File.Delete(Routes.XmlRoutesFile);
            // Cleared so that a trip saved by an earlier test does not raise the repeat question
            // on this test's first save.
            Routes.LastDeparture = Routes.LastDestination = string.Empty;
            frmMainDialog main = Open(() => Options.UseMetricSystem = false);
            using (Dialogs dialogs = new Dialogs().Answer(DialogResult.No))
            {
                Set(main, "tbFrom", "Oslo");
                Set(main, "tbTo", "Bergen");
                Set(main, "tbKm", "10");
                string saved = SaveTrip(main, dialogs);
                // With UseMetricSystem off the field is read as miles: 10 × 1609.344 m = 16093.44,
                // stored as 16093.
                Assert.Contains("<DistanceMeters>16093</DistanceMeters>", saved);
                Assert.Contains("<Purpose>" + ((ComboBox)Dialogs.Field(main, "cbPurpose")).SelectedItem + "</Purpose>", saved);
                Assert.Contains("<Type>Business</Type>", saved);
                Assert.Empty(dialogs.Messages);

                // The second save of the same From and To is answered No from the queue, so the
                // file must read back unchanged and only the question is recorded.
                Assert.Equal(saved, SaveTrip(main, dialogs));
                Assert.Equal("This trip has just been saved. Save it again?", Assert.Single(dialogs.Messages));
            }
            main.Dispose();
        }

        [Fact]
        public void SaveTripWithStartAndEndKmRejectsAnEndNotAboveTheStart()
        {
            if (File.Exists(Routes.XmlRoutesFile)) File.Delete(Routes.XmlRoutesFile);
            frmMainDialog main = Open(() => Options.UseStartStopKm = true);
            using (Dialogs dialogs = new Dialogs())
            {
                Set(main, "tbFrom", "Home");
                Set(main, "tbTo", "Office");
                Set(main, "tbKm", "1000.25");
                Set(main, "tbEndKm", "");
                // An empty end field, and then an end of 1000.2 below the start of 1000.25, are
                // each rejected with a message, and the routes file stays absent.
                Assert.Equal("", SaveTrip(main, dialogs));
                Set(main, "tbEndKm", "1000.2");
                Assert.Equal("", SaveTrip(main, dialogs));
                Assert.Equal(new[] { "End Km Empty field(s)!", "End value is smaller than start value" }, dialogs.Messages.ToArray());

                Set(main, "tbEndKm", "1012.34");
                string saved = SaveTrip(main, dialogs);
                // The expected values show each reading kept to one decimal of a kilometre:
                // 1000.25 gives 1000200 m, 1012.34 gives 1012300 m, and the distance is their
                // difference, 12100 m.
                Assert.Contains("<StartMeters>1000200</StartMeters>", saved);
                Assert.Contains("<EndMeters>1012300</EndMeters>", saved);
                Assert.Contains("<DistanceMeters>12100</DistanceMeters>", saved);
            }
            main.Dispose();
        }

        [Fact]
        public void SaveTripStopsOnAnEmptyFieldAndOnUnusualCharactersAnsweredNo()
        {
            if (File.Exists(Routes.XmlRoutesFile)) File.Delete(Routes.XmlRoutesFile);
            frmMainDialog main = Open();
            // OK answers the empty-field message and No answers the unusual-characters question,
            // which declines the save.
            using (Dialogs dialogs = new Dialogs().Answer(DialogResult.OK, DialogResult.No))
            {
                Set(main, "tbTo", "Bergen");
                Set(main, "tbKm", "5");
                Assert.Equal("", SaveTrip(main, dialogs));
                Set(main, "tbFrom", "Os\u0001lo");
                Assert.Equal("", SaveTrip(main, dialogs));
                Assert.Equal(2, dialogs.Messages.Count);
                Assert.Equal("From Empty field(s)!", dialogs.Messages[0]);
                Assert.Contains("Some fields contain unusual characters", dialogs.Messages[1]);

                // No purpose selected: the trip is saved with an empty purpose.
                Set(main, "tbFrom", "Oslo");
                ((ComboBox)Dialogs.Field(main, "cbPurpose")).SelectedIndex = -1;
                Assert.Contains("<Purpose />", SaveTrip(main, dialogs));
            }
            main.Dispose();
        }

        [Fact]
        public void ImageButtonDrawsItsHeaderAtTheTop()
        {
            using (Form form = new Form { BackColor = Color.White })
            using (Bitmap bitmap = new Bitmap(80, 80))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // The button takes its light background from the form's white BackColor; a new
                // Bitmap starts with every pixel zero, so R = 0, and any row the paint leaves
                // untouched would count as dark.
                ImageButton button = new ImageButton { Parent = form, Size = new Size(80, 80), ForeColor = Color.Black, HeaderText = "Header" };
                Dialogs.Call(button, "OnPaint", new PaintEventArgs(graphics, new Rectangle(0, 0, 80, 80)));
                // A row counts as text when any pixel in it has a red value under 128; Contains
                // passes when at least one of rows 0–19 does, DoesNotContain when none of rows
                // 40–79 does.
                Predicate<int> textInRow = y => Enumerable.Range(0, 80).Any(x => bitmap.GetPixel(x, y).R < 128);
                Assert.Contains(Enumerable.Range(0, 20), textInRow);
                Assert.DoesNotContain(Enumerable.Range(40, 40), textInRow);
            }
        }

        [Fact]
        public void KmFieldsTakeDigitsControlKeysAndOnePointOnly()
        {
            frmMainDialog main = Open();
            using (Dialogs dialogs = new Dialogs())
            {
                Func<char, bool> press = c =>
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(c);
                    // Handled set to true means the handler rejected the key.
                    Dialogs.Call(main, "tbKm_KeyPress", null, e);
                    return e.Handled;
                };
                Set(main, "tbKm", "12");
                Assert.False(press('3'));
                Assert.False(press('.'));
                Assert.False(press('\b'));
                Assert.True(press('a'));
                Assert.Empty(dialogs.Messages);
                Set(main, "tbKm", "12.5");
                // A second point is rejected with a message, and the whole 4-character text "12.5"
                // is selected, as SelectionLength 4 shows.
                Assert.True(press('.'));
                Assert.Equal("You can only use one decimal separator in the Km field", Assert.Single(dialogs.Messages));
                Assert.Equal(4, ((TextBox)Dialogs.Field(main, "tbKm")).SelectionLength);
            }
            main.Dispose();
        }

        [Fact]
        public void OverviewListsTheSavedTrips()
        {
            File.WriteAllText(Routes.XmlRoutesFile, "<Routes><RouteItem><UseStartStopKm>True</UseStartStopKm><Date>2026-01-02 08:00</Date>" +
                "<Purpose>Office</Purpose><StartMeters>1000200</StartMeters><EndMeters>1012300</EndMeters><DistanceMeters>12100</DistanceMeters>" +
                "<From>Home</From><To>Office</To><Type>Business</Type><Via>X</Via></RouteItem></Routes>");
            frmMainDialog main = Open();
            frmOverviewDialog overview = null;
            // The handler closes the overview dialog and claims it by returning true; it returns
            // false for any other modal form, leaving that form to the message-box and 10 s paths.
            // ibtnOverview_Click stays in the dialog's modal loop until that close.
            using (new Dialogs(f => { overview = f as frmOverviewDialog; if (overview != null) f.Close(); return overview != null; }))
            {
                Dialogs.Call(main, "ibtnOverview_Click", null, EventArgs.Empty);
            }
            // The list is read from the closed dialog; stored meters show as kilometres with one
            // decimal, 1000200 as 1000.2 and 12100 as 12.1, and Take(8) stops before any later
            // sub-items such as Via.
            ListView list = (ListView)Dialogs.Field(overview, "lvOverview");
            ListViewItem row = Assert.Single(list.Items.Cast<ListViewItem>());
            Assert.Equal(new[] { "2026-01-02 08:00", "Office", "1000.2", "1012.3", "12.1", "Home", "Office", "Business" },
                row.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(8).Select(s => s.Text).ToArray());
            Assert.Equal("Distance", list.Columns[4].Text);
            main.Dispose();
        }
    }
}
