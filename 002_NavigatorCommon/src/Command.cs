namespace Navigator.Common
{
    /// <summary>
    /// Transfer object between CarPC and control applications
    /// </summary>
    public class Command
    {
        /// <summary>
        /// Any of these may be null, including when the parameterless constructor is used, so a
        /// receiver has to check before use.
        /// </summary>
        private Sender _sender;
        /// <summary>
        /// Defaults to FlashMessage, the first enum member, when the parameterless constructor is
        /// used.
        /// </summary>
        private Function _func;
        private Data _data;
        private string _comment;

        public Command() {
        }

        /// <summary>
        /// Initial the object data
        /// </summary>
        /// <param name="sender">Source client.</param>
        /// <param name="function">Function execution.</param>
        /// <param name="data">Information data</param>
        /// <param name="comment">Comment</param>
        public Command(Sender sender, Function function, Data data, string comment) {
            _sender = sender;
            _func = function;
            // The Function chosen decides which Data member the receiver reads, for example
            // Address for NavigateToAddress or Position for GetAddressByPosition.
            _data = data;
            _comment = comment;
        }

        /// <summary>
        /// Get or Set source client
        /// </summary>
        public Sender Sender {
            get { return _sender; }
            set { _sender = value; }
        }

        /// <summary>
        /// Get or Set function execution.
        /// </summary>
        public Function Function {
            get { return _func; }
            set { _func = value; }
        }

        /// <summary>
        /// Information data end.
        /// </summary>
        public Data Data {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Comment
        /// </summary>
        public string Comment {
            get { return _comment; }
            set { _comment = value; }
        }
    }

    /// <summary>
    /// Command function execution
    /// </summary>
    public enum Function
    {
        /// <summary>
        /// Display a message in a flash widget in center of the screen
        /// </summary>
        FlashMessage,

        /// <summary>
        /// to Navigate to address
        /// </summary>
        NavigateToAddress,

        /// <summary>
        /// Request current Address (Street, City, Map)
        /// </summary>
        GetAddressFromCurrentPosition,

        /// <summary>
        /// To request address from a position object
        /// </summary>
        GetAddressByPosition,

        /// <summary>
        /// To request position from a address object
        /// </summary>
        GetPositionByAddress,

        /// <summary>
        /// To request current position data (Latitude, Longitude, Speed, Dircection, etc..)
        /// </summary>
        GetCurrentPosition,

        /// <summary>
        /// To Start logging for car positions by GPS
        /// </summary>
        StartGPSLogging,

        /// <summary>
        /// To Stop GPS logging.
        /// </summary>
        StopGPSLogging,

        /// <summary>
        /// To get distance of logging between start and end position.
        /// </summary>
        GetLoggedDistance,

        /// <summary>
        /// To get route information
        /// </summary>
        GetRouteSummary
    }
}
