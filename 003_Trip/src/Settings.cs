/*
 * Holds program-wide settings in static fields, filled from an XML file by LoadSettings or from
 * built-in values by LoadDefaultSettings, and written back by SaveSettings. Every member is
 * static, so all callers share one set of values for the life of the process.
 * CreateDefaultSettingsFile resets the fields to the defaults and then saves them. A file written
 * by SaveSettings loads back through LoadSettings because the reader matches element names only
 * and ignores where they sit in the tree.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Trip
{
    public class Settings
    {
        /// <summary>
        /// Location gives the file the running assembly was loaded from; its folder is the program folder.
        /// </summary>
        private static string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Computed once when the class is first used; every later call returns the same folder.
        /// </summary>
        public static string CURRENT_PATH { get { return path; } }

        /// <summary>
        /// Each field starts empty and keeps that value until a load or a default run sets it.
        /// </summary>
        private static string _assemblyName = string.Empty;
        private static string _assemblyImages = string.Empty;
        private static string _assemblyCopyright = string.Empty;
        private static string _easyNavigatorAssembly = string.Empty;
        private static string _tomtomAssembly = string.Empty;

        public static string AssemblyName
        {
            get { return _assemblyName; }
        }
        public static string AssemblyImages
        {
            get { return _assemblyImages; }
        }
        public static string AssemblyCopyright
        {
            get { return _assemblyCopyright; }
        }

        /// <summary>
        /// Unlike the three properties above, these two can also be set directly by callers,
        /// outside any load.
        /// </summary>
        public static string EasyNavigatorAssembly
        {
            get { return _easyNavigatorAssembly; }
            set { _easyNavigatorAssembly = value; }
        }

        public static string TomTomAssembly
        {
            get { return _tomtomAssembly; }
            set { _tomtomAssembly = value; }
        }

        /// <summary>
        /// Returns false for a missing file without touching any field. Reading walks every node
        /// and remembers the name of the latest start tag. Each text node is then assigned by that
        /// name, so nesting is ignored, a repeated element leaves its last value, and unknown names
        /// are skipped. An element with no text leaves its field as it was. Returns true once the
        /// whole file has been read.
        /// </summary>
        public static bool LoadSettings(string file)
        {
            if (File.Exists(file))
            {
                XmlTextReader reader = null;
                try
                {
                    string currentElement = string.Empty;
                    reader = new XmlTextReader(file);
                    // No external resources, such as a DTD, are fetched while reading.
                    reader.XmlResolver = null;
                    reader.Normalization = true;

                    while (reader.Read())
                    {
                        if (XmlNodeType.Element == reader.NodeType)
                        {
                            currentElement = reader.Name;
                        }
                        else if (XmlNodeType.Text == reader.NodeType)
                        {                            
                            switch (currentElement)
                            {
                                case "AssemblyName":
                                    _assemblyName = reader.Value;
                                    break;
                                case "AssemblyImages":
                                    _assemblyImages = reader.Value;
                                    break;
                                case "AssemblyCopyright":
                                    _assemblyCopyright = reader.Value;
                                    break;
                                case "EasyNavigatorAssembly":
                                    _easyNavigatorAssembly = reader.Value;
                                    break;
                                case "TomTomAssembly":
                                    _tomtomAssembly = reader.Value;
                                    break;
                            }
                        }
                    }

                    // Any exception below is swallowed and falls through to return false. Fields
                    // assigned before the failure keep their new values, so a bad file can leave a
                    // partial load.
                    return true;
                }
                catch (XmlException)
                {
                }
                catch (IOException)
                {
                }
                catch (Exception)
                {
                }
                finally { if (reader != null) reader.Close(); }

            }

            return false;
        }
        /// <summary>
        /// Deletes any existing file first; a failed write returns false, even when it leaves a
        /// partial file. Only AssemblyName and AssemblyImages are written, so the other
        /// three settings are not kept by a save and reload.
        /// </summary>
        public static bool SaveSettings(string file)
        {
            // A failure to delete the old file is not caught here and reaches the caller.
            if (File.Exists(file))
                File.Delete(file);

            XmlTextWriter writer = null;
            try
            {
                writer = new XmlTextWriter(file, System.Text.Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                
                writer.WriteStartElement("Configuration");
                writer.WriteStartElement("AssemblyInfo");
                writer.WriteElementString("AssemblyName", _assemblyName);
                writer.WriteElementString("AssemblyImages", _assemblyImages);
                writer.WriteEndElement();

                // Ending the document also closes the still-open Configuration element.
                writer.WriteEndDocument();
                writer.Close();
            }
            catch (XmlException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally { if (writer != null) writer.Close(); }

            // A write that fails after the file was created returns false above.
            if (!File.Exists(file))
                return false;

            return true;
        }
        /// <summary>
        /// Sets only the name and image path; the three other settings keep whatever value they
        /// already had.
        /// </summary>
        public static void LoadDefaultSettings()
        {
            // Assembly name
            _assemblyName = "FleetTrip";

            // Path to images
            _assemblyImages = "Fleet.Trip.Images.";
        }
        /// <summary>
        /// Puts the cursor back to normal, then overwrites the shared fields with the defaults
        /// before saving. The save result is not passed on, so a caller cannot tell whether the
        /// file was written.
        /// </summary>
        public static void CreateDefaultSettingsFile(string file)
        {
            if (Cursor.Current != Cursors.Default) Cursor.Current = Cursors.Default;

            LoadDefaultSettings();
            SaveSettings(file);
        }
    }
}
