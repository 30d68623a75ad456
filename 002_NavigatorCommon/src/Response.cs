using System;

namespace Navigator.Common
{
    /// <summary>
    /// Transfer pbject between CarPC and control applications
    /// </summary>
    public class Response
    {
        /// <summary>
        /// Which of the Data members carries the answer is chosen by this type; the class itself
        /// never checks that the two agree.
        /// </summary>
        private ResponseType _type;
        private Data _data;

        /// <summary>
        /// Leaves both fields at their defaults, so ResponseType reads as Boolean and Data as null.
        /// </summary>
        public Response() {
        }

        /// <summary>
        /// Initial the object data
        /// </summary>
        /// <param name="type">Response Type</param>
        /// <param name="data">Information data</param>
        public Response(ResponseType type, Data data) {
            _type = type;
            _data = data;
        }

        /// <summary>
        /// Get or Set Response type.
        /// </summary>
        public ResponseType ResponseType {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Information data.
        /// </summary>
        public Data Data {
            get { return _data; }
            set { _data = value; }
        }
    }
}
