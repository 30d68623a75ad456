/*
 * Holds the trip overview dialog's title, headline, OK button text and column header texts as
 * process-wide static properties. Each property reads or writes only its own static field with no
 * initializer, so every text is null until code elsewhere assigns it. A new assignment replaces
 * the shared value for all later readers, and nothing here checks or formats it.
 */
namespace Trip.Language
{
    public class OverviewDialogStrings
    {
        #region overview general
        /// <summary>
        /// Title, headline and OK text are separate strings; setting one leaves the others
        /// unchanged.
        /// </summary>
        private static string _OverviewDialogTitle;
        public static string OverviewDialogTitle
        {
            get
            {
                return _OverviewDialogTitle;
            }
            set
            {
                _OverviewDialogTitle = value;
            }
        }
        private static string _OverviewTitleLabel;
        public static string OverviewTitleLabel
        {
            get
            {
                return _OverviewTitleLabel;
            }
            set
            {
                _OverviewTitleLabel = value;
            }
        }
        /// <summary>
        /// Independent of the OK texts held by the options dialog strings.
        /// </summary>
        private static string _OverviewOkButton;
        public static string OverviewOkButton
        {
            get
            {
                return _OverviewOkButton;
            }
            set
            {
                _OverviewOkButton = value;
            }
        }
        #endregion
        #region overview columns
        /// <summary>
        /// Nine column headers, each independent; this class fixes no column order or widths.
        /// </summary>
        private static string _DateColumn;
        public static string DateColumn
        {
            get
            {
                return _DateColumn;
            }
            set
            {
                _DateColumn = value;
            }
        }
        private static string _PurposeColumn;
        public static string PurposeColumn
        {
            get
            {
                return _PurposeColumn;
            }
            set
            {
                _PurposeColumn = value;
            }
        }
        private static string _StartKmColumn;
        public static string StartKmColumn
        {
            get
            {
                return _StartKmColumn;
            }
            set
            {
                _StartKmColumn = value;
            }
        }
        private static string _EndKmColumn;
        public static string EndKmColumn
        {
            get
            {
                return _EndKmColumn;
            }
            set
            {
                _EndKmColumn = value;
            }
        }
        /// <summary>
        /// Header text only; no distance is worked out from the start and end values here.
        /// </summary>
        private static string _DistanceColumn;
        public static string DistanceColumn
        {
            get
            {
                return _DistanceColumn;
            }
            set
            {
                _DistanceColumn = value;
            }
        }
        private static string _FromColumn;
        public static string FromColumn
        {
            get
            {
                return _FromColumn;
            }
            set
            {
                _FromColumn = value;
            }
        }
        private static string _ToColumn;
        public static string ToColumn
        {
            get
            {
                return _ToColumn;
            }
            set
            {
                _ToColumn = value;
            }
        }
        private static string _TypeColumn;
        public static string TypeColumn
        {
            get
            {
                return _TypeColumn;
            }
            set
            {
                _TypeColumn = value;
            }
        }
        /// <summary>
        /// Stored on its own, apart from the From and To headers.
        /// </summary>
        private static string _ViaColumn;
        public static string ViaColumn
        {
            get
            {
                return _ViaColumn;
            }
            set
            {
                _ViaColumn = value;
            }
        }
        #endregion
    }
}
