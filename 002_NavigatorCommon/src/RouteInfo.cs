namespace Navigator.Common
{
    /// <summary>
    /// Information route from origin to destination.
    /// </summary>
    public class RouteInfo
    {
        /// <summary>
        /// The from and to names are free text; null is allowed and stored as given.
        /// </summary>
        private string _from;
        private string _to;
        /// <summary>
        /// Whole meters in an int, so fractions are lost and the largest value is about 2.1 million
        /// km.
        /// </summary>
        private int _distanceMeters;
        /// <summary>
        /// Whole seconds in an int; for example a 90 minute trip is 5400.
        /// </summary>
        private int _durationInSeconds;

        /// <summary>
        /// Leaves both names null and the distance and duration at zero.
        /// </summary>
        public RouteInfo() {
        }

        /// <summary>
        /// Initial the object data
        /// </summary>
        /// <param name="from">From name</param>
        /// <param name="to">To name</param>
        /// <param name="distanceInMeters">Distance in meters</param>
        /// <param name="durationInSeconds">Estimated time in second</param>
        public RouteInfo(string from, string to, int distanceInMeters, int durationInSeconds) {
            _from = from;
            _to = to;
            _distanceMeters = distanceInMeters;
            _durationInSeconds = durationInSeconds;
        }

        /// <summary>
        /// Get or Set from name
        /// </summary>
        public string From {
            get { return _from; }
            set { _from = value; }
        }

        /// <summary>
        /// Get or Set to name
        /// </summary>
        public string To {
            get { return _to; }
            set { _to = value; }
        }

        /// <summary>
        /// Get or Set distance in meters
        /// </summary>
        public int DistanceMeters {
            get { return _distanceMeters; }
            set { _distanceMeters = value; }
        }

        /// <summary>
        /// Get or Set estimated time in second.
        /// </summary>
        public int DurationInSeconds {
            get { return _durationInSeconds; }
            set { _durationInSeconds = value; }
        }
    }
}
