/*
 * Translates shape names into EShape values through a lookup built from string pairs whose values
 * are integer codes. Lookups that miss, and blank names, fall back to Circle.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.MQData
{
    public static class WCNodeShape
    {
        public static EShape determineShapeInternal(string Shape, Dictionary<string, EShape> ShapeTranslation)
        {
            EShape eshape;
            if (!string.IsNullOrWhiteSpace(Shape) && ShapeTranslation.TryGetValue(Shape, out eshape))
                return eshape;
            return EShape.Circle;
        }

        internal static bool TryParseShapeInternal(string valueInternal, out EShape eshape)
        {
            // eshape receives the cast value even when it is not a defined member, but the method
            // then returns false. Non-numeric text such as "abc" leaves Circle and returns false.
            eshape = EShape.Circle;
            int value;
            if (!int.TryParse(valueInternal, out value))
                return false;
            eshape = (EShape)value;
            return Enum.IsDefined(typeof(EShape), value);
        }

        public static void parseShapeInternal(Dictionary<string, string> valueDict, Dictionary<string, EShape> ShapeTranslation)
        {
            // Clears and rebuilds the lookup in place, so callers holding the same dictionary see
            // the new contents.
            ShapeTranslation.Clear();
            foreach (KeyValuePair<string, string> keyValuePair in valueDict)
            {
                EShape eshape;
                // Skips entries with a blank key or a value that does not parse to a defined
                // member.
                if (!string.IsNullOrWhiteSpace(keyValuePair.Key) && !ShapeTranslation.ContainsKey(keyValuePair.Key) && WCNodeShape.TryParseShapeInternal(keyValuePair.Value, out eshape))
                    ShapeTranslation[keyValuePair.Key] = eshape;
            }
        }
    }
}
