/*
 * Exercises the main window's navigator features against a navigator state file that each test
 * writes first. The features are route lookup, GPS logging with distance in kilometres or miles,
 * and the no-signal window. The detector that writes the navigators list and the registry default
 * is covered too, as is the purpose kept across closing. Handlers are called by name through
 * Dialogs, which also answers message boxes, and options set in Open's callback are in place
 * before the window reads them.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Trip;
using Xunit;

namespace Tests
{
    public class NavigatorTests
    {
        static readonly string ProgramFolder = Path.GetDirectoryName(typeof(frmMainDialog).Assembly.Location);

        /// <summary>
        /// Marks the navigator as running and wraps the given elements, so each call replaces the
        /// whole state the navigator reports.
        /// </summary>
        static void State(string content)
        {
            File.WriteAllText(NavigatorDll.CarPC.StateFile, "<navigator running=\"true\">" + content + "</navigator>");
        }

        /// <summary>
        /// The number is fixed at 1 and the postcode is empty, which is why the expected addresses
        /// read "street 1, city " with a trailing space.
        /// </summary>
        static string Fix(string latitude, string longitude, string street, string city)
        {
            return string.Format("<fix latitude=\"{0}\" longitude=\"{1}\" street=\"{2}\" number=\"1\" postcode=\"\" city=\"{3}\" />", latitude, longitude, street, city);
        }

        static string Text(frmMainDialog main, string field)
        {
            return ((TextBox)Dialogs.Field(main, field)).Text;
        }

        [Fact]
        public void GetRouteFillsFromToAndKmOrAsksToRetry()
        {
            State("<route from=\"Oslo\" to=\"Bergen\" meters=\"12345\" seconds=\"600\" />");
            frmMainDialog main = MainWindowTests.Open();
            // 12345 meters shows as 12.3 km, to one decimal.
            Dialogs.Call(main, "ibtnGetRoute_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "Oslo", "Bergen", "12.3" }, new[] { Text(main, "tbFrom"), Text(main, "tbTo"), Text(main, "tbKm") });
            main.Dispose();

            // With miles and start/stop km, 12345 m is about 7.67 miles, so a start of 100 gives
            // an end of 107.7.
            main = MainWindowTests.Open(() => { Options.UseMetricSystem = false; Options.UseStartStopKm = true; });
            MainWindowTests.Set(main, "tbKm", "100");
            Dialogs.Call(main, "ibtnGetRoute_Click", null, EventArgs.Empty);
            Assert.Equal("107.7", Text(main, "tbEndKm"));

            // An empty state has no route: the first answer, Yes, retries and the second, No,
            // stops, so two messages are shown and the second asks to try again.
            State("");
            using (Dialogs dialogs = new Dialogs().Answer(DialogResult.Yes, DialogResult.No))
            {
                Dialogs.Call(main, "ibtnGetRoute_Click", null, EventArgs.Empty);
                Assert.Equal(2, dialogs.Messages.Count);
                Assert.EndsWith("Try again?", dialogs.Messages[1]);
            }
            main.Dispose();
        }

        [Fact]
        public void GpsLoggingFillsFromCountsTheDistanceAndSavesAtStop()
        {
            if (File.Exists(Routes.XmlRoutesFile)) File.Delete(Routes.XmlRoutesFile);
            State(Fix("59.9111", "10.7528", "Karl Johans gate", "Oslo"));
            frmMainDialog main = MainWindowTests.Open(() => { Options.UseGpsLogging = true; Options.AutoSaveAtStop = true; });
            Dialogs.Call(main, "ibtnStartLogging_Click", null, EventArgs.Empty);
            Assert.Equal("Karl Johans gate 1, Oslo ", Text(main, "tbFrom"));

            // Three fixes 0.1 degree of latitude apart make two legs of about 11.1 km, 22.2 km in
            // all, or about 13.8 miles.
            State(Fix("59.9111", "10.7528", "Karl Johans gate", "Oslo") + Fix("60.0111", "10.7528", "Sognsveien", "Oslo") + Fix("60.1111", "10.7528", "Hakadal", "Nittedal"));
            Options.UseMetricSystem = false;
            Dialogs.Call(main, "UpdateGpsTrackedDistance", null, EventArgs.Empty);
            Assert.Equal("13.8", Text(main, "tbKm"));
            Options.UseStartStopKm = true;
            MainWindowTests.Set(main, "tbKm", "100");
            // With start/stop km the miles are added to the start reading: 100 + 13.8 gives 113.8.
            Dialogs.Call(main, "UpdateGpsTrackedDistance", null, EventArgs.Empty);
            Assert.Equal("113.8", Text(main, "tbEndKm"));
            Options.UseStartStopKm = false;
            Options.UseMetricSystem = true;
            Dialogs.Call(main, "UpdateGpsTrackedDistance", null, EventArgs.Empty);
            Assert.Equal("22.2", Text(main, "tbKm"));

            // Stopping takes the last fix as the destination, and AutoSaveAtStop writes the metric
            // distance in meters to the routes file.
            Dialogs.Call(main, "ibtnStopLogging_Click", null, EventArgs.Empty);
            Assert.Equal("Hakadal 1, Nittedal ", Text(main, "tbTo"));
            Assert.Contains("<DistanceMeters>22200</DistanceMeters>", File.ReadAllText(Routes.XmlRoutesFile));
            // The distance thread updates every 5 s until it sees logging stopped.
            for (DateTime end = DateTime.Now.AddSeconds(5.5); DateTime.Now < end; Thread.Sleep(20)) Application.DoEvents();
            main.Dispose();
        }

        [Fact]
        public void StartLoggingWithoutAFixOpensTheNoSignalWindow()
        {
            // No fix in the state, so starting cannot fill From.
            State("");
            frmMainDialog main = MainWindowTests.Open(() => Options.UseGpsLogging = true);
            Dialogs.Call(main, "ibtnStartLogging_Click", null, EventArgs.Empty);
            frmNoSignal noSignal = (frmNoSignal)Dialogs.Field(main, "noSignal");
            // The window is expected to be a child of the main window and shown, with From left
            // empty.
            Assert.Same(main, noSignal.Parent);
            Assert.True(noSignal.Visible);
            Assert.Equal("", Text(main, "tbFrom"));
            main.Dispose();
        }

        [Fact]
        public void DetectWritesNavigatorsThatOptionsReadsBackAndRegistersTheDefault()
        {
            string file = Path.Combine(ProgramFolder, "Config", "Navigators.xml");
            // Removing the key first shows that /noreg writes none; false means no exception when
            // the key is absent.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\lorlaTix.com", false);
            Detect.Program.Main(new[] { "/noreg" });
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\lorlaTix.com\Navigators"));
            Assert.True(Options.LoadNavigators(file));
            Assert.Equal(new[] { "easyNavigator", "TomTom" }, Options.Navigators.ToArray());

            // Without /noreg the detector also registers the first navigator of the list as the
            // default.
            Detect.Program.Main(new string[0]);
            Assert.Equal("easyNavigator", Registry.LocalMachine.OpenSubKey(@"SOFTWARE\lorlaTix.com\Navigators").GetValue("Default"));
        }

        [Fact]
        public void ClosingKeepsTheLastPurposeForTheNextStart()
        {
            frmMainDialog main = MainWindowTests.Open();
            ((ComboBox)Dialogs.Field(main, "cbPurpose")).SelectedIndex = 2;
            // The closing handler stores the selected index, which the next window is expected to
            // restore.
            Dialogs.Call(main, "frmMainDialog_Closing", null, new CancelEventArgs());
            main.Dispose();
            main = MainWindowTests.Open();
            Assert.Equal(2, ((ComboBox)Dialogs.Field(main, "cbPurpose")).SelectedIndex);
            main.Dispose();
        }
    }
}
