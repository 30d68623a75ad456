/*
 * Covers the first start and language loading. With no options file the main window runs the
 * first-run dialog, whose language and unit choices are written to the options and then used by
 * the main window. Language files load their strings, and a missing file falls back to English
 * strings.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Trip;
using Trip.Language;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        static readonly string ProgramFolder = Path.GetDirectoryName(typeof(frmMainDialog).Assembly.Location);
        static readonly string OptionsFile = Path.Combine(ProgramFolder, "Config", "Options.xml");

        [Fact]
        public void FirstRunWritesOptionsAndMainWindowShowsTheLanguage()
        {
            // Without an options file the main window is expected to show the first-run dialog.
            if (File.Exists(OptionsFile)) File.Delete(OptionsFile);
            frmMainDialog main = null;
            using (Dialogs dialogs = new Dialogs(f =>
            {
                if (!(f is frmFirstRun)) return false;
                // Picking a language flag asks for confirmation before the language is set.
                Dialogs.Call(f, "PictureBox_Click", Dialogs.Field(f, "pbLang2"), EventArgs.Empty);
                Assert.Equal("Deutsch?", ((Label)Dialogs.Field(f, "lblLanguageConfirm")).Text);
                Dialogs.Call(f, "ConfirmYes_Click", null, EventArgs.Empty);
                Dialogs.Call(f, "rbKilometers_Click", null, EventArgs.Empty);
                return true;
            }))
            {
                main = new frmMainDialog();
                main.Show();
                // Lets the window finish showing, with the first-run dialog, while the
                // interception is still active.
                Application.DoEvents();
            }

            Assert.Equal(new[] { "Deutsch", "Lang-DE.xml", "Purpose-DE.xml", "True" }, new[] { OptionsWindowTests.OptionsXml("Language"),
                OptionsWindowTests.OptionsXml("LanguageFile"), OptionsWindowTests.OptionsXml("PurposeFile"), OptionsWindowTests.OptionsXml("UseMetricSystem") });
            Assert.Equal("Von", ((Label)Dialogs.Field(main, "lblFrom")).Text);
            Assert.Equal("Kundenbesuch", ((ComboBox)Dialogs.Field(main, "cbPurpose")).Items[0]);
            main.Dispose();
        }

        [Fact]
        public void LanguageFilesLoadWithEnglishFallbackWhenMissing()
        {
            // A missing file leaves the options at their defaults before the language file is
            // chosen.
            Options.LoadOptionsFile(Path.Combine(ProgramFolder, "missing.xml"));
            Options.LanguageFile = "Lang-NO.xml";
            Assert.True(LanguageSettings.LoadMainDialogStrings());
            Assert.True(LanguageSettings.LoadMessageBoxStrings());
            Assert.Equal("Fra", MainDialogStrings.FromLabel);
            Assert.Equal("Feil", MessageBoxStrings.ErrorCaption);

            Options.LanguageFile = "Lang-XX.xml";
            // A missing language file makes the loader report false.
            Assert.False(LanguageSettings.LoadOverviewFormStrings());
            // Absorbs any message box that LoadLanguageSettings shows for the missing file.
            using (new Dialogs())
            {
                frmMainDialog main = new frmMainDialog();
                // LoadLanguageSettings is expected to fall back to English for the main dialog,
                // message box and overview strings.
                Dialogs.Call(main, "LoadLanguageSettings");
                Assert.Equal("From", MainDialogStrings.FromLabel);
                Assert.Equal("Error", MessageBoxStrings.ErrorCaption);
                Assert.Equal("Distance", OverviewDialogStrings.DistanceColumn);
                main.Dispose();
            }
        }
    }
}
