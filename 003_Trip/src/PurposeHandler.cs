using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

namespace Trip
{
    public class PurposeHandler
    {
        private static string 
            XML_PURPOSE_FILE;

        private static PurposeItem CurrItem;

        private static List<PurposeItem>         
            _PurposeList;

        public static List<PurposeItem>
                PurposeList
        {
            get { return PurposeHandler._PurposeList; }
        }

        public static bool LoadPurposes(string XmlPurposeFile)
        {
            PurposeHandler.XML_PURPOSE_FILE = XmlPurposeFile;

            if (!File.Exists(PurposeHandler.XML_PURPOSE_FILE))
            {
                try
                {
                    // This creates "Purpose.xml" in the working directory regardless of the path
                    // passed in; the returned writer is closed at once so it holds no file open.
                    File.CreateText("Purpose.xml").Close();
                    // Writes an empty Purposes root so the reader below finds a well-formed
                    // document.
                    XmlTextWriter oTextWriter = new XmlTextWriter(XML_PURPOSE_FILE, System.Text.Encoding.UTF8);
                    oTextWriter.Formatting = Formatting.None;
                    oTextWriter.WriteStartDocument();
                    oTextWriter.WriteStartElement("Purposes");
                    oTextWriter.WriteEndElement();
                    oTextWriter.Close();
                }
                catch (Exception)
                {
                    return false;
                }
            }

            XmlTextReader oTextReader = null;
            try
            {
                // The list is replaced on each load; a failed load leaves a partial list.
                PurposeHandler._PurposeList = new List<PurposeItem>();
                string currElement = string.Empty, currText = string.Empty;
                char[] charsToTrim = { '\r', '\n', '\t' };


                oTextReader = new XmlTextReader(PurposeHandler.XML_PURPOSE_FILE);
                oTextReader.XmlResolver = null;

                //If the Reader doesn't appreciate that the XML is indented it will
                //suck in whitespace, so tell the reader to normalize the spacing
                oTextReader.Normalization = true;

                while (oTextReader.Read())
                {
                    if (XmlNodeType.Element == oTextReader.NodeType)
                    {
                        currElement = oTextReader.Name;
                        if ("PurposeItem" == currElement)
                        {
                            CurrItem = new PurposeItem();
                        }
                    }
                    else if (XmlNodeType.Text == oTextReader.NodeType)
                    {
                        currText = oTextReader.Value;
                        // Line breaks and tabs around element text are removed so indented files
                        // parse the same as compact ones.
                        currText = currText.TrimStart(charsToTrim);
                        currText = currText.TrimEnd(charsToTrim);
                        switch (currElement)
                        {
                            case "Text":
                                CurrItem.Text = currText;
                                break;
                            // An item is added only when its Position text is read, so Text must
                            // come before Position in each PurposeItem; an item without Position
                            // is dropped.
                            case "Position":
                                // A non-numeric Position throws FormatException, which the
                                // XmlException handler does not catch.
                                CurrItem.Position = int.Parse(currText);
                                _PurposeList.Add(CurrItem);
                                break;

                        }
                    }
                }
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
            finally { if (oTextReader != null) oTextReader.Close(); }
        }

        /// <summary>
        /// Returns -1 when the file is missing or cannot be read; LoadPurposes must have run first
        /// to set the path.
        /// </summary>
        public static int GetLastUsedPurpose()
        {
            if (!File.Exists(PurposeHandler.XML_PURPOSE_FILE))
            {
                return -1;
            }

            XmlTextReader oTextReader = null;
            try
            {
                string currElement = string.Empty, currText = string.Empty;

                oTextReader = new XmlTextReader(PurposeHandler.XML_PURPOSE_FILE);
                oTextReader.XmlResolver = null;

                //If the Reader doesn't appreciate that the XML is indented it will
                //suck in whitespace, so tell the reader to normalize the spacing
                oTextReader.Normalization = true;

                while (oTextReader.Read())
                {
                    if (XmlNodeType.Element == oTextReader.NodeType)
                    {
                        currElement = oTextReader.Name;
                    }
                    else if (XmlNodeType.Text == oTextReader.NodeType)
                    {
                        currText = oTextReader.Value;
                        switch (currElement)
                        {
                            case "LastUsedPosition":
                                // If several LastUsedPosition elements exist, the last one wins.
                                PurposeItem.LastUsedPosition = int.Parse(currText);
                                break;
                        }
                    }
                }
            }
            catch
            {
                PurposeItem.LastUsedPosition = -1;
            }
            finally { if (oTextReader != null) oTextReader.Close(); }
            return PurposeItem.LastUsedPosition;
        }

        public static bool SavePurposes(List<PurposeItem> newPurposeList)
        {
            // An empty list is never saved, so the last purpose cannot be deleted through this
            // method.
            if (newPurposeList.Count <= 0)
                return false;

            if (!File.Exists(PurposeHandler.XML_PURPOSE_FILE))
            {
                try
                {
                    File.CreateText("Purpose.xml").Close();
                    XmlTextWriter oTextWriter = new XmlTextWriter(XML_PURPOSE_FILE, System.Text.Encoding.UTF8);
                    oTextWriter.Formatting = Formatting.None;
                    oTextWriter.WriteStartDocument();
                    oTextWriter.WriteStartElement("Purposes");
                    oTextWriter.WriteEndElement();
                    oTextWriter.Close();
                }
                catch
                {
                    return false;
                }
            }

            // The in-memory list is replaced before writing, so it holds the new entries even if
            // the file write fails. A new list is made, so the handler's own list can be passed in.
            PurposeHandler._PurposeList = new List<PurposeItem>();

            foreach (PurposeItem pi in newPurposeList)
            {
                PurposeHandler.PurposeList.Add(pi);
            }

            try
            {
                //Just in case the XML-file has been set to Read-only we'll remove that feature
                FileInfo file = new FileInfo(XML_PURPOSE_FILE);
                // Any attribute other than Normal, not just read-only, is cleared before
                // overwriting.
                if (file.Attributes != FileAttributes.Normal)
                {
                    file.Attributes = FileAttributes.Normal;
                }

                int i = 0;

                //create an XML file and use the XmlTextWriter to format it
                XmlTextWriter oTextWriter = new XmlTextWriter(XML_PURPOSE_FILE, System.Text.Encoding.UTF8);
                oTextWriter.Formatting = Formatting.None;
                oTextWriter.WriteStartDocument();
                oTextWriter.WriteStartElement("Purposes");
                // The last used position is written first so SaveLastUsedPurpose can find it by
                // tag name later.
                oTextWriter.WriteStartElement("LastUsedPurpose");
                oTextWriter.WriteElementString("LastUsedPosition", PurposeItem.LastUsedPosition.ToString());
                oTextWriter.WriteEndElement();
                foreach (PurposeItem pi in newPurposeList)
                {
                    oTextWriter.WriteStartElement("PurposeItem");
                    oTextWriter.WriteElementString("Text", pi.Text);
                    // Positions are renumbered 0, 1, 2... by list order, ignoring each item's own
                    // Position value.
                    oTextWriter.WriteElementString("Position", i.ToString());
                    oTextWriter.WriteEndElement();
                    i++;
                }
                oTextWriter.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool SaveLastUsedPurpose(int Position)
        {
            if (!File.Exists(PurposeHandler.XML_PURPOSE_FILE))
            {
                return false;
            }

            //In order to save data to an existing item without creating an entirely new XML file,
            //we use the Document Object Model Parser, which means that the XML element is loaded 
            //entirely into memory. In this case the file is not really large, 
            //so we don't expect problems.

            try
            {
                //Just in case the XML-file has been set to Read-only we'll remove that feature
                FileInfo file = new FileInfo(XML_PURPOSE_FILE);
                if (file.Attributes != FileAttributes.Normal)
                {
                    file.Attributes = FileAttributes.Normal;
                }

                //load the Xml doc into an XmlDocument object
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(XML_PURPOSE_FILE);
                
                XmlNodeList nodelist;
                XmlNode node;

                // Only the first LastUsedPosition is updated; a file without one makes node null,
                // which the final catch turns into false.
                nodelist = doc.GetElementsByTagName("LastUsedPosition");
                node = nodelist.Item(0);
                node.FirstChild.Value = Position.ToString();
                
                doc.Save(XML_PURPOSE_FILE);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (XmlException)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
