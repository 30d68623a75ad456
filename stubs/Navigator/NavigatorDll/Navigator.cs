// Stand-in for the car navigation software and its plug-in NavigatorDll (easyNavigator); TomTom.cs
// gives the same stand-in under the TomTom plug-in's name. The navigator itself (the "CarPC") is a
// host that cannot be had here: its state is the small file NavigatorState.xml beside this
// assembly, which a user or a test edits:
//   <navigator running="true">
//     <route from="Oslo" to="Bergen" meters="463000" seconds="25200" />
//     <fix latitude="59.9111" longitude="10.7528" street="Karl Johans gate" number="1" postcode="0154" city="Oslo" />
//   </navigator>
// Every call is answered from that file as it is at that moment. The logbook's calls travel as
// Navigator.Common Commands to CarPC.Execute and come back as Responses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GenericNavigator;
using Navigator.Common;

namespace NavigatorDll
{
    /// <summary>
    /// The plug-in the logbook loads: turns each INavigator call into a Command for the navigator.
    /// </summary>
    public class Navigator : INavigator
    {
        private readonly CarPC carPC = new CarPC();
        private bool logging;

        public int CheckApplicationVersion()
        {
            return File.Exists(CarPC.StateFile) ? 0 : 2;
        }

        public bool IsLoggingGPS
        {
            get { return logging; }
        }

        public bool IsApplicationRunning()
        {
            return carPC.Running;
        }

        /// <summary>
        /// Starts the navigator when it is installed (its state file is there) and shows it.
        /// </summary>
        public bool BringNavigatorToForeground()
        {
            if (!File.Exists(CarPC.StateFile)) return false;
            carPC.Running = true;
            Console.Error.WriteLine("navigator: started and shown");
            return true;
        }

        public void ApplicationToForeground()
        {
            Console.Error.WriteLine("navigator: shown");
        }

        public void FlashMessage(string text, int delay, Sender sender)
        {
            Send(sender, Function.FlashMessage, new Data(text, delay));
        }

        public RouteInfo GetRouteSummary(Sender sender)
        {
            return Send(sender, Function.GetRouteSummary, new Data()).Data.RouteInfo;
        }

        public void StartGPSLogging(Sender sender)
        {
            logging = Send(sender, Function.StartGPSLogging, new Data()).Data.Text == bool.TrueString;
        }

        public void StopGPSLogging(Sender sender)
        {
            Send(sender, Function.StopGPSLogging, new Data());
            logging = false;
        }

        public Address GetAddressFromCurrentPosition(Sender sender)
        {
            return Send(sender, Function.GetAddressFromCurrentPosition, new Data()).Data.Address;
        }

        public double GetLoggedDistance(Sender sender)
        {
            return Send(sender, Function.GetLoggedDistance, new Data()).Data.Distance.DistanceInMeters;
        }

        private Response Send(Sender sender, Function function, Data data)
        {
            return carPC.Execute(new Command(sender, function, data, null));
        }
    }

    /// <summary>
    /// The navigator's side: answers each command from the state file as it is now.
    /// </summary>
    public class CarPC
    {
        private const double EarthRadiusMeters = 6371000;

        public static readonly string StateFile = Path.Combine(Path.GetDirectoryName(typeof(CarPC).Assembly.Location), "NavigatorState.xml");

        /// <summary>
        /// How many fixes the file held when logging started; -1 while not logging.
        /// </summary>
        private int fixesAtStart = -1;

        public bool Running
        {
            get
            {
                XmlElement state = Load();
                return state != null && state.GetAttribute("running") == "true";
            }
            set
            {
                XmlElement state = Load();
                state.SetAttribute("running", value ? "true" : "false");
                state.OwnerDocument.Save(StateFile);
            }
        }

        public Response Execute(Command command)
        {
            XmlElement state = Load();
            List<XmlElement> fixes = new List<XmlElement>();
            if (state != null)
                foreach (XmlElement fix in state.GetElementsByTagName("fix")) fixes.Add(fix);

            switch (command.Function)
            {
                case Function.FlashMessage:
                    Console.Error.WriteLine("navigator: flash \"{0}\" for {1} ms (from {2})", command.Data.Text, command.Data.Delay, command.Sender.Caption);
                    return new Response(ResponseType.Boolean, new Data(bool.TrueString, 0));
                case Function.GetRouteSummary:
                    XmlElement route = state == null ? null : state["route"];
                    RouteInfo info = route == null ? null : new RouteInfo(route.GetAttribute("from"), route.GetAttribute("to"),
                        int.Parse(route.GetAttribute("meters")), int.Parse(route.GetAttribute("seconds")));
                    return new Response(ResponseType.RouteInfo, new Data(info));
                case Function.GetAddressFromCurrentPosition:
                    return new Response(ResponseType.Address, new Data(fixes.Count == 0 ? null : ToAddress(fixes[fixes.Count - 1])));
                case Function.StartGPSLogging:
                    fixesAtStart = state == null ? -1 : fixes.Count;
                    return new Response(ResponseType.Boolean, new Data((fixesAtStart >= 0).ToString(), 0));
                case Function.StopGPSLogging:
                    fixesAtStart = -1;
                    return new Response(ResponseType.Boolean, new Data(bool.TrueString, 0));
                case Function.GetLoggedDistance:
                    // From the position where logging started (the last fix then, if any) through
                    // every fix added since.
                    double meters = 0;
                    int first = Math.Max(fixesAtStart - 1, 0);
                    for (int i = first + 1; fixesAtStart >= 0 && i < fixes.Count; i++)
                        meters += GreatCircleMeters(ToPosition(fixes[i - 1]), ToPosition(fixes[i]));
                    return new Response(ResponseType.Distance, new Data(new Distance(null, null, meters)));
                default:
                    throw new NotSupportedException(command.Function.ToString());
            }
        }

        private static XmlElement Load()
        {
            if (!File.Exists(StateFile)) return null;
            XmlDocument document = new XmlDocument();
            document.Load(StateFile);
            return document.DocumentElement;
        }

        private static Address ToAddress(XmlElement fix)
        {
            Address address = new Address();
            address.Street = fix.GetAttribute("street");
            address.HouseNumber = fix.GetAttribute("number");
            address.PostalCode = fix.GetAttribute("postcode");
            address.City = fix.GetAttribute("city");
            return address;
        }

        private static Position ToPosition(XmlElement fix)
        {
            Position position = new Position();
            position.Latitude = double.Parse(fix.GetAttribute("latitude"), System.Globalization.CultureInfo.InvariantCulture);
            position.Longitude = double.Parse(fix.GetAttribute("longitude"), System.Globalization.CultureInfo.InvariantCulture);
            return position;
        }

        /// <summary>
        /// Haversine distance on a sphere of the earth's mean radius.
        /// </summary>
        private static double GreatCircleMeters(Position a, Position b)
        {
            double toRadians = Math.PI / 180;
            double dLat = (b.Latitude - a.Latitude) * toRadians;
            double dLon = (b.Longitude - a.Longitude) * toRadians;
            double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(a.Latitude * toRadians) * Math.Cos(b.Latitude * toRadians) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * EarthRadiusMeters * Math.Asin(Math.Sqrt(h));
        }
    }
}
