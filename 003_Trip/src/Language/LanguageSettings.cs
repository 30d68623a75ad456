/*
 * Reads localized UI texts from XML files in the Config folder beside the executing assembly into
 * the static string holders. Six loaders share one pattern: build the path and return false if the
 * file is absent. Otherwise they stream the file with XmlTextReader, remember the last opened
 * element name and, on each text node, copy its value into the property whose case matches that
 * name. LoadFirstRunStrings reads the fixed FirstRun.xml, while the other five each reopen the
 * file named by Options.LanguageFile, so that option must be set first. A false result can still
 * leave properties matched before the failure updated.
 */
using System;
using System.Reflection;
using System.Xml;
using System.IO;

namespace Trip.Language
{
	/// <summary>
	/// Keeps no state of its own: every loader holds its reader and current element in locals, so a
	/// call's only lasting effect is the values written to the holder classes.
	/// </summary>
	public class LanguageSettings
	{		
		/// <summary>
		/// Returns true when FirstRun.xml exists and was read to the end without an exception, even
		/// if no element matched. Returns false when the file is missing or any read or parse error
		/// occurs.
		/// </summary>
		public static bool LoadFirstRunStrings()
		{
			// Location gives the executing assembly's path. Its directory name is the install
			// folder, and Config is resolved under it with a backslash separator.
			string filePath = string.Format("{0}\\Config\\FirstRun.xml", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
			
			if (File.Exists(filePath))
			{
				try
				{
					// Tracks the element whose text comes next. It is never reset on end tags, so
					// in <A>x<B>y</B>z</A> the text z is treated as belonging to B.
					String currentElement = string.Empty;
					String currentText = string.Empty;

					// The reader streams the document node by node rather than loading it whole.
					// Names are compared exactly and case-sensitively, including any namespace
					// prefix, since Name is the qualified name.
					XmlTextReader reader = new XmlTextReader(filePath);
					// A null resolver stops the reader from fetching external resources such as a
					// DTD or external entities referenced by the file.
					reader.XmlResolver = null;
					// Normalization turns on white-space normalization of attribute values and
					// rejects character references outside the legal XML character range.
					reader.Normalization = true;

					while (reader.Read())
					{
						// Only element starts update the current name; end elements, comments and
						// white-space-only nodes leave it unchanged.
						if (reader.NodeType == XmlNodeType.Element)
						{
							currentElement = reader.Name;
						}
						else if (reader.NodeType == XmlNodeType.Text)
						{
							// Only Text nodes are handled, so CDATA content is skipped. An empty
							// element such as <EN_Yes/> yields no text and leaves its property as
							// it was. A value split by a comment, as in
							// <EN_Yes>a<!--c-->b</EN_Yes>, arrives as two text nodes, so the
							// property ends as b.
							currentText = reader.Value;
							switch (currentElement)
							{
								// A repeated element overwrites the earlier value, so the last
								// occurrence in the file wins.
								case "EN_Yes":
									FirstRunStrings.EN_Yes = currentText;
									break;
								case "EN_No":
									FirstRunStrings.EN_No = currentText;
									break;
								// UnitsSelect elements feed the SelectUnits properties; the
								// element and property names differ here and in the three cases of
								// the same kind below.
								case "EN_UnitsSelect":
									FirstRunStrings.EN_SelectUnits = currentText;
									break;
								case "EN_Miles":
									FirstRunStrings.EN_Miles = currentText;
									break;
								case "EN_Kilometers":
									FirstRunStrings.EN_Kilometers = currentText;
									break;
								case "DA_Yes":
									FirstRunStrings.DA_Yes = currentText;
									break;
								case "DA_No":
									FirstRunStrings.DA_No = currentText;
									break;
								case "DA_UnitsSelect":
									FirstRunStrings.DA_SelectUnits = currentText;
									break;
								case "DA_Miles":
									FirstRunStrings.DA_Miles = currentText;
									break;
								case "DA_Kilometers":
									FirstRunStrings.DA_Kilometers = currentText;
									break;
								case "NO_Yes":
									FirstRunStrings.NO_Yes = currentText;
									break;
								case "NO_No":
									FirstRunStrings.NO_No = currentText;
									break;
								case "NO_UnitsSelect":
									FirstRunStrings.NO_SelectUnits = currentText;
									break;
								case "NO_Miles":
									FirstRunStrings.NO_Miles = currentText;
									break;
								case "NO_Kilometers":
									FirstRunStrings.NO_Kilometers = currentText;
									break;
								case "DE_Yes":
									FirstRunStrings.DE_Yes = currentText;
									break;
								case "DE_No":
									FirstRunStrings.DE_No = currentText;
									break;
								case "DE_UnitsSelect":
									FirstRunStrings.DE_SelectUnits = currentText;
									break;
								case "DE_Miles":
									FirstRunStrings.DE_Miles = currentText;
									break;
								case "DE_Kilometers":
									FirstRunStrings.DE_Kilometers = currentText;
									break;
								// Element names with no case, such as a root or grouping element,
								// are ignored and their text is dropped.
								default:
									break;
							}
						}
					}
					// Close releases the file handle once Read has returned false at the end of
					// the document.
					reader.Close();
				}
				catch
				{
					// Any exception lands here, for example malformed XML detected mid-stream or
					// an unreadable file. Properties assigned before the failure keep their new
					// values.
					return false;
				}
				// Reached only when reading finished without error; true does not mean every
				// expected element was present.
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Loads the main dialog texts from the file named by Options.LanguageFile in the Config
		/// folder; the result and failure behave as in LoadFirstRunStrings.
		/// </summary>
		public static bool LoadMainDialogStrings()
		{
			// Unlike the first-run loader, the file name is not fixed: for a file name X the path
			// is <install folder>\Config\X. The path is built before any check, so the option must
			// already hold a file name.
			string filePath = string.Format("{0}\\Config\\{1}", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Options.LanguageFile);
			
			if (File.Exists(filePath))
			{
				try
				{
					String currentElement = string.Empty;
					String currentText = string.Empty;

					// Each loader opens its own reader on the same language file, so loading all
					// five sets parses it five times. Sections need no separation because each
					// loader picks out only its own element names.
					XmlTextReader reader = new XmlTextReader(filePath);
					reader.XmlResolver = null;
					reader.Normalization = true;

					// The loop ends when Read returns false at the end of the document; a
					// well-formedness error raises an XmlException instead, which is caught below.
					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							currentElement = reader.Name;
						}
						else if (reader.NodeType == XmlNodeType.Text)
						{
							currentText = reader.Value;
							// Element names match MainDialogStrings property names one for one,
							// with one exception below.
							switch (currentElement)
							{
								case "FromLabel":
									MainDialogStrings.FromLabel = currentText;
									break;
								case "ToLabel":
									MainDialogStrings.ToLabel = currentText;
									break;
								case "ViaLabel":
									MainDialogStrings.ViaLabel = currentText;
									break;
								case "PurposeLabel":
									MainDialogStrings.PurposeLabel = currentText;
									break;
								case "KmLabel":
									MainDialogStrings.KmLabel = currentText;
									break;
								case "StartKmLabel":
									MainDialogStrings.StartKmLabel = currentText;
									break;
								case "EndKmLabel":
									MainDialogStrings.EndKmLabel = currentText;
									break;
								case "WorkCheckBox":
									MainDialogStrings.WorkCheckBox = currentText;
									break;
								case "PrivateCheckBox":
									MainDialogStrings.PrivateCheckBox = currentText;
									break;
								case "RoutesOverviewButton":
									MainDialogStrings.RoutesOverviewButton = currentText;
									break;
								case "StartLoggingButton":
									MainDialogStrings.StartLoggingButton = currentText;
									break;
								case "StopLoggingButton":
									MainDialogStrings.StopLoggingButton = currentText;
									break;
								case "ActivateButton":
									MainDialogStrings.ActivateButton = currentText;
									break;
								case "SaveTripButton":
									MainDialogStrings.SaveTripButton = currentText;
									break;
								// This element fills NavigatorButton, whose name differs from the
								// element's; keep both sides in step when renaming.
								case "TomTomButton":
									MainDialogStrings.NavigatorButton = currentText;
									break;
								case "GetTripButton":
									MainDialogStrings.GetTripButton = currentText;
									break;
								case "RetrievingRouteInformation":
									MainDialogStrings.RetrievingRouteInformation = currentText;
									break;
                                // Retry and Cancel are generic element names, so an element with
                                // either name anywhere in the file sets them, whichever section it
                                // sits in.
                                case "Retry":
                                    MainDialogStrings.Retry = currentText;
                                    break;
                                case "Cancel":
                                    MainDialogStrings.Cancel = currentText;
                                    break;
								default:
									break;
							}
						}
					}
					reader.Close();
				}
				catch
				{
					return false;
				}
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Loads the options dialog texts the same way; every element name here matches an
		/// OptionsDialogStrings property name exactly.
		/// </summary>
		public static bool LoadOptionsFormStrings()
		{
			string filePath = string.Format("{0}\\Config\\{1}", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Options.LanguageFile);

			if (File.Exists(filePath))
			{
				try
				{
					String currentElement = string.Empty;
					String currentText = string.Empty;

					XmlTextReader reader = new XmlTextReader(filePath);
					reader.XmlResolver = null;
					reader.Normalization = true;

					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							currentElement = reader.Name;
						}
						else if (reader.NodeType == XmlNodeType.Text)
						{
							currentText = reader.Value;
							switch (currentElement)
							{
								case "GeneralTabName":
									OptionsDialogStrings.GeneralTabName = currentText;
									break;
								case "OptionsHeadline":
									OptionsDialogStrings.OptionsHeadline = currentText;
									break;
								case "AutoGetTripChkBox":
									OptionsDialogStrings.AutoGetTripChkBox = currentText;
									break;
								case "AutoSaveTripChkBox":
									OptionsDialogStrings.AutoSaveTripChkBox = currentText;
									break;
								case "GoToNavigatorChkBox":
									OptionsDialogStrings.GoToNavigatorChkBox = currentText;
									break;
								case "UseStartStopKmChkBox":
									OptionsDialogStrings.UseStartStopKmChkBox = currentText;
									break;
								case "UseGpsLoggingChkBox":
									OptionsDialogStrings.UseGpsLoggingChkBox = currentText;
									break;
								case "GoToTripLabel":
									OptionsDialogStrings.GoToTripLabel = currentText;
									break;
								case "NoneComboElement":
									OptionsDialogStrings.NoneComboElement = currentText;
									break;
								// The None entry and the Button1 to Button4 combo entries are
								// separate texts; each must be present in the file, or its
								// property stays as before.
								case "Button1ComboElement":
									OptionsDialogStrings.Button1ComboElement = currentText;
									break;
								case "Button2ComboElement":
									OptionsDialogStrings.Button2ComboElement = currentText;
									break;
								case "Button3ComboElement":
									OptionsDialogStrings.Button3ComboElement = currentText;
									break;
								case "Button4ComboElement":
									OptionsDialogStrings.Button4ComboElement = currentText;
									break;
								case "OkButton":
									OptionsDialogStrings.OkButton = currentText;
									break;
								case "PurposeTabName":
									OptionsDialogStrings.PurposeTabName = currentText;
									break;
								case "PurposeHeadline":
									OptionsDialogStrings.PurposeHeadline = currentText;
									break;
								case "PurposeAddButton":
									OptionsDialogStrings.PurposeAddButton = currentText;
									break;
								case "PurposeSaveButton":
									OptionsDialogStrings.PurposeSaveButton = currentText;
									break;
								case "PurposeRemoveButton":
									OptionsDialogStrings.PurposeRemoveButton = currentText;
									break;
								case "PurposeOkButton":
									OptionsDialogStrings.PurposeOkButton = currentText;
									break;
								case "LanguageTabName":
									OptionsDialogStrings.LanguageTabName = currentText;
									break;
								case "LanguageCurrentLanguage":
									OptionsDialogStrings.LanguageCurrentLanguage = currentText;
									break;
								case "UnitsTabName":
									OptionsDialogStrings.UnitsTabName = currentText;
									break;
								case "UnitsSelectHeadline":
									OptionsDialogStrings.UnitsSelectHeadline = currentText;
									break;
								case "UnitsMiles":
									OptionsDialogStrings.UnitsMiles = currentText;
									break;
								case "UnitsKilometers":
									OptionsDialogStrings.UnitsKilometers = currentText;
									break;
								// Elements belonging to other dialogs, which share the same file,
								// fall through here.
								default:
									break;
							}
						}
					}
					reader.Close();
				}
				catch
				{
					return false;
				}
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Loads the overview dialog title, label, button and column headers; element names equal
		/// OverviewDialogStrings property names.
		/// </summary>
		public static bool LoadOverviewFormStrings()
		{
			string filePath = string.Format("{0}\\Config\\{1}", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Options.LanguageFile);

			if (File.Exists(filePath))
			{
				try
				{
					String currentElement = string.Empty;
					String currentText = string.Empty;

					XmlTextReader reader = new XmlTextReader(filePath);
					reader.XmlResolver = null;
					reader.Normalization = true;

					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							currentElement = reader.Name;
						}
						else if (reader.NodeType == XmlNodeType.Text)
						{
							currentText = reader.Value;
							switch (currentElement)
							{
								case "OverviewDialogTitle":
									OverviewDialogStrings.OverviewDialogTitle = currentText;
									break;
								case "OverviewTitleLabel":
									OverviewDialogStrings.OverviewTitleLabel = currentText;
									break;
								case "OverviewOkButton":
									OverviewDialogStrings.OverviewOkButton = currentText;
									break;
								case "DateColumn":
									OverviewDialogStrings.DateColumn = currentText;
									break;
								case "PurposeColumn":
									OverviewDialogStrings.PurposeColumn = currentText;
									break;
								case "StartKmColumn":
									OverviewDialogStrings.StartKmColumn = currentText;
									break;
								case "EndKmColumn":
									OverviewDialogStrings.EndKmColumn = currentText;
									break;
								case "DistanceColumn":
									OverviewDialogStrings.DistanceColumn = currentText;
									break;
								case "FromColumn":
									OverviewDialogStrings.FromColumn = currentText;
									break;
								case "ToColumn":
									OverviewDialogStrings.ToColumn = currentText;
									break;
								case "TypeColumn":
									OverviewDialogStrings.TypeColumn = currentText;
									break;
								case "ViaColumn":
									OverviewDialogStrings.ViaColumn = currentText;
									break;
								default:
									break;
							}
						}
					}
					reader.Close();
				}
				catch
				{
					return false;
				}
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Loads the message box texts. Every element name equals the MessageBoxStrings property
		/// name, so a new message needs a property there and a case here with the same name.
		/// </summary>
		public static bool LoadMessageBoxStrings()
		{
			string filePath = string.Format("{0}\\Config\\{1}", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Options.LanguageFile);

			if (File.Exists(filePath))
			{
				try
				{
					String currentElement = string.Empty;
					String currentText = string.Empty;

					XmlTextReader reader = new XmlTextReader(filePath);
					reader.XmlResolver = null;
					reader.Normalization = true;

					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							currentElement = reader.Name;
						}
						else if (reader.NodeType == XmlNodeType.Text)
						{
							currentText = reader.Value;
							switch (currentElement)
							{
								case "ErrorCaption":
									MessageBoxStrings.ErrorCaption = currentText;
									break;
								case "EmptyField":
									MessageBoxStrings.EmptyField = currentText;
									break;
								case "NoRoutePlanned":
									MessageBoxStrings.NoRoutePlanned = currentText;
									break;
								case "WrongNavigator":
									MessageBoxStrings.WrongNavigator = currentText;
									break;
								case "EndKmSmallerThanStartKm":
									MessageBoxStrings.EndKmSmallerThanStartKm = currentText;
									break;
								case "EnterCorrectNumberInKmFields":
									MessageBoxStrings.EnterCorrectNumberInKmFields = currentText;
									break;
								case "EnterCorrectNumberInKmField":
									MessageBoxStrings.EnterCorrectNumberInKmField = currentText;
									break;
								case "EnterNumberInKmField":
									MessageBoxStrings.EnterNumberInKmField = currentText;
									break;
								case "QuestionCaption":
									MessageBoxStrings.QuestionCaption = currentText;
									break;
								case "SaveSameTrip":
									MessageBoxStrings.SaveSameTrip = currentText;
									break;
								case "NoStartKmEntered":
									MessageBoxStrings.NoStartKmEntered = currentText;
									break;
								case "MoreThanOneSeperatorInKmField":
									MessageBoxStrings.MoreThanOneSeperatorInKmField = currentText;
									break;
								case "CannotRetrieveLocationText":
									MessageBoxStrings.CannotRetrieveLocationText = currentText;
									break;
								case "CannotRetrieveLocationCaption":
									MessageBoxStrings.CannotRetrieveLocationCaption = currentText;
									break;
								case "ConfirmLanguageChange":
									MessageBoxStrings.ConfirmLanguageChange = currentText;
									break;
								case "WarningCaption":
									MessageBoxStrings.WarningCaption = currentText;
									break;
								case "FieldsContainBadCharacters":
									MessageBoxStrings.FieldsContainBadCharacters = currentText;
									break;
								case "NoNavigationSoftware":
									MessageBoxStrings.NoNavigationSoftware = currentText;
									break;
								case "InitiatingGpsLogging":
									MessageBoxStrings.InitiatingGpsLogging = currentText;
									break;
								case "UnableToGetRoute":
									MessageBoxStrings.UnableToGetRoute = currentText;
									break;
								case "VerifyRoutePlanned":
									MessageBoxStrings.VerifyRoutePlanned = currentText;
									break;
								case "RetryGetRoute":
									MessageBoxStrings.RetryGetRoute = currentText;
									break;
								// Texts for other string classes in the same file are skipped here
								// and read by their own loaders.
								default:
									break;
							}
						}
					}
					reader.Close();
				}
				catch
				{
					return false;
				}
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Loads the activation and trial texts into ActivationStrings. As with the other loaders,
		/// a false result leaves any values already matched in place and gives callers no detail of
		/// the failure.
		/// </summary>
		public static bool LoadActivationStrings()
		{
			string filePath = string.Format("{0}\\Config\\{1}", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Options.LanguageFile);

			if (File.Exists(filePath))
			{
				try
				{
					String currentElement = string.Empty;
					String currentText = string.Empty;

					XmlTextReader reader = new XmlTextReader(filePath);
					reader.XmlResolver = null;
					reader.Normalization = true;

					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							currentElement = reader.Name;
						}
						else if (reader.NodeType == XmlNodeType.Text)
						{
							currentText = reader.Value;
							switch (currentElement)
							{
								case "TrialDaysLeft":
									ActivationStrings.TrialDaysLeft = currentText;
									break;
								case "TrialPeriodStartTitle":
									ActivationStrings.TrialPeriodStartTitle = currentText;
									break;
								case "TrialPeriodStartText":
									ActivationStrings.TrialPeriodStartText = currentText;
									break;
								case "TrialPeriodEndedTitle":
									ActivationStrings.TrialPeriodEndedTitle = currentText;
									break;
								case "TrialPeriodEndedText":
									ActivationStrings.TrialPeriodEndedText = currentText;
									break;
								case "ActivationSuccessText":
									ActivationStrings.ActivationSuccessText = currentText;
									break;
								case "ActivationSuccessCaption":
									ActivationStrings.ActivationSuccessCaption = currentText;
									break;
								default:
									break;
							}
						}
					}
					reader.Close();
				}
				catch
				{
					return false;
				}
				// True here means the file parsed fully, even if none of the activation elements
				// was found.
				return true;
			}
			else
				return false;
		}

	}
}
