/*
 * Resolves interface strings (text, tooltip, message and alternative text) by class name and
 * element key. It either forwards them to an object registered through RouteVXTranslation or,
 * while none is registered, formats the supplied default text locally. The static constructor
 * reads four switches from the running application's configuration once, before first use. These
 * switches control logging each lookup, recording defaults into a separate "Translations"
 * configuration, and wrapping the output in asterisks. The four public lookups share that state
 * and take the same steps in the same order, differing only in the key prefix used when recording.
 */
using static TORLATIX.Core.clsCore;
using static TORLATIX.Core.clsLogging;

namespace TORLATIX.Core
{
	/// <summary>
	/// Holds interface definition (and possibly even translation interface implemenation) for translations components for Akcess for VX Framework, 
	/// Sample usage:
	///		public static Translation1 t1 = new Translation1();
	///			
	///		public interface Translation1
	///		{
	///			string Txt1 { get; }
	///		}
	/// </summary>
	public class IFaceVXTranslation
	{

		/// <summary>
		/// Interface definition of VXTranslation class in Akcess for VX
		/// </summary>
		public interface IVXTranslation
		{
			/// <summary>
			/// Each member mirrors the static method of the same name, which passes its arguments
			/// on unchanged once a router is registered.
			/// </summary>
			string Txt(string className, string element, string defaultText, params object[] args);
			string Tip(string className, string element, string defaultText, params object[] args);
			string Msg(string className, string element, string defaultText, params object[] args);
			string Alt(string className, string element, string defaultText, params object[] args);
		}

		private const string CLASS_NAME = "IFaceVXTranslation";
		private const enmClassTypes CLASS_TYPE = enmClassTypes.System;
		private const enmMsgTypes MSG_TYPE = enmMsgTypes.Info;

		/// <summary>
		/// Set once by the static constructor from the Translation section, with false passed as
		/// the default for each setting.
		/// </summary>
		static private bool m_MarkTranslations;
		static private bool m_LogTranslations;
		static private bool m_CreateLngFile;
		static private bool m_NoTranslations;

		/// <summary>
		/// Created only when CreateLngFile is on and used only under the same flag, so it stays
		/// null otherwise.
		/// </summary>
		static private clsConfiguration m_cfgLngFile;
		/// <summary>
		/// Null until RouteVXTranslation is called; while it is null, every lookup takes the local
		/// path.
		/// </summary>
		static private IVXTranslation m_VXTranslation;

		static IFaceVXTranslation()
		{
			clsConfiguration cfgVxTranslation = new clsConfiguration(clsCore.RunningAppName);
			m_MarkTranslations = cfgVxTranslation.GetBool(
				"Translation", "MarkTranslations", false);
			m_LogTranslations = cfgVxTranslation.GetBool(
				"Translation", "LogTranslations", false);
			m_CreateLngFile = cfgVxTranslation.GetBool(
				"Translation", "CreateLngFile", false);
			m_NoTranslations = cfgVxTranslation.GetBool(
				"Translation", "NoTranslations", false);

			if (m_CreateLngFile)
			{
				m_cfgLngFile = new clsConfiguration("Translations");
			}
		}

		/// <summary>
		/// Call this to route to Akcess for VX's internal translation class
		/// </summary>
		public static void RouteVXTranslation(object vxTranslation)
		{
			// A direct cast: an object that does not implement IVXTranslation throws
			// InvalidCastException, and passing null sends lookups back to the local path.
			m_VXTranslation = (IVXTranslation)vxTranslation;
		}

		/// <summary>
		/// Translate text string
		/// </summary>
		public static string Txt(string className, string element, string defaultText,
			params object[] args)
		{
			// A registered router takes over entirely, so logging, recording and marking are all
			// skipped.
			if (m_VXTranslation != null)
				return m_VXTranslation.Txt(className, element, defaultText, args);

			if (m_LogTranslations)
				clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.System,
					CLASS_NAME, "Txt", className + "." + element + " = " + defaultText);

			// Records the default text with the caller's class name as the section and "txt." plus
			// the element as the key, so the list of strings grows as they are requested.
			if (m_CreateLngFile)
				m_cfgLngFile.Set(className, "txt." + element, defaultText);

			// NoTranslations is checked before MarkTranslations, so when both are on the output is
			// not marked.
			if (m_NoTranslations)
				return Format(defaultText, args);
			
			// With defaultText "Total {0}" and args {5}, this returns "**Total 5**".
			if (m_MarkTranslations)
				return "**" + Format(defaultText, args) + "**";
			
			return Format(defaultText, args);
		}

		/// <summary>
		/// Translate tooltip string
		/// </summary>
		public static string Tip(string className, string element, string defaultText, params object[] args)
		{
			if (m_VXTranslation != null)
				return m_VXTranslation.Tip(className, element, defaultText, args);

			if (m_LogTranslations)
				clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.System,
					CLASS_NAME, "Tip", className + "." + element + " = " + defaultText);

			// Same recording step as in Txt, but the key uses the "tip." prefix so tooltips stay
			// apart from texts of the same element.
			if (m_CreateLngFile)
				m_cfgLngFile.Set(className, "tip." + element, defaultText);

			if (m_NoTranslations)
				return Format(defaultText, args);

			if (m_MarkTranslations)
				return "**" + Format(defaultText, args) + "**";

			return Format(defaultText, args);
		}

		/// <summary>
		/// Translate message string
		/// </summary>
		public static string Msg(string className, string element, string defaultText, params object[] args)
		{
			if (m_VXTranslation != null)
				return m_VXTranslation.Msg(className, element, defaultText, args);

			if (m_LogTranslations)
				clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.System,
					CLASS_NAME, "Msg", className + "." + element + " = " + defaultText);

			if (m_CreateLngFile)
				m_cfgLngFile.Set(className, "msg." + element, defaultText);

			if (m_NoTranslations)
				return Format(defaultText, args);

			if (m_MarkTranslations)
				return "**" + Format(defaultText, args) + "**";

			return Format(defaultText, args);
		}

		/// <summary>
		/// Translate alternative text string
		/// </summary>
		public static string Alt(string className, string element, string defaultText, params object[] args)
		{
			if (m_VXTranslation != null)
				return m_VXTranslation.Alt(className, element, defaultText, args);

			if (m_LogTranslations)
				clsLogging.WriteForcedMsg(enmMsgTypes.Info, enmClassTypes.System,
					CLASS_NAME, "Alt", className + "." + element + " = " + defaultText);

			if (m_CreateLngFile)
				m_cfgLngFile.Set(className, "alt." + element, defaultText);

			if (m_NoTranslations)
				return Format(defaultText, args);

			if (m_MarkTranslations)
				return "**" + Format(defaultText, args) + "**";

			return Format(defaultText, args);
		}

		/// <summary>
		/// Text string format for no delegate situations
		/// </summary>
		private static string Format(string Text, params object[] args)
		{
			// Without arguments the text is returned as is, so literal braces in it never reach
			// string.Format and cannot raise FormatException.
			if (args.Length == 0)
				return Text;

			return string.Format(Text, args);
		}
	}
}
