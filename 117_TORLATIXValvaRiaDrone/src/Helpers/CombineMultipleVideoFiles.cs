/*
 * Joins several video files into one by running ffmpeg's concat demuxer with stream copy, then
 * checks the result's length against the inputs. TryCombineVideoFiles checks that ffmpeg and every
 * input exist, builds an instance that records the total input size, and calls CombineVideos.
 * CombineVideos sums the input durations (ffprobe, falling back to parsing ffmpeg's info output),
 * writes a list file next to the destination, starts ffmpeg and polls it in WaitForFFmpegExit. The
 * stderr handler parses the written size from each progress line into _combinedFileProgress, which
 * the polling loop reads under the same lock to report percentages and to detect stalls.
 */
using TORLATIX.Core.Logs;
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia.Drone.Import;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.Drone.Helpers
{
    internal class CombineMultipleVideoFiles
    {
        /// <summary>
        /// Total size of all inputs in units of 1024 bytes, used as the denominator for progress
        /// percentages.
        /// </summary>
        private readonly long _combinedFileSizeInKB;
        private readonly List<string> _videoFiles;
        private readonly string _combinedVideoFileName;
        private readonly Action<int> _progressInfoMethod;

        /// <summary>
        /// Resolved once when the type is first used, from the program root plus Assemblies/FFMpeg;
        /// every ffmpeg call and the MISSING_FFMPEG error use this path.
        /// </summary>
        public static string FFMPEGFileExe = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProgramRoot, "Assemblies", "FFMpeg", "ffmpeg.exe");
        /// <summary>
        /// ffprobe is not required: when it is absent, duration lookups fall back to ffmpeg.
        /// </summary>
        public static string FFProbeFileExe = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProgramRoot, "Assemblies", "FFMpeg", "ffprobe.exe");

        private static ILogger _logger = Logger.Get<CombineMultipleVideoFiles>(VXComponent.GUI);

        /// <summary>
        /// Latest percentage parsed from ffmpeg's stderr, written on the event thread and read by
        /// WaitForFFmpegExit; both sides take _combinedFileProgressLock.
        /// </summary>
        private double _combinedFileProgress;
        private readonly object _combinedFileProgressLock = new object();

        /// <summary>
        /// Every stderr line ffmpeg produced during the combine, including the null that ends the
        /// stream; handed to the caller as ffmpegOutputLogLines.
        /// </summary>
        public List<string> OutputLines { get; } = new List<string>();

        /// <summary>
        /// Returns true only for NO_ERROR; a PARTIALLY result (nonzero exit code but full length)
        /// gives false even though the combined file is kept. The log lines are copied out whenever
        /// the combine runs, whether it succeeds or not.
        /// </summary>
        public static bool TryCombineVideoFiles(List<string> videofiles, string destinationVideoFileName, Action<int> progressInfoMethod, out ImportError error, out List<string> ffmpegOutputLogLines)
        {
            ffmpegOutputLogLines = new List<string>();

            if (!File.Exists(FFMPEGFileExe))
            {
                error = ImportError.New(ImportError.ErrorType.MISSING_FFMPEG, FFMPEGFileExe);
                return false;
            }

            if (videofiles == null || videofiles.Any(t => !File.Exists(t)))
            {
                // Names every missing input, comma-separated, e.g. "a.mp4, c.mp4"; a null list
                // reports an empty name.
                var fileNotFound = videofiles == null ? string.Empty : string.Join(", ", videofiles.Where(t => !File.Exists(t)));
                error = ImportError.New(ImportError.ErrorType.IMPORT_FILES_NOT_FOUND, fileNotFound);
                return false;
            }

            CombineMultipleVideoFiles CMVF = new CombineMultipleVideoFiles(videofiles, destinationVideoFileName, progressInfoMethod);
            error = CMVF.CombineVideos();

            ffmpegOutputLogLines.AddRange(CMVF.OutputLines);

            return error.Error == ImportError.ErrorType.NO_ERROR;
        }
        private static Process CreateFFMPEGCombineProcess(string ffmpegVideoListFile, int rotationAngle, string combinedVideoFileName)
        {
            // Rotation is written as metadata on the output's first video stream; an angle of 0
            // adds nothing to the arguments.
            string rotationAngleParam = rotationAngle == 0 ? "" : $"-metadata:s:v:0 rotate={rotationAngle} ";
            // -safe 0 lets the list hold absolute paths, and -c copy joins the streams without
            // re-encoding.
            string arguments = "-f concat -safe 0 -i \"" + ffmpegVideoListFile + "\" -c copy " + rotationAngleParam + "\"" + combinedVideoFileName + "\"";
            _logger.Debug("Calling \"" + FFMPEGFileExe + "\" with args \"" + arguments + "\"");

            Process pythonProcess = new Process();
            // Only stderr is redirected because ffmpeg writes its progress lines there;
            // CombineVideos reads it asynchronously.
            ProcessStartInfo startInfo = new ProcessStartInfo(FFMPEGFileExe)
            {
                Arguments = arguments
                , WorkingDirectory = Path.GetDirectoryName(FFMPEGFileExe)
                , CreateNoWindow = true
                , UseShellExecute = false
                , RedirectStandardOutput = false,
                RedirectStandardError = true
            };
            pythonProcess.StartInfo = startInfo;
            return pythonProcess;
        }
        private static double GetVideoDurationSeconds(string videoFile)
        {
            // ffprobe is tried first; any negative result (missing tool, missing file, no
            // parseable line) triggers the ffmpeg fallback, which can also return -1.
            double videoDuration = GetVideoDurationSecondsFromFFProbe(videoFile);

            if (videoDuration < 0)
                videoDuration = GetVideoDurationSecondsFromFFMPEG(videoFile);

            return videoDuration;
        }
        private static double GetVideoDurationSecondsFromFFProbe(string videoFile)
        {
            if (videoFile == null || !File.Exists(videoFile) || !File.Exists(FFProbeFileExe))
            {
                return -1;
            }
            double dVideoSeconds = -1;
            using (Process pythonProcess = new Process())
            {
                // format=duration with csv p=0 prints only the number, e.g. "83.450000", which the
                // loop below parses with the invariant culture; the first parseable line wins.
                ProcessStartInfo startInfo = new ProcessStartInfo(FFProbeFileExe)
                {
                    Arguments = "-i \"" + videoFile.Replace("\\", "/") + "\" -show_entries format=duration -v quiet -of csv=\"p=0\""
                    , WorkingDirectory = Path.GetDirectoryName(FFProbeFileExe)
                    , CreateNoWindow = true
                    , UseShellExecute = false
                    , RedirectStandardOutput = true
                };
                pythonProcess.StartInfo = startInfo;
                pythonProcess.Start();
                pythonProcess.WaitForExit();
                while (!pythonProcess.StandardOutput.EndOfStream)
                {
                    string strLine = pythonProcess.StandardOutput.ReadLine();
                    if (!string.IsNullOrEmpty(strLine) && double.TryParse(strLine, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out double temp))
                    {
                        dVideoSeconds = temp;
                        break;
                    }
                }

                pythonProcess.Close();
            }
            return dVideoSeconds;
        }
        private static double GetVideoDurationSecondsFromFFMPEG(string videoFile)
        {
            if (videoFile == null || !File.Exists(videoFile) || !File.Exists(FFMPEGFileExe))
            {
                return -1;
            }
            double dVideoSeconds = -1;

            using (Process ffmpegProcess = new Process())
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(FFMPEGFileExe)
                {
                    Arguments = "-i \"" + videoFile.Replace("\\", "/") + "\""
                    , WorkingDirectory = Path.GetDirectoryName(FFMPEGFileExe)
                    , CreateNoWindow = true
                    , UseShellExecute = false
                    , RedirectStandardOutput = false,
                    RedirectStandardError = true
                };
                ffmpegProcess.StartInfo = startInfo;
                ffmpegProcess.Start();
                while (!ffmpegProcess.StandardError.EndOfStream)
                {
                    string strLine = ffmpegProcess.StandardError.ReadLine();
                    _logger.Debug(strLine);
                    if (strLine?.Contains("Duration:") == true)
                    {
                        // The text between "Duration:" and the next comma is the time, e.g.
                        // "Duration: 00:01:23.45, start: 0.000" gives "00:01:23.45", parsed as a
                        // time of day into 0*3600 + 1*60 + 23 + 0.45 = 83.45 seconds; a value that
                        // fails the parse leaves the search running.
                        strLine = strLine.Substring(strLine.IndexOf("Duration:") + "Duration:".Length).Trim();
                        strLine = strLine.Substring(0, strLine.IndexOf(","));
                        if (!string.IsNullOrEmpty(strLine) && DateTime.TryParse(strLine, out DateTime dt))
                        {
                            dVideoSeconds = dt.Hour * 60 * 60 + dt.Minute * 60 + dt.Second + (double)dt.Millisecond / 1000;
                            break;
                        }
                    }
                }
                // Drains the rest of stderr after the match so the process is not left blocked
                // writing to the pipe before WaitForExit.
                ffmpegProcess.StandardError.ReadToEnd();
                ffmpegProcess.WaitForExit();
                ffmpegProcess.Close();
            }
            return dVideoSeconds;
        }
        private static int GetRotationAngle(string videoFile)
        {
            clsMediaInfo CMI = new clsMediaInfo(videoFile, false);
            // The rotation reported by the media info is converted to an integer for the rotate
            // metadata.
            return Convert.ToInt32(CMI.Rotation);
        }

        private CombineMultipleVideoFiles(List<string> videofiles, string destinationVideoFileName, Action<int> progressInfoMethod)
        {
            _videoFiles = videofiles;
            _combinedVideoFileName = destinationVideoFileName;
            _progressInfoMethod = progressInfoMethod;

            // Byte lengths are summed, then divided by 1024 with integer division, e.g. 1,048,576
            // + 524,288 + 1,000 bytes = 1,573,864 gives 1536.
            _combinedFileSizeInKB = _videoFiles.Sum(t => new FileInfo(t).Length);
            _combinedFileSizeInKB = _combinedFileSizeInKB / 1024;
        }

        private double GetDurationOfAllVideos()
        {
            double durationis = 0;
            foreach (string videoFile in _videoFiles)
                durationis += GetVideoDurationSeconds(videoFile);
            return durationis;
        }
        private string GenerateFFMPEGVideoListFile()
        {
            // The list is written beside the destination as VideoFiles.txt, overwriting any file
            // of that name, and is deleted after ffmpeg finishes.
            string ffmpegVideoListFile = Path.Combine(Path.GetDirectoryName(_combinedVideoFileName), "VideoFiles.txt");
            // Each line uses the concat list syntax file '<path>': backslashes become slashes and
            // a quote is closed, escaped and reopened, so C:\v\it's.mp4 becomes file
            // 'C:/v/it'\''s.mp4'.
            File.WriteAllLines(ffmpegVideoListFile, _videoFiles.Select(videoFile => "file '" + videoFile.Replace('\\', '/').Replace("'", "'\\''") + "'"));
            return ffmpegVideoListFile;
        }

        private ImportError CombineVideos()
        {
            // Progress and log lines are reset so each run reports from zero.
            _combinedFileProgress = 0;
            OutputLines.Clear();

            // Measured before ffmpeg runs, as the reference for the length check below.
            double durationOfAllVideos = GetDurationOfAllVideos();

            // Rotation is taken from the first input only and applied to the whole output.
            int rotationAngle = GetRotationAngle(_videoFiles.First());
            string ffmpegVideoListFile = GenerateFFMPEGVideoListFile();
            Process videoCombineProcess = CreateFFMPEGCombineProcess(ffmpegVideoListFile, rotationAngle, _combinedVideoFileName);

            bool success;
            int exitCode = -1;
            try
            {
                videoCombineProcess.Start();
                // The handler must be attached before BeginErrorReadLine, which starts the
                // asynchronous reads that raise ErrorDataReceived.
                videoCombineProcess.ErrorDataReceived += VideoCombineProcess_ErrorDataReceived;
                videoCombineProcess.BeginErrorReadLine();

                success = WaitForFFmpegExit(videoCombineProcess);
                // The exit code is read only when the process ended by itself; after a kill it
                // stays -1.
                if (success)
                    exitCode = videoCombineProcess.ExitCode;
            }
            finally
            {
                videoCombineProcess.Dispose();
            }
            // Reached on both the normal and the stall path, after the process object is disposed.
            File.Delete(ffmpegVideoListFile);

            // A stall reported by WaitForFFmpegExit removes any partial output and is reported as
            // FFMPEG_TIMEOUT.
            if (!success)
            {
                if (File.Exists(_combinedVideoFileName))
                    File.Delete(_combinedVideoFileName);

                return ImportError.New(ImportError.ErrorType.FFMPEG_TIMEOUT, FFMPEGFileExe);
            }

            double lengthOfGeneratedVideo = GetVideoDurationSeconds(_combinedVideoFileName);
            // Output shorter than the inputs by more than 2 seconds counts as failed, e.g. 60 s +
            // 45 s = 105 s in and 102.5 s out gives 2.5 > 2; a longer output always passes.
            if (durationOfAllVideos - lengthOfGeneratedVideo > 2)
            {
                File.Delete(_combinedVideoFileName);
                return ImportError.New(ImportError.ErrorType.FFMPEG_PROCESS_FAILED, String.Empty);
            }

            // A full-length output with a nonzero exit code is kept but reported as PARTIALLY.
            return ImportError.New(exitCode == 0 ? ImportError.ErrorType.NO_ERROR : ImportError.ErrorType.PARTIALLY, String.Empty);
        }

        /// <summary>
        /// Polls the process in a busy loop: each time the parsed progress rises it reports the
        /// truncated percentage and restarts a 5000 ms stall timer. If the process exits first it
        /// returns true; if no rise is seen for over 5 seconds it kills ffmpeg, waits up to 2
        /// seconds, logs any exception from that, and returns false.
        /// </summary>
        private bool WaitForFFmpegExit(Process videoCombineProcess)
        {
            var lastReportet = 0d;
            var lastProgressTime = Environment.TickCount;
            do
            {
                if (videoCombineProcess.HasExited)
                {
                    _logger.Debug("WaitForFFmpegExit: videoCombineProcess.HasExited = true");
                    // The parameterless WaitForExit also waits for the redirected stderr to reach
                    // its end, so all ErrorDataReceived lines are in OutputLines before the exit
                    // code is read.
                    videoCombineProcess.WaitForExit();
                    return true;
                }

                lock (_combinedFileProgressLock)
                {
                    // Only increases count as progress; an unchanged or lower value neither
                    // reports nor resets the timer.
                    if (_combinedFileProgress - lastReportet > 0)
                    {
                        _progressInfoMethod((int)_combinedFileProgress);
                        lastReportet = _combinedFileProgress;
                        lastProgressTime = Environment.TickCount;
                    }
                }
            } while (Environment.TickCount - lastProgressTime <= 5000);

            try
            {
                _logger.Debug("WaitForFFmpegExit: Environment.TickCount - lastProgressTime > 5000 = true");
                videoCombineProcess.Kill();
                videoCombineProcess.WaitForExit(2000);
            }
            catch (Exception e)
            {
                _logger.Exception(e, "WaitForFFmpegExit: Exception (Environment.TickCount - lastProgressTime > 5000 = true)");
            }

            return false;
        }

        /// <summary>
        /// Runs for each stderr line, off the polling thread. Progress lines look like "frame=  250
        /// fps=... size=    2048kB time=..."; the number between "size=" and "kB" is the amount
        /// written so far, so 2048 against a total of 8192 gives 25.
        /// </summary>
        private void VideoCombineProcess_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            OutputLines.Add(e.Data);
            if (e.Data != null && e.Data.StartsWith("frame=") && e.Data.Contains("size="))
            {
                var startFilesize = e.Data.IndexOf("size=") + "size=".Length;
                var endFileSize = e.Data.IndexOf("kB", startFilesize);

                lock (_combinedFileProgressLock)
                {
                    _combinedFileProgress = 100 * Convert.ToDouble(e.Data.Substring(startFilesize, endFileSize - startFilesize)) / _combinedFileSizeInKB;
                }
            }
        }
    }
}
