namespace Navigator.Common
{
    /// <summary>
    /// Location object
    /// </summary>
    public class Location
    {
        /// <summary>
        /// All members keep their defaults until set: zero coordinates, null names and IsValid
        /// false.
        /// </summary>
        private double _Latitude;
        private double _Longitude;
        private string szCityName;
        private string szStreetName;
        /// <summary>
        /// Both speed units are stored separately and never converted, so the two can disagree
        /// unless the caller keeps them in step.
        /// </summary>
        private double _SpeedKnots;
        /// <summary>
        /// Speed and direction are int here but double in Position, so moving values between the
        /// two classes needs an explicit conversion.
        /// </summary>
        private int _SpeedKmh;
        private int _Direction;
        private bool _IsValid;

        public Location() {
        }

        /// <summary>
        /// Get or Set Latitude
        /// </summary>
        public double Latitude {
            get {
                return _Latitude;
            }
            set {
                _Latitude = value;
            }
        }

        /// <summary>
        /// Get or Set Longitude
        /// </summary>
        public double Longitude {
            get {
                return _Longitude;
            }
            set {
                _Longitude = value;
            }
        }

        /// <summary>
        /// Get or Set City name or map file name
        /// </summary>
        public string CityName {
            get {
                return szCityName;
            }
            set {
                szCityName = value;
            }
        }

        /// <summary>
        /// Get or Set Street name.
        /// </summary>
        public string StreetName {
            get {
                return szStreetName;
            }
            set {
                szStreetName = value;
            }
        }

        /// <summary>
        /// Get or Set speed in knots.
        /// </summary>
        public double SpeedKnots {
            get {
                return _SpeedKnots;
            }
            set {
                _SpeedKnots = value;
            }
        }

        /// <summary>
        /// Get or Set speed in Km/h.
        /// </summary>
        public int SpeedKmh {
            get {
                return _SpeedKmh;
            }
            set {
                _SpeedKmh = value;
            }
        }

        /// <summary>
        /// Get or Set Direction.
        /// </summary>
        public int Direction {
            get {
                return _Direction;
            }
            set {
                _Direction = value;
            }
        }

        /// <summary>
        /// Validation the object data.
        /// </summary>
        public bool IsValid {
            get {
                return _IsValid;
            }
            set {
                _IsValid = value;
            }
        }
    }
}
