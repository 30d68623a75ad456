/*
 * Holds the activation and trial-period texts as process-wide static strings.
 * LoadActivationStrings in LanguageSettings fills them from the selected language file, matching
 * each XML element to the property of the same name. Until that load runs, or when an element is
 * missing or empty, a property stays null, and a later load overwrites values in place.
 */
namespace Trip.Language
{
	public class ActivationStrings
	{
		/// <summary>
		/// Each property only wraps its static backing field, so a value set by any caller is seen
		/// by every other reader.
		/// </summary>
		private static string _TrialDaysLeft;
		public static string TrialDaysLeft
		{
			get { return ActivationStrings._TrialDaysLeft; }
			set { ActivationStrings._TrialDaysLeft = value; }
		}

		private static string _TrialPeriodStartTitle;
		public static string TrialPeriodStartTitle
		{
			get { return ActivationStrings._TrialPeriodStartTitle; }
			set { ActivationStrings._TrialPeriodStartTitle = value; }
		}

		private static string _TrialPeriodStartText;
		public static string TrialPeriodStartText
		{
			get { return ActivationStrings._TrialPeriodStartText; }
			set { ActivationStrings._TrialPeriodStartText = value; }
		}

		private static string _TrialPeriodEndedTitle;
		public static string TrialPeriodEndedTitle
		{
			get { return ActivationStrings._TrialPeriodEndedTitle; }
			set { ActivationStrings._TrialPeriodEndedTitle = value; }
		}

		private static string _TrialPeriodEndedText;
		public static string TrialPeriodEndedText
		{
			get { return ActivationStrings._TrialPeriodEndedText; }
			set { ActivationStrings._TrialPeriodEndedText = value; }
		}

		private static string _ActivationSuccessText;
		public static string ActivationSuccessText
		{
			get { return ActivationStrings._ActivationSuccessText; }
			set { ActivationStrings._ActivationSuccessText = value; }
		}

		private static string _ActivationSuccessCaption;
		public static string ActivationSuccessCaption
		{
			get { return ActivationStrings._ActivationSuccessCaption; }
			set { ActivationStrings._ActivationSuccessCaption = value; }
		}
	}
}
