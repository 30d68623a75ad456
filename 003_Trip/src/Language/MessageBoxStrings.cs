/*
 * Holds the message box captions and texts as process-wide static strings, which
 * LoadMessageBoxStrings in LanguageSettings fills from the file named by Options.LanguageFile.
 * Each property reads and writes its own static field with no checks, and each is matched by an
 * element of exactly its own name in that file. A property stays null until that load assigns it.
 * It keeps its old value when its element is missing or empty, and is overwritten in place when
 * the load runs again.
 */
using System;

namespace Trip.Language
{
	public class MessageBoxStrings
	{
		/// <summary>
		/// Captions are stored apart from message texts, so a caption and the text shown with it
		/// come from two different elements.
		/// </summary>
		private static String _ErrorCaption;
		public static String ErrorCaption
		{
			get { return MessageBoxStrings._ErrorCaption; }
			set { MessageBoxStrings._ErrorCaption = value; }
		}

		private static String _EmptyField;
		public static String EmptyField
		{
			get { return MessageBoxStrings._EmptyField; }
			set { MessageBoxStrings._EmptyField = value; }
		}

		private static String _NoRoutePlanned;
		public static String NoRoutePlanned
		{
			get { return MessageBoxStrings._NoRoutePlanned; }
			set { MessageBoxStrings._NoRoutePlanned = value; }
		}

		private static String _WrongNavigator;
		public static String WrongNavigator
		{
			get { return MessageBoxStrings._WrongNavigator; }
			set { MessageBoxStrings._WrongNavigator = value; }
		}

		private static String _EndKmSmallerThanStartKm;
		public static String EndKmSmallerThanStartKm
		{
			get { return MessageBoxStrings._EndKmSmallerThanStartKm; }
			set { MessageBoxStrings._EndKmSmallerThanStartKm = value; }
		}

		/// <summary>
		/// Differs from EnterCorrectNumberInKmField below only by its plural name; each has its own
		/// element and field, so changing one leaves the other as is.
		/// </summary>
		private static String _EnterCorrectNumberInKmFields;
		public static String EnterCorrectNumberInKmFields
		{
			get { return MessageBoxStrings._EnterCorrectNumberInKmFields; }
			set { MessageBoxStrings._EnterCorrectNumberInKmFields = value; }
		}

		private static String _EnterCorrectNumberInKmField;
		public static String EnterCorrectNumberInKmField
		{
			get { return MessageBoxStrings._EnterCorrectNumberInKmField; }
			set { MessageBoxStrings._EnterCorrectNumberInKmField = value; }
		}

		private static String _EnterNumberInKmField;
		public static String EnterNumberInKmField
		{
			get { return MessageBoxStrings._EnterNumberInKmField; }
			set { MessageBoxStrings._EnterNumberInKmField = value; }
		}

		private static String _QuestionCaption;
		public static String QuestionCaption
		{
			get { return MessageBoxStrings._QuestionCaption; }
			set { MessageBoxStrings._QuestionCaption = value; }
		}

		private static String _SaveSameTrip;
		public static String SaveSameTrip
		{
			get { return MessageBoxStrings._SaveSameTrip; }
			set { MessageBoxStrings._SaveSameTrip = value; }
		}

		private static String _NoStartKmEntered;
		public static String NoStartKmEntered
		{
			get { return MessageBoxStrings._NoStartKmEntered; }
			set { MessageBoxStrings._NoStartKmEntered = value; }
		}

		/// <summary>
		/// The element in the language file must use this exact spelling, since the loader compares
		/// names exactly.
		/// </summary>
		private static String _MoreThanOneSeperatorInKmField;
		public static String MoreThanOneSeperatorInKmField
		{
			get { return MessageBoxStrings._MoreThanOneSeperatorInKmField; }
			set { MessageBoxStrings._MoreThanOneSeperatorInKmField = value; }
		}

		/// <summary>
		/// Text and caption for the same message are two separate properties, each filled from its
		/// own element.
		/// </summary>
		private static String _CannotRetrieveLocationText;
		public static String CannotRetrieveLocationText
		{
			get { return MessageBoxStrings._CannotRetrieveLocationText; }
			set { MessageBoxStrings._CannotRetrieveLocationText = value; }
		}

		private static String _CannotRetrieveLocationCaption;
		public static String CannotRetrieveLocationCaption
		{
			get { return MessageBoxStrings._CannotRetrieveLocationCaption; }
			set { MessageBoxStrings._CannotRetrieveLocationCaption = value; }
		}

		private static String _ConfirmLanguageChange;
		public static String ConfirmLanguageChange
		{
			get { return MessageBoxStrings._ConfirmLanguageChange; }
			set { MessageBoxStrings._ConfirmLanguageChange = value; }
		}

		private static String _WarningCaption;
		public static String WarningCaption
		{
			get { return MessageBoxStrings._WarningCaption; }
			set { MessageBoxStrings._WarningCaption = value; }
		}

		private static String _FieldsContainBadCharacters;
		public static String FieldsContainBadCharacters
		{
			get { return MessageBoxStrings._FieldsContainBadCharacters; }
			set { MessageBoxStrings._FieldsContainBadCharacters = value; }
		}

		private static String _NoNavigationSoftware;
		public static String NoNavigationSoftware
		{
			get { return MessageBoxStrings._NoNavigationSoftware; }
			set { MessageBoxStrings._NoNavigationSoftware = value; }
		}

		/// <summary>
		/// The route messages below are declared in a different order from the loader's cases,
		/// which has no effect since each element is matched by name.
		/// </summary>
		private static String _RetryGetRoute;
		public static String RetryGetRoute
		{
			get { return MessageBoxStrings._RetryGetRoute; }
			set { MessageBoxStrings._RetryGetRoute = value; }
		}

		private static String _VerifyRoutePlanned;
		public static String VerifyRoutePlanned
		{
			get { return MessageBoxStrings._VerifyRoutePlanned; }
			set { MessageBoxStrings._VerifyRoutePlanned = value; }
		}

		private static String _UnableToGetRoute;
		public static String UnableToGetRoute
		{
			get { return MessageBoxStrings._UnableToGetRoute; }
			set { MessageBoxStrings._UnableToGetRoute = value; }
		}

		/// <summary>
		/// Like every property here, this holds whatever text the last load found, so callers see a
		/// new language only after LoadMessageBoxStrings runs again.
		/// </summary>
		private static String _InitiatingGpsLogging;
		public static String InitiatingGpsLogging
		{
			get { return MessageBoxStrings._InitiatingGpsLogging; }
			set { MessageBoxStrings._InitiatingGpsLogging = value; }
		}
	}
}
