/*
 * Renders one flat perspective view from an equirectangular 360 image by running a bundled ffmpeg
 * executable with its v360 filter. Extract checks that ffmpeg is present, formats the angles and
 * fields of view, and builds the command line. It then starts the process with standard error sent
 * to the logging handler and polls for exit through WaitForFFmpegExit. On timeout the process is
 * killed and the destination file is deleted if it exists; otherwise success means ffmpeg exited
 * with code zero.
 */
using TORLATIX.Core;
using System;
using System.IO;
using System.Diagnostics;
namespace TORLATIX.Tech.Multimedia
{
    public class clsExtractFrom360Image
    {
        private readonly clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.msgINFO;
        private readonly clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.msgERROR;
        private readonly string CLASS_NAME = "clsExtractFrom360Image";

        public bool Extract(
    string srcFileName,
    string dstFileName,
    float yaw,
    float pitch,
    float roll,
    float hFov,
    float vFov,
    int dstWidth)
        {
            string loglevel = "warning";
            string ffmpegPath = Path.Combine(VXRootPathsProvider.ApplicationRootPath, "Assemblies", "FFMpeg", "ffmpeg.exe");
            if (!File.Exists(ffmpegPath))
            {
                clsLogging.WriteForcedMsg(MSG_ERR, CLASS_NAME, "ExtractFromFrame", "ffmpeg not found: " + ffmpegPath);
                return false;
            }

            String args;
            // Invariant culture always writes a dot as the decimal separator, for example 90f
            // becomes "90.00"; a locale writing "90,00" would break the filter string, since
            // ffmpeg uses commas to separate filters.
            string yawStr = yaw.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            string pitchStr = pitch.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            string rollStr = roll.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            string hFovStr = hFov.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            string vFovStr = vFov.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            // Each path is wrapped in double quotes in args, so an embedded quote would end the
            // argument early; a null name stays null and becomes an empty quoted argument.
            string safeSrcFileName = srcFileName?.Replace("\"", string.Empty);
            string safeDstFileName = dstFileName?.Replace("\"", string.Empty);


            // "e:flat" converts equirectangular input to a flat output dstWidth pixels wide;
            // "-frames:v 1" writes a single frame and "-y" overwrites an existing destination.
            args = $"-loglevel {loglevel}  -i \"{safeSrcFileName}\" -vf v360=e:flat:yaw={yawStr}:pitch={pitchStr}:roll={rollStr}:h_fov={hFovStr}:v_fov={vFovStr}:w={dstWidth} -frames:v 1 -y \"{safeDstFileName}\"";

            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_NAME, "ExtractFromFrame", "ffmpeg args: " + args);
            using Process VideoCombineProcess = new System.Diagnostics.Process();
            ProcessStartInfo VideoCombineProcessInfo = new ProcessStartInfo(ffmpegPath);
            VideoCombineProcessInfo.Arguments = args;
            VideoCombineProcessInfo.WorkingDirectory = Path.GetDirectoryName(ffmpegPath);
            VideoCombineProcessInfo.CreateNoWindow = true;
            VideoCombineProcessInfo.UseShellExecute = false;
            VideoCombineProcessInfo.RedirectStandardError = true;
            VideoCombineProcess.StartInfo = VideoCombineProcessInfo;
            VideoCombineProcess.Start();
            // Attaching the handler after Start loses nothing, because standard error is only read
            // once BeginErrorReadLine is called.
            VideoCombineProcess.ErrorDataReceived += new System.Diagnostics.DataReceivedEventHandler(VideoCombineProcess_ErrorDataReceived);
            VideoCombineProcess.BeginErrorReadLine();

            if (!WaitForFFmpegExit(VideoCombineProcess))
            {
                if (File.Exists(dstFileName))
                    File.Delete(dstFileName);
                return false;
            }
            // ExitCode is readable here because WaitForFFmpegExit returned true only after
            // HasExited.
            return VideoCombineProcess.ExitCode == 0;

        }

        private bool WaitForFFmpegExit(Process ffmpegProcess)
        {
            const int timeoutMs = 10000;
            const int pollMs = 50;

            int startTick = Environment.TickCount;

            while (true)
            {
                if (ffmpegProcess.HasExited)
                {
                    return true;
                }

                // Unchecked subtraction keeps elapsed time right when TickCount wraps: a start of
                // 2147483000 and a current value of -2147483000 give 1296 ms.
                if (unchecked(Environment.TickCount - startTick) > timeoutMs)
                {
                    try
                    {
                        ffmpegProcess.Kill();
                        // Kill can throw if the process has already exited; the short wait gives
                        // it time to terminate before false is returned.
                        ffmpegProcess.WaitForExit(2000);
                    }
                    catch
                    {
                        // 已退出或无法杀掉，忽略
                    }
                    return false;
                }

                System.Threading.Thread.Sleep(pollMs);
            }
        }

        private void VideoCombineProcess_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // ffmpeg writes its diagnostics to standard error, so each line is logged as info.
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_NAME, "VideoCombineProcess_ErrorDataReceived", e.Data);
        }
    }
}
