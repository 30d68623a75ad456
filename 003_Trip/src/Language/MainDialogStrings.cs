/*
 * Holds the main dialog's display texts as process-wide static properties, grouped into labels,
 * checkboxes, buttons, a message box text and general button words. Each property only reads or
 * writes its own static field. Nothing here assigns a value, so every text is null until code
 * elsewhere sets it, and each new assignment is what every later reader sees.
 */
namespace Trip.Language{
    public class MainDialogStrings
    {
        #region labels
        /// <summary>
        /// No backing field has an initializer, so a getter called before any assignment returns
        /// null.
        /// </summary>
        private static string _FromLabel;
        /// <summary>
        /// Each setter here stores the value as given, including null or empty, with no validation
        /// and no change notification to controls already showing the old text.
        /// </summary>
        public static string FromLabel
        {
            get
            {
                return _FromLabel;
            }
            set
            {
                _FromLabel = value;
            }
        }
        private static string _ToLabel;
        public static string ToLabel
        {
            get
            {
                return _ToLabel;
            }
            set
            {
                _ToLabel = value;
            }
        }
        private static string _ViaLabel;
        public static string ViaLabel
        {
            get
            {
                return _ViaLabel;
            }
            set
            {
                _ViaLabel = value;
            }
        }
        private static string _PurposeLabel;
        public static string PurposeLabel
        {
            get
            {
                return _PurposeLabel;
            }
            set
            {
                _PurposeLabel = value;
            }
        }
        /// <summary>
        /// Holds only the text it is given; no units are converted or appended, whatever distance
        /// unit is in use.
        /// </summary>
        private static string _KmLabel;
        public static string KmLabel
        {
            get
            {
                return _KmLabel;
            }
            set
            {
                _KmLabel = value;
            }
        }
        /// <summary>
        /// Start and end labels have separate fields, so changing one leaves the other as it was.
        /// </summary>
        private static string _StartKmLabel;
        public static string StartKmLabel
        {
            get
            {
                return _StartKmLabel;
            }
            set
            {
                _StartKmLabel = value;
            }
        }
        private static string _EndKmLabel;
        public static string EndKmLabel
        {
            get
            {
                return _EndKmLabel;
            }
            set
            {
                _EndKmLabel = value;
            }
        }
        #endregion
        #region checkboxes
        /// <summary>
        /// Each checkbox text has its own field, and assigning one does not touch the other.
        /// </summary>
        private static string _WorkCheckBox;
        public static string WorkCheckBox
        {
            get
            {
                return _WorkCheckBox;
            }
            set
            {
                _WorkCheckBox = value;
            }
        }
        private static string _PrivateCheckBox;
        public static string PrivateCheckBox
        {
            get
            {
                return _PrivateCheckBox;
            }
            set
            {
                _PrivateCheckBox = value;
            }
        }
        #endregion
        #region buttons
        private static string _RoutesOverviewButton;
        public static string RoutesOverviewButton
        {
            get
            {
                return _RoutesOverviewButton;
            }
            set
            {
                _RoutesOverviewButton = value;
            }
        }
        private static string _ActivateButton;
        public static string ActivateButton
        {
            get
            {
                return _ActivateButton;
            }
            set
            {
                _ActivateButton = value;
            }
        }
        private static string _SaveTripButton;
        public static string SaveTripButton
        {
            get
            {
                return _SaveTripButton;
            }
            set
            {
                _SaveTripButton = value;
            }
        }
        /// <summary>
        /// The backing field and property names differ: NavigatorButton reads and writes
        /// _TomTomButton, so a rename must keep the two together.
        /// </summary>
        private static string _TomTomButton;
        public static string NavigatorButton 
        {
            get
            {
                return _TomTomButton;
            }
            set
            {
                _TomTomButton = value;
            }
        }
        private static string _GetTripButton;
        public static string GetTripButton
        {
            get
            {
                return _GetTripButton;
            }
            set
            {
                _GetTripButton = value;
            }
        }
        /// <summary>
        /// Start and stop texts are separate strings; switching a button between them is left to
        /// the code that reads them.
        /// </summary>
        private static string _StartLoggingButton;
        public static string StartLoggingButton
        {
            get
            {
                return _StartLoggingButton;
            }
            set
            {
                _StartLoggingButton = value;
            }
        }
        private static string _StopLoggingButton;
        public static string StopLoggingButton
        {
            get
            {
                return _StopLoggingButton;
            }
            set
            {
                _StopLoggingButton = value;
            }
        }
        #endregion
        #region messageboxes
        /// <summary>
        /// Returned exactly as stored, with no placeholders filled in here.
        /// </summary>
        private static string _RetrievingRouteInformation;
        public static string RetrievingRouteInformation
        {
            get
            {
                return _RetrievingRouteInformation;
            }
            set
            {
                _RetrievingRouteInformation = value;
            }
        }   
        #endregion
        #region various
        /// <summary>
        /// Kept apart from the named buttons above, each with its own field.
        /// </summary>
        private static string _Retry;
        public static string Retry
        {
            get
            {
                return _Retry;
            }
            set
            {
                _Retry = value;
            }
        }
        private static string _Cancel;
        public static string Cancel
        {
            get
            {
                return _Cancel;
            }
            set
            {
                _Cancel = value;
            }
        }
        #endregion
    } 
}
