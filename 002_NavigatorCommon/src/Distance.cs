namespace Navigator.Common
{
    /// <summary>
    /// Informatiion distance
    /// </summary>
    public class Distance
    {
        /// <summary>
        /// Both positions and the distance are stored as given; the distance is never worked out
        /// from the two positions.
        /// </summary>
        private Position _start;
        private Position _end;
        /// <summary>
        /// A double in meters, while RouteInfo keeps its distance as an int.
        /// </summary>
        private double _distanceInMeters;

        /// <summary>
        /// Leaves both positions null and the distance at zero.
        /// </summary>
        public Distance() {
        }

        /// <summary>
        /// Initial the object data
        /// </summary>
        /// <param name="start">Start position</param>
        /// <param name="end">End position</param>
        /// <param name="distance_in_meters">Distance in meters</param>
        public Distance(Position start, Position end, double distance_in_meters) {
            _start = start;
            _end = end;
            _distanceInMeters = distance_in_meters;
        }

        /// <summary>
        /// Get or Set start position
        /// </summary>
        public Position StartPosition {
            get { return _start; }
            set { _start = value; }
        }

        /// <summary>
        /// Get or Set end position
        /// </summary>
        public Position EndPosition {
            get { return _end; }
            set { _end = value; }
        }

        /// <summary>
        /// Get or Set distance in meters
        /// </summary>
        public double DistanceInMeters {
            get { return _distanceInMeters; }
            set { _distanceInMeters = value; }
        }
    }
}
