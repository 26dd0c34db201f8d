/*
 * Declares the COM-visible scoring contracts: record interfaces that expose a string-keyed indexer
 * and decimal Score, Grade, ScoreCount and GradeCount values, an evaluator interface, the
 * ScoreClassType enum, and the delegates and IDispatch sink through which calculation results are
 * reported. The record interfaces share one member order and DispId scheme, with IDefectRecord
 * adding ScoreClass and IObjectRecord adding Push and per-group aggregates. IEvaluator's
 * signatures tie the levels together by type: Push takes an ObjectRecord, IObjectRecord.Push takes
 * a DefectRecord, and Rate returns a SystemRecord. Each interface carries a fixed Guid that COM
 * clients use to identify it.
 */
namespace TORLATIX.ValvaRia.Standards
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default and Hydraulics share the value 1, so they compare equal, a switch cannot use both as
    /// case labels, and converting 1 back to a name may yield either one; Undefined is 0, the value
    /// of an unassigned field.
    /// </summary>
    public enum ScoreClassType
    {
        Undefined = 0,
        Default = 1,
        Hydraulics = 1,
        Structural = 2,
        Operating = 3,
    }

    /// <summary>
    /// Because this interface derives from IUnknown, COM clients call its members through vtable
    /// slots in declaration order, so inserting or reordering members changes the layout they were
    /// built against.
    /// </summary>
    [ComVisible(true), Guid("695312A0-273C-4F49-83BC-B621D747A913"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDefectRecord
    {
        /// <summary>
        /// Values are looked up by string id and returned as object, so callers must cast to the
        /// type they expect.
        /// </summary>
        [DispId(0)]
        object this[ string id] { get; }
        [DispId(1)]
        decimal Score { get; }
        [DispId(2)]
        decimal Grade { get; }
        [DispId(3)]
        decimal ScoreCount { get; }
        [DispId(4)]
        decimal GradeCount { get; }
        /// <summary>
        /// From here the four values Score, Grade, ScoreCount and GradeCount repeat with the
        /// suffixes H, S and O, taking four consecutive DispIds per suffix.
        /// </summary>
        [DispId(5)]
        decimal ScoreH { get; }
        [DispId(6)]
        decimal GradeH { get; }
        [DispId(7)]
        decimal ScoreCountH { get; }
        [DispId(8)]
        decimal GradeCountH { get; }
        [DispId(9)]
        decimal ScoreS { get; }
        [DispId(10)]
        decimal GradeS { get; }
        [DispId(11)]
        decimal ScoreCountS { get; }
        [DispId(12)]
        decimal GradeCountS { get; }
        [DispId(13)]
        decimal ScoreO { get; }
        [DispId(14)]
        decimal GradeO { get; }
        [DispId(15)]
        decimal ScoreCountO { get; }
        [DispId(0x10)]
        decimal GradeCountO { get; }
        /// <summary>
        /// ScoreClass at DispId 0x11 (17) follows the sixteen decimal getters; IObjectRecord uses
        /// the same number for Push, which is allowed because DispIds are scoped to each interface.
        /// </summary>
        [DispId(0x11)]
        ScoreClassType ScoreClass { get; }
    }

    [ComVisible(true), Guid("083EA94C-4A5B-4f6f-B69C-48626A76D8FC"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEvaluator
    {
        [DispId(0)]
        void Bind(Catalog catalog, CatalogProfile profile, long scoreTarget);
        [DispId(1)]
        void Clear();
        [DispId(2)]
        ObjectRecord Push(ObjectRecord rec);
        [DispId(3)]
        SystemRecord Rate();
        [DispId(4)]
        DefectRecord RateSingleDefect(DefectRecord dr, ConstructionType constrType);
        [DispId(5)]
        SystemRecord RateBackground();
        [DispId(6)]
        bool Running();
        [DispId(7)]
        void StopRating();
        /// <summary>
        /// The three callbacks are delegate-typed properties with get and set rather than C#
        /// events, so a caller assigns a delegate directly instead of subscribing with += on an
        /// event.
        /// </summary>
        [DispId(8)]
        Evaluator_DefectCalculated DefectCalculated { get; set; }
        [DispId(9)]
        Evaluator_ObjectCalculated ObjectCalculated { get; set; }
        [DispId(10)]
        Evaluator_SystemCalculated SystemCalculated { get; set; }
    }

    public delegate void Evaluator_BkgndUpdater(RatingRecord record);

    public delegate void Evaluator_DefectCalculated(object sender, DefectRecord record);

    /// <summary>
    /// Unlike the other interfaces this one is IDispatch-based, so late-bound callers invoke its
    /// methods by DispId 0 to 2; their parameters match Evaluator_DefectCalculated,
    /// Evaluator_ObjectCalculated and Evaluator_SystemCalculated.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("CBAC1AB9-40A2-47C8-8F17-3D877E8BD5DD")]
    public interface IEvaluatorEvents
    {
        [DispId(0)]
        void m_defCalculated(object sender, DefectRecord record);
        [DispId(1)]
        void m_objCalculated(object sender, ObjectRecord record);
        [DispId(2)]
        void m_sysCalculated(object sender, SystemRecord record);
    }

    /// <summary>
    /// Repeats the common record members at DispIds 0 to 0x10, then adds Push for a DefectRecord
    /// and five aggregates (total, grade, count, peak, mean) for each of the hydraulic, structural
    /// and operating groups.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("EFAF4E2E-0D12-4B5B-A4F6-985FAF0D0CFD")]
    public interface IObjectRecord
    {
        [DispId(0)]
        object this[string id] { get; }
        [DispId(1)]
        decimal Score { get; }
        [DispId(2)]
        decimal Grade { get; }
        [DispId(3)]
        decimal ScoreCount { get; }
        [DispId(4)]
        decimal GradeCount { get; }
        [DispId(5)]
        decimal ScoreH { get; }
        [DispId(6)]
        decimal GradeH { get; }
        [DispId(7)]
        decimal ScoreCountH { get; }
        [DispId(8)]
        decimal GradeCountH { get; }
        [DispId(9)]
        decimal ScoreS { get; }
        [DispId(10)]
        decimal GradeS { get; }
        [DispId(11)]
        decimal ScoreCountS { get; }
        [DispId(12)]
        decimal GradeCountS { get; }
        [DispId(13)]
        decimal ScoreO { get; }
        [DispId(14)]
        decimal GradeO { get; }
        [DispId(15)]
        decimal ScoreCountO { get; }
        [DispId(0x10)]
        decimal GradeCountO { get; }
        [DispId(0x11)]
        DefectRecord Push(DefectRecord rec);
        [DispId(0x12)]
        decimal HydraulicTotal { get; }
        [DispId(0x13)]
        decimal HydraulicGrade { get; }
        /// <summary>
        /// DispId(20) is written in decimal and equals 0x14, so the numbering stays contiguous;
        /// likewise 30 equals 0x1e at OperatingCount.
        /// </summary>
        [DispId(20)]
        decimal HydraulicCount { get; }
        [DispId(0x15)]
        decimal HydraulicPeak { get; }
        [DispId(0x16)]
        decimal HydraulicMean { get; }
        [DispId(0x17)]
        decimal StructuralTotal { get; }
        [DispId(0x18)]
        decimal StructuralGrade { get; }
        [DispId(0x19)]
        decimal StructuralCount { get; }
        [DispId(0x1a)]
        decimal StructuralPeak { get; }
        [DispId(0x1b)]
        decimal StructuralMean { get; }
        [DispId(0x1c)]
        decimal OperatingTotal { get; }
        [DispId(0x1d)]
        decimal OperatingGrade { get; }
        [DispId(30)]
        decimal OperatingCount { get; }
        [DispId(0x1f)]
        decimal OperatingPeak { get; }
        [DispId(0x20)]
        decimal OperatingMean { get; }
    }

    public delegate void Evaluator_ObjectCalculated(object sender, ObjectRecord record);

    public delegate void Evaluator_SystemCalculated(object sender, SystemRecord record);

    /// <summary>
    /// Holds only the common record surface, the indexer and sixteen decimals at DispIds 0 to 0x10,
    /// with no ScoreClass or Push.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("BAE59C7B-90FD-4ece-A155-F3DBAB07B352")]
    public interface IRatingRecord
    {
        [DispId(0)]
        object this[string id] { get; }
        [DispId(1)]
        decimal Score { get; }
        [DispId(2)]
        decimal Grade { get; }
        [DispId(3)]
        decimal ScoreCount { get; }
        [DispId(4)]
        decimal GradeCount { get; }
        [DispId(5)]
        decimal ScoreH { get; }
        [DispId(6)]
        decimal GradeH { get; }
        [DispId(7)]
        decimal ScoreCountH { get; }
        [DispId(8)]
        decimal GradeCountH { get; }
        [DispId(9)]
        decimal ScoreS { get; }
        [DispId(10)]
        decimal GradeS { get; }
        [DispId(11)]
        decimal ScoreCountS { get; }
        [DispId(12)]
        decimal GradeCountS { get; }
        [DispId(13)]
        decimal ScoreO { get; }
        [DispId(14)]
        decimal GradeO { get; }
        [DispId(15)]
        decimal ScoreCountO { get; }
        [DispId(0x10)]
        decimal GradeCountO { get; }
    }

    /// <summary>
    /// Has the same seventeen members in the same order as IRatingRecord, so both share one vtable
    /// layout, yet they remain distinct COM interfaces because their Guids differ.
    /// </summary>
    [Guid("EDF2E4DC-B7ED-4E09-9E41-5A78B386C7E1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
    public interface ISystemRecord
    {
        [DispId(0)]
        object this[string id] { get; }
        [DispId(1)]
        decimal Score { get; }
        [DispId(2)]
        decimal Grade { get; }
        [DispId(3)]
        decimal ScoreCount { get; }
        [DispId(4)]
        decimal GradeCount { get; }
        [DispId(5)]
        decimal ScoreH { get; }
        [DispId(6)]
        decimal GradeH { get; }
        [DispId(7)]
        decimal ScoreCountH { get; }
        [DispId(8)]
        decimal GradeCountH { get; }
        [DispId(9)]
        decimal ScoreS { get; }
        [DispId(10)]
        decimal GradeS { get; }
        [DispId(11)]
        decimal ScoreCountS { get; }
        [DispId(12)]
        decimal GradeCountS { get; }
        [DispId(13)]
        decimal ScoreO { get; }
        [DispId(14)]
        decimal GradeO { get; }
        [DispId(15)]
        decimal ScoreCountO { get; }
        [DispId(0x10)]
        decimal GradeCountO { get; }
    }
}
