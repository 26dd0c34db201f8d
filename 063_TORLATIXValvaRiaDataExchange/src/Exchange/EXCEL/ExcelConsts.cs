/*
 * Defines the fixed object types of the Excel exchange. Each ObjectType pairs a name, the main
 * table group it belongs to, a type code and a caption. ObjTypeValue turns the code into text for
 * the section and node groups only.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL
{
    public static class ExcelConsts
    {
        public enum Types
        {
            PRJ,
            JOB,
            SEC, LAT, SUR, NOD, CON, REG
        }

        /// <summary>
        /// Groups the object types: section-side, node-side, or general project data.
        /// </summary>
        public enum MainTables
        {
            SECTION, 
            NODE, 
            GENERAL
        }

        /// <summary>
        /// Immutable: all four properties are get-only and are set only in the constructor.
        /// </summary>
        public class ObjectType
        {
            public string Name { get; }
            public MainTables MainTable { get; }
            public Types Type { get; }
            public string Caption { get; }

            public ObjectType(string name, MainTables mainTable, Types type, string caption)
            {
                this.Name = name;
                this.MainTable = mainTable;
                this.Type = type;
                this.Caption = caption;
            }

            /// <summary>
            /// Returns the code's name for the six section and node codes; PRJ and JOB fall to the
            /// default and give an empty string.
            /// </summary>
            public string ObjTypeValue
            {
                get
                {
                    switch (this.Type)
                    {
                        case Types.SEC: return "SEC";
                        case Types.LAT: return "LAT";
                        case Types.NOD: return "NOD";
                        case Types.CON: return "CON";
                        case Types.SUR: return "SUR";
                        case Types.REG: return "REG";
                        default: return string.Empty;
                    }
                }
            }
        }

        public static readonly ObjectType ProjectData = new ObjectType("PROJECT", MainTables.GENERAL, Types.PRJ, "Project Data");
        public static readonly ObjectType JobInfo = new ObjectType("JOB", MainTables.GENERAL, Types.JOB, "Job Information");

        public static readonly ObjectType Section = new ObjectType("SECTION", MainTables.SECTION, Types.SEC, "Section");
        /// <summary>
        /// The name "LS" differs from the ObjTypeValue "LAT" of this type.
        /// </summary>
        public static readonly ObjectType Lateral = new ObjectType("LS", MainTables.SECTION, Types.LAT, "Lateral");
        public static readonly ObjectType Surface = new ObjectType("SUR", MainTables.SECTION, Types.SUR, "Surface");

        public static readonly ObjectType Node = new ObjectType("NODE", MainTables.NODE, Types.NOD, "Node");
        public static readonly ObjectType Connector = new ObjectType("CON", MainTables.NODE, Types.CON, "Connector");
        public static readonly ObjectType Region = new ObjectType("REG", MainTables.NODE, Types.REG, "Region");
    }
}
