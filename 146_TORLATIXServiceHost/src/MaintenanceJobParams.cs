/*
 * Carries a maintenance action and its arguments for a maintenance job, and converts them to and
 * from line-based text. Serialize writes a block framed by two "Type_MaintenanceJobParams" lines:
 * the BaseJobParams fields come first, then "key:=value" lines. DeSerialize splits the text into
 * lines and creates the instance at the first header line. It lets BaseJobParams.DeSerialize read
 * its part through the shared index, then fills the remaining fields until the closing header.
 * Arguments survive the round trip only as strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.Core;
using static TORLATIX.Core.Core;
using TORLATIX.DatabaseLib.Mapping;
using TORLATIX.DatabaseLib.Interface;
using TORLATIX.DatabaseLib.Access;
using TORLATIX.Data;
using TORLATIX.Core.Environment;
using TORLATIX.Core.Windows;
using static TORLATIX.Core.Translation;
using TORLATIX.Entity.Common;
using TORLATIX.Entity.Integration;
using TORLATIX.Entity.Common.Object;
using TORLATIX.Entity.Common.Object.Access;
using TORLATIX.Entity.Common.Object.Integration.Object;
using TORLATIX.Entity.Common.Object.Integration.Object.Read;
using TORLATIX.Entity.Common.Object.Integration.Object.Export;
using ValvaRia.Data.Interfaces;
using ValvaRia.Ops;

using System.Windows.Forms;



namespace TORLATIX.ServiceHost
{
    #region MaintenanceJobParams

    [Serializable()]
    public class MaintenanceJobParams : BaseJobParams
    {
        #region Properties

        private ServiceHostMaintenance m_maintenance;
        /// <summary>
        /// Any element type is accepted, but Serialize writes each element through ToString.
        /// DeSerialize therefore hands back string elements, not the original objects.
        /// </summary>
        private object[] m_parameters;

        public ServiceHostMaintenance Maintenance
        {
            get { return m_maintenance; }
            set { m_maintenance = value; }
        }

        public object[] Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value; }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Example: a Maintenance with integer value 2 and Parameters {5, null} produce, after the
        /// base block, these lines: "Maintenance:=2", "Parameters:=List_Parameters", "5", an empty
        /// line, "List_Parameters", and then the closing header line.
        /// </summary>
        public static String Serialize(MaintenanceJobParams param)
        {
            String s = "";

            s += "Type_MaintenanceJobParams\r\n";

            s += BaseJobParams.Serialize(param);

            // Stored as the enum's integer value, so renumbering ServiceHostMaintenance changes
            // how previously written text is read back.
            s += "Maintenance:=" + ((int)(param.Maintenance)).ToString() + "\r\n";

            if (param.Parameters != null && param.Parameters.Length > 0)
            {
                s += "Parameters:=List_Parameters\r\n";
                foreach (object o in param.Parameters)
                {
                    // A null element becomes an empty line, because o?.ToString() yields null and
                    // concatenating null adds nothing.
                    s += o?.ToString() + "\r\n";
                }
                s += "List_Parameters\r\n";
            }
            else
            {
                // A null or empty array writes an empty value, which DeSerialize skips. An empty
                // array therefore comes back as null.
                s += "Parameters:=\r\n";
            }


            s += "Type_MaintenanceJobParams\r\n";

            return s;
        }
 
        public static MaintenanceJobParams DeSerialize(String str)
        {
            MaintenanceJobParams param = null;
            String marker;
            String[] lines; 

            if (string.IsNullOrEmpty(str) == false)
            {
                // Removing '\r' first lets text with either "\r\n" or "\n" line endings split into
                // the same lines.
                lines = str.Replace("\r", "").Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    if (string.IsNullOrEmpty(lines[i]) == false)
                    {
                        if (lines[i].StartsWith("Type_MaintenanceJobParams"))
                        {
                            // The closing header starts with the same text as the opening one.
                            // Meeting it once an instance exists ends parsing.
                            if (param != null)
                                break;

                            param = new MaintenanceJobParams();

                            // i is passed by ref so the base reader can move past the lines it
                            // reads, and the loop resumes after them.
                            BaseJobParams.DeSerialize(lines, ref i, param);
                        }
                        else if (lines[i].StartsWith("Maintenance:="))
                            param.Maintenance = (ServiceHostMaintenance)(ServiceHostHelper.Value(lines[i]).ToInt(0));
                        else if (lines[i].StartsWith("Parameters:="))
                        {
                            marker = ServiceHostHelper.Value(lines[i]);
                            if (string.IsNullOrEmpty(marker) == false)
                            {
                                i++;
                                List<object> parameters = new List<object>();

                                // Collects every line up to the one starting with the marker,
                                // empty lines included. A null element written as an empty line
                                // therefore returns as an empty string.
                                while (lines[i].StartsWith(marker) == false)
                                {
                                    parameters.Add(lines[i++]);
                                }
                                param.Parameters = parameters.ToArray();
                            }
                        }

                        if (lines[i].StartsWith("Type_CityworksExportParams"))
                        {
                            if (param != null)
                                break;
                        }
                    }
                }
            }

            // Null when the input is null or empty, or when it contains no header line.
            return param;
        }

        #endregion

    }

    #endregion

}
