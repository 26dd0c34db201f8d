/*
 * Builds fixed sample inspection records for the rating form. Each private method creates one
 * ObjectRecord, pushes a hard-coded sequence of DefectRecords onto it in ascending distance order,
 * and returns it. Before building, each method sets scoring flags that are fields of the form
 * rather than locals. Calling a method therefore changes the form's state as well as producing a
 * record, and whichever example ran last decides the flag values in effect. Text values come from
 * StringTable lookups by number. Only the DWA M 149 example passes literal empty strings to the
 * ObjectRecord constructor.
 */
using System;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Examples;
using TORLATIX.ValvaRia.DB;
using QSValvaRia.Sewerdata;

namespace TORLATIX.ValvaRia.Standards
{
    public partial class RatingExample : Form
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its caller, so it stays a
        /// separate frame. The method returns a 26.6 record holding nine defects, with three pairs
        /// linked by a shared ContinuousDefectNo value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ObjectRecord ExampleIsybauXML_1()
        {
            // This is a form field, not a local, so setting it here changes scoring for whatever
            // uses the form afterwards, not just for this record.
            singleScoreSystem = true;
            // The third numeric argument, 26.6, matches the distance of the closing defect pushed
            // last, 26.6m.
            ObjectRecord objrecord = new ObjectRecord(Guid.NewGuid(),
                0, 0, 26.6,
                1, StringTable.Get(29518), StringTable.Get(29526), StringTable.Get(28880), StringTable.Get(28886),
                StringTable.Get(3928),
                false, false, 0, 0,
                ConstructionType.ENFlexBendMaterial, 0, 0);

            DefectRecord Def;
            // The first defect sits at distance 0.0 with code 29532, the same opening entry that
            // every example in this class uses.
            Def = new DefectRecord(Guid.NewGuid(), 0.0m, StringTable.Get(29532), 1);
            Def.Clock1 = 0;
            Def.Clock2 = 0;
            objrecord.Push(Def);

            // This entry and the one at 4.5 share ContinuousDefectNo 28886. The first carries
            // ContinuousDefect 13492 and the second 23470, so the two form a linked pair. The same
            // pattern repeats for 12.5/14.0 with 28880 and for 22.5/23.0 with 28950.
            Def = new DefectRecord(Guid.NewGuid(), 3.5m, StringTable.Get(29546), 2);
            Def.Clock1 = 12;
            Def.Clock2 = 0;
            // Only the 13492 half of each pair sets Quant1 in this example; the matching 23470
            // half leaves it unassigned.
            Def.Quant1 = 2;
            Def.ContinuousDefect = StringTable.Get(13492);
            Def.ContinuousDefectNo = StringTable.Get(28886);
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 4.5m, StringTable.Get(29546), 3);
            Def.Clock1 = 12;
            Def.Clock2 = 0;
            Def.ContinuousDefect = StringTable.Get(23470);
            Def.ContinuousDefectNo = StringTable.Get(28886);
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 12.5m, StringTable.Get(29546), 4);
            Def.Clock1 = 12;
            Def.Clock2 = 0;
            Def.Quant1 = 1;
            Def.ContinuousDefect = StringTable.Get(13492);
            Def.ContinuousDefectNo = StringTable.Get(28880);
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 14.0m, StringTable.Get(29546), 5);
            Def.Clock1 = 12;
            Def.Clock2 = 0;
            Def.ContinuousDefect = StringTable.Get(23470);
            Def.ContinuousDefectNo = StringTable.Get(28880);
            objrecord.Push(Def);

            // This is a standalone entry with no ContinuousDefect link. Quant1 = 100 and Clock1 =
            // 3 give it a quantity and a position.
            Def = new DefectRecord(Guid.NewGuid(), 17.0m, StringTable.Get(29560), 6);
            Def.Clock1 = 3;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 22.5m, StringTable.Get(29546), 7);
            Def.Clock1 = 6;
            Def.Clock2 = 0;
            Def.Quant1 = 2;
            Def.ContinuousDefect = StringTable.Get(13492);
            Def.ContinuousDefectNo = StringTable.Get(28950);
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 23.0m, StringTable.Get(29546), 8);
            Def.Clock1 = 6;
            Def.Clock2 = 0;
            Def.ContinuousDefect = StringTable.Get(23470);
            Def.ContinuousDefectNo = StringTable.Get(28950);
            objrecord.Push(Def);

            // The closing entry uses code 29574 at the record's full 26.6 distance. Its fourth
            // argument, 9, continues the sequence 1..9 used in this method.
            Def = new DefectRecord(Guid.NewGuid(), 26.6m, StringTable.Get(29574), 9);
            Def.Clock1 = 0;
            Def.Clock2 = 0;
            objrecord.Push(Def);

            // The record is returned with the defects in the order they were pushed.
            return objrecord;
        }
        /// <summary>
        /// NoInlining again keeps the method out of its caller. This example uses the same flag
        /// setting as the first but a different set of defect codes and a 36.6 distance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ObjectRecord ExampleIsybauXML_2()
        {
            singleScoreSystem = true;
            // Unlike the first example, the second numeric argument here is 650 and the second
            // string is 29028 instead of 29526.
            ObjectRecord objrecord = new ObjectRecord(Guid.NewGuid(),
                0, 650, 36.6,
                1, StringTable.Get(29588), StringTable.Get(29028), StringTable.Get(28880), StringTable.Get(28886),
                StringTable.Get(3928),
                false, false, 0, 0,
                ConstructionType.ENFlexBendMaterial, 0, 0);

            DefectRecord Def;
            Def = new DefectRecord(Guid.NewGuid(), 0.0m, StringTable.Get(29532), 1);
            Def.Clock1 = 0;
            Def.Clock2 = 0;
            objrecord.Push(Def);

            // In this example the ContinuousDefect fields are assigned explicitly rather than left
            // unset, so none of these entries are linked to each other.
            Def = new DefectRecord(Guid.NewGuid(), 3.9m, StringTable.Get(29560), 2);
            Def.Clock1 = 9;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            Def.ContinuousDefect = "";
            Def.ContinuousDefectNo = "";
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 4.5m, StringTable.Get(29596), 3);
            Def.Clock1 = 9;
            Def.Clock2 = 0;
            Def.Quant1 = 10;
            Def.ContinuousDefect = "";
            Def.ContinuousDefectNo = "";
            objrecord.Push(Def);

            // This is the only entry in this method with Clock2 set to a non-zero value, 12,
            // alongside Clock1 = 12.
            Def = new DefectRecord(Guid.NewGuid(), 12.3m, StringTable.Get(29608), 4);
            Def.Clock1 = 12;
            Def.Clock2 = 12;
            Def.Quant1 = 1;
            Def.ContinuousDefect = "";
            Def.ContinuousDefectNo = "";
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 19.9m, StringTable.Get(29560), 5);
            Def.Clock1 = 3;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            Def.ContinuousDefect = "";
            Def.ContinuousDefectNo = "";
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 33.0m, StringTable.Get(29622), 6);
            Def.Clock1 = 6;
            Def.Clock2 = 0;
            Def.Quant1 = 10;
            // AtJoint is set only on this entry in this method.
            Def.AtJoint = true;
            objrecord.Push(Def);

            // The fourth argument is 9 although only six defects precede it, so the sequence
            // numbers here are not consecutive.
            Def = new DefectRecord(Guid.NewGuid(), 36.6m, StringTable.Get(29574), 9);
            Def.Clock1 = 0;
            Def.Clock2 = 0;
            objrecord.Push(Def);

            return objrecord;
        }

        /// <summary>
        /// This third example builds the longest single-score record in the class, 44.6 with
        /// seventeen defects, including several pairs of entries at the same distance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ObjectRecord ExampleIsybauXML_3()
        {
            singleScoreSystem = true;
            // Compared with the second example, the fifth string argument is 28880 instead of
            // 3928.
            ObjectRecord objrecord = new ObjectRecord(Guid.NewGuid(),
                0, 650, 44.6,
                1, StringTable.Get(29634), StringTable.Get(29028), StringTable.Get(28880), StringTable.Get(28886),
                StringTable.Get(28880),
                false, false, 0, 0,
                ConstructionType.ENFlexBendMaterial, 0, 0);

            DefectRecord Def;
            Def = new DefectRecord(Guid.NewGuid(),  0.0m, StringTable.Get(29532), 1);
            Def.Clock1 = 0;
            Def.Clock2 = 0;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(),  4.8m, StringTable.Get(29546), 2);
            Def.Clock1 = 3;
            Def.Clock2 = 0;
            Def.Quant1 = 1;
            Def.ContinuousDefect = StringTable.Get(13492);
            Def.ContinuousDefectNo = StringTable.Get(28886);
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(),  5.8m, StringTable.Get(29546), 3);
            Def.Clock1 = 3;
            Def.Clock2 = 0;
            // Quant1 is set to 0 explicitly on the closing half of each linked pair here. In the
            // first example that half leaves it unset.
            Def.Quant1 = 0;
            Def.ContinuousDefect = StringTable.Get(23470);
            Def.ContinuousDefectNo = StringTable.Get(28886);
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(),  6.0m, StringTable.Get(29546), 4);
            Def.Clock1 = 6;
            Def.Clock2 = 0;
            Def.Quant1 = 1;
            Def.ContinuousDefect = StringTable.Get(13492);
            Def.ContinuousDefectNo = StringTable.Get(28880);
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(),  7.9m, StringTable.Get(29546), 5);
            Def.Clock1 = 6;
            Def.Clock2 = 0;
            Def.Quant1 = 0;
            Def.ContinuousDefect = StringTable.Get(23470);
            Def.ContinuousDefectNo = StringTable.Get(28880);
            objrecord.Push(Def);

            // Code 29642 appears three times in this method, at 11.9, 25.5 and 29.5, each time
            // with Quant1 = 100 and no ContinuousDefect link.
            Def = new DefectRecord(Guid.NewGuid(), 11.9m, StringTable.Get(29642), 6);
            Def.Clock1 = 3;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 22.2m, StringTable.Get(29546), 7);
            Def.Clock1 = 12;
            Def.Clock2 = 0;
            Def.Quant1 = 1;
            Def.ContinuousDefect = StringTable.Get(13492);
            Def.ContinuousDefectNo = StringTable.Get(28950);
            objrecord.Push(Def);

            // This entry shares distance 22.2 with the one above but has a different code and
            // ContinuousDefectNo 29028. It therefore opens a second linked run, which is closed at
            // 31.5 by the entry also using 29028.
            Def = new DefectRecord(Guid.NewGuid(), 22.2m, StringTable.Get(29656), 8);
            Def.Clock1 = 12;
            Def.Clock2 = 0;
            Def.Quant1 = 0;
            Def.ContinuousDefect = StringTable.Get(13492);
            Def.ContinuousDefectNo = StringTable.Get(29028);
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 25.5m, StringTable.Get(29642), 9);
            Def.Clock1 = 3;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 29.5m, StringTable.Get(29642), 10);
            Def.Clock1 = 9;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 31.5m, StringTable.Get(29546), 11);
            Def.Clock1 = 12;
            Def.Clock2 = 0;
            Def.Quant1 = 0;
            Def.ContinuousDefect = StringTable.Get(23470);
            Def.ContinuousDefectNo = StringTable.Get(28950);
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 31.5m, StringTable.Get(29656), 12);
            Def.Clock1 = 12;
            Def.Clock2 = 0;
            Def.Quant1 = 0;
            Def.ContinuousDefect = StringTable.Get(23470);
            Def.ContinuousDefectNo = StringTable.Get(29028);
            objrecord.Push(Def);

            // Two more runs open together at 36.1, linked by 29178 and 29680, and both close
            // together at 37.1. Push order decides which entry of a same-distance pair comes
            // first.
            Def = new DefectRecord(Guid.NewGuid(), 36.1m, StringTable.Get(29546), 13);
            Def.Clock1 = 12;
            Def.Clock2 = 0;
            Def.Quant1 = 3;
            Def.ContinuousDefect = StringTable.Get(13492);
            Def.ContinuousDefectNo = StringTable.Get(29178);
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 36.1m, StringTable.Get(29668), 14);
            Def.Clock1 = 12;
            Def.Clock2 = 0;
            Def.Quant1 = 0;
            Def.ContinuousDefect = StringTable.Get(13492);
            Def.ContinuousDefectNo = StringTable.Get(29680);
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 37.1m, StringTable.Get(29546), 15);
            Def.Clock1 = 12;
            Def.Clock2 = 0;
            Def.Quant1 = 0;
            Def.ContinuousDefect = StringTable.Get(23470);
            Def.ContinuousDefectNo = StringTable.Get(29178);
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 37.1m, StringTable.Get(29668), 16);
            Def.Clock1 = 12;
            Def.Clock2 = 0;
            Def.Quant1 = 0;
            Def.ContinuousDefect = StringTable.Get(23470);
            Def.ContinuousDefectNo = StringTable.Get(29680);
            objrecord.Push(Def);

            // The closing entry at 44.6 matches the record length given to the constructor and
            // carries sequence number 17.
            Def = new DefectRecord(Guid.NewGuid(), 44.6m, StringTable.Get(29574), 17);
            Def.Clock1 = 0;
            Def.Clock2 = 0;
            objrecord.Push(Def);

            return objrecord;
        }

        /* DWA M 149 */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ObjectRecord ExampleDWA_M149_1()
        {
            // Clearing singleScoreSystem and setting isDWA_M149 switches the form's shared state
            // to the DWA M 149 mode before the record is built.
            singleScoreSystem = false;
            isDWA_M149 = true;
            // This record passes empty strings for the first three text arguments, repeats 29686
            // for the last two, and uses ConstructionType.Unknown. It also has a final numeric
            // argument of 0.5 where the Isybau examples pass 0.
            ObjectRecord objrecord = new ObjectRecord(Guid.NewGuid(),
                0, 300, 48.5,
                1, "", "", "", StringTable.Get(29686), StringTable.Get(29686),
                false, false, 0, 0,
                ConstructionType.Unknown, 0, 0.5);

            DefectRecord Def;
            Def = new DefectRecord(Guid.NewGuid(), 0.0m, StringTable.Get(29532), 1);
            Def.Clock1 = 0;
            Def.Clock2 = 0;
            objrecord.Push(Def);

            // Entries in this method do not set ContinuousDefect, so none of these defects are
            // linked into pairs.
            Def = new DefectRecord(Guid.NewGuid(), 2.5m, StringTable.Get(29560), 2);
            Def.Clock1 = 2;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 10.6m, StringTable.Get(29560), 3);
            Def.Clock1 = 1;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            objrecord.Push(Def);

            // Several distances hold two entries, here 10.6, and later 16.4, 23.2, 26.4 and 32.3.
            // Each pair is pushed in sequence-number order.
            Def = new DefectRecord(Guid.NewGuid(), 10.6m, StringTable.Get(29696), 4);
            Def.Clock1 = 3;
            Def.Clock2 = 0;
            Def.Quant1 = 3;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 16.4m, StringTable.Get(29706), 5);
            Def.Clock1 = 2;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 16.4m, StringTable.Get(29720), 6);
            Def.Clock1 = 2;
            Def.Clock2 = 0;
            objrecord.Push(Def);

            // This entry uses code 29560 but, unlike the other entries with that code, leaves
            // Quant1 unset.
            Def = new DefectRecord(Guid.NewGuid(), 18.7m, StringTable.Get(29560), 7);
            Def.Clock1 = 11;
            Def.Clock2 = 0;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 19.1m, StringTable.Get(29546), 8);
            Def.Clock1 = 11;
            Def.Clock2 = 0;
            // Quant1 takes a fractional value, 0.49, here, where the other examples use whole
            // numbers such as 1, 2, 10 or 100.
            Def.Quant1 = 0.49;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 23.2m, StringTable.Get(29706), 9);
            Def.Clock1 = 10;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 23.2m, StringTable.Get(29596), 10);
            Def.Clock1 = 10;
            Def.Clock2 = 0;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 26.4m, StringTable.Get(29706), 11);
            Def.Clock1 = 2;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 26.4m, StringTable.Get(29596), 12);
            Def.Clock1 = 2;
            Def.Clock2 = 0;
            objrecord.Push(Def);

            // Clock1 = 11 with Clock2 = 1 gives a two-value clock setting. Most entries in this
            // class leave Clock2 at 0.
            Def = new DefectRecord(Guid.NewGuid(), 30.2m, StringTable.Get(29732), 13);
            Def.Clock1 = 11;
            Def.Clock2 = 1;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 32.3m, StringTable.Get(29560), 14);
            Def.Clock1 = 10;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 32.3m, StringTable.Get(29696), 15);
            Def.Clock1 = 10;
            Def.Clock2 = 0;
            Def.Quant1 = 10;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 34.4m, StringTable.Get(29560), 16);
            Def.Clock1 = 1;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            objrecord.Push(Def);

            // Two entries with code 29746 are flagged AtJoint, at 36.1 and 38.0. Both have Quant1
            // = 15 and differ in Clock2, 1 versus 2.
            Def = new DefectRecord(Guid.NewGuid(), 36.1m, StringTable.Get(29746), 17);
            Def.Clock1 = 11;
            Def.Clock2 = 1;
            Def.Quant1 = 15;
            Def.AtJoint = true;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 38.0m, StringTable.Get(29746), 18);
            Def.Clock1 = 11;
            Def.Clock2 = 2;
            Def.Quant1 = 15;
            Def.AtJoint = true;
            objrecord.Push(Def);

            Def = new DefectRecord(Guid.NewGuid(), 42.1m, StringTable.Get(29560), 19);
            Def.Clock1 = 11;
            Def.Clock2 = 0;
            Def.Quant1 = 100;
            objrecord.Push(Def);

            // The closing entry sits at 48.3, while the constructor was given 48.5. Unlike the
            // single-score examples, the last distance here does not equal that argument.
            Def = new DefectRecord(Guid.NewGuid(), 48.3m, StringTable.Get(29574), 20);
            Def.Clock1 = 0;
            Def.Clock2 = 0;
            objrecord.Push(Def);

            // The record is returned with isDWA_M149 still set, so the form stays in that mode
            // until another example or caller changes the flags.
            return objrecord;
        }
    }
}
