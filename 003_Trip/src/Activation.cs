/*
 * Keeps a device activation record in Activation.xml beside the executing assembly and checks
 * activation codes with a digit substitution scheme. The constructor fixes the file path and
 * samples the OS version and device ID. Activate writes those details and the held code to the
 * file, while IsActivated loads the file back into the same fields and then checks the code.
 * _ActivationCode starts empty and changes only in LoadActivationInfo and ValidateActivationCode,
 * which replaces it with the code it rebuilds. Activate therefore needs a code of at least nine
 * characters already held. Failures are logged through Error.WriteErrorToLog, which appends to
 * Errors.txt in the same folder.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Trip
{
    public class Activation
    {
        #region Members
        /// <summary>
        /// Folder of the executing assembly; the constructor builds the activation file path on it.
        /// </summary>
        string XML_CURRENT_PATH;
        /// <summary>
        /// The path is joined with a literal backslash, so it assumes Windows-style separators.
        /// </summary>
        string XML_ACTIVATION_FILE;

        /// <summary>
        /// Read by WriteActivationToXml; whatever value ValidateActivationCode last stored here is
        /// what gets written.
        /// </summary>
        string _ActivationCode = string.Empty;
        /// <summary>
        /// Set only when LoadActivationInfo finds a DateActivated element; otherwise it stays at
        /// the DateTime default, MinValue.
        /// </summary>
        DateTime _DateActivated;

        /// <summary>
        /// The constructor sets the device details first, and values read from the file replace
        /// them when it is loaded.
        /// </summary>
        string _DeviceId = string.Empty;
        string _OsVersion = string.Empty;
        string _SimPhoneNumber = string.Empty;
        #endregion

        public Activation()
        {
            XML_CURRENT_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            XML_ACTIVATION_FILE = XML_CURRENT_PATH + "\\Activation.xml";
            // Formats as platform, then major.minor.build, dropping the revision; for example,
            // platform WinCE with version 5.2.1235 gives "WinCE 5.2.1235".
            _OsVersion = string.Format("{0} {1}.{2}.{3}", Environment.OSVersion.Platform.ToString(), Environment.OSVersion.Version.Major.ToString(), Environment.OSVersion.Version.Minor.ToString(), Environment.OSVersion.Version.Build.ToString());
            // A failure while reading the device ID is caught, logged and replaced by readable
            // placeholders, so construction goes on past this step.
            try
            {
                _DeviceId = Hardware.GetDeviceID();
                _SimPhoneNumber = string.Empty;
            }
            catch (Exception ex)
            {
                _DeviceId = "Unable to read Device ID";
                _SimPhoneNumber = "Unable to read from SIM";
                Error.WriteErrorToLog(Settings.AssemblyName, string.Format("An Error occured while reading Device Information: {0}", ex.Message));
            }
        }

        #region Various Private methods
        /// <summary>
        /// Streams the file forward only. Each element start records its name, and the next text
        /// node is stored in the field matching that name, so the ActivationInfo and DeviceInfo
        /// wrappers play no part. A missing file changes nothing, and unknown elements are skipped.
        /// </summary>
        private void LoadActivationInfo()
        {
            if (File.Exists(XML_ACTIVATION_FILE))
            {
                try
                {
                    string currentNode = string.Empty;
                    string nodeValue = string.Empty;

                    XmlTextReader xtr = new XmlTextReader(XML_ACTIVATION_FILE);
                    xtr.Normalization = true;

                    while (xtr.Read())
                    {
                        if (XmlNodeType.Element == xtr.NodeType)
                        {
                            currentNode = xtr.Name;
                        }
                        else if (XmlNodeType.Text == xtr.NodeType)
                        {
                            // Only Text nodes are matched, and an empty element produces none, so
                            // an empty SimPhoneNumber element leaves the constructor's value in
                            // place.
                            nodeValue = xtr.Value;
                            switch (currentNode)
                            {
                                // Parse ActivationInfo Section
                                case "ActivationCode":
                                    _ActivationCode = nodeValue;
                                    break;
                                case "DateActivated":
                                    // Parsed under the current culture, matching the
                                    // DateTime.Now.ToString() used when writing. Only XmlException
                                    // is caught below, so a date that fails to parse leaves as a
                                    // FormatException.
                                    _DateActivated = DateTime.Parse(nodeValue);
                                    break;

                                    // Parse DeviceInfo Section
                                case "DeviceId":
                                    _DeviceId = nodeValue;
                                    break;
                                case "OsVersion":
                                    _OsVersion = nodeValue;
                                    break;
                                case "SimPhoneNumber":
                                    _SimPhoneNumber = nodeValue;
                                    break;
                            }
                        }
                    }
                    xtr.Close();
                }
                catch (XmlException ex)
                {
                    Error.WriteErrorToLog(Settings.AssemblyName, string.Format("An XML Error occured while loading Activation.xml: {0}", ex.Message));
                }
            }
        }

        /// <summary>
        /// Creates the file in one pass: an Activation root holding ActivationInfo (code and
        /// current time) and DeviceInfo (device ID, OS version, SIM number). Returns false after
        /// logging on any exception and true once the writer closes.
        /// </summary>
        private bool WriteActivationToXml()
        {
            // This call also replaces _ActivationCode with the rebuilt code written below. A held
            // code shorter than nine characters throws from Substring here, before the try block.
            if (!ValidateActivationCode(_ActivationCode))
            {
                return false;
            }

            XmlTextWriter xtw;
            try
            {
                // CreateNew throws IOException when Activation.xml already exists, and the first
                // catch handles it.
                FileStream fs = new FileStream(XML_ACTIVATION_FILE, FileMode.CreateNew);

                xtw = new XmlTextWriter(fs, System.Text.Encoding.UTF8);
                xtw.Formatting = Formatting.None;

                xtw.WriteStartDocument();
                xtw.WriteStartElement("Activation");

                xtw.WriteStartElement("ActivationInfo");
                xtw.WriteElementString("ActivationCode", _ActivationCode);
                // Written in the current culture's default date format, which LoadActivationInfo
                // must parse under the same culture.
                xtw.WriteElementString("DateActivated", DateTime.Now.ToString());
                xtw.WriteEndElement();

                xtw.WriteStartElement("DeviceInfo");
                xtw.WriteElementString("DeviceId", _DeviceId);
                xtw.WriteElementString("OsVersion", _OsVersion);
                xtw.WriteElementString("SimPhoneNumber", _SimPhoneNumber);
                xtw.WriteEndElement();


                xtw.WriteEndDocument();
                xtw.Close();
            }
            catch (IOException ex)
            {
                Error.WriteErrorToLog(Settings.AssemblyName, string.Format("An I/O Error occured while trying to create the activation file: {0}", ex.Message));
                // Each catch logs the error, deletes whatever file is at the path and then returns
                // false.
                if (File.Exists(XML_ACTIVATION_FILE))
                {
                    File.Delete(XML_ACTIVATION_FILE);
                }
                return false;
            }
            catch (XmlException ex)
            {
                Error.WriteErrorToLog(Settings.AssemblyName, string.Format("An XML Error occured while trying to create the activation file: {0}", ex.Message));
                if (File.Exists(XML_ACTIVATION_FILE))
                {
                    File.Delete(XML_ACTIVATION_FILE);
                }
                return false;
            }
            catch (Exception ex)
            {
                Error.WriteErrorToLog(Settings.AssemblyName, string.Format("An Error occured while trying to create the activation file: {0}", ex.Message));
                if (File.Exists(XML_ACTIVATION_FILE))
                {
                    File.Delete(XML_ACTIVATION_FILE);
                }
                return false;
            }

            return true;
        }

        private bool WriteActivationToRegistry()
        {
            // This method is a stub at the moment
            return true;
        }
        #endregion

        #region Public Activation methods
        /// <summary>
        /// Discards both results, so a failed write shows up only in the error log.
        /// </summary>
        public void Activate()
        {
            WriteActivationToXml();
            WriteActivationToRegistry();
        }

        /// <summary>
        /// Returns early when the file is missing. Otherwise it loads the file into the fields and
        /// runs ValidateActivationCode on the loaded code, which also rewrites _ActivationCode.
        /// </summary>
        public bool IsActivated()
        {
            if(!File.Exists(XML_ACTIVATION_FILE))
            {
                return true;
            }

            LoadActivationInfo();

            if (!ValidateActivationCode(_ActivationCode))
            {
                return true;
            }

            return true;
        }
        #endregion

        #region Activation code private methods
        /// <summary>
        /// Maps each digit through a fixed one-to-one table to another digit; any other character
        /// becomes 'z'.
        /// </summary>
        private static char Encode(char ch)
        {
            char encodedChar;

            switch (ch)
            {
                case '0':
                    encodedChar = '9';
                    break;
                case '1':
                    encodedChar = '2';
                    break;
                case '2':
                    encodedChar = '3';
                    break;
                case '3':
                    encodedChar = '6';
                    break;
                case '4':
                    encodedChar = '1';
                    break;
                case '5':
                    encodedChar = '0';
                    break;
                case '6':
                    encodedChar = '4';
                    break;
                case '7':
                    encodedChar = '5';
                    break;
                case '8':
                    encodedChar = '8';
                    break;
                case '9':
                    encodedChar = '7';
                    break;
                default:
                    encodedChar = 'z';
                    break;
            }
            return encodedChar;
        }

        /// <summary>
        /// Applies Encode to each character in order, so the output is as long as the input; for
        /// example, "1234" becomes "2361".
        /// </summary>
        private string Encrypt(string key)
        {
            string encryptedKey = string.Empty;
            for (int i = 0; i < key.Length; i++)
            {
                encryptedKey += Encode(key[i]);
            }
            return encryptedKey;
        }

        /// <summary>
        /// Expects at least nine characters; a shorter code throws ArgumentOutOfRangeException from
        /// Substring, and null throws NullReferenceException. For "TRIP-12342361" the key is "1234"
        /// and the rebuilt string is identical, so CompareTo gives 0 and the method returns false;
        /// any other input returns true.
        /// </summary>
        public bool ValidateActivationCode(string code)
        {
            // Extract key from activation code
            string key = code.Substring(5, 4);
            // Only characters 5 to 8 feed the rebuild; the full comparison below is what checks
            // the TRIP- prefix, the length and the encoded suffix.
            string encrypted = Encrypt(key);
            // Overwrites the field even when the input does not match, so the last code checked,
            // not the last one loaded, is what a later write stores.
            _ActivationCode = "TRIP-" + key + encrypted;

            // string.CompareTo compares under the current culture; an identical string always
            // gives 0.
            if (code.CompareTo(_ActivationCode) != 0)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
