/*
 * Holds the options dialog's display texts as process-wide static properties for the general,
 * purpose, language and units tabs. Each property reads or writes only its own static field. None
 * has an initializer or a value assigned here, so all return null until set elsewhere. An
 * assignment replaces the shared value for every later reader, with no validation, locking or
 * change notice.
 */
namespace Trip.Language
{
    public class OptionsDialogStrings
    {
        #region general
        /// <summary>
        /// Tab names are separate strings; this class does not tie any of them to a tab position.
        /// </summary>
        private static string _GeneralTabName;
        public static string GeneralTabName
        {
            get
            {
                return _GeneralTabName;
            }
            set
            {
                _GeneralTabName = value;
            }
        }
        private static string _PurposeTabName;
        public static string PurposeTabName
        {
            get
            {
                return _PurposeTabName;
            }
            set
            {
                _PurposeTabName = value;
            }
        }
        /// <summary>
        /// Headline text with no formatting or placeholders applied here.
        /// </summary>
        private static string _OptionsHeadline;
        public static string OptionsHeadline
        {
            get
            {
                return _OptionsHeadline;
            }
            set
            {
                _OptionsHeadline = value;
            }
        }
        /// <summary>
        /// Each checkbox text has its own field, so setting one of these five leaves the rest
        /// unchanged.
        /// </summary>
        private static string _AutoGetTripChkBox;
        public static string AutoGetTripChkBox
        {
            get
            {
                return _AutoGetTripChkBox;
            }
            set
            {
                _AutoGetTripChkBox = value;
            }
        }
        private static string _GoToNavigatorChkBox;
        public static string GoToNavigatorChkBox
        {
            get
            {
                return _GoToNavigatorChkBox;
            }
            set
            {
                _GoToNavigatorChkBox = value;
            }
        }
        private static string _AutoSaveTripChkBox;
        public static string AutoSaveTripChkBox
        {
            get
            {
                return _AutoSaveTripChkBox;
            }
            set
            {
                _AutoSaveTripChkBox = value;
            }
        }
        private static string _UseStartStopKmChkBox;
        public static string UseStartStopKmChkBox
        {
            get
            {
                return _UseStartStopKmChkBox;
            }
            set
            {
                _UseStartStopKmChkBox = value;
            }
        }
        private static string _UseGpsLoggingChkBox;
        public static string UseGpsLoggingChkBox
        {
            get
            {
                return _UseGpsLoggingChkBox;
            }
            set
            {
                _UseGpsLoggingChkBox = value;
            }
        }
        /// <summary>
        /// Label text only; it does not choose the combo box entries that follow.
        /// </summary>
        private static string _GoToTripLabel;
        public static string GoToTripLabel
        {
            get
            {
                return _GoToTripLabel;
            }
            set
            {
                _GoToTripLabel = value;
            }
        }
        /// <summary>
        /// Five separate entries; this class sets no order among them and no link between an entry
        /// and a hardware button, which are left to the code that fills the combo box.
        /// </summary>
        private static string _NoneComboElement;
        public static string NoneComboElement
        {
            get
            {
                return _NoneComboElement;
            }
            set
            {
                _NoneComboElement = value;
            }
        }
        private static string _Button1ComboElement;
        public static string Button1ComboElement
        {
            get
            {
                return _Button1ComboElement;
            }
            set
            {
                _Button1ComboElement = value;
            }
        }
        private static string _Button2ComboElement;
        public static string Button2ComboElement
        {
            get
            {
                return _Button2ComboElement;
            }
            set
            {
                _Button2ComboElement = value;
            }
        }
        private static string _Button3ComboElement;
        public static string Button3ComboElement
        {
            get
            {
                return _Button3ComboElement;
            }
            set
            {
                _Button3ComboElement = value;
            }
        }
        private static string _Button4ComboElement;
        public static string Button4ComboElement
        {
            get
            {
                return _Button4ComboElement;
            }
            set
            {
                _Button4ComboElement = value;
            }
        }
        /// <summary>
        /// The general tab's OK text is stored apart from PurposeOkButton, so each must be assigned
        /// on its own.
        /// </summary>
        private static string _OkButton;
        public static string OkButton
        {
            get
            {
                return _OkButton;
            }
            set
            {
                _OkButton = value;
            }
        }
        #endregion
        #region purpose
        /// <summary>
        /// Purpose-tab texts are independent of the general-tab ones, even where the words are
        /// likely to match.
        /// </summary>
        private static string _PurposeHeadline;
        public static string PurposeHeadline
        {
            get
            {
                return _PurposeHeadline;
            }
            set
            {
                _PurposeHeadline = value;
            }
        }
        private static string _PurposeAddButton;
        public static string PurposeAddButton
        {
            get
            {
                return _PurposeAddButton;
            }
            set
            {
                _PurposeAddButton = value;
            }
        }
        private static string _PurposeSaveButton;
        public static string PurposeSaveButton
        {
            get
            {
                return _PurposeSaveButton;
            }
            set
            {
                _PurposeSaveButton = value;
            }
        }
        private static string _PurposeRemoveButton;
        public static string PurposeRemoveButton
        {
            get
            {
                return _PurposeRemoveButton;
            }
            set
            {
                _PurposeRemoveButton = value;
            }
        }
        /// <summary>
        /// Separate from OkButton; setting one does not change the other.
        /// </summary>
        private static string _PurposeOkButton;
        public static string PurposeOkButton
        {
            get
            {
                return _PurposeOkButton;
            }
            set
            {
                _PurposeOkButton = value;
            }
        }
        #endregion
        #region language
        /// <summary>
        /// Stores the given strings as they are; the name of the current language is not looked up
        /// here.
        /// </summary>
        private static string _LanguageTabName;
        public static string LanguageTabName
        {
            get
            {
                return _LanguageTabName;
            }
            set
            {
                _LanguageTabName = value;
            }
        }
        private static string _LanguageCurrentLanguage;
        public static string LanguageCurrentLanguage
        {
            get
            {
                return _LanguageCurrentLanguage;
            }
            set
            {
                _LanguageCurrentLanguage = value;
            }
        }
        #endregion
        #region units
        /// <summary>
        /// Units-tab texts are held independently of each other.
        /// </summary>
        private static string _UnitsTabName;
        public static string UnitsTabName
        {
            get
            {
                return _UnitsTabName;
            }
            set
            {
                _UnitsTabName = value;
            }
        }
        private static string _UnitsSelectHeadline;
        public static string UnitsSelectHeadline
        {
            get
            {
                return _UnitsSelectHeadline;
            }
            set
            {
                _UnitsSelectHeadline = value;
            }
        }
        /// <summary>
        /// FirstRun_240x320's InitializeComponent sets its own literal Miles and Kilometers texts
        /// and does not read these properties.
        /// </summary>
        private static string _UnitsMiles;
        public static string UnitsMiles
        {
            get
            {
                return _UnitsMiles;
            }
            set
            {
                _UnitsMiles = value;
            }
        }
        private static string _UnitsKilometers;
        public static string UnitsKilometers
        {
            get
            {
                return _UnitsKilometers;
            }
            set
            {
                _UnitsKilometers = value;
            }
        }
        #endregion
    }
}
