/*
 * A Hashtable of feature names to double values, with helpers that join names and values into
 * semicolon strings or read the values into an array.
 */
using System;
using System.Collections;

namespace TORLATIX.ScanEx.Base.CS
{
    public class cFeatures : Hashtable
    {
        public cFeatures()
        {
        }

        public string GetNames()
        {
            string names = "";
            // The order follows Hashtable enumeration, not insertion order. Keys and Values of an
            // unchanged table enumerate in matching order, so GetNames and GetValuesString line
            // up.
            foreach (string name in this.Keys)
                names = names + name + ";";
            // Trim removes every leading and trailing semicolon, including any that belong to the
            // first or last name.
            return names.Trim(";".ToCharArray());
        }

        public string GetValuesString()
        {
            string values = "";
            foreach (double value in this.Values)
                values = values + value.ToString() + ";";
            return values.Trim(";".ToCharArray());
        }

        public double[] GetValues()
        {
            double[] values = new double[this.Count];
            int n = 0;
            // Each stored value must be a double, or the cast in foreach throws.
            foreach (double value in this.Values)
            {
                values[n] = value;
                n++;
            }
            return values;
        }

        public double GetValue(string featurename)
        {
            // A missing name yields 0, which cannot be told apart from a stored 0.
            double value = 0;
            if (this.ContainsKey(featurename))
                value = (double)this[featurename];

            return value;
        }

        public string GetNamesAndValues()
        {
            string values = "";
            foreach (string name in this.Keys)
                values = values + name + ";" + ((double)this[name]).ToString() + ";";
            return values.Trim(";".ToCharArray());
        }
    }
}
