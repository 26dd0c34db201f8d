/*
 * Gives the process a console for debug output: Open either attaches to the console of a
 * foreground cmd process or allocates a new console, and Close frees it, optionally waiting for
 * input first. Static fields shared by all methods decide whether writes happen at all, so any
 * write before Open or after Close does nothing. Text goes out through WriteConsole on the output
 * handle, while colors and cursor position are set through System.Console. WriteSpecial also keeps
 * a saved cursor position and a counter, so repeated "." calls redraw a running number in place.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TORLATIX.Core.WinApi
{
    public static class ConsoleDebugger
    {
        /// <summary>
        /// Passed as the first argument of each Translation.Txt lookup, together with a key and a
        /// default text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.Core.WinApi.ConsoldeDebugger";
        #region Import DLL Funtions
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool AllocConsole();      // Open a console
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeConsole();       //Close the console
        /// <summary>
        /// Attaches this process to the console of the process with the given id; this fails if
        /// this process already has a console.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern bool AttachConsole(int dwProcessId);  // If process exists, use it.
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool WriteConsole(IntPtr hConsoleOutput, string lpBuffer, UInt32 nNumberOfCharsToWrite,
                                                         out UInt32 lpNumberOfCharsWritten, IntPtr lpReserved);    //Show text
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr GetStdHandle(int nStdHandle);
        #endregion

        #region Private Variables
        /// <summary>
        /// Set by Open and cleared by Close; every write method checks it before writing anything.
        /// </summary>
        private static bool m_consoleAvailable = false;
        /// <summary>
        /// When true, WriteSpecial prints "." literally instead of the running counter.
        /// </summary>
        private static bool m_dotProgress = false;
        /// <summary>
        /// Cursor position saved after the last non-counter write in WriteSpecial; each counter
        /// redraw jumps back to it.
        /// </summary>
        private static int m_cursorLeft = 0;
        private static int m_cursorTop = 0;
        /// <summary>
        /// Next number the counter shows; it starts at 1 and is reset to 1 by every other write in
        /// WriteSpecial.
        /// </summary>
        private static int m_cursorCount = 1;
        #endregion

        #region Private Method
        /// <summary>
        /// Fetches the console output handle again on each call, so it refers to whichever console
        /// Open attached or allocated.
        /// </summary>
        private static IntPtr GetStdOut()
        {
            return GetStdHandle(-11);
        }


        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll", SetLastError = true)]
        private static extern UInt32 GetWindowThreadProcessId(IntPtr hWnd, out Int32 lpdwProcessId);
        #endregion

        #region Public Methods
        public static bool Open(bool dotProgress = false, string message="Start debugging...")
        {
            bool bExistingConsole = false;
            m_dotProgress = dotProgress;

            Int32 pid;

            // If the window in front belongs to a process named cmd, that process's console is
            // reused, so output appears in that window; otherwise a new console window is created.
            GetWindowThreadProcessId(GetForegroundWindow(), out pid);
            System.Diagnostics.Process pro = System.Diagnostics.Process.GetProcessById(pid);
            if (pro.ProcessName == "cmd")
            {
                AttachConsole(pro.Id);
                bExistingConsole = true;
            }
            else
            {
                AllocConsole();
            }
            // The title is set after attaching or allocating, so it names the console just
            // obtained; when attached, this renames the cmd window.
            Console.Title = Translation.Txt(CLASS_NAME, "TxtTitle", "ValvaRia VX console debugger!");
            if (!String.IsNullOrEmpty(message))
            {
                // WriteConsole writes raw text, so the newline is appended here, and the length
                // passed is the string's character count.
                message = message + "\n";
                UInt32 sofar;
                WriteConsole(GetStdOut(), message, (UInt32)message.Length, out sofar, (IntPtr)0);
            }
            // The flag is set only after the greeting, which is why the greeting calls
            // WriteConsole directly instead of a write method.
            m_consoleAvailable = true;
            // True only when an existing cmd console was reused.
            return bExistingConsole;
        }

        public static void Close(bool kbHit)
        {
            if (m_consoleAvailable)
            {
                // The flag is cleared before the prompt, so a second Close does nothing and write
                // calls made meanwhile are dropped.
                m_consoleAvailable = false;
                if (kbHit)
                {
                    Console.ForegroundColor = ConsoleColor.White;
                    Console.BackgroundColor = ConsoleColor.Red;
                    Console.WriteLine(Translation.Txt(CLASS_NAME, "TxtHitAnyKey", "Hit any key to close the console debugger!"));
                    // Returns once the user presses Enter.
                    Console.ReadLine();
                }
                // Detaches the process from the console; an attached cmd window stays open for its
                // own process.
                FreeConsole();
            }
        }

        public static void WriteSpecial(string text, System.Drawing.Color foreColor, System.Drawing.Color backColor)
        {
            if (m_consoleAvailable)
            {
                UInt32 sofar;
                ConsoleColor cForeColor = (ConsoleColor)ConsoleColor.White;
                // A black foreground becomes White so the text shows on the black default
                // background. Other colors convert by exact enum name: Color.Red becomes
                // ConsoleColor.Red, while Color.Orange has no match and stays White.
                if (foreColor != Color.Black)
                {
                    ConsoleColor parsedColor;
                    if (Enum.TryParse(foreColor.Name, out parsedColor))
                    {
                        cForeColor = parsedColor;
                    }
                }
                System.Console.ForegroundColor = cForeColor;
                ConsoleColor cBackColor = ConsoleColor.Black;
                ConsoleColor parsedBackColor;
                // A background whose name has no ConsoleColor match falls back to Black.
                if (Enum.TryParse(backColor.Name, out parsedBackColor))
                {
                    cBackColor = parsedBackColor;
                }
                System.Console.BackgroundColor = cBackColor;
                // Counter mode: after "Loading" is written, three "." calls show " 1", then " 2",
                // then " 3", each written over the last at the saved position right after
                // "Loading".
                if (text == "." && !m_dotProgress)
                {
                    text = " " + m_cursorCount.ToString();
                    try
                    {
                        // SetCursorPosition throws when the saved position lies outside the
                        // buffer; the error is swallowed, and the number is written wherever the
                        // cursor is.
                        System.Console.SetCursorPosition(m_cursorLeft, m_cursorTop);
                    }
                    catch
                    {
                    }
                    WriteConsole(GetStdOut(), text, (UInt32)text.Length, out sofar, (IntPtr)0);
                    m_cursorCount ++;
                }
                else
                {
                    try
                    {
                        WriteConsole(GetStdOut(), text, (UInt32)text.Length, out sofar, (IntPtr)0);
                        // Read after writing, so the next counter redraw starts right after this
                        // text.
                        m_cursorLeft = System.Console.CursorLeft;
                        m_cursorTop = System.Console.CursorTop;
                        m_cursorCount = 1;
                    }
                    catch { }
                }
            }
            return;
        }

        public static void WriteLine(string text, System.ConsoleColor foreColor, System.ConsoleColor backColor = System.ConsoleColor.Black)
        {
            if (m_consoleAvailable)
            {
                // The colors stay set for any later console output, not only for this line.
                System.Console.ForegroundColor = foreColor;
                System.Console.BackgroundColor = backColor;
                UInt32 sofar;
                text += "\n";
                WriteConsole(GetStdOut(), text, (UInt32)text.Length, out sofar, (IntPtr)0);
            }
        }

        public static void Write(string text, System.ConsoleColor foreColor, System.ConsoleColor backColor = System.ConsoleColor.Black)
        {
            if (m_consoleAvailable)
            {
                System.Console.ForegroundColor = foreColor;
                System.Console.BackgroundColor = backColor;
                UInt32 sofar;
                WriteConsole(GetStdOut(), text, (UInt32)text.Length, out sofar, (IntPtr)0);
            }
        }
        #endregion
    }
}
