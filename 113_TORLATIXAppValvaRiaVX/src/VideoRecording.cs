using System;
using TORLATIX.Core;
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Core.UI.MessageDialogs;
using enmGrabberStates = global::ValvaRia.VideoInterfaces.enmGrabberStates;

namespace TORLATIX.App.ValvaRia.VX
{
	public static class VideoRecording
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.VideoRecording";
		
		public static readonly int MAXIMUM_RECORDING_LINES = 10;

		public static readonly int NO_RECORDING_LINES = -1;

        public static readonly int SINGLE_RECORDING_LINE = 1;
        
        public static readonly int INVALID_RECORDING_LINE = -1;

        public static readonly int FIRST_RECORDING_LINE = 0;
        
        /// <summary>
        /// Shared by all callers and kept for the whole process. Slots are indexed by recording
        /// line number and stay null until set.
        /// </summary>
        private static VideoRecordingLineInfo[] m_videoLineInfos = new VideoRecordingLineInfo[MAXIMUM_RECORDING_LINES];

        /// <summary>
        /// Retrieves the active VCR instance associated with the current video container.
        /// </summary>
        /// <returns>
        /// The <see cref="clsVCR"/> instance if a video is active and has a valid VCR; otherwise, <c>null</c> if no 
        /// video is active or no VCR is present.
        /// </returns>
        private static clsVCR GetActiveVCRInstance()
        {
            // The container's instance is fetched twice: once for the null test and once for the
            // result.
            return (Super.HasActiveVideoContainer == true && Super.MainVideoContainer.GetActiveVCRInstance() != null ?
                Super.MainVideoContainer.GetActiveVCRInstance() : null);
        }

        /// <summary>
        /// Determines whether an active VCR is available.
        /// </summary>
        /// <returns><c>true</c> if an active VCR exists; otherwise, <c>false</c>.</returns>
        public static bool HasActiveVCR()
        {
            return GetActiveVCRInstance() != null;
        }

        /// <summary>
        /// Determines whether the current video recording supports multi-line recording.
        /// </summary>
        /// <returns>
        /// <c>true</c> if multi-line recording is supported; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasMultiLineRecording()
        {
            return RecordingLineCount > SINGLE_RECORDING_LINE;
        }

