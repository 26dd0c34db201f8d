/*
 * Builds fixed sample inspections for the RatingExample form. Each builder creates one
 * ObjectRecord, pushes DefectRecord rows onto it in order and returns it. Row codes come from
 * EncryptedStrings.Get lookups by numeric key, so their text is resolved at run time. In every
 * builder the second DefectRecord argument climbs from 0 to the ObjectRecord's fourth argument,
 * and the last integer argument climbs too, though not always by one. Only ExampleDANDAS changes
 * form state: it sets singleScoreSystem before building.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Standards
{
    public partial class RatingExample : Form
    {
        /// <summary>
        /// NoInlining keeps each builder as its own method, so the JIT never folds it into a caller
        /// and it appears as a separate frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ObjectRecord ExampleDANDAS()
        {
            // No builder in this file clears this flag, so it stays set on the form after this
            // call, even if another builder runs next.
            singleScoreSystem = true;
            // The fourth argument, 27.6M, equals the second argument of the last pushed row.
            // ConstructionType.Unknown is used here, while the other builders pick a WRC type.
            var obj = new ObjectRecord(Guid.NewGuid(), 0, 0, 27.6M, 1, "", "", "", "", "", false, false, 0, 0, ConstructionType.Unknown, 0, 0);

            // This opening row passes 5.0M in the eighth slot and starts the trailing integer at
            // 1.
            obj.Push(new DefectRecord(Guid.NewGuid(), 0M, EncryptedStrings.Get(29184), 0, 0, null, null, 5.0M, null, null, null, null, null, false, null, null, 1));

            // This row pairs with the next one. Both use code key 29192 and the second string
            // 28886, and only the first string differs: 13492 here, 28920 there.
            obj.Push(new DefectRecord(Guid.NewGuid(), 3.5M, EncryptedStrings.Get(29192), 4, 5, EncryptedStrings.Get(13492), EncryptedStrings.Get(28886), null, null, null, null, null, null, false, null, null, 2));

            obj.Push(new DefectRecord(Guid.NewGuid(), 5.5M, EncryptedStrings.Get(29192), 3, 7, EncryptedStrings.Get(28920), EncryptedStrings.Get(28886), null, null, null, null, null, null, false, null, null, 3));

            obj.Push(new DefectRecord(Guid.NewGuid(), 12.5M, EncryptedStrings.Get(29206), 1, 0, null, null, null, null, null, null, null, null, false, null, null, 4));

            obj.Push(new DefectRecord(Guid.NewGuid(), 14M, EncryptedStrings.Get(29216), 2, 3, null, null, 20.0M, null, null, null, null, null, false, null, null, 5));

            // A second pair built the same way: key 29224 with 13492 then 28920, both sharing
            // 28880. The trailing integer jumps from 5 to 7, so 6 is never used.
            obj.Push(new DefectRecord(Guid.NewGuid(), 22.5M, EncryptedStrings.Get(29224), 0, 0, EncryptedStrings.Get(13492), EncryptedStrings.Get(28880), null, null, null, null, null, null, false, null, null, 7));

            obj.Push(new DefectRecord(Guid.NewGuid(), 23M, EncryptedStrings.Get(29224), 0, 0, EncryptedStrings.Get(28920), EncryptedStrings.Get(28880), null, null, null, null, null, null, false, null, null, 8));

            // The closing position, 27.6M, matches the ObjectRecord value, which ties the last row
            // to the object's end.
            obj.Push(new DefectRecord(Guid.NewGuid(), 27.6M, EncryptedStrings.Get(29236), 0, 0, null, null, 15.0M, null, null, null, null, null, false, null, null, 9));

            return obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ObjectRecord ExampleMSCC3_1()
        {
            // The header is the same as in ExampleMSCC3_2: 20M and WRCBrickwork.
            var obj = new ObjectRecord(Guid.NewGuid(), 0, 0, 20M, 1, "", "", "", "", "", false, false, 0, 0, ConstructionType.WRCBrickwork, 0, 0);

            // Key 29244 at 0M also opens ExampleMSCC3_2, and key 29316 at 20M closes both
            // builders.
            obj.Push(new DefectRecord(Guid.NewGuid(), 0M, EncryptedStrings.Get(29244), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 1));

            obj.Push(new DefectRecord(Guid.NewGuid(), 3.5M, EncryptedStrings.Get(29252), 3, 6, null, null, null, null, null, null, null, null, false, null, null, 2));

            obj.Push(new DefectRecord(Guid.NewGuid(), 5M, EncryptedStrings.Get(29260), 3, 9, null, null, null, null, null, null, null, null, false, null, null, 3));

            obj.Push(new DefectRecord(Guid.NewGuid(), 7M, EncryptedStrings.Get(29268), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 4));

            obj.Push(new DefectRecord(Guid.NewGuid(), 8M, EncryptedStrings.Get(29276), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 5));

            // Rows 6, 7 and 9 carry eighth-slot values that rise with position: 50.0M, 60.0M and
            // 80.0M.
            obj.Push(new DefectRecord(Guid.NewGuid(), 10.5M, EncryptedStrings.Get(29284), 0, 0, null, null, 50.0M, null, null, null, null, null, false, null, null, 6));

            // 10.59M sits only 0.09 past the row before it, and uses a different key (29292
            // against 29284).
            obj.Push(new DefectRecord(Guid.NewGuid(), 10.59M, EncryptedStrings.Get(29292), 0, 0, null, null, 60.0M, null, null, null, null, null, false, null, null, 7));

            obj.Push(new DefectRecord(Guid.NewGuid(), 13M, EncryptedStrings.Get(29298), 1, 2, null, null, null, null, null, null, null, null, false, null, null, 8));

            // The integer pair 9, 0 differs from the paired values such as 3, 6 used at earlier
            // positions.
            obj.Push(new DefectRecord(Guid.NewGuid(), 16.5M, EncryptedStrings.Get(29308), 9, 0, null, null, 80.0M, null, null, null, null, null, false, null, null, 9));

            obj.Push(new DefectRecord(Guid.NewGuid(), 20M, EncryptedStrings.Get(29316), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 10));

            return obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ObjectRecord ExampleMSCC3_2()
        {
            var obj = new ObjectRecord(Guid.NewGuid(), 0, 0, 20M, 1, "", "", "", "", "", false, false, 0, 0, ConstructionType.WRCBrickwork, 0, 0);

            // This builder shares only its first and last rows with ExampleMSCC3_1. Every row in
            // between is different.
            obj.Push(new DefectRecord(Guid.NewGuid(), 0M, EncryptedStrings.Get(29244), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 1));

            // This row and the next form a pair on key 29324. Both carry 28886 and 65.0M, and only
            // the first string changes, from 22888 to 29334.
            obj.Push(new DefectRecord(Guid.NewGuid(), 2.5M, EncryptedStrings.Get(29324), 0, 0, EncryptedStrings.Get(22888), EncryptedStrings.Get(28886), 65.0M, null, null, null, null, null, false, null, null, 2));

            obj.Push(new DefectRecord(Guid.NewGuid(), 3M, EncryptedStrings.Get(29324), 0, 0, EncryptedStrings.Get(29334), EncryptedStrings.Get(28886), 65.0M, null, null, null, null, null, false, null, null, 3));

            obj.Push(new DefectRecord(Guid.NewGuid(), 7.55M, EncryptedStrings.Get(29268), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 4));

            obj.Push(new DefectRecord(Guid.NewGuid(), 10M, EncryptedStrings.Get(29340), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 5));

            obj.Push(new DefectRecord(Guid.NewGuid(), 12M, EncryptedStrings.Get(29284), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 6));

            obj.Push(new DefectRecord(Guid.NewGuid(), 15M, EncryptedStrings.Get(29350), 2, 3, null, null, 15.0M, null, null, null, null, null, false, null, null, 7));

            // The trailing integer goes from 7 to 10, skipping 8 and 9, so this closing row
            // matches the 10 that ends ExampleMSCC3_1.
            obj.Push(new DefectRecord(Guid.NewGuid(), 20M, EncryptedStrings.Get(29316), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 10));

            return obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ObjectRecord ExampleMSCC4_1()
        {
            // The int literal 35 sits where other builders pass M-suffixed values. An int converts
            // implicitly to decimal, so no suffix is needed.
            var obj = new ObjectRecord(Guid.NewGuid(), 0, 0, 35, 1, "", "", "", "", "", false, false, 0, 0, ConstructionType.WRCBrickwork, 0, 0);

            // This builder and ExamplePACP4_1 both open with key 29358, then 29252 at 2.5M, then
            // 29368 at 10M, and both end with 29376 at 35M. They differ at 2.75M and 15M.
            obj.Push(new DefectRecord(Guid.NewGuid(), 0M, EncryptedStrings.Get(29358), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 1));

            obj.Push(new DefectRecord(Guid.NewGuid(), 2.5M, EncryptedStrings.Get(29252), 3, 6, null, null, null, null, null, null, null, null, false, null, null, 2));

            // This row uses key 29260 with 20.0M. At the same position, ExamplePACP4_1 uses 29384
            // and passes nothing in that slot.
            obj.Push(new DefectRecord(Guid.NewGuid(), 2.75M, EncryptedStrings.Get(29260), 5, 6, null, null, 20.0M, null, null, null, null, null, false, null, null, 3));

            obj.Push(new DefectRecord(Guid.NewGuid(), 10M, EncryptedStrings.Get(29368), 3, 9, null, null, null, null, null, null, null, null, false, null, null, 4));

            obj.Push(new DefectRecord(Guid.NewGuid(), 15M, EncryptedStrings.Get(29276), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 5));

            obj.Push(new DefectRecord(Guid.NewGuid(), 35M, EncryptedStrings.Get(29376), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 6));

            return obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ObjectRecord ExamplePACP4_1()
        {
            // The header is the same as in ExampleMSCC4_1, so the two results differ only in the
            // rows pushed below.
            var obj = new ObjectRecord(Guid.NewGuid(), 0, 0, 35, 1, "", "", "", "", "", false, false, 0, 0, ConstructionType.WRCBrickwork, 0, 0);

            obj.Push(new DefectRecord(Guid.NewGuid(), 0M, EncryptedStrings.Get(29358), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 1));

            obj.Push(new DefectRecord(Guid.NewGuid(), 2.5M, EncryptedStrings.Get(29252), 3, 6, null, null, null, null, null, null, null, null, false, null, null, 2));

            obj.Push(new DefectRecord(Guid.NewGuid(), 2.75M, EncryptedStrings.Get(29384), 5, 6, null, null, null, null, null, null, null, null, false, null, null, 3));

            obj.Push(new DefectRecord(Guid.NewGuid(), 10M, EncryptedStrings.Get(29368), 3, 9, null, null, null, null, null, null, null, null, false, null, null, 4));

            // Key 29394 with 15.0M replaces ExampleMSCC4_1's 29276 at this position, and that row
            // has no eighth-slot value.
            obj.Push(new DefectRecord(Guid.NewGuid(), 15M, EncryptedStrings.Get(29394), 0, 0, null, null, 15.0M, null, null, null, null, null, false, null, null, 5));

            // This row pairs with the next one on key 29404 and integers 12, 12. Both carry 29414,
            // and the first string changes from 22888 to 28920.
            obj.Push(new DefectRecord(Guid.NewGuid(), 16M, EncryptedStrings.Get(29404), 12, 12, EncryptedStrings.Get(22888), EncryptedStrings.Get(29414), null, null, null, null, null, null, false, null, null, 6));

            obj.Push(new DefectRecord(Guid.NewGuid(), 18.5M, EncryptedStrings.Get(29404), 12, 12, EncryptedStrings.Get(28920), EncryptedStrings.Get(29414), null, null, null, null, null, null, false, null, null, 7));

            obj.Push(new DefectRecord(Guid.NewGuid(), 35M, EncryptedStrings.Get(29376), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 8));

            return obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ObjectRecord ExamplePACP4_2()
        {
            // The header takes 37.5M, which matches the last row's position, and uses
            // ConstructionType.WRCConcretePipe.
            var obj = new ObjectRecord(Guid.NewGuid(), 0, 0, 37.5M, 1, "", "", "", "", "", false, false, 0, 0, ConstructionType.WRCConcretePipe, 0, 0);

            // Key 29422 both opens at 0 and closes at 37.5M, so the same code marks both ends.
            obj.Push(new DefectRecord(Guid.NewGuid(), 0, EncryptedStrings.Get(29422), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 1));

            // This pair on key 29432 follows the same pattern: 22888 then 28920, with 29414 shared
            // by both rows.
            obj.Push(new DefectRecord(Guid.NewGuid(), 3.5M, EncryptedStrings.Get(29432), 3, 0, EncryptedStrings.Get(22888), EncryptedStrings.Get(29414), null, null, null, null, null, null, false, null, null, 2));

            obj.Push(new DefectRecord(Guid.NewGuid(), 6.5M, EncryptedStrings.Get(29432), 3, 0, EncryptedStrings.Get(28920), EncryptedStrings.Get(29414), null, null, null, null, null, null, false, null, null, 3));

            obj.Push(new DefectRecord(Guid.NewGuid(), 7.77M, EncryptedStrings.Get(29440), 3, 6, null, null, null, null, null, null, null, null, false, null, null, 4));

            // This pair on key 29450 repeats the pattern with 29460 and gives 15.0M to both rows.
            obj.Push(new DefectRecord(Guid.NewGuid(), 8.5M, EncryptedStrings.Get(29450), 4, 5, EncryptedStrings.Get(22888), EncryptedStrings.Get(29460), 15.0M, null, null, null, null, null, false, null, null, 5));

            obj.Push(new DefectRecord(Guid.NewGuid(), 12M, EncryptedStrings.Get(29450), 4, 5, EncryptedStrings.Get(28920), EncryptedStrings.Get(29460), 15.0M, null, null, null, null, null, false, null, null, 6));

            obj.Push(new DefectRecord(Guid.NewGuid(), 15.6M, EncryptedStrings.Get(29468), 9, 0, null, null, null, null, null, null, null, null, false, null, null, 7));

            obj.Push(new DefectRecord(Guid.NewGuid(), 17.8M, EncryptedStrings.Get(29478), 8, 9, null, null, null, null, null, null, null, null, false, null, null, 8));

            obj.Push(new DefectRecord(Guid.NewGuid(), 19M, EncryptedStrings.Get(29486), 5, 0, null, null, null, null, null, null, null, null, false, null, null, 9));

            // At 22.45M, this is the only row in the builder with a value in the eighth slot
            // (70.0M) that is not part of a pair.
            obj.Push(new DefectRecord(Guid.NewGuid(), 22.45M, EncryptedStrings.Get(29498), 9, 11, null, null, 70.0M, null, null, null, null, null, false, null, null, 10));

            obj.Push(new DefectRecord(Guid.NewGuid(), 34M, EncryptedStrings.Get(29508), 5, 0, null, null, null, null, null, null, null, null, false, null, null, 11));

            obj.Push(new DefectRecord(Guid.NewGuid(), 37.5M, EncryptedStrings.Get(29422), 0, 0, null, null, null, null, null, null, null, null, false, null, null, 12));

            return obj;
        }
    }
}
