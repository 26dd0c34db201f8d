/*
 * Stores the values that describe one report section: an identifier, a counter, a name, a length,
 * a reference and a text for each of its start and end nodes, and a flow direction number. Each
 * public property reads and writes only its own private backing field, with no checks or
 * conversion, so whatever a caller assigns, including a null string or an empty Guid, comes back
 * unchanged. Nothing here links the properties to each other or requires them to be set in any
 * order.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;

using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.DrawGraph;

using combit.ListLabel18;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SectionInspectionReport
    {
        protected partial class ReportSection
        {
            /// <summary>
            /// Until it is assigned, this field holds Guid.Empty, and the getter returns that value
            /// rather than failing.
            /// </summary>
            private Guid m_sectionID;
            public Guid SectionID
            {
                // NoInlining stops the JIT from inlining this accessor, so each read or write
                // stays a separate method call; every accessor below carries the same attribute.
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get => m_sectionID;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set => m_sectionID = value;
            }

            /// <summary>
            /// Starts at 0, and the setter takes any int, including negative values, because there
            /// is no range check.
            /// </summary>
            private int m_counter;
            public int Counter
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get => m_counter;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set => m_counter = value;
            }

            /// <summary>
            /// Stays null until assigned, so code that reads Name must allow for a null string.
            /// </summary>
            private string m_name;
            public string Name
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get => m_name;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set => m_name = value;
            }

            /// <summary>
            /// Held as a decimal, so a value such as 12.35 is stored exactly instead of being
            /// rounded the way a double would be; it defaults to 0.
            /// </summary>
            private decimal m_length;
            public decimal Length
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get => m_length;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set => m_length = value;
            }

            /// <summary>
            /// Only the Guid is kept here; the matching text is in StartNodeInfo, and nothing keeps
            /// the two values in step.
            /// </summary>
            private Guid m_startNodeREF;
            public Guid StartNodeREF
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get => m_startNodeREF;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set => m_startNodeREF = value;
            }

            /// <summary>
            /// Null until set, like Name.
            /// </summary>
            private string m_startNodeInfo;
            public string StartNodeInfo
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get => m_startNodeInfo;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set => m_startNodeInfo = value;
            }

            /// <summary>
            /// Paired with EndNodeInfo in the same loose way as the start node fields.
            /// </summary>
            private Guid m_endNodeREF;
            public Guid EndNodeREF
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get => m_endNodeREF;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set => m_endNodeREF = value;
            }

            private string m_endNodeInfo;
            public string EndNodeInfo
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get => m_endNodeInfo;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set => m_endNodeInfo = value;
            }

            /// <summary>
            /// Kept as a raw int with no check against allowed values, so any integer passes
            /// through unchanged.
            /// </summary>
            private int m_flowDir;
            public int FlowDir
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get => m_flowDir;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set => m_flowDir = value;
            }
        }
    }
}
