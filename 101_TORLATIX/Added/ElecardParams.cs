namespace TORLATIX.ScanEx
{
    /// <summary>
    /// The Elecard player's parameters clsElecardPlayer sets and reads, numbered as the index of their GUID in its
    /// parameter table (the same GUIDs, under these names, as 074's Elecard playback enmParamID).
    /// </summary>
    public enum ParamID
    {
        InputString = 0,
        Run = 1,
        Pause = 2,
        Stop = 3,
        Position = 4,
        Duration = 5,
        GrabToFile = 7,
        GrabMode = 8,           // GrabToFileMode
        GrabToFileFormat = 9,
        ShowGraph = 10,
        PlaybackRate = 11,
        ParentWindow = 13,
        UpdateVideoPos = 14,
        UpdateVideoSize = 15,
        VideoDecoderName = 16,
        AudioDecoderName = 17,
        Video_Width = 18,
        Video_Height = 19,
        Video_AspectX = 20,
        Video_AspectY = 21,
        Brightness = 22,
        Contrast = 23,
        Gamma = 24,
        Saturation = 25,
        Hue = 26,
        ShowGraphState = 28,    // the graph state (27 is the graph event the notifications carry)
        Unlock = 29,
        GrabImageData = 30,
    }
}

namespace ESM
{
    /// <summary>
    /// The player parameters cVideoPlayer names, in the order its constructor gives them their GUIDs (that order is
    /// their index in its parameter table); the two update calls have no table entry.
    /// </summary>
    public enum ParamID
    {
        DeinterlaceAdaptive, DeinterlaceBobField, DeinterlaceBobWeave, DeinterlaceVideoMergin, DeinterlaceVideoWeave,
        Filename, FilenameF, FourccOverlayMix, GrabToFile, GrabToFileFormat, GrabToFileMode, GrabToMemory, InputString,
        MixerMode, MixerModeF, Msec, NormalField, OverlayMode, ParentWindow, PercentInset, Pause, Position,
        QualityDeinterlacing, Run, SeekTo, ShowGraph, ShowGraphState, StateChange, Stop, Unlock,
        UpdateVideoPos, UpdateVideoSize,
    }

    /// <summary>Raised with the player's new graph state.</summary>
    public delegate void StateChangeEvent(Elecard.GraphState state);

    /// <summary>Raised while the player idles, with its position in seconds.</summary>
    public delegate void IdleEvent(double position);
}
