/*
 * Immutable snapshot of recording progress: the elapsed length and the file size, paired with a
 * flag saying whether the size was available.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;

public class RecordingProgressEventArgs
{
    public RecordingProgressEventArgs(TimeSpan length, bool sizeAvailable, double fileSize)
    {
        Length = length;
        SizeAvailable = sizeAvailable;
        FileSize = fileSize;
    }

    public TimeSpan Length { get; }
    public bool SizeAvailable { get; }
    public double FileSize { get; }
}
