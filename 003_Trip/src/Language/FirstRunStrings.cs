/*
 * Keeps the first-run texts once for each of the prefixes EN, DA, NO and DE, so all four sets sit
 * in memory at the same time: a yes, a no, a units prompt and the two unit names.
 * LoadFirstRunStrings fills them from the fixed file Config\FirstRun.xml rather than from the file
 * named in Options.LanguageFile. Every property is a plain static wrapper with no checks, and each
 * stays null until loaded.
 */
using System;

namespace Trip.Language
{
	public class FirstRunStrings
	{
		/// <summary>
		/// Set from the EN_Yes element, and the same Prefix_Name pattern supplies every property
		/// below. The exception is the units prompt, which is stored under SelectUnits while its
		/// element is named UnitsSelect.
		/// </summary>
		private static String _EN_Yes;
		public static String EN_Yes
		{
			get { return FirstRunStrings._EN_Yes; }
			set { FirstRunStrings._EN_Yes = value; }
		}

		private static String _EN_No;
		public static String EN_No
		{
			get { return FirstRunStrings._EN_No; }
			set { FirstRunStrings._EN_No = value; }
		}

		/// <summary>
		/// Filled from the EN_UnitsSelect element, not from one named EN_SelectUnits; renaming
		/// either side breaks the match in LoadFirstRunStrings.
		/// </summary>
		private static String _EN_SelectUnits;
		public static String EN_SelectUnits
		{
			get { return FirstRunStrings._EN_SelectUnits; }
			set { FirstRunStrings._EN_SelectUnits = value; }
		}

		private static String _EN_Miles;
		public static String EN_Miles
		{
			get { return FirstRunStrings._EN_Miles; }
			set { FirstRunStrings._EN_Miles = value; }
		}

		private static String _EN_Kilometers;
		public static String EN_Kilometers
		{
			get { return FirstRunStrings._EN_Kilometers; }
			set { FirstRunStrings._EN_Kilometers = value; }
		}

		/// <summary>
		/// The DA, NO and DE groups repeat the EN group field for field, so a new text needs one
		/// property per prefix plus one loader case per prefix.
		/// </summary>
		private static String _DA_Yes;
		public static String DA_Yes
		{
			get { return FirstRunStrings._DA_Yes; }
			set { FirstRunStrings._DA_Yes = value; }
		}

		private static String _DA_No;
		public static String DA_No
		{
			get { return FirstRunStrings._DA_No; }
			set { FirstRunStrings._DA_No = value; }
		}

		private static String _DA_SelectUnits;
		public static String DA_SelectUnits
		{
			get { return FirstRunStrings._DA_SelectUnits; }
			set { FirstRunStrings._DA_SelectUnits = value; }
		}

		private static String _DA_Miles;
		public static String DA_Miles
		{
			get { return FirstRunStrings._DA_Miles; }
			set { FirstRunStrings._DA_Miles = value; }
		}

		private static String _DA_Kilometers;
		public static String DA_Kilometers
		{
			get { return FirstRunStrings._DA_Kilometers; }
			set { FirstRunStrings._DA_Kilometers = value; }
		}

		private static String _NO_Yes;
		public static String NO_Yes
		{
			get { return FirstRunStrings._NO_Yes; }
			set { FirstRunStrings._NO_Yes = value; }
		}

		private static String _NO_No;
		public static String NO_No
		{
			get { return FirstRunStrings._NO_No; }
			set { FirstRunStrings._NO_No = value; }
		}

		private static String _NO_SelectUnits;
		public static String NO_SelectUnits
		{
			get { return FirstRunStrings._NO_SelectUnits; }
			set { FirstRunStrings._NO_SelectUnits = value; }
		}

		private static String _NO_Miles;
		public static String NO_Miles
		{
			get { return FirstRunStrings._NO_Miles; }
			set { FirstRunStrings._NO_Miles = value; }
		}

		private static String _NO_Kilometers;
		public static String NO_Kilometers
		{
			get { return FirstRunStrings._NO_Kilometers; }
			set { FirstRunStrings._NO_Kilometers = value; }
		}

		private static String _DE_Yes;
		public static String DE_Yes
		{
			get { return FirstRunStrings._DE_Yes; }
			set { FirstRunStrings._DE_Yes = value; }
		}

		private static String _DE_No;
		public static String DE_No
		{
			get { return FirstRunStrings._DE_No; }
			set { FirstRunStrings._DE_No = value; }
		}

		private static String _DE_SelectUnits;
		public static String DE_SelectUnits
		{
			get { return FirstRunStrings._DE_SelectUnits; }
			set { FirstRunStrings._DE_SelectUnits = value; }
		}

		private static String _DE_Miles;
		public static String DE_Miles
		{
			get { return FirstRunStrings._DE_Miles; }
			set { FirstRunStrings._DE_Miles = value; }
		}

		private static String _DE_Kilometers;
		public static String DE_Kilometers
		{
			get { return FirstRunStrings._DE_Kilometers; }
			set { FirstRunStrings._DE_Kilometers = value; }
		}
	}
}
