/*
 * Keeps a trip log in an XML file at the rooted path "\Routes.xml". RouteItem holds one trip, with
 * odometer readings and distance kept both as whole meters and as kilometers rounded to one
 * decimal. Routes keeps the loaded items in a shared static list. LoadRoutes creates an empty file
 * if none exists and then rebuilds the list by streaming the XML. SaveRoute rewrites the whole
 * file from that list and then empties it. Both methods return false instead of throwing, and
 * SaveRoute needs LoadRoutes to have filled the list first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

namespace Trip
{
    /// <summary>
    /// One trip. SaveRoute writes the meter fields, and LoadRoutes sets StartKm, EndKm and Distance
    /// from them, so changing a Km value alone is not saved.
    /// </summary>
    public class RouteItem
    {
        private bool _UseStartStopKm;
        private string _Date;
        private string _Purpose;
        private string _From;
        private string _To;
        private string _Type;
        private string _Via;
        private Decimal _StartKm;
        private Decimal _EndKm;
        private Decimal _Distance;

        /// <summary>
        /// Whole meters: 12345 stands for 12.345 km. This is the form stored in the file.
        /// </summary>
        private int _StartMeters;
        private int _EndMeters;
        private int _DistanceMeters;


        public bool UseStartStopKm
        {
            get { return _UseStartStopKm; }
            set { _UseStartStopKm = value; }
        }

        public string Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        public string Purpose
        {
            get { return _Purpose; }
            set { _Purpose = value; }
        }
        
        public string From
        {
            get { return _From; }
            set { _From = value; }
        }

        public string To
        {
            get { return _To; }
            set { _To = value; }
        }

        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public string Via
        {
            get { return _Via; }
            set { _Via = value; }
        }

        public Decimal StartKm
        {
            get { return _StartKm; }
            set { _StartKm = value; }
        }

        public Decimal EndKm
        {
            get { return _EndKm;}
            set { _EndKm = value; }
        }

        public Decimal Distance
        {
            get { return _Distance; }
            set { _Distance = value; }
        }

        public int StartMeters
        {
            get { return _StartMeters; }
            set { _StartMeters = value; }
        }

        public int EndMeters
        {
            get { return _EndMeters; }
            set { _EndMeters = value; }
        }

        public int DistanceMeters
        {
            get { return _DistanceMeters; }
            set { _DistanceMeters = value; }
        }
    }

    public class Routes
    {
        /// <summary>
        /// The leading backslash makes the path rooted, so it does not depend on the working
        /// folder.
        /// </summary>
        static string XML_ROUTES_FILE = "\\Routes.xml";

        /// <summary>
        /// Held in memory only: neither LoadRoutes nor SaveRoute reads or writes these two values.
        /// </summary>
        static string _LastDeparture = String.Empty;
        static string _LastDestination = String.Empty;
        
        /// <summary>
        /// Null until LoadRoutes first runs. Every load replaces it with a new list, and a
        /// successful SaveRoute empties it.
        /// </summary>
        static List<RouteItem> _RoutesList = null;
        /// <summary>
        /// The item being filled while LoadRoutes reads. Because it is static, it keeps the last
        /// item between calls.
        /// </summary>
        static RouteItem CurrItem = null;


        public static string LastDeparture
        {
            get { return _LastDeparture; }
            set { _LastDeparture = value; }
        }

        public static string LastDestination
        {
            get { return _LastDestination; }
            set { _LastDestination = value; }
        }

        public static List<RouteItem> RoutesList
        {
            get { return _RoutesList; }
        }

        public static string XmlRoutesFile
        {
            get { return XML_ROUTES_FILE; }
        }
  
        /// <summary>
        /// Returns true once the whole file has been read into RoutesList. On any exception it
        /// returns false, and RoutesList keeps the items parsed before the failure.
        /// </summary>
        public static bool LoadRoutes()
        {
            if (System.IO.File.Exists(XML_ROUTES_FILE) == false)
            {
                try
                {
                    // CreateNew throws IOException if the file already exists, for example if it
                    // appears after the existence check; the catch below handles that.
                    XmlTextWriter routesXmlWriter = new XmlTextWriter(new FileStream(XML_ROUTES_FILE, System.IO.FileMode.CreateNew), Encoding.UTF8);

                    routesXmlWriter.Formatting = Formatting.None;
                    routesXmlWriter.WriteStartDocument();

                    // Writes an empty <Routes /> root so the reader below has a well-formed
                    // document to parse.
                    routesXmlWriter.WriteStartElement("Routes");

                    routesXmlWriter.WriteEndElement();

                    routesXmlWriter.Close();
                }
                catch (System.IO.IOException)
                {
                    // if the file was truncated we delete it
                    if (System.IO.File.Exists(XML_ROUTES_FILE))
                        System.IO.File.Delete(XML_ROUTES_FILE);

                    return false;
                }
            }

            XmlTextReader routesXmlReader = null;
            try
            {
                int RoutesCount = 0;
                // A fresh list on each load, so items from an earlier load are not duplicated.
                _RoutesList = new List<RouteItem>();

                char[] trimChars = { '\r', '\n', '\t' }; 

                string strNodeName = String.Empty;
                string strNodeValue = String.Empty;

                routesXmlReader = new XmlTextReader(XML_ROUTES_FILE);
                // With no resolver, external DTD or entity references are not fetched from outside
                // the file.
                routesXmlReader.XmlResolver = null;
                routesXmlReader.Normalization = true;


                // Only the most recent element name is kept, so each text node is assigned by the
                // name of the element just opened before it. End tags and whitespace-only nodes
                // match neither branch and are skipped.
                while (routesXmlReader.Read())
                {
                    if (routesXmlReader.NodeType == XmlNodeType.Element)
                    {
                        strNodeName = routesXmlReader.Name;

                        // Each RouteItem start tag begins a new item, and its fields fill in as
                        // their text nodes arrive.
                        if (strNodeName == "RouteItem")
                            CurrItem = new RouteItem();
                    }
                    else if (routesXmlReader.NodeType == XmlNodeType.Text)
                    {
                        // Strips CR, LF and tab from both ends. Spaces and the text inside are
                        // left as they are.
                        strNodeValue = routesXmlReader.Value.TrimStart(trimChars);
                        strNodeValue = strNodeValue.TrimEnd(trimChars);

                        switch (strNodeName)
                        {
                            case "UseStartStopKm":
                                    // Boolean.Parse accepts "True" or "False" in any case,
                                    // matching bool.ToString in SaveRoute. Other text throws
                                    // FormatException, which is caught below and returns false.
                                    CurrItem.UseStartStopKm = Boolean.Parse(strNodeValue);
                                    break;
                            case "Date":
                                    CurrItem.Date = strNodeValue;
                                break;
                            case "Purpose":
                                CurrItem.Purpose = strNodeValue;
                                break;
                            case "StartMeters":
                                CurrItem.StartMeters = Int32.Parse(strNodeValue);
                                // Decimal.Round rounds half to even: 12345 m gives 12.345 and then
                                // 12.3 km, 12350 gives 12.35 and then 12.4, and 12250 gives 12.2.
                                CurrItem.StartKm = Decimal.Round((decimal)CurrItem.StartMeters / 1000, 1);

                                break;
                            case "EndMeters":
                                CurrItem.EndMeters = Int32.Parse(strNodeValue);
                                CurrItem.EndKm = Decimal.Round((decimal)CurrItem.EndMeters / 1000, 1);

                                break;
                            case "DistanceMeters":
                                CurrItem.DistanceMeters = Int32.Parse(strNodeValue);
                                CurrItem.Distance = Decimal.Round((decimal)CurrItem.DistanceMeters / 1000, 1);

                                break;
                            case "From":
                                CurrItem.From = strNodeValue;
                                break;
                            case "To":
                                CurrItem.To= strNodeValue;
                                break;
                            case "Type":
                                CurrItem.Type = strNodeValue;
                                break;
                            case "Via":
                                // SaveRoute writes the marker text "NULL" for an empty Via. An
                                // empty element would produce no text node, and then the item
                                // would never be added.
                                if (strNodeValue != "NULL")
                                    CurrItem.Via = strNodeValue;
                                else
                                    CurrItem.Via = String.Empty;

                                // An item is added only here, when its Via text is read, so an
                                // item with no Via text is never added to the list.
                                _RoutesList.Add(CurrItem);

                                RoutesCount++;
                                break;
                        }
                    }
                }
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                // The reader is closed on every path, including the early false returns.
                if (routesXmlReader != null)
                    routesXmlReader.Close();
            }

            return true;
        }

        /// <summary>
        /// Rewrites the whole file from RoutesList and empties the list on success. LoadRoutes must
        /// run first; otherwise the list is null, the foreach throws, and the method returns false.
        /// </summary>
        public static bool SaveRoute()
        {
            XmlTextWriter routesXmlWriter = null;
            if (System.IO.File.Exists(XML_ROUTES_FILE) == false)
            {
                try
                {
                    // CreateNew throws IOException if the file already exists; the catch below
                    // deletes any partial file and returns false.
                    routesXmlWriter = new XmlTextWriter(new FileStream(XML_ROUTES_FILE, System.IO.FileMode.CreateNew), Encoding.UTF8);

                    routesXmlWriter.Formatting = Formatting.Indented;
                    routesXmlWriter.WriteStartDocument();

                    routesXmlWriter.WriteStartElement("Routes");

                    routesXmlWriter.WriteEndElement();

                    routesXmlWriter.Close();
                }
                catch (System.IO.IOException)
                {
                    // if the file was truncated we close and delete it
                    if (routesXmlWriter != null)
                        routesXmlWriter.Close();
                    if (System.IO.File.Exists(XML_ROUTES_FILE))
                        System.IO.File.Delete(XML_ROUTES_FILE);

                    return false;
                }
            }

            try
            {
                int RoutesCount = 0;

                // This constructor creates or truncates the file, so its previous contents are
                // replaced entirely by what follows.
                routesXmlWriter = new XmlTextWriter(XML_ROUTES_FILE, Encoding.UTF8);
                
                routesXmlWriter.Formatting = Formatting.Indented;
                routesXmlWriter.WriteStartDocument();

                routesXmlWriter.WriteStartElement("Routes");

                // Fields are written in the order LoadRoutes reads them, with Via last because
                // reading Via is what adds an item.
                foreach (RouteItem tmpItem in _RoutesList)
                {
                    routesXmlWriter.WriteStartElement("RouteItem");

                    // bool.ToString gives "True" or "False", which Boolean.Parse reads back.
                    routesXmlWriter.WriteElementString("UseStartStopKm", tmpItem.UseStartStopKm.ToString());
                    routesXmlWriter.WriteElementString("Date", tmpItem.Date);
                    routesXmlWriter.WriteElementString("Purpose", tmpItem.Purpose);
                    // Only meters are stored, and LoadRoutes recomputes the Km values from them.
                    routesXmlWriter.WriteElementString("StartMeters", tmpItem.StartMeters.ToString());
                    routesXmlWriter.WriteElementString("EndMeters", tmpItem.EndMeters.ToString());
                    routesXmlWriter.WriteElementString("DistanceMeters", tmpItem.DistanceMeters.ToString());
                    routesXmlWriter.WriteElementString("From", tmpItem.From);
                    routesXmlWriter.WriteElementString("To", tmpItem.To);
                    routesXmlWriter.WriteElementString("Type", tmpItem.Type);
                    // Via must not be null here. A null Via throws on Length, and SaveRoute
                    // returns false.
                    if (tmpItem.Via.Length > 0)
                    {
                        routesXmlWriter.WriteElementString("Via", tmpItem.Via);
                    }
                    else
                    {
                        // An empty Via is written as <Via null="True"><Via>NULL</Via></Via>.
                        // LoadRoutes sees the inner text "NULL" under the name Via and turns it
                        // back into an empty string.
                        routesXmlWriter.WriteStartElement("Via");
                        routesXmlWriter.WriteAttributeString("null", "True");
                        routesXmlWriter.WriteElementString("Via", "NULL");
                        routesXmlWriter.WriteEndElement();
                    }

                    routesXmlWriter.WriteEndElement();

                    RoutesCount++;
                }

                // Runs only after every item is written, so on failure the list keeps its items.
                // After a successful save, RoutesList stays empty until the next LoadRoutes.
                _RoutesList.Clear();

                routesXmlWriter.Close();
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                // A failed write still closes the file, with the items written so far.
                if (routesXmlWriter != null)
                    routesXmlWriter.Close();
            }

            return true;
        }
    }
}
