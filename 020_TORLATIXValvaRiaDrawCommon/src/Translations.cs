/*
 * Holds the display names of the drawing symbols, one public static string per symbol, filled from
 * the shared Translation service in whatever language it has set at the time.
 * ChangeSymbolsTranslation refreshes every field at once. GetTranslationByKey looks a field up by
 * name through reflection, so a symbol key has a name only if a field called Symbol_ plus that key
 * exists. The fields keep their text until the next refresh, so a caller that switches language
 * must refresh before reading names, as Settings.GetSymbolSettings does.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Draw.Common
{
    public static class Translations
    {
        #region members
        /// <summary>
        /// Passed as the first argument of every Translation.Txt call, so all the keys below are
        /// looked up under this one class name.
        /// </summary>
        private const string CLASS_NAME = "ValvaRia.Draw.Translations";
        
        // Shape translations
        public static string Symbol_Air_Admitance_Valve;
        /// <summary>
        /// Each field is named Symbol_ plus the symbol key, with &amp; spelled And, which is the
        /// form GetTranslationByKey builds. Renaming a field breaks the lookup for that key.
        /// </summary>
        public static string Symbol_Basin;
        public static string Symbol_Bath;
        public static string Symbol_Bidet;
        public static string Symbol_Dishwasher;
        public static string Symbol_Grease_Trap;
        public static string Symbol_Gully_Foul_Water;
        public static string Symbol_Inspection_Chamber_Foul_Water;
        public static string Symbol_Manhole_Foul_Water;
        public static string Symbol_Oil_Interceptor;
        public static string Symbol_Petrol_Interceptor;
        public static string Symbol_Pipe_Trap;
        public static string Symbol_Pumping_Chamber;
        public static string Symbol_Septic_Tank;
        public static string Symbol_Shower;
        public static string Symbol_Sink;
        public static string Symbol_Soakway_Foul_Water;
        public static string Symbol_Soil_And_Vent_Pipe;
        public static string Symbol_Squat_Toilet;
        public static string Symbol_Sub_Stack;
        public static string Symbol_Toilet;
        public static string Symbol_Urinal_Bowl;
        public static string Symbol_Urinal_Tray;
        public static string Symbol_Vent_Pipe;
        public static string Symbol_Washing_Machine;
        public static string Symbol_Catchpit;
        public static string Symbol_Gully_Rain_Water;
        public static string Symbol_Inlet;
        public static string Symbol_Inspection_Chamber_Rain_Water;
        public static string Symbol_Manhole_Rain_Water;
        public static string Symbol_Outlet;
        public static string Symbol_Rainwater_Downpipe;
        public static string Symbol_Roadside_Gully;
        public static string Symbol_Soakway_Rain_Water;
        public static string Symbol_Collapse;
        public static string Symbol_Connector_Node;
        public static string Symbol_Inspection_Chamber_Combined;
        public static string Symbol_Lamphole;
        public static string Symbol_Manhole_Combined;
        public static string Symbol_Non_Return_Valve;
        public static string Symbol_Rodding_Eye;
        public static string Symbol_Sampling_Point;
        public static string Symbol_Excavation_Pit;
        public static string Symbol_Flowers;
        public static string Symbol_Grass;
        /// <summary>
        /// The key is Symbol_Other_Unknown but the English text passed is just Other.
        /// GetTranslationByKey matches the field name, not the text.
        /// </summary>
        public static string Symbol_Other_Unknown;
        public static string Symbol_Tree_Side;
        public static string Symbol_Tree_Top;
        #endregion
        #region methods
        /// <summary>
        /// Reassigns all 48 Symbol_ fields from Translation.Txt, each time passing CLASS_NAME, a
        /// key equal to the field's own name and an English string. It reads the language
        /// Translation holds at the moment of the call, and the fields keep that language until the
        /// next call. It does not set the initialized flag.
        /// </summary>
        public static void ChangeSymbolsTranslation()
        {
            Symbol_Air_Admitance_Valve = Translation.Txt(CLASS_NAME, "Symbol_Air_Admitance_Valve",
                "Air Admitance Valve");
            Symbol_Basin = Translation.Txt(CLASS_NAME, "Symbol_Basin",
                "Basin");
            Symbol_Bath = Translation.Txt(CLASS_NAME, "Symbol_Bath",
                "Bath");
            Symbol_Bidet = Translation.Txt(CLASS_NAME, "Symbol_Bidet",
                "Bidet");
            Symbol_Dishwasher = Translation.Txt(CLASS_NAME, "Symbol_Dishwasher",
                "Dishwasher");
            Symbol_Grease_Trap = Translation.Txt(CLASS_NAME, "Symbol_Grease_Trap",
                "Grease Trap");
            Symbol_Gully_Foul_Water = Translation.Txt(CLASS_NAME, "Symbol_Gully_Foul_Water",
                "Gully (Foul Water)");
            Symbol_Inspection_Chamber_Foul_Water = Translation.Txt(CLASS_NAME, "Symbol_Inspection_Chamber_Foul_Water",
                "Inspection Chamber\n(Foul Water)");
            Symbol_Manhole_Foul_Water = Translation.Txt(CLASS_NAME, "Symbol_Manhole_Foul_Water",
                "Manhole\n(Foul Water)");
            Symbol_Oil_Interceptor = Translation.Txt(CLASS_NAME, "Symbol_Oil_Interceptor",
                "Oil Interceptor");
            Symbol_Petrol_Interceptor = Translation.Txt(CLASS_NAME, "Symbol_Petrol_Interceptor",
                "Petrol Interceptor");
            Symbol_Pipe_Trap = Translation.Txt(CLASS_NAME, "Symbol_Pipe_Trap",
                "Pipe Trap");
            Symbol_Pumping_Chamber = Translation.Txt(CLASS_NAME, "Symbol_Pumping_Chamber",
                "Pumping Chamber");
            Symbol_Septic_Tank = Translation.Txt(CLASS_NAME, "Symbol_Septic_Tank",
                "Septic Tank");
            Symbol_Shower = Translation.Txt(CLASS_NAME, "Symbol_Shower",
                "Shower");
            Symbol_Sink = Translation.Txt(CLASS_NAME, "Symbol_Sink",
                "Sink");
            Symbol_Soakway_Foul_Water = Translation.Txt(CLASS_NAME, "Symbol_Soakway_Foul_Water",
                "Soakway\n(Foul Water)");
            // The English text uses &, while the field and key spell it And, matching the
            // replacement done in GetTranslationByKey.
            Symbol_Soil_And_Vent_Pipe = Translation.Txt(CLASS_NAME, "Symbol_Soil_And_Vent_Pipe",
                "Soil & Vent Pipe");
            Symbol_Squat_Toilet = Translation.Txt(CLASS_NAME, "Symbol_Squat_Toilet",
                "Squat Toilet");
            Symbol_Sub_Stack = Translation.Txt(CLASS_NAME, "Symbol_Sub_Stack",
                "Sub Stack");
            Symbol_Toilet = Translation.Txt(CLASS_NAME, "Symbol_Toilet",
                "Toilet");
            Symbol_Urinal_Bowl = Translation.Txt(CLASS_NAME, "Symbol_Urinal_Bowl",
                "Urinal Bowl");
            Symbol_Urinal_Tray = Translation.Txt(CLASS_NAME, "Symbol_Urinal_Tray",
                "Urinal Tray");
            Symbol_Vent_Pipe = Translation.Txt(CLASS_NAME, "Symbol_Vent_Pipe",
                "Vent Pipe");
            Symbol_Washing_Machine = Translation.Txt(CLASS_NAME, "Symbol_Washing_Machine",
                "Washing Machine");
            Symbol_Catchpit = Translation.Txt(CLASS_NAME, "Symbol_Catchpit",
                "Catchpit");
            Symbol_Gully_Rain_Water = Translation.Txt(CLASS_NAME, "Symbol_Gully_Rain_Water",
                "Gully (Rain Water)");
            Symbol_Inlet = Translation.Txt(CLASS_NAME, "Symbol_Inlet",
                "Inlet");
            Symbol_Inspection_Chamber_Rain_Water = Translation.Txt(CLASS_NAME, "Symbol_Inspection_Chamber_Rain_Water",
                "Inspection Chamber\n(Rain Water)");
            Symbol_Manhole_Rain_Water = Translation.Txt(CLASS_NAME, "Symbol_Manhole_Rain_Water",
                "Manhole\n(Rain Water)");
            Symbol_Outlet = Translation.Txt(CLASS_NAME, "Symbol_Outlet",
                "Outlet");
            Symbol_Rainwater_Downpipe = Translation.Txt(CLASS_NAME, "Symbol_Rainwater_Downpipe",
                "Rainwater Downpipe");
            Symbol_Roadside_Gully = Translation.Txt(CLASS_NAME, "Symbol_Roadside_Gully",
                "Roadside Gully");
            Symbol_Soakway_Rain_Water = Translation.Txt(CLASS_NAME, "Symbol_Soakway_Rain_Water",
                "Soakway\n(Rain Water)");
            Symbol_Collapse = Translation.Txt(CLASS_NAME, "Symbol_Collapse",
                "Collapse");
            Symbol_Connector_Node = Translation.Txt(CLASS_NAME, "Symbol_Connector_Node",
                "Connector Node");
            Symbol_Inspection_Chamber_Combined = Translation.Txt(CLASS_NAME, "Symbol_Inspection_Chamber_Combined",
                "Inspection Chamber\n(Combined)");
            Symbol_Lamphole = Translation.Txt(CLASS_NAME, "Symbol_Lamphole",
                "Lamphole");
            Symbol_Manhole_Combined = Translation.Txt(CLASS_NAME, "Symbol_Manhole_Combined",
                "Manhole\n(Combined)");
            Symbol_Non_Return_Valve = Translation.Txt(CLASS_NAME, "Symbol_Non_Return_Valve",
                "Non Return Valve");
            Symbol_Rodding_Eye = Translation.Txt(CLASS_NAME, "Symbol_Rodding_Eye",
                "Rodding Eye");
            Symbol_Sampling_Point = Translation.Txt(CLASS_NAME, "Symbol_Sampling_Point",
                "Sampling Point");
            Symbol_Excavation_Pit = Translation.Txt(CLASS_NAME, "Symbol_Excavation_Pit",
                "Excavation Pit");
            Symbol_Flowers = Translation.Txt(CLASS_NAME, "Symbol_Flowers",
                "Flowers");
            Symbol_Grass = Translation.Txt(CLASS_NAME, "Symbol_Grass",
                "Grass");
            Symbol_Other_Unknown = Translation.Txt(CLASS_NAME, "Symbol_Other_Unknown",
                "Other");
            Symbol_Tree_Side = Translation.Txt(CLASS_NAME, "Symbol_Tree_Side",
                "Tree\n(Side)");
            Symbol_Tree_Top = Translation.Txt(CLASS_NAME, "Symbol_Tree_Top",
                "Tree\n(Top)");
        }

        /// <summary>
        /// Set by the first GetTranslationByKey call, so that call fills the fields only once.
        /// Later language changes reach the fields only through explicit ChangeSymbolsTranslation
        /// calls.
        /// </summary>
        private static bool initialized = false;
        /// <summary>
        /// Cached once and used for every reflection lookup in GetTranslationByKey.
        /// </summary>
        private static readonly Type translationsType = typeof(Translations);

        /// <summary>
        /// Turns a symbol key into its current display name: it prefixes Symbol_, replaces each
        /// &amp; with And, and reads the public static field of that name. For example, the key
        /// Soil_&amp;_Vent_Pipe becomes Symbol_Soil_And_Vent_Pipe and returns that field's text. A
        /// key with no matching field, such as one containing spaces, gives null instead of an
        /// exception.
        /// </summary>
        public static string GetTranslationByKey(string propertyName)
        {
            if (!initialized)
            {
                ChangeSymbolsTranslation();
                initialized = true;
            }

            // GetValue ignores its argument for a static field, so passing the Type has no effect.
            // The ?. operators return null when no field matches or the field is still null. A
            // null key builds the name Symbol_, which has no field, so it also yields null.
            return translationsType
                .GetField(("Symbol_" + propertyName).Replace("&", "And"))
                ?.GetValue(translationsType)?.ToString();
        }
        #endregion
    }
}
