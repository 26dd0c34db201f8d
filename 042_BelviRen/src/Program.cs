/*
 * Launches one program, chosen by the first command-line argument or, when that is absent or
 * blank, by the "open" and "args" lines of autorun.inf in the working directory. Each failure
 * (missing file, unusable line, read error) ends the run silently with no process started. The
 * chosen program is started from its own directory.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace BelviRen
{
    internal static class Program
    {
        private const string Autorun = "autorun.inf";
        private const string OpenKeyWord = "open";
        private const string OpenArgsKeyWord = "args";
        private const string ExeExtenstion = "exe";

        /// <summary>
        ///     Точка входа 
        /// </summary>
        [STAThread]
        private static void Main( string[] args )
        {
            FileInfo CurrentApp = null;
            string CmdArgs = string.Empty;
            ProcessStartInfo info = new ProcessStartInfo();

            if( args.Length == 0 || string.IsNullOrWhiteSpace( args[0] ) )
            {
                FileInfo AutorunFile = new FileInfo( Autorun );
                if( !AutorunFile.Exists )
                {
                    return;
                }

                string fileStr = string.Empty;
                StreamReader streamReader = null;
                try
                {
                    streamReader = new StreamReader( Autorun );

                    while( ( fileStr = streamReader.ReadLine() ) != null )
                    {
                        // The prefix test is case-sensitive and runs before trimming, so indented
                        // keys are skipped, and a later "open" line replaces an earlier one.
                        if( fileStr.StartsWith( OpenKeyWord ) )
                        {
                            fileStr = fileStr.Trim();
                            // Example: "open=setup.exe" finds "exe" at 11; adding 4 gives 15, past
                            // length 14, so the fallback takes the text after '=' (index 5),
                            // giving "setup.exe".
                            int i = fileStr.IndexOf( ExeExtenstion );

                            if( i < 0 )
                            {
                                return;
                            }

                            i += ExeExtenstion.Length + 1;

                            if( i >= fileStr.Length )
                            {
                                // With no '=', IndexOf gives -1, so i becomes 0 and the whole
                                // trimmed line is used as the path.
                                i = fileStr.IndexOf( '=' ) + 1;
                                if( i >= fileStr.Length )
                                {
                                    return;
                                }
                            }

                            fileStr = fileStr.Substring( i );

                            CurrentApp = new FileInfo( fileStr );

                            if( !CurrentApp.Exists )
                            {
                                return;
                            }
                        }

                        if( fileStr.StartsWith( OpenArgsKeyWord ) )
                        {
                            // Example: "args=/quiet" becomes "/quiet"; the command-line branch
                            // never sets CmdArgs.
                            CmdArgs = fileStr.Replace( "args=", string.Empty ).Trim();
                        }
                    }
                }
                catch
                {
                    return;
                }
                finally
                {
                    if( streamReader != null )
                    {
                        streamReader.Close();
                    }
                }
            }
            else
            {
                CurrentApp = new FileInfo( args[0] );

                if( !CurrentApp.Exists )
                {
                    return;
                }
            }

            // Reached with null when autorun.inf has no line starting with "open".
            if( CurrentApp == null )
            {
                return;
            }

            // FileName holds only the bare name, so the working directory must point at the
            // program's folder first.
            Directory.SetCurrentDirectory( CurrentApp.Directory.FullName );
            info.FileName = CurrentApp.Name;
            info.CreateNoWindow = true;

            if( !string.IsNullOrWhiteSpace( CmdArgs ) )
            {
                info.Arguments = CmdArgs;
            }

            Process.Start( info );
        }
    }
}
