/*
 * Tests the options window as opened from the main window. It covers general options written to
 * Config\Options.xml and followed by the main window, opening without a navigators file, editing
 * purposes, switching language, units and the version text, and the hardware key that opens the
 * navigator. UseOptions intercepts the options dialog, lets a test change it and presses OK.
 * OptionsXml reads single values back from the saved file, so the tests check what was written and
 * not only the in-memory state.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Trip;
using Xunit;

namespace Tests
{
    public class OptionsWindowTests
    {
        static readonly string ProgramFolder = Path.GetDirectoryName(typeof(frmMainDialog).Assembly.Location);

        /// <summary>
        /// Opens the options window from the main window's button and lets the test use it before OK.
        /// </summary>
        static Dialogs UseOptions(frmMainDialog main, Action<frmOptionsDialog> use, params DialogResult[] answers)
        {
            // The handler sees every form shown while dialogs is active: returning false leaves
            // other forms alone, and true marks the options dialog as handled after OK. The
            // answers are queued as the results of message boxes, in order.
            Dialogs dialogs = new Dialogs(f =>
            {
                frmOptionsDialog options = f as frmOptionsDialog;
                if (options == null) return false;
                use(options);
                Dialogs.Call(options, "Ok_Click", null, EventArgs.Empty);
                return true;
            }).Answer(answers);
            // Disposing ends the interception once the button handler returns; the messages stay
            // readable on the returned object.
            using (dialogs)
            {
                Dialogs.Call(main, "ibtnOptions_Click", null, EventArgs.Empty);
            }
            return dialogs;
        }

        static T Control<T>(object form, string name)
        {
            return (T)Dialogs.Field(form, name);
        }

        internal static string OptionsXml(string element)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(ProgramFolder, "Config", "Options.xml"));
            // SelectSingleNode returns null for a missing element, so reading InnerText then
            // throws instead of returning an empty value.
            return doc.SelectSingleNode("/Options/" + element).InnerText;
        }

        [Fact]
        public void GeneralOptionsAreSavedAndTheMainWindowFollows()
        {
            // As at a start after the install: the brand is known before Options reads its
            // registry key, the key holds the default navigator and Detect has written
            // Config\Navigators.xml.
            Settings.LoadSettings(Path.Combine(ProgramFolder, "Config", "Config.xml"));
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\lorlaTix.com\Navigators").SetValue("Default", "easyNavigator");
            Detect.Program.Main(new[] { "/noreg" });
            // Re-running the static constructor makes Options read the registry key and navigators
            // file just written, as a fresh start would.
            typeof(Options).TypeInitializer.Invoke(null, null);
            frmMainDialog main = MainWindowTests.Open();
            UseOptions(main, options =>
            {
                Control<CheckBox>(options, "cbUseStartStopKm").Checked = true;
                Control<CheckBox>(options, "cbUseGpsLogging").Checked = true;
                Control<CheckBox>(options, "cbAutoSaveTrip").Checked = true;
                Control<ComboBox>(options, "cbGotoTripApp").SelectedIndex = 1;
                Control<ComboBox>(options, "cbSelectedNavigator").SelectedItem = "TomTom";
            });
            // GoToTripButton holds the combo box index chosen, 1 here.
            Assert.Equal(new[] { "True", "True", "True", "1" },
                new[] { OptionsXml("UseStartStopKm"), OptionsXml("UseGpsLogging"), OptionsXml("AutoSaveAtStop"), OptionsXml("GoToTripButton") });
            Assert.Equal("TomTom", Options.DefaultNavigator);
            // Choosing the second navigator is expected to replace the shared navigator instance
            // with that brand's type.
            Assert.IsType<TomTom.TTSDK6.Navigator>(GenericNavigator.Navigator.Instance);
            // Start/stop km relabels the km field and shows the end field, and GPS logging shows
            // the logging button in place of Get Route.
            Assert.Equal("Start Km", Control<Label>(main, "lblKm").Text);
            Assert.True(Control<TextBox>(main, "tbEndKm").Visible);
            Assert.True(Control<ImageButton>(main, "ibtnStartLogging").Visible);
            Assert.False(Control<ImageButton>(main, "ibtnGetRoute").Visible);
            main.Dispose();
        }

        [Fact]
        public void OptionsOpenWithoutNavigatorsFileAndOkKeepsTheMainWindow()
        {
            // With no navigators file the list loads empty, and OK must still leave the main
            // window open.
            File.Delete(Path.Combine(ProgramFolder, "Config", "Navigators.xml"));
            frmMainDialog main = MainWindowTests.Open();
            UseOptions(main, options => { });
            Assert.False(main.IsDisposed);
            Assert.Empty(Options.Navigators);
            main.Dispose();
        }

        [Fact]
        public void PurposesAreEditedAndSavedInTheirOrder()
        {
            // Three purposes A, B and C at positions 0 to 2, with 0 last used.
            File.WriteAllText(Path.Combine(ProgramFolder, "Config", "Purpose-EN.xml"), "<Purposes><LastUsedPurpose><LastUsedPosition>0</LastUsedPosition></LastUsedPurpose>" +
                "<PurposeItem><Text>A</Text><Position>0</Position></PurposeItem><PurposeItem><Text>B</Text><Position>1</Position></PurposeItem>" +
                "<PurposeItem><Text>C</Text><Position>2</Position></PurposeItem></Purposes>");
            frmMainDialog main = MainWindowTests.Open();
            // Trace: adding D gives A,B,C,D; renaming the first gives A2,B,C,D; removing B gives
            // A2,C,D; moving D up gives A2,D,C. Moving A2 down gives D,A2,C, then D,C,A2, and the
            // third move at the end changes nothing.
            UseOptions(main, options =>
            {
                ListBox list = Control<ListBox>(options, "lbPurposes");
                TextBox text = Control<TextBox>(options, "tbNewPurpose");
                text.Text = "D";
                Dialogs.Call(options, "cbAddPurpose_Click", null, EventArgs.Empty);
                // Selecting an entry copies its text into the edit box, which cbSave then writes
                // back to that entry.
                list.SelectedIndex = 0;
                Assert.Equal("A", text.Text);
                text.Text = "A2";
                Dialogs.Call(options, "cbSave_Click", null, EventArgs.Empty);
                list.SelectedIndex = 1;
                Dialogs.Call(options, "cbRemovePurpose_Click", null, EventArgs.Empty);
                list.SelectedIndex = 2;
                Dialogs.Call(options, "ibtnMoveUp_Click", null, EventArgs.Empty);
                list.SelectedIndex = 0;
                Dialogs.Call(options, "ibtnMoveDown_Click", null, EventArgs.Empty);
                Dialogs.Call(options, "ibtnMoveDown_Click", null, EventArgs.Empty);
                Dialogs.Call(options, "ibtnMoveDown_Click", null, EventArgs.Empty);
            });
            string[] expected = { "D", "C", "A2" };
            Assert.Equal(expected, PurposeHandler.PurposeList.Select(p => p.Text).ToArray());
            Assert.Equal(expected, Control<ComboBox>(main, "cbPurpose").Items.Cast<string>().ToArray());
            // Reloading from the file shows the order was saved, not only kept in memory.
            PurposeHandler.LoadPurposes(Path.Combine(ProgramFolder, "Config", "Purpose-EN.xml"));
            Assert.Equal(expected, PurposeHandler.PurposeList.Select(p => p.Text).ToArray());
            main.Dispose();
        }

        [Fact]
        public void LanguageSwitchAsksThenLoadsTheLanguageAndItsPurposes()
        {
            frmMainDialog main = MainWindowTests.Open();
            Dialogs dialogs = UseOptions(main, options =>
            {
                PictureBox norsk = Control<PictureBox>(options, "pbLang3");
                // The first click is answered No and keeps English; the second is answered Yes and
                // switches.
                Dialogs.Call(options, "PictureBox_Click", norsk, EventArgs.Empty);
                Assert.Equal("English", Options.Language);
                Dialogs.Call(options, "PictureBox_Click", norsk, EventArgs.Empty);
                Assert.Equal("Norsk", Control<Label>(options, "lblCurrentLanguage").Text);
                Assert.Equal("Generelt", Control<TabPage>(options, "GeneralTabPage").Text);
                Assert.Equal(new[] { "Kundebesøk", "Kontor", "Levering", "Møte" }, Control<ListBox>(options, "lbPurposes").Items.Cast<string>().ToArray());
            }, DialogResult.No, DialogResult.Yes);
            Assert.Equal(2, dialogs.Messages.Count);
            // Both the language and the language and purpose files it names are written to the
            // options file.
            Assert.Equal(new[] { "Norsk", "Lang-NO.xml", "Purpose-NO.xml" }, new[] { OptionsXml("Language"), OptionsXml("LanguageFile"), OptionsXml("PurposeFile") });
            Assert.Equal("Fra", Control<Label>(main, "lblFrom").Text);
            Assert.Equal("Kundebesøk", Control<ComboBox>(main, "cbPurpose").Items[0]);
            // The Norwegian language file is expected in Config as XML after the switch.
            Assert.StartsWith("<?xml", File.ReadAllText(Path.Combine(ProgramFolder, "Config", "Lang-NO.xml")));
            main.Dispose();
        }

        [Fact]
        public void UnitsAreWrittenAtOnceAndVersionAndCopyrightShow()
        {
            frmMainDialog main = MainWindowTests.Open();
            UseOptions(main, options =>
            {
                // The units click writes to Options.xml at once, before OK is pressed.
                Dialogs.Call(options, "rbMiles_Click", null, EventArgs.Empty);
                Assert.Equal("False", OptionsXml("UseMetricSystem"));
                Assert.StartsWith("solteNor 0.0.0 (Build 0)\r\nCopyright© Copyright (c) solteNor " + DateTime.Now.Year, Control<TextBox>(options, "tbCopyrightInfo").Text);
            });
            Assert.False(Options.UseMetricSystem);
            main.Dispose();
        }

        [Fact]
        public void TheChosenHardwareKeyOpensTheNavigator()
        {
            // Setting 2 is expected to answer one key code only: the first key leaves the
            // navigator stopped, the second starts it.
            frmMainDialog main = MainWindowTests.Open(() => Options.GoToTripButton = 2);
            // The state starts with the navigator not running, so Running reflects only what the
            // key did.
            File.WriteAllText(NavigatorDll.CarPC.StateFile, "<navigator running=\"false\" />");
            Dialogs.Call(main, "frmMainDialog_KeyDown", null, new KeyEventArgs((Keys)193));
            Assert.False(new NavigatorDll.CarPC().Running);
            Dialogs.Call(main, "frmMainDialog_KeyDown", null, new KeyEventArgs((Keys)194));
            Assert.True(new NavigatorDll.CarPC().Running);
            main.Dispose();
        }
    }
}
