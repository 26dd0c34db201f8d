/*
 * Supplies the user-facing strings for the merge options screen as static read-only fields,
 * covering merging-process options, validation checks, post-processing and application options.
 * Each field is filled once, when the type is initialized, by calling Translation.Txt with the
 * same CLASS_NAME, a key spelled exactly like the field name, and an English default text. Most
 * options come as a pair: a short label and a longer explanation of what the option does. Section
 * headings stand alone.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.MergeConfigurator.Options
{
	public class OptionResourcesTranslations
	{
		/// <summary>
		/// Passed as the first argument of every lookup below, so all keys here are grouped under
		/// this one string. It equals the full class name but is a plain literal, so renaming or
		/// moving the class leaves it unchanged unless it is edited too.
		/// </summary>
		private const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeConfigurator.Options.OptionResourcesTranslations";

		/// <summary>
		/// The constructor does nothing. Every member is static, so an instance holds no data of
		/// its own.
		/// </summary>
		public OptionResourcesTranslations()
		{
		}

		/// <summary>
		/// Values are fixed once computed, because static readonly fields are never reassigned
		/// after type initialization. A later change to whatever Translation.Txt consults is not
		/// seen by these fields.
		/// </summary>
		public static readonly string MergingProcessOptionsText = Translation.Txt(CLASS_NAME,
				"MergingProcessOptionsText",
				"The Merging Process options"
			);

		/// <summary>
		/// The key argument is a separate literal from the field name. Renaming the field keeps the
		/// old key, while editing the literal changes which translation entry is looked up.
		/// </summary>
		public static readonly string IgnoreDuplicatesInSingleProjectCheckBox = Translation.Txt(CLASS_NAME,
				"IgnoreDuplicatesInSingleProjectCheckBox",
				"Don't look for duplicates when converting single project"
			);

		public static readonly string CopyDuplicatedDataOnlyCheckBox = Translation.Txt(CLASS_NAME,
				"CopyDuplicatedDataOnlyCheckBox",
				"When merging to existing project, copy only duplicated target data to temporary database"
			);

		public static readonly string CopyDuplicatedDataOnlyText = Translation.Txt(CLASS_NAME,
				"CopyDuplicatedDataOnlyText",
				"If the target project database is huge, then we do not copy all data into temporary database, but only the one which can be duplicated or corrupted. Every source row is checked, so this setting should be used only for small source projects."
			);

		public static readonly string UseAddOnlyMergingForJobsCheckBox = Translation.Txt(CLASS_NAME,
				"UseAddOnlyMergingForJobsCheckBox",
				"Use 'add only' merging style for jobs"
			);

		public static readonly string UseAddOnlyMergingForJobsText = Translation.Txt(CLASS_NAME,
				"UseAddOnlyMergingForJobsText",
				"If the source project has a job with the same JOB_Key as the target project, then we add the entire job record and edit the JOB_Key from the source project to a concatenation of[JobName] and[.] and # where # is an integer starting at 1, for example 'Job ABC' becomes 'Job ABC.1'"
			);

		public static readonly string UseDifferentialMergingCheckBox = Translation.Txt(CLASS_NAME,
				"UseDifferentialMergingCheckBox",
				"Use 'differential' merging style for nodes and sections"
			);

		public static readonly string UseDifferentialMergingText = Translation.Txt(CLASS_NAME,
				"UseDifferentialMergingText",
				"NODE and SECTION tables are differentialy merged(per cell - always not null value, source wins), if two rows have same OBJ_Key value. NODPART and NODENTRY are compared with a 'dimension tolerance'(some given precision, e.g. 0.01), based on template units. For SECINSP and NODINSP during merge we check whether row has any child(data in the referencing tables)."
			);

		public static readonly string UseAddOnlyMergingCheckBox = Translation.Txt(CLASS_NAME,
				"UseAddOnlyMergingCheckBox",
				"Add-only"
			);

		public static readonly string UseAddOnlyMergingText = Translation.Txt(CLASS_NAME,
				"UseAddOnlyMergingText",
				"If there are duplicate keys between the merged projects, those conflicts will not be resolved and all the duplicated entries will be put in the resulting project. This means if all or some projects being merged contain section or node named “ABC” all of it’s instances will appear within the resulting project."
			);

		/// <summary>
		/// Field and key are both spelled ValiadtionText, and a translation entry must use that
		/// exact spelling for the lookup to match.
		/// </summary>
		public static readonly string ValiadtionText = Translation.Txt(CLASS_NAME,
				"ValiadtionText",
				"Validation"
			);

		public static readonly string SystemCoordinateValidationCheckBox = Translation.Txt(CLASS_NAME,
				"SystemCoordinateValidationCheckBox",
				"Check coordinate systems"
			);

		public static readonly string SystemCoordinateValidationText = Translation.Txt(CLASS_NAME,
				"SystemCoordinateValidationText",
				"There could not be two different coordinate systems"
			);

		public static readonly string SectionNodeKeyValidationCheckBox = Translation.Txt(CLASS_NAME,
				"SectionNodeKeyValidationCheckBox",
				"Check if keys are unique for sections and nodes"
			);

		public static readonly string SectionNodeKeyValidationText = Translation.Txt(CLASS_NAME,
				"SectionNodeKeyValidationText",
				"Keys cannot be duplicated within one project"
			);

		public static readonly string SectionReferenceValidationCheckBox = Translation.Txt(CLASS_NAME,
				"SectionReferenceValidationCheckBox",
				"Check section upstream and downstream references"
			);

		public static readonly string SectionReferenceValidationText = Translation.Txt(CLASS_NAME,
				"SectionReferenceValidationText",
				"If the section key matches in two or more projects, then the upstream ID and the downstream ID have to match toos"
			);

		public static readonly string SectionNodeTypeValidationCheckBox = Translation.Txt(CLASS_NAME,
				"SectionNodeTypeValidationCheckBox",
				"Check if types match for sections and nodes"
			);

		public static readonly string SectionNodeTypeValidationText = Translation.Txt(CLASS_NAME,
				"SectionNodeTypeValidationText",
				"If the section or node key matches in two or more projects, then the OBJ_Type has to match too"
			);

		public static readonly string InspectionReferenceValidationCheckBox = Translation.Txt(CLASS_NAME,
				"InspectionReferenceValidationCheckBox",
				"Check inspection records' parents"
			);

		public static readonly string InspectionReferenceValidationText = Translation.Txt(CLASS_NAME,
				"InspectionReferenceValidationText",
				"If inspection records have the same ID, then they are linked to the same parent object ID."
			);

		public static readonly string PostProcessingOptionsText = Translation.Txt(CLASS_NAME,
				"PostProcessingOptionsText",
				"The Post-Processing options"
			);

		/// <summary>
		/// Along with IgnoreDuplicatesInSingleProjectCheckBox, one of the two labels here with no
		/// matching explanation field.
		/// </summary>
		public static readonly string CopyMediaFilesCheckBox = Translation.Txt(CLASS_NAME,
				"CopyMediaFilesCheckBox",
				"Copy media files"
			);

		public static readonly string ApplicationOptionsText = Translation.Txt(CLASS_NAME,
				"ApplicationOptionsText",
				"The application options"
			);

		public static readonly string RememberPreviousMergeCheckBox = Translation.Txt(CLASS_NAME,
				"RememberPreviousMergeCheckBox",
				"Remember the last merge"
			);

		public static readonly string RememberPreviousMergeText = Translation.Txt(CLASS_NAME,
				"RememberPreviousMergeText",
				"If checked, then the last merged projects are loaded on application start."
			);
	}
}
