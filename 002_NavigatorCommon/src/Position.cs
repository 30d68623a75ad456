namespace Navigator.Common
{
    /// <summary>
    /// Position object
    /// </summary>
    public class Position
    {
        /// <summary>
        /// Matches Location except that speed and direction are double, so the two classes cannot
        /// be assigned to one another.
        /// </summary>
        private double _Latitude;
        private double _Longitude;
        private string szCityName;
        private string szStreetName;
        /// <summary>
        /// Knots and km/h are kept apart with no conversion; for example 10 knots is about 18.52
        /// km/h, which the caller must set itself.
        /// </summary>
        private double _SpeedKnots;
        private double _SpeedKmh;
        private double _Direction;
        /// <summary>
        /// Defaults to false, so a new Position counts as not valid until a caller sets it.
        /// </summary>
        private bool _IsValid;

        public Position(){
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
        /// Get or Set CityName of map file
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
        /// Get or Set Street name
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
        /// Get or Set speed in knots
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
        /// Get of Set speed in Km/h
        /// </summary>
        public double SpeedKmh {
            get {
                return _SpeedKmh;
            }
            set {
                _SpeedKmh = value;
            }
        }

        /// <summary>
        /// Get or Set Direction
        /// </summary>
        public double Direction {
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
