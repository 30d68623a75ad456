using System.Text;
using System.Globalization;

namespace Navigator.Common
{
    /// <summary>
    /// Information address
    /// </summary>
    public class Address
    {
        /// <summary>
        /// Every part starts as empty rather than null, so ToString never prints a null part.
        /// </summary>
        private string _map = string.Empty;
        private string _city = string.Empty;
        private string _street = string.Empty;
        private string _houseNumber = string.Empty;
        private string _postcode = string.Empty;

        public Address() {
        }

        /// <summary>
        /// Get or Set map file.
        /// </summary>
        public string Map {
            get { return _map; }
            set { _map = value; }
        }

        /// <summary>
        /// Get or Set city name.
        /// </summary>
        public string City {
            get { return _city; }
            set { _city = value; }
        }

        /// <summary>
        /// Get or Set street name.
        /// </summary>
        public string Street {
            get { return _street; }
            set { _street = value; }
        }

        /// <summary>
        /// Get or Set house number.
        /// </summary>
        public string HouseNumber {
            get { return _houseNumber; }
            set { _houseNumber = value; }
        }

        /// <summary>
        /// Get or Set postal code.
        /// </summary>
        public string PostalCode {
            get { return _postcode; }
            set { _postcode = value; }
        }

        /// <summary>
        /// Conver object Address to string.
        /// </summary>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            // The postal code slot is dropped when empty, so no double space appears, e.g. "Main
            // 5, Town map" against "Main 5, 12345 Town map".
            if (string.IsNullOrEmpty(_postcode)) {
                // The invariant culture keeps the output the same on every device locale.
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}, {2} {3}", _street, _houseNumber, _city, _map);
            } else {
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}, {2} {3} {4}", _street, _houseNumber, _postcode, _city, _map);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Information Data
    /// </summary>
    public class Data
    {
        /// <summary>
        /// Each constructor fills exactly one member and leaves the rest null or zero, so a reader
        /// must look at the member that matches the request.
        /// </summary>
        private RouteInfo _routeInfo;
        private Position _position;
        private Address _address;
        private Distance _distance;
        private string _text;
        private int _delay;

        public Data() 
        {
        }

        public Data(Position position) {
            _position = position;
        }

        public Data(Address address) {
            _address = address;
        }

        public Data(Distance distance) {
            _distance = distance;
        }

        /// <summary>
        /// Text and delay are set together here, but the other members stay null.
        /// </summary>
        public Data(string text, int delay) {
            _text = text;
            _delay = delay;
        }

        public Data(RouteInfo route_info) {
            _routeInfo = route_info;
        }

        /// <summary>
        /// Get or Set RouteInfo object
        /// </summary>
        public RouteInfo RouteInfo {
            get { return _routeInfo; }
            set { _routeInfo = value; }
        }

        /// <summary>
        /// Get or Set Position object
        /// </summary>
        public Position Position {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// Get or Set Address object
        /// </summary>
        public Address Address {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// Get or Set Distance object
        /// </summary>
        public Distance Distance {
            get { return _distance; }
            set { _distance = value; }
        }

        /// <summary>
        /// Get or Set Text
        /// </summary>
        public string Text {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Get or Set default delay for two items
        /// </summary>
        public int Delay {
            get { return _delay; }
            set { _delay = value; }
        }
    }
}
