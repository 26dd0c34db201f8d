/*
 * Supplies the localized labels for a combined view made of video, 3D reconstruction and unfolded
 * panes, together with its selecting, measuring, drawing and undo/redo tools and two measurement
 * status messages. Each expression-bodied property calls Core.Translation.Txt with CLASS_NAME, its
 * key, an English text and LanguageHelper.CurrentLangId on every read, and the class holds no
 * state.
 */
using Web.Translations.Helpers;
using Core = TORLATIX.Core;

namespace Web.Translations
{
	public class CombinedViewTranslations
	{
		/// <summary>
		/// Unlike the other two classes here, this group name matches this class's own namespace
		/// and name. Keep it fixed, since it is the first argument of every call below.
		/// </summary>
		private const string CLASS_NAME = "Web.Translations.CombinedViewTranslations";

		#region --- Translations ---

		/// <summary>
		/// The =&gt; bodies run on each access, just like the block getters in the other classes,
		/// so the returned text follows the language current at read time.
		/// </summary>
		public static string CombinedViewTitle => Core.Translation.Txt(CLASS_NAME, "CombinedViewTitle", "Combined View", LanguageHelper.CurrentLangId);
		public static string VideoTitle => Core.Translation.Txt(CLASS_NAME, "VideoTitle", "Video", LanguageHelper.CurrentLangId);
		public static string ReconstructionTitle => Core.Translation.Txt(CLASS_NAME, "ReconstructionTitle", "3D Reconstruction", LanguageHelper.CurrentLangId);
		public static string UnfoldedTitle => Core.Translation.Txt(CLASS_NAME, "UnfoldedTitle", "Unfolded view", LanguageHelper.CurrentLangId);
		public static string Select => Core.Translation.Txt(CLASS_NAME, "Select", "Select", LanguageHelper.CurrentLangId);
		public static string Measure => Core.Translation.Txt(CLASS_NAME, "Measure", "Measure", LanguageHelper.CurrentLangId);
		/// <summary>
		/// Texts from here to ResetView are tool and action labels for the view's toolbar.
		/// </summary>
		public static string SelectStartPoint => Core.Translation.Txt(CLASS_NAME, "SelectStartPoint", "Select Start Point", LanguageHelper.CurrentLangId);
		public static string AdjustHeight => Core.Translation.Txt(CLASS_NAME, "AdjustHeight", "Adjust Height", LanguageHelper.CurrentLangId);
		public static string DrawLateral => Core.Translation.Txt(CLASS_NAME, "DrawLateral", "Draw Lateral", LanguageHelper.CurrentLangId);
		public static string DrawRectangle => Core.Translation.Txt(CLASS_NAME, "DrawRectangle", "Draw Rectangle", LanguageHelper.CurrentLangId);
		public static string SetDefaultClock => Core.Translation.Txt(CLASS_NAME, "SetDefaultClock", "Set Default Clock", LanguageHelper.CurrentLangId);
		public static string ShiftImage => Core.Translation.Txt(CLASS_NAME, "ShiftImage", "Shift image", LanguageHelper.CurrentLangId);
		public static string NodePartMeasurement => Core.Translation.Txt(CLASS_NAME, "NodePartMeasurement", "Node part measurement", LanguageHelper.CurrentLangId);
		/// <summary>
		/// The key stays ReverseYAxis while the English text says Flip Y axis. The wording can
		/// change on its own, but editing the key string changes the argument this property passes.
		/// </summary>
		public static string ReverseYAxis => Core.Translation.Txt(CLASS_NAME, "ReverseYAxis", "Flip Y axis", LanguageHelper.CurrentLangId);
		public static string RedoAction => Core.Translation.Txt(CLASS_NAME, "RedoAction", "Redo Action", LanguageHelper.CurrentLangId);
		public static string UndoAction => Core.Translation.Txt(CLASS_NAME, "UndoAction", "Undo Action", LanguageHelper.CurrentLangId);
		public static string Clear => Core.Translation.Txt(CLASS_NAME, "Clear", "Clear", LanguageHelper.CurrentLangId);
		public static string ResetView => Core.Translation.Txt(CLASS_NAME, "ResetView", "Reset View", LanguageHelper.CurrentLangId);
		/// <summary>
		/// Same English text as UnfoldedTitle but a separate key, so the pane title and the options
		/// heading can be translated differently.
		/// </summary>
		public static string UnfoldedOptionsTitle => Core.Translation.Txt(CLASS_NAME, "UnfoldedOptionsTitle", "Unfolded view", LanguageHelper.CurrentLangId);
		public static string ShowObservationLabels => Core.Translation.Txt(CLASS_NAME, "ShowObservationLabels", "Show observation labels", LanguageHelper.CurrentLangId);
		/// <summary>
		/// Feedback texts shown after a measurement is copied or removed.
		/// </summary>
		public static string MeasurementCopied => Core.Translation.Txt(CLASS_NAME, "MeasurementCopied", "The measurement has been successfully copied", LanguageHelper.CurrentLangId);
		public static string MeasurementRemoved => Core.Translation.Txt(CLASS_NAME, "MeasurementRemoved", "The measurement has been removed", LanguageHelper.CurrentLangId);

		/// <summary>
		/// Set apart by a blank line. The tooltip text states that the new window opens read-only.
		/// </summary>
		public static string UseNewObservationEntry => Core.Translation.Txt(CLASS_NAME, "UseNewObservationEntry", "Use new observation entry", LanguageHelper.CurrentLangId);
		public static string OpenInNewWindowToolTip => Core.Translation.Txt(CLASS_NAME, "OpenInNewWindowToolTip", "Open in new window (readonly)", LanguageHelper.CurrentLangId); 

		#endregion
	}
}
