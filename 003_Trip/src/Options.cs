/*
 * Holds the program's global settings in static fields, loads them from and saves them to an XML
 * options file, and supplies the list of installed navigators and the default navigator.
 * LoadOptionsFile records the options path and fills the fields from the file's text nodes.
 * LoadDefaultOptions resets the fields in memory only, and SaveOptionsFile rewrites the whole file
 * from the fields. Each property setter updates its field and then, if the recorded file exists,
 * reloads it, replaces one element's text and saves it again, so a path must first be recorded by
 * LoadOptionsFile or SaveOptionsFile before setters persist anything. The default navigator name
 * is a registry value under the local machine hive, read once by the static constructor and
 * written by SetDefaultNavigator, while the navigator list is read lazily from a separate XML file
 * beside the executable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using System.Xml;
using GenericNavigator;
using Microsoft.Win32;

namespace Trip
{
    /// <summary>
    /// This class contains most global settings including language and navigator selection.
    /// </summary>
    public class Options
    {
        /// <summary>
        /// Path recorded by LoadOptionsFile or SaveOptionsFile; while it is null, File.Exists
        /// returns false, so the setters change only the in-memory fields.
        /// </summary>
        private static string XML_OPTIONS_FILE = null;

        private static string _Language = string.Empty;
        private static string _LanguageFile = string.Empty;
        private static string _PurposeFile = string.Empty;
        private static bool _UseMetricSystem = true;
        private static bool _AutoGetAtSave = false;
        private static bool _AutoSaveAtStop = false;
        private static bool _GoToNavigatorAfterSave = false;
        private static bool _UseStartStopKm = false;
        private static bool _UseGpsLogging = false;
        /// <summary>
        /// Outcome of VerifyNavigator: 0 when CheckApplicationVersion returned 0, 1 when it
        /// returned 1, and 2 for any other value or an exception. It starts at 0, so
        /// NavigatorVersionIsOk reads true before any check has run.
        /// </summary>
        private static int _NavigatorVersionIsOk = 0;
        private static int _GoToTripButton = 0;
        private static int _SelectedNavigator = 0;
        /// <summary>
        /// Null until the Navigators getter or LoadNavigators builds it; from then on it stays
        /// non-null, even when empty.
        /// </summary>
        private static List<string> _Navigators = null;
        /// <summary>
        /// Cached registry value; null when the key or value is absent, when the value is not a
        /// string, or when reading it failed.
        /// </summary>
        private static string _DefaultNavigator = null;
        /// <summary>
        /// Storage key for Navigator configuration
        /// </summary>
        private static string REG_KEY = null;

        /// <summary>
        /// Runs once before Options is first used, picking the registry path from the assembly name
        /// and caching its "Default" value.
        /// </summary>
        static Options()
        {
            // The same exact, case-sensitive name test as frmMainDialog.LoadNavigatorSettings, so
            // the default navigator is written and read under one key.
            if (Settings.AssemblyName == "solteNor")
                REG_KEY = "SOFTWARE\\lorlaTix.com\\Navigators";
            else
                REG_KEY = "SOFTWARE\\Vallanix\\Navigators";

            // Get Navigator
            RegistryKey key = null;
            try
            {
                // Opened read-only; a missing key gives null, and an error such as denied access
                // is caught below, leaving no default.
                key = Registry.LocalMachine.OpenSubKey(REG_KEY);
                if (key != null)
                {
                    // GetValue with a null default returns null for a missing value, and "as
                    // string" also turns a value of another kind, such as a DWORD, into null.
                    _DefaultNavigator = key.GetValue("Default", null) as string;
                    // Setting key to null after closing it keeps the finally block from closing it
                    // a second time.
                    key.Close(); key = null;
                }
            }
            catch (Exception) { _DefaultNavigator = null; }
            finally { try { if (key != null) key.Close(); } catch (Exception) { } }
        }

        #region public static int VerifyNavigator(INavigator Navigator)
        /// <summary>
        /// Maps the navigator's version check to 0, 1 or 2 and stores it for NavigatorVersionIsOk.
        /// A return of 0 gives 0, a return of 1 gives 1, and any other value or any exception,
        /// including a null Navigator, gives 2. The stored value is also returned, so callers can
        /// tell 1 from 2.
        /// </summary>
        public static int VerifyNavigator(INavigator Navigator)
        {
            try
            {
                int Result = Navigator.CheckApplicationVersion();
                if (Result == 0) _NavigatorVersionIsOk = 0;
                else if (Result == 1) _NavigatorVersionIsOk = 1;
                else _NavigatorVersionIsOk = 2;
            }
            catch { _NavigatorVersionIsOk = 2; }
            return _NavigatorVersionIsOk;
        }
        #endregion

        #region public static bool NavigatorVersionIsOk { get; }
        /// <summary>
        /// True only for state 0; both 1 and 2 count as not OK here.
        /// </summary>
        public static bool NavigatorVersionIsOk
        {
            get
            {
                if (_NavigatorVersionIsOk == 0) 
                    return true;
                return false;
            }
        }
        #endregion

        #region public static string Language { set; get; }
        /// <summary>
        /// The setter writes the field before touching the file, so the new value is held in memory
        /// even if the file update throws; there is no catch, so such an exception reaches the
        /// caller.
        /// </summary>
        public static string Language
        {
            get { return _Language; }
            set
            {
                _Language = value;
                // When no path has been recorded or the file is missing, only the field changes;
                // SaveOptionsFile writes it out later.
                if (File.Exists(XML_OPTIONS_FILE))
                {
                    FileInfo finfo = new FileInfo(XML_OPTIONS_FILE);
                    // Clears attributes such as read-only so that Save below can overwrite the
                    // file.
                    if (finfo.Attributes != FileAttributes.Normal)
                    {
                        finfo.Attributes = FileAttributes.Normal;
                    }
                    XmlDocument xmlDocument = new XmlDocument();
                    // Without a resolver the document resolves no external DTD or entities while
                    // loading.
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(XML_OPTIONS_FILE);
                    // Only the first Language element is changed, and it must exist with a text
                    // child, since node and node.FirstChild are used without checks.
                    XmlNodeList nodeList = xmlDocument.GetElementsByTagName("Language");
                    XmlNode node = nodeList.Item(0);
                    node.FirstChild.Value = value;
                    xmlDocument.Save(XML_OPTIONS_FILE);
                }
            }
        }
        #endregion
        #region public static string LanguageFile { set; get; }
        public static string LanguageFile
        {
            get { return _LanguageFile; }
            set
            {
                _LanguageFile = value;
                // Same reload, replace and save steps as Language, applied to the LanguageFile
                // element; the setters below repeat them for their own elements.
                if (File.Exists(XML_OPTIONS_FILE))
                {
                    FileInfo finfo = new FileInfo(XML_OPTIONS_FILE);
                    if (finfo.Attributes != FileAttributes.Normal)
                    {
                        finfo.Attributes = FileAttributes.Normal;
                    }
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(XML_OPTIONS_FILE);
                    XmlNodeList nodeList = xmlDocument.GetElementsByTagName("LanguageFile");
                    XmlNode node = nodeList.Item(0);
                    node.FirstChild.Value = value;
                    xmlDocument.Save(XML_OPTIONS_FILE);
                }
            }
        }
        #endregion
        #region public static string PurposeFile { set; get; }
        public static string PurposeFile
        {
            get { return _PurposeFile; }
            set
            {
                _PurposeFile = value;
                if (File.Exists(XML_OPTIONS_FILE))
                {
                    FileInfo finfo = new FileInfo(XML_OPTIONS_FILE);
                    if (finfo.Attributes != FileAttributes.Normal)
                    {
                        finfo.Attributes = FileAttributes.Normal;
                    }
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(XML_OPTIONS_FILE);
                    XmlNodeList nodeList = xmlDocument.GetElementsByTagName("PurposeFile");
                    XmlNode node = nodeList.Item(0);
                    node.FirstChild.Value = value;
                    xmlDocument.Save(XML_OPTIONS_FILE);
                }
            }
        }
        #endregion
        #region public static bool UseMetricSystem { set; get; }
        public static bool UseMetricSystem
        {
            get { return _UseMetricSystem; }
            set
            {
                _UseMetricSystem = value;
                if (File.Exists(XML_OPTIONS_FILE))
                {
                    FileInfo finfo = new FileInfo(XML_OPTIONS_FILE);
                    if (finfo.Attributes != FileAttributes.Normal)
                    {
                        finfo.Attributes = FileAttributes.Normal;
                    }
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(XML_OPTIONS_FILE);
                    XmlNodeList nodeList = xmlDocument.GetElementsByTagName("UseMetricSystem");
                    XmlNode node = nodeList.Item(0);
                    node.FirstChild.Value = value.ToString();
                    xmlDocument.Save(XML_OPTIONS_FILE);
                }
            }
        }
        #endregion
        #region public static bool AutoGetAtSave { set; get; }
        public static bool AutoGetAtSave
        {
            get { return _AutoGetAtSave; }
            set
            {
                _AutoGetAtSave = value;
                if (File.Exists(XML_OPTIONS_FILE))
                {
                    FileInfo finfo = new FileInfo(XML_OPTIONS_FILE);
                    if (finfo.Attributes != FileAttributes.Normal)
                    {
                        finfo.Attributes = FileAttributes.Normal;
                    }
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(XML_OPTIONS_FILE);
                    XmlNodeList nodeList = xmlDocument.GetElementsByTagName("AutoGetAtSave");
                    XmlNode node = nodeList.Item(0);
                    node.FirstChild.Value = value.ToString();
                    xmlDocument.Save(XML_OPTIONS_FILE);
                }
            }
        }
        #endregion
        #region public static bool AutoSaveAtStop { set; get; }
        public static bool AutoSaveAtStop
        {
            get { return _AutoSaveAtStop; }
            set
            {
                _AutoSaveAtStop = value;
                if (File.Exists(XML_OPTIONS_FILE))
                {
                    FileInfo finfo = new FileInfo(XML_OPTIONS_FILE);
                    if (finfo.Attributes != FileAttributes.Normal)
                    {
                        finfo.Attributes = FileAttributes.Normal;
                    }
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(XML_OPTIONS_FILE);
                    XmlNodeList nodeList = xmlDocument.GetElementsByTagName("AutoSaveAtStop");
                    XmlNode node = nodeList.Item(0);
                    node.FirstChild.Value = value.ToString();
                    xmlDocument.Save(XML_OPTIONS_FILE);
                }
            }
        }
        #endregion
        #region public static bool GoToNavigatorAfterSave { set; get; }
        public static bool GoToNavigatorAfterSave
        {
            get { return _GoToNavigatorAfterSave; }
            set
            {
                _GoToNavigatorAfterSave = value;
                if (File.Exists(XML_OPTIONS_FILE))
                {
                    FileInfo finfo = new FileInfo(XML_OPTIONS_FILE);
                    if (finfo.Attributes != FileAttributes.Normal)
                    {
                        finfo.Attributes = FileAttributes.Normal;
                    }
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(XML_OPTIONS_FILE);
                    XmlNodeList nodeList = xmlDocument.GetElementsByTagName("GoToNavigatorAfterSave");
                    XmlNode node = nodeList.Item(0);
                    node.FirstChild.Value = value.ToString();
                    xmlDocument.Save(XML_OPTIONS_FILE);
                }
            }
        }
        #endregion
        #region public static bool UseStartStopKm { set; get; }
        public static bool UseStartStopKm
        {
            get { return _UseStartStopKm; }
            set
            {
                _UseStartStopKm = value;
                if (File.Exists(XML_OPTIONS_FILE))
                {
                    FileInfo finfo = new FileInfo(XML_OPTIONS_FILE);
                    if (finfo.Attributes != FileAttributes.Normal)
                    {
                        finfo.Attributes = FileAttributes.Normal;
                    }
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(XML_OPTIONS_FILE);
                    XmlNodeList nodeList = xmlDocument.GetElementsByTagName("UseStartStopKm");
                    XmlNode node = nodeList.Item(0);
                    node.FirstChild.Value = value.ToString();
                    xmlDocument.Save(XML_OPTIONS_FILE);
                }
            }
        }
        #endregion
        #region public static bool UseGpsLogging { set; get; }
        public static bool UseGpsLogging
        {
            get { return _UseGpsLogging; }
            set
            {
                _UseGpsLogging = value;
                if (File.Exists(XML_OPTIONS_FILE))
                {
                    FileInfo finfo = new FileInfo(XML_OPTIONS_FILE);
                    if (finfo.Attributes != FileAttributes.Normal)
                    {
                        finfo.Attributes = FileAttributes.Normal;
                    }
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(XML_OPTIONS_FILE);
                    XmlNodeList nodeList = xmlDocument.GetElementsByTagName("UseGpsLogging");
                    XmlNode node = nodeList.Item(0);
                    node.FirstChild.Value = value.ToString();
                    xmlDocument.Save(XML_OPTIONS_FILE);
                }
            }
        }
        #endregion
        #region public static int GoToTripButton { set; get; }
        public static int GoToTripButton
        {
            get { return _GoToTripButton; }
            set
            {
                _GoToTripButton = value;
                if (File.Exists(XML_OPTIONS_FILE))
                {
                    FileInfo finfo = new FileInfo(XML_OPTIONS_FILE);
                    if (finfo.Attributes != FileAttributes.Normal)
                    {
                        finfo.Attributes = FileAttributes.Normal;
                    }
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(XML_OPTIONS_FILE);
                    XmlNodeList nodeList = xmlDocument.GetElementsByTagName("GoToTripButton");
                    XmlNode node = nodeList.Item(0);
                    // Stored as the number's text, for example 2 becomes "2", which int.Parse in
                    // LoadOptionsFile reads back.
                    node.FirstChild.Value = value.ToString();
                    xmlDocument.Save(XML_OPTIONS_FILE);
                }
            }
        }
        #endregion
        #region public static int SelectedNavigator { set; get; }
        public static int SelectedNavigator
        {
            get { return _SelectedNavigator; }
            set
            {
                _SelectedNavigator = value;
                if (File.Exists(XML_OPTIONS_FILE))
                {
                    FileInfo finfo = new FileInfo(XML_OPTIONS_FILE);
                    if (finfo.Attributes != FileAttributes.Normal)
                    {
                        finfo.Attributes = FileAttributes.Normal;
                    }
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(XML_OPTIONS_FILE);
                    XmlNodeList nodeList = xmlDocument.GetElementsByTagName("SelectedNavigator");
                    XmlNode node = nodeList.Item(0);
                    node.FirstChild.Value = value.ToString();
                    xmlDocument.Save(XML_OPTIONS_FILE);
                }
            }
        }
        #endregion

        #region public static string DefaultNavigator { get; }
        /// <summary>
        /// Returns the value cached at startup or by the last SetDefaultNavigator call; the
        /// registry is not read again here.
        /// </summary>
        public static string DefaultNavigator { get { return _DefaultNavigator; } }
        #endregion
        #region public static void SetDefaultNavigator(string name)
        /// <summary>
        /// Writes the name as the "Default" string value, but only when the registry key already
        /// exists: the first block only probes for the key, so a missing key leaves both the
        /// registry and the cache unchanged. A failure while writing sets the cache to null, so
        /// DefaultNavigator then reports no default.
        /// </summary>
        public static void SetDefaultNavigator(string name)
        {
            RegistryKey key = null;
            bool KeyExists = false;
            try
            {
                key = Registry.LocalMachine.OpenSubKey(REG_KEY);
                if (key != null)
                {
                    key.Close();
                    KeyExists = true;
                }
            }
            catch (Exception) { KeyExists = false; }
            finally { try { if (key != null) key.Close(); } catch (Exception) { } }

            if (KeyExists)
            {
                try
                {
                    // OpenSubKey above opened the key read-only; CreateSubKey opens the existing
                    // key with write access.
                    key = Registry.LocalMachine.CreateSubKey(REG_KEY);
                    if (key != null)
                    {
                        key.SetValue("Default", name, RegistryValueKind.String);
                        key.Close();
                        // The cache changes only after SetValue has succeeded.
                        _DefaultNavigator = name;
                    }
                }
                catch (Exception) { _DefaultNavigator = null; }
                finally { try { if (key != null) key.Close(); } catch (Exception) { } }
            }
        }
        #endregion
        #region public static List<string> Navigators { get; }
        /// <summary>
        /// Loaded once from Config\Navigators.xml beside the executable. If the file is missing,
        /// the list is empty.
        /// </summary>
        public static List<string> Navigators
        {
            get
            {
                // Loads on first access only; LoadNavigators always leaves a list in place, even
                // for a missing or bad file, so later reads return that same list without trying
                // again.
                if (_Navigators == null)
                {
                    // Location is a plain file path, so GetDirectoryName
                    // yields the program folder.
                    string navconffile = string.Format("{0}\\Config\\Navigators.xml", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                    // The bool result is ignored here; the list's contents show what was found.
                    LoadNavigators(navconffile);
                }
                return _Navigators;
            }
        }
        #endregion
        #region public static bool LoadNavigators(string file_name)
        /// <summary>
        /// Expects a root "navigators" element whose first attribute is "default", and one child
        /// element per navigator, named after it, whose first attribute is "installed". Children
        /// with a nonzero installed value are added in file order. For example, &lt;navigators
        /// default="B"&gt;&lt;A installed="1"/&gt;&lt;B installed="0"/&gt;&lt;C
        /// installed="2"/&gt;&lt;/navigators&gt; yields [A, C]. Returns true only when at least one
        /// navigator was added.
        /// </summary>
        public static bool LoadNavigators(string file_name)
        {
            // The list is replaced before parsing, so a failed reload, a missing file among them,
            // never keeps the previous entries.
            _Navigators = new List<string>();
            // A missing file returns false with the new empty list in place.
            if (!File.Exists(file_name)) return false;
            XmlTextReader reader = null;
            // index holds the list position of the default navigator, -1 while none has matched.
            int index = -1; string defaultName = "";
            try
            {
                reader = new XmlTextReader(file_name);
                reader.XmlResolver = null;
                // Whitespace nodes are dropped; text and end tags reach the switch but match no
                // case, so only start elements are handled.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (reader.Name == "navigators")
                            {
                                // Only the first attribute is checked; a "default" attribute
                                // placed after another attribute is not found and defaultName
                                // stays empty.
                                reader.MoveToFirstAttribute();
                                if (reader.Name == "default")
                                    defaultName = reader.Value;
                            }
                            else
                            {
                                string navigatorName = reader.Name;
                                // On an element with no attributes, MoveToFirstAttribute leaves
                                // the reader on the element itself, so its own name is compared
                                // with "installed" and the element is normally skipped.
                                reader.MoveToFirstAttribute();
                                if (reader.Name == "installed")
                                {
                                    // Any nonzero integer counts as installed; text that is not an
                                    // integer throws, and the catch below empties the whole list.
                                    if (Convert.ToInt32(reader.Value) != 0)
                                    {
                                        // The match works because the root element, and so
                                        // defaultName, is read before its children; names are
                                        // compared case-sensitively.
                                        if (navigatorName == defaultName)
                                        {
                                            index = _Navigators.Count;
                                        }
                                        _Navigators.Add(navigatorName);
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception exp)
            {
                // A partly built list is discarded, so the result holds either every installed
                // entry or none.
                _Navigators.Clear();
                Error.WriteErrorToLog(Settings.AssemblyName, string.Format("Error at Options::LoadNavigators(): {0}", exp.Message));
            }
            finally { if (reader != null) reader.Close(); }
            // Reached when entries exist but none matched the default name, as in the example with
            // default B not installed; the first entry is taken instead and the case is logged.
            if (index == -1 && _Navigators.Count > 0)
            {
                index = 0; // Bad Navigators.xml file
                Error.WriteErrorToLog(Settings.AssemblyName, "Bad XML file, Setting default first item instead in Options::LoadNavigators.");
            }
            if (_Navigators.Count <= 0) return false;
            return true;
        }
        #endregion

        #region public static bool LoadOptionsFile(string XmlOptionsFile)
        /// <summary>
        /// Records the path first, even when the file is missing, so later setters refer to it.
        /// Each text node is stored according to the name of the most recent start element, and
        /// unknown names are ignored. Options absent from the file keep whatever their fields held
        /// before, such as values set by LoadDefaultOptions.
        /// </summary>
        public static bool LoadOptionsFile(string XmlOptionsFile)
        {
            XML_OPTIONS_FILE = XmlOptionsFile;
            if (!File.Exists(XML_OPTIONS_FILE))
            {
                return false;
            }
            else
            {
                XmlTextReader xmlreader = null;
                try
                {
                    string nodeName = string.Empty; string nodeValue = string.Empty;
                    // The finally block below closes this reader, on every path.
                    xmlreader = new XmlTextReader(XML_OPTIONS_FILE);
                    xmlreader.XmlResolver = null;
                    // With Normalization on, characters outside the valid XML range raise an
                    // XmlException, which the first catch handles.
                    xmlreader.Normalization = true;
                    while (xmlreader.Read())
                    {
                        if (XmlNodeType.Element == xmlreader.NodeType)
                        {
                            // An element with no text, such as <Language/>, produces no Text node,
                            // so its field keeps its earlier value.
                            nodeName = xmlreader.Name;
                        }
                        else if (XmlNodeType.Text == xmlreader.NodeType)
                        {
                            nodeValue = xmlreader.Value;
                            switch (nodeName)
                            {
                                #region Go through nodes
                                case "Language":
                                    _Language = nodeValue;
                                    break;
                                case "LanguageFile":
                                    _LanguageFile = nodeValue;
                                    break;
                                case "PurposeFile":
                                    _PurposeFile = nodeValue;
                                    break;
                                case "UseMetricSystem":
                                    // bool.Parse accepts "True" or "False" in any case; other text
                                    // throws a FormatException that the general catch handles,
                                    // returning false while fields read before that point keep
                                    // their new values.
                                    _UseMetricSystem = bool.Parse(nodeValue);
                                    break;
                                case "AutoGetAtSave":
                                    _AutoGetAtSave = bool.Parse(nodeValue);
                                    break;
                                case "AutoSaveAtStop":
                                    _AutoSaveAtStop = bool.Parse(nodeValue);
                                    break;
                                case "GoToNavigatorAfterSave":
                                    _GoToNavigatorAfterSave = bool.Parse(nodeValue);
                                    break;
                                case "UseStartStopKm":
                                    _UseStartStopKm = bool.Parse(nodeValue);
                                    break;
                                case "UseGpsLogging":
                                    _UseGpsLogging = bool.Parse(nodeValue);
                                    break;
                                case "GoToTripButton":
                                    // An int.Parse failure or overflow likewise ends loading and
                                    // returns false.
                                    _GoToTripButton = int.Parse(nodeValue);
                                    break;
                                case "SelectedNavigator":
                                    _SelectedNavigator = int.Parse(nodeValue);
                                    break;
                                #endregion
                            }
                        }
                    }
                    // True means the whole file was read, not that every option was present in it.
                    return true;
                }
                catch (XmlException exp)
                {
                    Error.WriteErrorToLog(Settings.AssemblyName, string.Format("XML Error at loading Options.xml: {0}", exp.Message));
                    return false;
                }
                catch (Exception exp)
                {
                    Error.WriteErrorToLog(Settings.AssemblyName, string.Format("Error at loading Options.xml: {0}", exp.Message));
                    return false;
                }
                finally { if (xmlreader != null) xmlreader.Close(); }
            }
        }
        #endregion
        #region public static bool SaveOptionsFile(string XmlOptionsFile)
        /// <summary>
        /// Rebuilds the options file from the in-memory fields and records its path for the
        /// setters. Any existing file is deleted first and a new one is written, so the file ends
        /// up holding every option element, each with its current value. Errors while writing are
        /// logged and false is returned.
        /// </summary>
        public static bool SaveOptionsFile(string XmlOptionsFile)
        {
            XML_OPTIONS_FILE = XmlOptionsFile;
            if (File.Exists(XML_OPTIONS_FILE)) File.Delete(XML_OPTIONS_FILE);
            try
            {
                XmlTextWriter xmlOptions = new XmlTextWriter(XML_OPTIONS_FILE, Encoding.UTF8);

                // Formatting.None writes the document on one line without indentation;
                // LoadOptionsFile does not depend on layout.
                xmlOptions.Formatting = Formatting.None;
                xmlOptions.WriteStartDocument();
                    xmlOptions.WriteStartElement("Options");

                    xmlOptions.WriteElementString("Language", _Language);
                    xmlOptions.WriteElementString("LanguageFile", _LanguageFile);
                    xmlOptions.WriteElementString("PurposeFile", _PurposeFile);
                    // bool.ToString writes "True" or "False", which bool.Parse in LoadOptionsFile
                    // reads back.
                    xmlOptions.WriteElementString("UseMetricSystem", _UseMetricSystem.ToString());
                    xmlOptions.WriteElementString("AutoGetAtSave", _AutoGetAtSave.ToString());
                    xmlOptions.WriteElementString("AutoSaveAtStop", _AutoSaveAtStop.ToString());
                    xmlOptions.WriteElementString("GoToNavigatorAfterSave", _GoToNavigatorAfterSave.ToString());
                    xmlOptions.WriteElementString("UseStartStopKm", _UseStartStopKm.ToString());
                    xmlOptions.WriteElementString("UseGpsLogging", _UseGpsLogging.ToString());
                    xmlOptions.WriteElementString("GoToTripButton", _GoToTripButton.ToString());
                    xmlOptions.WriteElementString("SelectedNavigator", _SelectedNavigator.ToString());
                    
                    xmlOptions.WriteEndElement();
                xmlOptions.Close();
                return true;
            }
            catch (XmlException exp)
            {
                string text = "Options.xml didn't exist. An Error occured while trying to create it from Options::SaveOptionsFile()";
                Error.WriteErrorToLog(Settings.AssemblyName, string.Format("{0}: {1}", text, exp.Message));
                return false;
            }
            catch (Exception exp)
            {
                string text = "Options.xml didn't exist. An Error occured while trying to create it from Options::SaveOptionsFile()";
                Error.WriteErrorToLog(Settings.AssemblyName, string.Format("{0}: {1}", text, exp.Message));
                return false;
            }
        }
        #endregion
        #region public static void LoadDefaultOptions()
        /// <summary>
        /// Resets every option field in memory; nothing is written until a setter runs on an
        /// existing file or SaveOptionsFile is called.
        /// </summary>
        public static void LoadDefaultOptions()
        {
            _Language = "English";
            _LanguageFile = "Lang-EN.xml";
            _PurposeFile = "Purpose-EN.xml";
            _UseMetricSystem = true;
            _AutoGetAtSave = false;
            _AutoSaveAtStop = false;
            _GoToNavigatorAfterSave = false;
            _UseStartStopKm = false;
            _UseGpsLogging = false;
            _GoToTripButton = 0;
            // -1 can be no list index, unlike the field's initial value of 0.
            _SelectedNavigator = -1;
        }
        #endregion
    }
}
