using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Microsoft.Win32;
using Trip;

namespace Detect
{
    /// <summary>
    /// Finds the navigator plug-ins installed beside it and writes Config\Navigators.xml for
    /// Options.LoadNavigators. Without /noreg it also creates the brand's navigators registry key
    /// with its Default value, as an install does.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Each navigator's name and the plug-in assembly that installs it.
        /// </summary>
        private static readonly string[,] KnownNavigators = { { "easyNavigator", "NavigatorDll.dll" }, { "TomTom", "TomTom.dll" } };

        public static void Main(string[] args)
        {
            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string config = Path.Combine(folder, "Config");
            Settings.LoadSettings(Path.Combine(config, "Config.xml"));
            string key = Settings.AssemblyName == "solteNor" ? @"SOFTWARE\lorlaTix.com\Navigators" : @"SOFTWARE\Vallanix\Navigators";

            string defaultNavigator = null;
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(key))
            {
                if (rk != null) defaultNavigator = rk.GetValue("Default", null) as string;
            }

            bool[] installed = new bool[KnownNavigators.GetLength(0)];
            string firstInstalled = null;
            bool defaultInstalled = false;
            for (int i = 0; i < installed.Length; i++)
            {
                installed[i] = File.Exists(Path.Combine(folder, KnownNavigators[i, 1]));
                if (installed[i] && firstInstalled == null) firstInstalled = KnownNavigators[i, 0];
                if (installed[i] && KnownNavigators[i, 0] == defaultNavigator) defaultInstalled = true;
            }
            // The first installed navigator is the default when none is set or it is not installed.
            if (!defaultInstalled) defaultNavigator = firstInstalled;

            if (Array.IndexOf(args, "/noreg") < 0 && defaultNavigator != null)
            {
                using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(key))
                {
                    rk.SetValue("Default", defaultNavigator, RegistryValueKind.String);
                }
            }

            XmlTextWriter writer = new XmlTextWriter(Path.Combine(config, "Navigators.xml"), Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement("navigators");
            writer.WriteAttributeString("default", defaultNavigator ?? string.Empty);
            for (int i = 0; i < installed.Length; i++)
            {
                writer.WriteStartElement(KnownNavigators[i, 0]);
                writer.WriteAttributeString("installed", installed[i] ? "1" : "0");
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.Close();
        }
    }
}
