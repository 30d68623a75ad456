namespace Navigator.Common
{
    /// <summary>
    /// To get source information of the object transfer.
    /// </summary>
    public class Sender
    {
        private string _caption;
        /// <summary>
        /// Default class name used when none is given; the setter below never replaces it with null
        /// or empty.
        /// </summary>
        private string _className = "#NETCF_AGL_BASE_";

        public Sender() {
        }

        /// <summary>
        /// Initial the object data
        /// </summary>
        /// <param name="caption">client application caption.</param>
        public Sender(string caption) {
            _caption = caption;
        }

        /// <summary>
        /// Get or Set the client application class name.
        /// </summary>
        public string ClassName {
            get { return _className; }
            set {
                // Null or empty input is silently ignored, so ClassName can never become null or
                // empty.
                if (!string.IsNullOrEmpty(value)) {
                    _className = value;
                }
            }
        }

        /// <summary>
        /// Get or Set the client application caption.
        /// </summary>
        public string Caption {
            get { return _caption; }
            set { _caption = value; }
        }
    }
}