        /// <summary>
        /// Determines whether any video recording line has its recording state set to <see cref="enmGrabberStates.ePause"/>.
        /// </summary>
        /// <returns><c>true</c> if at least one video line has the recording state of <see cref="enmGrabberStates.ePause"/>, otherwise <c>false</c>.</returns>
        /// <remarks>
        /// This method iterates through all video recording lines from the first line up to the total number of lines 
        /// (<see cref="RecordingLineCount"/>) and checks if any of them has the state <see cref="enmGrabberStates.ePause"/>.
        /// </remarks>
        public static bool HasAnyLinePaused()
        {
            for (int line = FIRST_RECORDING_LINE; line < RecordingLineCount; line++)
            {
                // HasFlag is used because the state can carry several flags at once, such as
                // recording and paused together.
                if (GetRecordingLineState(line).HasFlag(enmGrabberStates.ePause) == true)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether the current recording line is in a paused state.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the current recording line has the <see cref="TORLATIX.Tech.Multimedia.enmGrabberStates.ePause"/> state flag; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasCurrentLinePaused()
        {
            return GetRecordingLineState(CurrentRecordingLine).HasFlag(enmGrabberStates.ePause);
        }

        /// <summary>
        /// Gets the total number of recording lines available for video recording.
        /// </summary>
        /// <value>
        /// The total number of recording lines if an active VCR is available; otherwise, <c>NO_RECORDING_LINES</c> (-1).
        /// </value>
        /// <remarks>
        /// This property checks if there is an active VCR.
        /// If one is available, it returns the total number of recording lines.
        /// Otherwise, it returns the constant <c>NO_RECORDING_LINES</c> to indicate that no recording lines are accessible.
        /// </remarks>
        public static int RecordingLineCount
        {
            get
            {
                // -1 means no VCR, so callers comparing against SINGLE_RECORDING_LINE see "not
                // multi-line" when none is active.
                return (HasActiveVCR() == true ? GetActiveVCRInstance().RecordingLineCount : NO_RECORDING_LINES);
            }
        }

        /// <summary>
        /// Gets or sets the current recording line index for the active VCR instance.
        /// </summary>
        /// <value>
        /// The current recording line index as an <see cref="int"/>. Returns <see cref="INVALID_RECORDING_LINE"/> if no active VCR is available.
        /// </value>
        /// <remarks>
        /// If there is an active VCR instance, this property allows getting and setting the current recording line index.
        /// If no active VCR instance is available, the getter returns <see cref="INVALID_RECORDING_LINE"/>, and the setter does nothing.
        /// </remarks>
        public static int CurrentRecordingLine
        {
            get
            {
                return (HasActiveVCR() ? GetActiveVCRInstance().RecordingLine : INVALID_RECORDING_LINE);
            }
            set
            {
                if (HasActiveVCR())
                    GetActiveVCRInstance().RecordingLine = value;
            }
        }

        /// <summary>
        /// Retrieves the recording line state for the specified line number.
        /// </summary>
        /// <param name="line">The line number for which the recording state is being retrieved.</param>
        /// <returns>
        /// The <see cref="enmGrabberStates"/> value of the current recording state based on the recording input:
        /// - <c>enmGrabberStates.ePause</c> if paused.
        /// - <c>enmGrabberStates.eRecord</c> if recording.
        /// Returns <c>enmGrabberStates.eIdle</c> if no VCR is active or the line is invalid.
        /// </returns>
        public static enmGrabberStates GetRecordingLineState(int line)
        {
            clsVCR vcrInstance = GetActiveVCRInstance();
            // Only -1 is treated as invalid here; other out-of-range values are passed straight to
            // the VCR.
            return (vcrInstance != null && line != INVALID_RECORDING_LINE ? vcrInstance.RecordingLineState(line) : enmGrabberStates.eIdle);
        }

        /// <summary>
        /// Retrieves the recording line information for the specified line number.
        /// </summary>
        /// <param name="line">The line number from which to retrieve the recording line information. Must be greater than INVALID_RECORDING_LINE.</param>
        /// <returns>
        /// A <see cref="VideoRecordingLineInfo"/> object containing the recording line information 
        /// for the specified line, or null if the line number is invalid.
        /// </returns>
        public static VideoRecordingLineInfo GetRecordingLineInfo(int line)
        {
            // Only negative indexes are filtered. Any index of MAXIMUM_RECORDING_LINES (10) or
            // more throws IndexOutOfRangeException, even if the VCR reports more lines.
            return (line > INVALID_RECORDING_LINE ? m_videoLineInfos[line] : null);
        }

        /// <summary>
        /// Sets the recording line information for a specific line if the line number is valid.
        /// </summary>
        /// <param name="line">The line number for which the recording information should be set. Must be greater than INVALID_RECORDING_LINE.</param>
        /// <param name="info">The recording line information to set for the specified line.</param>
        public static void SetRecordingLineInfo(int line, VideoRecordingLineInfo info)
        {
            // Same bound as the getter: negative lines are ignored silently, lines of 10 or more
            // throw.
            if (line > INVALID_RECORDING_LINE)
                m_videoLineInfos[line] = info;
        }

        /// <summary>
        /// Retrieves the next available recording line number if multi-line recording is supported.
        /// </summary>
        /// <returns>
        /// The next available recording line number, or <c>NO_RECORDING_LINES</c> if multi-line recording is not supported.
        /// </returns>
        public static int NextAvailableRecordingLine()
        {
            // A next line is returned only when it is still a valid index, so with 4 lines and the
            // current line at 3 none is returned. With no active VCR both count and current index
            // are -1, and the multi-line check returns first.
            return (HasMultiLineRecording() == false ? NO_RECORDING_LINES :
                (RecordingLineCount > CurrentRecordingLine + 1 ? CurrentRecordingLine + 1 : NO_RECORDING_LINES));
        }

        /// <summary>
        /// Processes the creation of a new lateral recording line for video recording based on the provided current and new section information.
        /// </summary>
        /// <param name="currentRecordingSection">The section of the current recording line, including its details and metadata.</param>
        /// <param name="newLateral">The new lateral section to be added for recording.</param>
        public static void ProceedCreateNewLateral(SECTION currentRecordingSection, SECTION newLateral)
        {
            if (NextAvailableRecordingLine() == NO_RECORDING_LINES)
                return;
            Super.MainVideoContainer.Pause(false);
            // The early return is taken unless the line is both recording and paused: then the
            // current slot is only relabelled with the lateral and no new line is used. It also
            // needs a stored info for the current line; when none exists, the code falls through
            // and hands over to the next line.
            if (GetRecordingLineState(CurrentRecordingLine).HasFlag(enmGrabberStates.eRecord) == false || GetRecordingLineState(CurrentRecordingLine).HasFlag(enmGrabberStates.ePause) == false) {
                VideoRecordingLineInfo currentLine = GetRecordingLineInfo(CurrentRecordingLine);
                if (currentLine != null) {
                    currentLine.Section = newLateral;
                    return;
                }
            }
            
            // Only reached when the current line is both recording and paused (after the Pause
            // call above), or when its slot holds no info. The stopped line keeps the main section
            // and the file recorded so far, so it can be resumed later.
            VideoRecordingLineInfo stoppedLine = new VideoRecordingLineInfo() { LineNumber = CurrentRecordingLine, Section = currentRecordingSection, VideoFileName = Super.MainVideoContainer.CurrentRecordedVideo };
            // The increment goes through the setter, so the active VCR itself moves to the next
            // line. Both infos below are stored only after this, with the stopped line keyed by
            // its old number.
            CurrentRecordingLine++;
            VideoRecordingLineInfo createdLine = new VideoRecordingLineInfo() { LineNumber = CurrentRecordingLine, Section = newLateral };
            SetRecordingLineInfo(stoppedLine.LineNumber, stoppedLine);
            SetRecordingLineInfo(createdLine.LineNumber, createdLine);
        }

        /// <summary>
        /// Proceeds to switch back to the main section's recording line if multi-line recording is available and the previous line belongs to the main section.
        /// </summary>
        /// <param name="mainSectionGuid">The GUID representing the main section identifier.</param>
        /// <returns><c>true</c> if switching to the main section is confirmed; otherwise, <c>false</c>.</returns>
        public static bool ProceedSwitchToMainSection(Guid mainSectionGuid)
        {
            if (HasMultiLineRecording() == false)
                return false;
            // The line below the current one is taken as the parent. On line 0 this asks for -1,
            // which yields null, so the switch is refused.
            VideoRecordingLineInfo parentSectionInfo = GetRecordingLineInfo(CurrentRecordingLine - 1);
            if (parentSectionInfo != null && parentSectionInfo.Section.OBJ_PK == mainSectionGuid) {
                // The lateral's slot is cleared and the VCR is moved back before the user is
                // asked. A "No" answer does not undo either step, so false can still mean the line
                // has changed.
                SetRecordingLineInfo(CurrentRecordingLine, null);
                CurrentRecordingLine--;
                // The message shows a 1-based line number, so internal line 0 appears as "line 1".
                if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ProceedSwitchToMainSection_Continue", "Do you want to continue video recording on line {0}?", CurrentRecordingLine + 1), TORLATIXCommon.Application.Title,
                                      System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the info of the line that is now current, or null if none was stored or no VCR
        /// is active (index -1).
        /// </summary>
        public static VideoRecordingLineInfo ProceedStartRecording()
        {
            return GetRecordingLineInfo(CurrentRecordingLine);
        }

        /// <summary>
        /// Determines if the system is ready to switch to the main section.
        /// </summary>
        /// <returns>
        /// True if the system is ready to switch to the main section; otherwise, false.
        /// </returns>
        /// <remarks>
        /// This method checks the current recording line and its associated 
        /// state to determine if the system is in a state that allows switching to the main section. 
        /// If there are multiple recording lines, the method checks the state of the current line. 
        /// If the current line is either recording (<see cref="enmGrabberStates.eRecord"/>) or paused (<see cref="enmGrabberStates.ePause"/>), 
        /// then switching to the main section is not allowed, and a message box is displayed to the user.
        /// </remarks>
        public static bool ReadyToSwitchToMainSection()
        {
            if (HasMultiLineRecording() == false)
                return true;
            else {
                // Either flag blocks the switch, so a paused line counts as still recording.
                if (GetRecordingLineState(CurrentRecordingLine).HasFlag(enmGrabberStates.eRecord) == true || GetRecordingLineState(CurrentRecordingLine).HasFlag(enmGrabberStates.ePause) == true) {
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ReadyToSwitchToMainSection_Recording", "Stop MPEG recording before stop lateral inspection"), TORLATIXCommon.Application.Title,
                                      System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return false;
                }
                else
                    return true;
            }
        }
		
	}

	public class VideoRecordingLineInfo
	{
		public VideoRecordingLineInfo() { }

		public int LineNumber;
		public string VideoFileName;
		public SECTION Section;
		public Guid ObservationPk;
	}
}
