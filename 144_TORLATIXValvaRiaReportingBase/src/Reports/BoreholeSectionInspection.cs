/*
 * Draws a borehole section as a vertical strip of rectangles whose colour, hatch and width change
 * at certain observations. DrawDynamicItems_Init turns the observation list into closed PipeState
 * segments: each recognised opcode gives a partial change that is applied on top of the current
 * state, and an added end-of-inspection entry closes the last segment. DrawDynamicItemsOnPage
 * draws those segments centred on m_pipeCenterX, and GuideLine1 reports segment edges for the
 * guidelines, so Init must run before either of them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using combit.Reporting.Dom;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class BoreholeSectionInspection : SectionInspectionReport
    {
        public BoreholeSectionInspection(string reportFile, ReportObjectAndInspection objectAndInspection) : base(reportFile, objectAndInspection)
        {
        }

        /// <summary>
        /// The segment still open; it is only added to m_pipeStateList when a later change closes
        /// it.
        /// </summary>
        protected PipeState m_pipeState;
        /// <summary>
        /// Horizontal centre of the strip: for StartX 10 this is (10 + 4) * 1000 + 20000 * 0.5 =
        /// 24000.
        /// </summary>
        protected decimal m_pipeCenterX;
        protected List<PipeState> m_pipeStateList = new List<PipeState>();
        /// <summary>
        /// Opcode of the extra observation added after the last real one to close the final
        /// segment.
        /// </summary>
        protected string m_EndOfInspection = "EndOfInspection";
        /// <summary>
        /// Width of the first segment; RD observations scale it from here.
        /// </summary>
        protected decimal m_pipeStartDiameter = 20000;

        protected override void DrawDynamicItems_Init()
        {
            m_pipeStateList.Clear();
            // Set before the empty check so GuideLine1 still has a centre when there are no
            // observations.
            m_pipeCenterX = ((m_printSettings.StartX + 4) * 1000) + (m_pipeStartDiameter * 0.5M);

            if (m_observationList.Count == 0)
                return;

            // The first segment is grey, unhatched, full width, and starts at distance 0.
            m_pipeState = new PipeState { material = PipeMaterial.Grey, pattern = PipePattern.None, diameter = m_pipeStartDiameter, distanceStart = 0 };

            foreach (var obs in m_observationList)
                ModifyPipeStateList(obs);

            // Added after the loop, carrying the last observation's OBS_Distance, so the segment
            // still open at that point gets closed and stored.
            ModifyPipeStateList(new ReportObservation { OBS_OpCode = m_EndOfInspection, OBS_Distance = m_observationList[m_observationList.Count - 1].OBS_Distance });
        }

        /// <summary>
        /// Observations without a mapped opcode are ignored. The new state copies the current one,
        /// starts at the observation's distance and applies the change. The old segment is stored
        /// only if the new one starts more than 0.1 later; otherwise it is dropped. For example, a
        /// change at 2.05 after one at 2.0 drops the 2.0 segment, and the merged state starts at
        /// 2.05.
        /// </summary>
        private void ModifyPipeStateList(ReportObservation obs)
        {
            var change = GetChangeState(obs);

            if (change == null)
                return;

            var state = new PipeState(m_pipeState) { distanceStart = obs.Distance };
            state.modify(change);

            if (state.distanceStart - m_pipeState.distanceStart > 0.1M)
            {
                m_pipeState.distanceEnd = state.distanceStart;
                m_pipeState.ConstructRectangle();
                m_pipeStateList.Add(m_pipeState);
            }

            m_pipeState = state;
        }

        /// <summary>
        /// Fields left at Inherit keep the current value, and the default diameter of 1 keeps the
        /// width. RD scales the width by 0.75, so 20000 becomes 15000 and then 11250 after a second
        /// RD.
        /// </summary>
        private PipeState GetChangeState(ReportObservation obs)
        {
            switch (obs.OBS_OpCode)
            {
                case "OK": return new PipeState { pattern = PipePattern.Vertical, material = PipeMaterial.Grey };
                case "OKVR": return new PipeState { pattern = PipePattern.None, material = PipeMaterial.Blue };
                case "OKAD": return new PipeState { pattern = PipePattern.None, material = PipeMaterial.Brown };
                case "KS": return new PipeState { pattern = PipePattern.None, material = PipeMaterial.Blue };
                case "SS": return new PipeState { pattern = PipePattern.None, material = PipeMaterial.Ivory };
                case "TS": case "T": return new PipeState { pattern = PipePattern.None, material = PipeMaterial.Magenta };
                case "RD": return new PipeState { diameter = 0.75M };
            }

            // Returns an all-Inherit change with factor 1, so only the segment closing takes
            // effect.
            if (obs.OBS_OpCode == m_EndOfInspection)
                return new PipeState();

            return null;
        }

        /// <summary>
        /// Draws nothing in a non-graphical layout. Each segment is filled once with its colour,
        /// then drawn again in black with its fill pattern when hatched. The left edge is the
        /// centre minus half the width: for 15000 it is 24000 - 7500 = 16500.
        /// </summary>
        protected override void DrawDynamicItemsOnPage(ReportPage reportPage, int pageNr, int layerID, bool graphicalLayout, ProjectList projList, RectangleF uninspectedRect)
        {
            if (!graphicalLayout)
                return;

            foreach (var pipeState in m_pipeStateList)
            {   
                int startX = (int)(m_pipeCenterX - pipeState.diameter * 0.5M);
                DrawPipeRectangle(reportPage, pipeState.rectangle, (int)pipeState.diameter, pipeState.fillColor, true, m_black, null, null, false, startX);
                if (pipeState.pattern != PipePattern.None)
                    DrawPipeRectangle(reportPage, pipeState.rectangle, (int)pipeState.diameter, m_black, true, m_black, null, pipeState.fillPattern, false, startX);
            }

            GuidelinesOnPage(projList, reportPage, layerID);
        }

        /// <summary>
        /// By default returns the centre and half the start width. When a stored segment covers the
        /// observation's distance (both ends inclusive, so the first segment wins at a boundary),
        /// the start moves left by half that segment's width. For example, a segment of width 15000
        /// gives pipeStartX 24000 - 7500 = 16500 and pipeDiameter 10000 + 7500 = 17500.
        /// </summary>
        protected override void GuideLine1(int obsIndex, out decimal pipeStartX, out decimal pipeDiameter)
        {
            pipeStartX = m_pipeCenterX;
            pipeDiameter = m_pipeStartDiameter * 0.5M;

            if (obsIndex >= m_observationList.Count)
                return;

            var obsDist = m_observationList[obsIndex].Distance;

            var pipeState = m_pipeStateList.Where(p => p.distanceStart <= obsDist && obsDist <= p.distanceEnd).FirstOrDefault();

            if (pipeState == null)
                return;

            pipeStartX -= pipeState.diameter * 0.5M;
            pipeDiameter += pipeState.diameter * 0.5M;
        }

        /// <summary>
        /// Inherit (0) means "keep the current value" in PipeState.modify.
        /// </summary>
        public enum PipeMaterial
        {
            Inherit = 0,
            Grey,
            Blue,
            Brown,
            Ivory,
            Magenta
        }

        public enum PipePattern
        {
            Inherit = 0,
            None,
            Vertical
        }

        /// <summary>
        /// Mutable segment state. The copy constructor copies material, pattern, width and
        /// distances but not the rectangle or the fill strings; ConstructRectangle must run after
        /// distanceEnd is set.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("material={material} pattern={pattern} diameter={diameter} ({distanceStart},{distanceEnd})")]
        protected class PipeState
        {
            public PipeMaterial material;
            public PipePattern pattern;
            public decimal diameter = 1M;
            public decimal distanceStart = 0;
            public decimal distanceEnd = 0;

            public System.Drawing.RectangleF rectangle;
            public string fillColor;
            public string fillPattern;

            public PipeState()
            {
            }

            public PipeState(PipeState other) : this()
            {
                material = other.material;
                pattern = other.pattern;
                diameter = other.diameter;
                distanceStart = other.distanceStart;
                distanceEnd = other.distanceEnd;
            }

            public void modify(PipeState change)
            {   
                if (change.material != PipeMaterial.Inherit)
                    material = change.material;
                
                if (change.pattern != PipePattern.Inherit)
                    pattern = change.pattern;

                // The width is multiplied rather than assigned, so successive changes compound.
                diameter *= change.diameter;
            }

            public void ConstructRectangle()
            {
                // x and width are fixed at 0 and 100; the drawing code supplies the real left edge
                // and width separately. y and height follow the segment's start and length.
                rectangle = new RectangleF(0, (float)distanceStart, 100, (float)(distanceEnd - distanceStart));

                fillColor = GetColorString();
                fillPattern = GetPatternString();
            }

            string GetColorString()
            {
                switch (material)
                {
                    case PipeMaterial.Grey:
                        return "RGB(191,191,191)";
                    case PipeMaterial.Blue:
                        return "RGB(  0,  0,190)";
                    case PipeMaterial.Brown:
                        return "RGB(165, 42, 42)";
                    case PipeMaterial.Ivory:
                        return "RGB(230,230,190)";
                    case PipeMaterial.Magenta:
                        return "RGB(255,  0,255)";
                }

                // Inherit and any other unlisted value fall back to the grey fill.
                return "RGB(191,191,191)";
            }

            string GetPatternString()
            {
                // Only Vertical produces a pattern value; every other pattern gives null.
                if (pattern == PipePattern.Vertical)
                    return "140";

                return null;
            }
        }
    }
}
