/*
 * Turns an inclination measurement of a pipe section into altitudes, inclinations in percent, a
 * required inclination and three tolerance classes. ProcessData runs the base processing first,
 * then an InclinationSummary, then derives MeasurementInc, PipeInc and ReqInc, and finally
 * SetTolerance. Altitudes and tolerances are kept in meters and scaled by m_meterToProjectUnit
 * when read. The static methods work on stored points through the context: reprocessing marks
 * points where the measuring direction reverses, restoring clears every deletion mark, and
 * combining merges two inspections measured from opposite ends into one new measurement.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.Inclination;
using TORLATIX.Core.Zedgraph;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Inclination {
	public class ValvaRiaInclination : ValvaRiaMeasurement {
		/// <summary>
		/// Raw summary altitudes, written by ProcessData and scaled only by the StartAlt and EndAlt
		/// getters.
		/// </summary>
		protected double _inclinationStartAlt;
		protected double _inclinationEndAlt;

		public double StartAlt {
			get { return _inclinationStartAlt * m_meterToProjectUnit; }
		}

		public double EndAlt {
			get { return _inclinationEndAlt * m_meterToProjectUnit; }
		}

		/// <summary>
		/// Orientation depends only on inspection direction: downstream with start 10.0 and end 9.8
		/// gives -0.2, upstream gives +0.2.
		/// </summary>
		public double PipeDeltaAlt {
			get {
				return IsInspectionDownstream()
					? PipeEndAltitude - PipeStartAltitude
					: PipeStartAltitude - PipeEndAltitude;
			}
		}

		/// <summary>
		/// Yields EndAlt - StartAlt when exactly one of "downstream" and "backward measured" holds,
		/// so a backward-recorded run reports the same sign as a forward one.
		/// </summary>
		public double MeasDeltaAlt {
			get {
				return IsInspectionDownstream() && !IsBackwardMeasurement()
					|| !IsInspectionDownstream() && IsBackwardMeasurement()
					? EndAlt - StartAlt
					: StartAlt - EndAlt;
			}
		}

		/// <summary>
		/// Stored in meters, either computed by CalculateClass or supplied through
		/// SetUserDefinedClasses; getters scale them to the project unit.
		/// </summary>
		private double m_classATolerance, m_classBTolerance, m_classCTolerance;
		/// <summary>
		/// While true, SetTolerance skips CalculateClass, so a later ProcessData keeps the user
		/// values.
		/// </summary>
		private bool m_userDefinedClassTolerances;

		/// <summary>
		/// Values are stored unscaled, so they must be in meters like those from CalculateClass.
		/// </summary>
		public void SetUserDefinedClasses(double classA, double classB, double classC) {
			m_userDefinedClassTolerances = true;
			SetClasses(classA, classB, classC);
		}

		public double ClassATolerance {
			get { return m_classATolerance * m_meterToProjectUnit; }
		}

		public double ClassBTolerance {
			get { return m_classBTolerance * m_meterToProjectUnit; }
		}

		public double ClassCTolerance {
			get { return m_classCTolerance * m_meterToProjectUnit; }
		}

		public double PipeInc { get; set; }

		public double MeasurementInc { get; set; }

		public double ReqInc { get; set; }

		/// <summary>
		/// Both set in ProcessData from the smallest and largest Measurement altitude.
		/// </summary>
		private double m_minAlt { get; set; }

		private double m_maxAlt { get; set; }

		public double MinAlt {
			get { return m_minAlt * m_meterToProjectUnit; }
		}

		public double MaxAlt {
			get { return m_maxAlt * m_meterToProjectUnit; }
		}

		/// <summary>
		/// Example: min 9.8 and max 10.1 give 0.3 times the unit factor.
		/// </summary>
		public double MaxDeltaAlt {
			get { return (m_maxAlt - m_minAlt) * m_meterToProjectUnit; }
		}

		public bool ModeVAV { get; set; }

		public bool DisplayOutA { get; set; }

		public bool DisplayOutB { get; set; }

		public bool DisplayOutC { get; set; }

		// ReSharper disable InconsistentNaming
		public bool PosFixScale { get; set; }
		/// <summary>
		/// Overwritten by every ProcessData with the smaller and larger end distance, whatever was
		/// set before.
		/// </summary>
		public double PosFixScaleMin { get; set; }
		public double PosFixScaleMax { get; set; }
		public bool AltFixScale { get; set; }
		public double AltFixScaleMin { get; set; }
		public double AltFixScaleMax { get; set; }
		public bool IncFixScale { get; set; }
		public double IncFixScaleMin { get; set; }
		public double IncFixScaleMax { get; set; }
		// ReSharper restore InconsistentNaming

		public coordpair GetPoint(double distance) {
			// Delegates the lookup at the given distance to MeasurementAPI and keeps only distance
			// and altitude.
			MeasurementPoint measureP = MeasurementAPI.GetPoint(Measurement, distance);

			return new coordpair(measureP.Distance, measureP.Altitude);
		}

		public bool UsePipeAltitude { get; set; }

		/// <summary>
		/// A null reprocessed flag counts as not reprocessed.
		/// </summary>
		public bool IsReprocessed => SecMesObj.V_MES_Reprocessed ?? false;

		public float PrintingScaleFactor { get; set; } = 1;

		public ValvaRiaInclination(Guid inspPK, WCUSEREntities dbContext, string projectUnit) :
				base(inspPK, dbContext, projectUnit) {
			// The same "INC" type literal the static queries below filter on.
			m_measurementType = "INC";

			DisplayYScale = true;
			UsePipeAltitude = false;
		}

		/// <summary>
		/// Converts the length to decimal and forwards with the inclination type.
		/// </summary>
		public static int IgnorePoints(WCUSEREntities context, IEnumerable<Guid> sectionIds, double ignoreLength) {
			return IgnorePoints(context, sectionIds, (decimal)ignoreLength, "INC");
		}

		public static int ShowIgnoredPoints(WCUSEREntities context, IEnumerable<Guid> sectionIds) {
			return ShowIgnoredPoints(context, sectionIds, "INC");
		}

		/// <summary>
		/// Adds a new measurement under combineInsp built from both inspections' points; nothing is
		/// saved here. It returns without change when the section length is missing or insp1 has no
		/// live inclination measurement.
		/// </summary>
		public static void CombineAbandonedInspections(SECINSP insp1, SECINSP insp2, decimal? sectionLength,
				WCUSEREntities dbContext, string projectUnit, SECINSP combineInsp) {
			if (!sectionLength.HasValue) {
				return;
			}

			// Name, type and X axis unit come from insp1's measurement only.
			SECMES firstInclinMeasurement = dbContext.SECMES.FirstOrDefault(meas =>
				meas.MES_Inspection_FK == insp1.INS_PK && meas.MES_Deleted == null && meas.MES_Type == "INC");
			if (firstInclinMeasurement == null) {
				return;
			}

			SECMES combinedMeasurement = new SECMES() {
				MES_PK = Guid.NewGuid(),
				MES_Name = firstInclinMeasurement.MES_Name,
				MES_Inspection_FK = combineInsp.INS_PK,
				MES_Type = firstInclinMeasurement.MES_Type,
				MES_X_AxisUnit = firstInclinMeasurement.MES_X_AxisUnit,
			};

			List<SECMP> combinedPoints = new List<SECMP>();

			// Roles follow insp1's direction; insp2 takes whichever role insp1 does not fill.
			SECINSP inspWithForwardTarget =
				insp1.INS_InspectionDir == 1 ? insp1 : insp2;
			SECINSP inspWithBackwardTarget =
				insp1.INS_InspectionDir == 2 ? insp1 : insp2;
			List<SECMP> withTargetDirectionPoints =
				GetInclinationPointsForInspection(inspWithForwardTarget.INS_PK, dbContext);
			List<SECMP> againstTargetDirectionPoints =
				GetInclinationPointsForInspection(inspWithBackwardTarget.INS_PK, dbContext);
			// The inspection whose direction matches combineInsp is passed first and keeps its own
			// X axis; the other is mirrored, and withIsMostRecent tells whether the first one
			// started later.
			if (combineInsp.INS_InspectionDir == 1) {
				bool withIsMostRecent = inspWithForwardTarget.INS_StartDate > inspWithBackwardTarget.INS_StartDate;
				combinedMeasurement.MES_Method =
					GetCombinedMeasDirection(withTargetDirectionPoints, againstTargetDirectionPoints);
				combinedPoints = PrepareCombinedPoints(sectionLength, combinedMeasurement.MES_PK,
					withTargetDirectionPoints, againstTargetDirectionPoints, withIsMostRecent);
			} else {
				bool withIsMostRecent = inspWithBackwardTarget.INS_StartDate > inspWithForwardTarget.INS_StartDate;
				combinedMeasurement.MES_Method =
					GetCombinedMeasDirection(againstTargetDirectionPoints, withTargetDirectionPoints);
				combinedPoints = PrepareCombinedPoints(sectionLength, combinedMeasurement.MES_PK,
					againstTargetDirectionPoints, withTargetDirectionPoints, withIsMostRecent);
			}

			// Points go in through the navigation collection and the measurement is only
			// registered on the context, so the caller must save.
			combinedPoints.ForEach(combinedMeasurement.SECMP.Add);
			dbContext.SECMES.AddObject(combinedMeasurement);
		}

		/// <summary>
		/// Each list counts as forward when its first X is below its last; equal results give BOTH,
		/// otherwise the first list decides. Example: first 0→40, second 30→0 gives FORWARD.
		/// </summary>
		private static string GetCombinedMeasDirection(List<SECMP> withTargetDirectionPoints,
				List<SECMP> againstTargetDirectionPoints) {
			bool forwardMeasured =
				withTargetDirectionPoints[0].MP_X_Value < withTargetDirectionPoints.Last().MP_X_Value;
			bool backwardMeasured =
				againstTargetDirectionPoints[0].MP_X_Value < againstTargetDirectionPoints.Last().MP_X_Value;

			if (forwardMeasured == backwardMeasured) {
				return "VALVARIA_COMBINED_BOTH";
			}

			return forwardMeasured ? "VALVARIA_COMBINED_FORWARD" : "VALVARIA_COMBINED_BACKWARD";
		}

		/// <summary>
		/// Copies both lists under the new measurement, mirrors the second onto the first's axis,
		/// trims the overlap in favour of the more recent inspection, inserts a junction point and
		/// renumbers.
		/// </summary>
		private static List<SECMP> PrepareCombinedPoints(decimal? sectionLength, Guid combinedMeasId,
				List<SECMP> withTargetDirectionPoints, List<SECMP> againstTargetDirectionPoints,
				bool withTargetIsMostRecent) {
			withTargetDirectionPoints =
				withTargetDirectionPoints.OrderBy(mp => mp.MP_X_Value).Select(mp => new SECMP() {
					MP_PK = Guid.NewGuid(),
					MP_Measurement_FK = combinedMeasId,
					MP_State = mp.MP_State,
					MP_X_Value = mp.MP_X_Value,
					MP_Y_Value = mp.MP_Y_Value,
					MP_SortOrder = mp.MP_SortOrder
				}).ToList();

			int inverse = -1;
			// With section length 50, a point at X 10 with Y 0.3 becomes X 40 with Y -0.3.
			againstTargetDirectionPoints =
				againstTargetDirectionPoints.Select(mp => new SECMP() {
					MP_PK = Guid.NewGuid(),
					MP_Measurement_FK = combinedMeasId,
					MP_State = mp.MP_State,
					MP_X_Value = sectionLength - mp.MP_X_Value,
					MP_Y_Value = mp.MP_Y_Value * inverse,
					MP_SortOrder = mp.MP_SortOrder
				}).OrderBy(mp => mp.MP_X_Value).ToList();

			// Example: first list X 0..30, mirrored list 25..50. If the first is newer, mirrored
			// points below 30 go (30 itself stays); otherwise first-list points above 25 go.
			if (withTargetIsMostRecent) {
				decimal? withTargetStartX = withTargetDirectionPoints.Max(mp => mp.MP_X_Value);
				// Walking backwards keeps RemoveAt from shifting indices not yet visited.
				for (int i = againstTargetDirectionPoints.Count - 1; i >= 0; i--) {
					decimal? againstTargetMpX = againstTargetDirectionPoints[i].MP_X_Value;
					if (againstTargetMpX < withTargetStartX) {
						againstTargetDirectionPoints.RemoveAt(i);
					}
				}
			} else {
				decimal? againstTargetStartX = againstTargetDirectionPoints.Min(mp => mp.MP_X_Value);
				for (int i = withTargetDirectionPoints.Count - 1; i >= 0; i--) {
					decimal? withTargetMpX = withTargetDirectionPoints[i].MP_X_Value;
					if (withTargetMpX > againstTargetStartX) {
						withTargetDirectionPoints.RemoveAt(i);
					}
				}
			}

			List<SECMP> combinedPoints =
				new List<SECMP>(withTargetDirectionPoints.Count + againstTargetDirectionPoints.Count + 1);
			combinedPoints.AddRange(withTargetDirectionPoints);
			// State 2 junction point repeating the last kept first-list X and Y, placed between
			// the two runs.
			combinedPoints.Add(new SECMP() {
				MP_PK = Guid.NewGuid(),
				MP_State = 2,
				MP_X_Value = withTargetDirectionPoints.Last().MP_X_Value,
				MP_Y_Value = withTargetDirectionPoints.Last().MP_Y_Value
			});
			combinedPoints.AddRange(againstTargetDirectionPoints);

			// Sort order restarts at 1 in the final combined order, replacing the copied values.
			int sortOrder = 1;
			combinedPoints.ForEach(mp => mp.MP_SortOrder = sortOrder++);

			return combinedPoints;
		}

		/// <summary>
		/// The kept points of the inspection's inclination measurement in sort order; empty when it has none.
		/// </summary>
		private static List<SECMP> GetInclinationPointsForInspection(Guid inspPK, WCUSEREntities dbContext) {
			// Only the first live inclination measurement of the inspection is used.
			SECMES measurement = dbContext.SECMES.FirstOrDefault(meas =>
				meas.MES_Inspection_FK == inspPK && meas.MES_Deleted == null && meas.MES_Type == "INC");
			if (measurement == null) {
				return new List<SECMP>();
			}

			return dbContext.SECMP.Where(mp => mp.MP_Measurement_FK == measurement.MES_PK && mp.MP_Deleted == null)
				.OrderBy(mp => mp.MP_SortOrder).ToList();
		}

		/// <summary>
		/// Processes each live inclination measurement not yet flagged, then saves once; with
		/// false, the context does not accept its tracked changes after saving.
		/// </summary>
		public static void ReprocessData(WCUSEREntities dbContext) {
			List<SECMES> measurements =
				dbContext.SECMES.Where(secmes => secmes.MES_Deleted == null && secmes.MES_Type == "INC").ToList();

			foreach (SECMES inclination in measurements.Where(meas => !(meas.V_MES_Reprocessed ?? false))) {
				ReprocessSingleInclination(inclination, dbContext);
			}

			dbContext.SaveChanges(false);
		}

		public void ReprocessCurrentInclination() {
			if (SecMesObj == null) {
				return;
			}

			m_bFiltered = false; // force reprocessing
			ReprocessSingleInclination(SecMesObj, _dbContext);
			_dbContext.SaveChanges(false);
		}

		/// <summary>
		/// Only undeleted points are loaded, so the deletion checks further down see marks made in
		/// this pass. Overall direction comes from first versus last X.
		/// </summary>
		private static void ReprocessSingleInclination(SECMES measurement, WCUSEREntities dbContext) {
			List<SECMP> points = dbContext.SECMP
				.Where(mp => mp.MP_Measurement_FK == measurement.MES_PK && mp.MP_Deleted == null)
				.OrderBy(mp => mp.MP_SortOrder)
				.ToList();

			// Fewer than two points give no direction; the measurement then stays unflagged.
			if (points == null || points.Count < 2) {
				return;
			}

			measurement.V_MES_Reprocessed = true;
			bool isForward = points.First().MP_X_Value < points.Last().MP_X_Value;
			RemoveIncorrectPoints(points, isForward);
		}

		// Handles cases when the movement direction of a measurement changes (to achieve a better overlap).
		private static void RemoveIncorrectPoints(List<SECMP> points, bool isForward) {
			// Example, forward X 0,5,10,8,6,9,12: at 8 a reversal starts, 8 and 6 are marked, the
			// reversal ends at 6; then 10 lies beyond 6 and is marked, leaving 0,5,9,12.
			int oppositeDirStartIdx = -1, oppositeDirEndIdx = -1;
			for (int i = 1; i < points.Count; i++) {
				// Keep delete mark set by user in the gui
				if (points[i].MP_Deleted != null) {
					continue;
				}

				// Requiring a kept predecessor stops the point right after a marked run from
				// opening a new reversal.
				if (points[i - 1].MP_Deleted == null && OppositeDirectionMovementStarts(points, i, isForward)) {
					oppositeDirStartIdx = i;
					points[i].MP_Deleted = DateTime.Now;
					oppositeDirEndIdx = MarkDeletedPointsInOppositeDirection(points, isForward, i);
					MarkDeletedRedundantPoints(points, oppositeDirStartIdx, oppositeDirEndIdx, isForward);
					oppositeDirStartIdx = oppositeDirEndIdx = -1;
				}
			}
		}

		/// <summary>
		/// A point counts only when it is before the reversal start; the first offending point at
		/// or after it ends the scan.
		/// </summary>
		private static void MarkDeletedRedundantPoints(List<SECMP> points, int oppositeDirStartIdx,
				int oppositeDirEndIdx, bool isForward) {
			// Mark points marked not to be deleted as deleted if lower X position than the end of
			// the inverted direction and before the start of the inverted section
			for (int i = 0; i < points.Count; i++) {
				if (PointNotRedundant(points, oppositeDirEndIdx, i, isForward)) {
					continue;
				}

				if (i < oppositeDirStartIdx) {
					points[i].MP_Deleted = DateTime.Now;
				} else {
					break;
				}
			}
		}

		/// <summary>
		/// Forward runs keep points at or below the reversal's last X, backward runs keep points at
		/// or above it.
		/// </summary>
		private static bool PointNotRedundant(List<SECMP> points, int oppositeDirEndIdx, int idx, bool isForward) {
			if (isForward && points[idx].MP_X_Value <= points[oppositeDirEndIdx].MP_X_Value) {
				return true;
			}

			return !isForward && points[idx].MP_X_Value >= points[oppositeDirEndIdx].MP_X_Value;
		}

		/// <summary>
		/// Returns the last index of the reversed run; when direction never recovers, every point
		/// to the end is marked and the last index is returned.
		/// </summary>
		private static int MarkDeletedPointsInOppositeDirection(List<SECMP> points, bool isForward, int idx) {
			int oppositeDirEndIdx = -1;
			// Mark the same-collection points, until we are back going in the right direction
			for (int i = idx + 1; i < points.Count; i++) {
				if (MeasurementDirectionIsCorrectAgain(points, i, isForward)) {
					oppositeDirEndIdx = i - 1;
					break;
				}

				points[i].MP_Deleted = DateTime.Now;
			}

			if (oppositeDirEndIdx == -1) {
				oppositeDirEndIdx = points.Count - 1;
			}

			return oppositeDirEndIdx;
		}

		/// <summary>
		/// Equal X values count as neither recovery here nor a reversal start below, so they extend
		/// a run but never open one.
		/// </summary>
		private static bool MeasurementDirectionIsCorrectAgain(List<SECMP> points, int reverseDirectionIdx,
				bool isForward) {
			if (isForward && points[reverseDirectionIdx].MP_X_Value > points[reverseDirectionIdx - 1].MP_X_Value) {
				return true;
			}

			return !isForward && points[reverseDirectionIdx].MP_X_Value < points[reverseDirectionIdx - 1].MP_X_Value;
		}

		private static bool OppositeDirectionMovementStarts(List<SECMP> points, int idx, bool isForward) {
			if (isForward && points[idx].MP_X_Value < points[idx - 1].MP_X_Value) {
				return true;
			}

			return !isForward && points[idx].MP_X_Value > points[idx - 1].MP_X_Value;
		}

		/// <summary>
		/// Mirrors ReprocessData for measurements flagged as reprocessed.
		/// </summary>
		public static void RestoreData(WCUSEREntities context) {
			List<SECMES> measurements = context.SECMES
				.Where(secmes => secmes.MES_Deleted == null && secmes.MES_Type == "INC").ToList();

			foreach (SECMES inclination in measurements.Where(meas => meas.V_MES_Reprocessed == true)) {
				RestoreSingleInclination(inclination, context);
			}

			context.SaveChanges(false);
		}

		public void RestoreCurrentInclination() {
			if (SecMesObj == null) {
				return;
			}

			m_bFiltered = false; // force reprocessing
			RestoreSingleInclination(SecMesObj, _dbContext);
			_dbContext.SaveChanges(false);
		}

		/// <summary>
		/// Clears every deletion mark on the measurement's points, whichever step set it, and
		/// resets the flag.
		/// </summary>
		private static void RestoreSingleInclination(SECMES measurement, WCUSEREntities dbContext) {
			List<SECMP> points = dbContext.SECMP
				.Where(mp => mp.MP_Measurement_FK == measurement.MES_PK && mp.MP_Deleted != null)
				.OrderBy(mp => mp.MP_SortOrder)
				.ToList();

			measurement.V_MES_Reprocessed = false;
			foreach (SECMP point in points) {
				point.MP_Deleted = null;
			}
		}

		/// <summary>
		/// Upstream forward uses the to-node invert, upstream backward the from-node; downstream
		/// the reverse. A missing invert or neither direction gives 0.
		/// </summary>
		public double GetStartAltitude() {
			if (IsInspectionUpstream()) {
				return IsBackwardMeasurement() ? _fromNodeInvert ?? 0 : _toNodeInvert ?? 0;
			}

			if (IsInspectionDownstream()) {
				return IsBackwardMeasurement() ? _toNodeInvert ?? 0 : _fromNodeInvert ?? 0;
			}

			return 0;
		}

		/// <summary>
		/// Always the opposite node from GetStartAltitude for the same case.
		/// </summary>
		public double GetEndAltitude() {
			if (IsInspectionUpstream()) {
				return IsBackwardMeasurement() ? _toNodeInvert ?? 0 : _fromNodeInvert ?? 0;
			}

			if (IsInspectionDownstream()) {
				return IsBackwardMeasurement() ? _fromNodeInvert ?? 0 : _toNodeInvert ?? 0;
			}

			return 0;
		}

		/// <summary>
		/// Backward when the first raw distance exceeds the last; fewer than two raw points count
		/// as forward.
		/// </summary>
		private bool IsBackwardMeasurement() {
			return MeasurementRAW.Count > 1 &&
				MeasurementRAW[0].DistanceRAW > MeasurementRAW[MeasurementRAW.Count - 1].DistanceRAW;
		}

		/// <summary>
		/// Later steps depend on the order: summary values feed the deltas, MeasurementInc feeds
		/// the ReqInc sign and CalculateClass.
		/// </summary>
		protected override bool ProcessData() {
			if (!base.ProcessData()) {
				return false;
			}

			m_startDist = Measurement[0].Distance;
			m_endDist = Measurement[Measurement.Count - 1].Distance;

			PosFixScaleMin = m_startDist < m_endDist ? m_startDist : m_endDist;
			PosFixScaleMax = m_startDist < m_endDist ? m_endDist : m_startDist;

			// Pipe inverts are used only when requested and both are known; otherwise node depths
			// are passed.
			InclinationSummary summary = new InclinationSummary(Measurement, IsInspectionDownstream(), SectionLength,
				m_projectUnit);

			if (UsePipeAltitude && _fromNodeInvert.HasValue && _toNodeInvert.HasValue) {
				summary.UsePipeAltitude(_fromNodeInvert.Value, _toNodeInvert.Value);
			} else {
				summary.FromNodeDepth = FromNodeDepth;
				summary.ToNodeDepth = ToNodeDepth;
			}

			summary.Generate();

			_inclinationStartAlt = summary.InclinationStartAltitude;
			_inclinationEndAlt = summary.InclinationEndAltitude;

			_pipeStartAlt = summary.PipeStartAltitude;
			_pipeEndAlt = summary.PipeEndAltitude;

			_maxDeviation = summary.MaxDeviation;
			_maxDeviationDistance = summary.MaxDeviationDistance;

			_minDeviation = summary.MinDeviation;
			_minDeviationDistance = summary.MinDeviationDistance;

			m_minAlt = Measurement.Min(m => m.Altitude);
			m_maxAlt = Measurement.Max(m => m.Altitude);

			// Percent over the absolute distance span: a delta of -0.15 over 30 gives -0.5.
			// PipeInc uses section length instead.
			MeasurementInc = 100D * MeasDeltaAlt / Math.Abs(m_endDist - m_startDist);
			PipeInc = 100D * PipeDeltaAlt / SectionLength;

			// Piecewise linear in pipe height: 0.3 falls in the below-0.301 band and gives 0.66 -
			// 1.2 × 0.3 = 0.30; from 0.801 up it is 0.1.
			ReqInc = (m_pipeHeight < 0.201)
					? 1.075 - 3.125 * m_pipeHeight
					: (m_pipeHeight < 0.226)
						? 0.85 - 2 * m_pipeHeight
						: (m_pipeHeight < 0.251)
							? 0.76 - 1.6 * m_pipeHeight
							: (m_pipeHeight < 0.301)
								? 0.66 - 1.2 * m_pipeHeight
								: (m_pipeHeight < 0.316)
									? 0.50 - 0.667 * m_pipeHeight
									: (m_pipeHeight < 0.356)
										? 0.448 - 0.501 * m_pipeHeight
										: (m_pipeHeight < 0.401)
											? 0.428 - 0.444 * m_pipeHeight
											: (m_pipeHeight < 0.601)
												? 0.45 - 0.5 * m_pipeHeight
												: (m_pipeHeight < 0.631)
													? 0.35 - 0.333 * m_pipeHeight
													: (m_pipeHeight < 0.801)
														? 0.288 - 0.235 * m_pipeHeight
														: 0.1;
			// Gives the required inclination the same sign as the measured one.
			if (MeasurementInc < 0) {
				ReqInc = -ReqInc;
			}

			SetTolerance();

			return true;
		}

		/// <summary>
		/// Negates the point's source value.
		/// </summary>
		protected override void FlipMeasurement(MeasurementPoint measurePoint) {
			measurePoint.MeasurementSrc = measurePoint.MeasurementSrc * (-1);
		}

		private void SetTolerance() {
			if (m_userDefinedClassTolerances) {
				return;
			}

			CalculateClass();
		}

		/// <summary>
		/// Recomputes from the current MeasurementInc and pipe height.
		/// </summary>
		public void ResetToleranceClasses() {
			m_userDefinedClassTolerances = false;
			SetTolerance();
		}

		/// <summary>
		/// Copies all three values and the flag regardless of the flag; copied non-user values are
		/// replaced at the next SetTolerance.
		/// </summary>
		public void CopyTolerancesIfUserDefined(ValvaRiaInclination inclination) {
			m_classATolerance = inclination.m_classATolerance;
			m_classBTolerance = inclination.m_classBTolerance;
			m_classCTolerance = inclination.m_classCTolerance;
			m_userDefinedClassTolerances = inclination.m_userDefinedClassTolerances;
		}

		private void SetClasses(double classA, double classB, double classC) {
			m_classATolerance = classA;
			m_classBTolerance = classB;
			m_classCTolerance = classC;
		}

		/// <summary>
		/// Bands are |MeasurementInc × 10| below 6, up to 20, above, crossed with height up to 225,
		/// up to 400, above, in millimeters. Each step adds 5 to A, and B and C sit 20 and 40 above
		/// A. Example: -1.2 at 0.3 m gives 12 and 300 mm, so 45, 65, 85 stored as 0.045, 0.065,
		/// 0.085.
		/// </summary>
		private void CalculateClass() {
			double measuredRounded;
			double pipeHeightMM = m_pipeHeight * 1000.0;
			double classA = 0.0;
			double classB = 0.0;
			double classC = 0.0;

			measuredRounded = Math.Abs(MeasurementInc * 10.0);

			if (measuredRounded < 6.0) {
				if (pipeHeightMM <= 225.0) {
					classA = 35.0;
					classB = 55.0;
					classC = 75.0;
				} else if (pipeHeightMM <= 400.0) {
					classA = 40.0;
					classB = 60.0;
					classC = 80.0;
				} else {
					classA = 45.0;
					classB = 65.0;
					classC = 85.0;
				}
			} else if (measuredRounded <= 20.0) {
				if (pipeHeightMM <= 225.0) {
					classA = 40.0;
					classB = 60.0;
					classC = 80.0;
				} else if (pipeHeightMM <= 400.0) {
					classA = 45.0;
					classB = 65.0;
					classC = 85.0;
				} else {
					classA = 50.0;
					classB = 70.0;
					classC = 90.0;
				}
			} else {
				if (pipeHeightMM <= 225) {
					classA = 45.0;
					classB = 65.0;
					classC = 85.0;
				} else if (pipeHeightMM <= 400.0) {
					classA = 50.0;
					classB = 70.0;
					classC = 90.0;
				} else {
					classA = 55.0;
					classB = 75.0;
					classC = 95.0;
				}
			}

			// Converting to .001s of meter, saving classes
			SetClasses(classA * 0.001, classB * 0.001, classC * 0.001);
		}
	}
}
