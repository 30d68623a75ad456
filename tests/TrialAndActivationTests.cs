/*
 * Tests the trial period and the activation keypad. The trial file lives under \Windows on the
 * current drive, and each test instance first loads settings, default options and activation
 * strings. The trial checks run through start, countdown and expiry by rewriting the file's end
 * date. The expiry check runs in an application domain of its own, while the keypad checks type
 * digits after a fixed prefix through buttons and keys.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Trip;
using Trip.Language;
using Xunit;

namespace Tests
{
    public class TrialAndActivationTests
    {
        const string TrialFile = @"\Windows\Trip.xml";
        static readonly string ProgramFolder = Path.GetDirectoryName(typeof(frmMainDialog).Assembly.Location);

        public TrialAndActivationTests()
        {
            // The trial file's folder may not exist on a test machine.
            Directory.CreateDirectory(@"\Windows");
            Settings.LoadSettings(Path.Combine(ProgramFolder, "Config", "Config.xml"));
            Options.LoadOptionsFile(Path.Combine(ProgramFolder, "missing.xml"));
            Options.LoadDefaultOptions();
            LanguageSettings.LoadActivationStrings();
        }

        /// <summary>
        /// The start is 90 days before the end, matching TrialPeriod.
        /// </summary>
        static void WriteTrial(DateTime end)
        {
            File.WriteAllText(TrialFile, string.Format("<Trip><TrialPeriod>90</TrialPeriod><TrialStartDate>{0}</TrialStartDate><TrialEndDate>{1}</TrialEndDate></Trip>",
                end.AddDays(-90), end));
        }

        static void ExpiredCheck()
        {
            // The new domain has its own static state, so the constructor repeats the setup there.
            new TrialAndActivationTests();
            using (Dialogs dialogs = new Dialogs())
            {
                TrialVersion.TrialPeriodCheck();
                // The messages leave the domain as a string array, which can cross domains.
                AppDomain.CurrentDomain.SetData("messages", dialogs.Messages.ToArray());
            }
        }

        [Fact]
        public void FirstRunStartsTheTrialThenDaysCountDownUntilItExpires()
        {
            if (File.Exists(TrialFile)) File.Delete(TrialFile);
            using (Dialogs dialogs = new Dialogs())
            {
                TrialVersion.TrialPeriodCheck();
                Assert.Equal(new[] { "This is a 90-day full version of solteNor." }, dialogs.Messages.ToArray());
            }
            Assert.Contains("<TrialPeriod>90</TrialPeriod>", File.ReadAllText(TrialFile));
            Assert.False(TrialVersion.CheckIfExpired());
            // A fresh 90-day trial reports 89 days left.
            Assert.Equal(89, TrialVersion.TrialPeriodLeft);

            // The extra hour keeps the remaining time above ten whole days while the test runs, so
            // 10 is reported.
            WriteTrial(DateTime.Now.AddDays(10).AddHours(1));
            using (Dialogs dialogs = new Dialogs())
            {
                TrialVersion.TrialPeriodCheck();
                Assert.Empty(dialogs.Messages);
            }
            Assert.Equal(10, TrialVersion.TrialPeriodLeft);

            WriteTrial(DateTime.Now.AddHours(-1));
            // The expiry notice ends with Application.Exit, which ends the program's message loops:
            // this check runs in a domain of its own.
            AppDomain program = AppDomain.CreateDomain("expired", null, new AppDomainSetup { ApplicationBase = ProgramFolder });
            program.DoCallBack(ExpiredCheck);
            string[] messages = (string[])program.GetData("messages");
            AppDomain.Unload(program);
            Assert.Equal(new[] { "The 90-day period of solteNor has expired." }, messages);
            Assert.True(TrialVersion.CheckIfExpired());
            File.Delete(TrialFile);
        }

        [Fact]
        public void ActivationKeypadTypesDigitsAfterThePrefixAndDeletesNoFurther()
        {
            frmActivate form = new frmActivate();
            form.Show();
            TextBox code = (TextBox)Dialogs.Field(form, "tbActivationCode");
            ImageButton[] keypad = (ImageButton[])Dialogs.Field(form, "ibtnNumber");
            // Mapping "0" to "a" sorts it after the other digits, so the keypad must hold each
            // digit once.
            Assert.Equal("1234567890", string.Concat(keypad.Select(b => b.Text).OrderBy(t => t == "0" ? "a" : t)));
            Func<string, ImageButton> key = digit => keypad.First(b => b.Text == digit);

            Dialogs.Call(form, "cbNumber_Click", key("4"), EventArgs.Empty);
            Dialogs.Call(form, "cbNumber_Click", key("2"), EventArgs.Empty);
            Dialogs.Call(form, "frmActivate_KeyPress", null, new KeyPressEventArgs('7'));
            // Digits are typed after the prefix, and 'x' is ignored.
            Dialogs.Call(form, "frmActivate_KeyPress", null, new KeyPressEventArgs('x'));
            Assert.Equal("TRIP-427", code.Text);
            // Back and Delete each remove one digit.
            Dialogs.Call(form, "frmActivate_KeyDown", null, new KeyEventArgs(Keys.Back));
            Dialogs.Call(form, "frmActivate_KeyDown", null, new KeyEventArgs(Keys.Delete));
            Assert.Equal("TRIP-4", code.Text);
            // Three deletes with one digit left stop at the prefix.
            for (int i = 0; i < 3; i++) Dialogs.Call(form, "cbDelete_Click", null, EventArgs.Empty);
            Assert.Equal("TRIP-", code.Text);
            Assert.True(form.KeyPreview);

            foreach (char digit in "1234567") Dialogs.Call(form, "frmActivate_KeyPress", null, new KeyPressEventArgs(digit));
            Assert.False(form.IsDisposed);
            // The eighth digit completes the code, and the form closes only if the code validates.
            Dialogs.Call(form, "frmActivate_KeyPress", null, new KeyPressEventArgs('8'));
            Assert.Equal("TRIP-12345678", code.Text);
            Assert.Equal(new Activation().ValidateActivationCode("TRIP-12345678"), form.IsDisposed);

            form = new frmActivate();
            form.Show();
            Dialogs.Call(form, "cbClose_Click", null, EventArgs.Empty);
            Assert.True(form.IsDisposed);
        }
    }
}
