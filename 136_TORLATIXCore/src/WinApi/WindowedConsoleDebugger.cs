/*
 * Splits an allocated console into five framed text panes, addressed by number. Pane 0 is a wide
 * top-left pane, pane 1 is the top-right status pane, and panes 2 to 4 sit along the bottom. The
 * bottom three are handed out by AllocateWindow and given back by FreeWindow. Open must run first:
 * it creates and sizes the console, computes each pane's geometry, draws frames and titles. Every
 * later call maps a number to a pane through GetWindowStruct, keeps a cursor relative to that
 * pane's interior, and does its console work under one static lock. A write below the last
 * interior row scrolls the interior up one row.
 */
using System;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace TORLATIX.Core.WinApi
{
    public static class WindowedConsoleDebugger {
        /// <summary>
        /// Guards Open and Close so repeating either call does nothing; Close resets it so Open can
        /// build the layout again.
        /// </summary>
        static bool m_consoleAllocated = false;
        /// <summary>
        /// Console colors and cursor position are process-wide. Each sequence of set color, move
        /// cursor and write runs under this lock so concurrent writers do not mix output between
        /// panes. C# lock is reentrant, so the nested write calls made while it is held do not
        /// block.
        /// </summary>
        static object m_lock = new object();
        /// <summary>
        /// The frame's top-left corner is at (m_x, m_y) and its right and bottom borders at
        /// m_x+m_width and m_y+m_height. The interior starts at (m_x+1, m_y+1), and
        /// m_cursor_x/m_cursor_y count from there. m_counter is used only by WriteSpecial.
        /// </summary>
        public class Window {
            public string m_title;
            public ConsoleColor backColor;
            public ConsoleColor foreColor;
            public int m_x;
            public int m_y;
            public int m_width;
            public int m_height;
            public int m_cursor_x;
            public int m_cursor_y;
            public int m_counter;
        }
        static int m_maxColumns = 0;
        static int m_maxRows = 0;
        static Window m_ruleMacheinWindow = null;
        static Window m_statusWindow = null;
        static Window[] m_procWindows = null;
        /// <summary>
        /// One flag per bottom pane; index k stands for window number k+2.
        /// </summary>
        static bool[] m_procAllocated = null;
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool AllocConsole();
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeConsole();

        public static void Open() {
            if (m_consoleAllocated == false) {
                m_consoleAllocated = true;

                AllocConsole();

                Console.Title = "ValvaRia VX Console Debugger";
                // Buffer width is set equal to window width so the console does not scroll
                // sideways.
                int w = Console.LargestWindowWidth - 10;
                Console.WindowWidth = w;
                Console.BufferWidth = w;
                m_maxColumns = w;

                // At most 70 rows, fewer when the screen allows less; with h = 70 each pane row
                // band is tr = 35 rows.
                int h = Math.Min(70, Console.LargestWindowHeight);
                Console.WindowHeight = h;
                Console.BufferHeight = h;
                m_maxRows = h;

                // Each column band is a third of the width less one. For example, w = 190 gives tc
                // = 63: pane 0 spans x 0 to 126, the status pane x 126 to 189, and the bottom
                // panes start at 0, 63 and 126. The last right border falls on column 189, the
                // last buffer column.
                int tc = (m_maxColumns - 1) / 3;
                int tr = m_maxRows / 2;

                // Neighbouring panes share border lines, such as this pane's right edge at 2*tc,
                // which is the status pane's left edge. The frame drawn later sets the shared
                // line's color.
                m_ruleMacheinWindow = new Window() {
                    backColor = ConsoleColor.Black,
                    foreColor = ConsoleColor.Red,
                    m_x = 0,
                    m_y = 0,
                    m_width = 2 * tc,
                    m_height = tr
                };
                m_statusWindow = new Window() {
                    backColor = ConsoleColor.Black,
                    foreColor = ConsoleColor.Yellow,
                    m_x = 2 * tc,
                    m_y = 0,
                    m_width = tc,
                    m_height = tr,
                };
                // Bottom panes are one row shorter so their bottom border lands at 2*tr-1, inside
                // the buffer height: for h = 70 that is row 69.
                m_procWindows = new Window[] {
                    new Window() {
                        backColor = ConsoleColor.Black,
                        foreColor = ConsoleColor.Green,
                        m_x = 0,
                        m_y = tr,
                        m_width = tc,
                        m_height = tr - 1,
                    },
                    new Window() {
                    backColor = ConsoleColor.Black,
                        foreColor = ConsoleColor.Green,
                        m_x = tc,
                        m_y = tr,
                        m_width = tc,
                        m_height = tr - 1
                    },
                    new Window() {
                        backColor = ConsoleColor.Black,
                        foreColor = ConsoleColor.Green,
                        m_x = 2 * tc,
                        m_y = tr,
                        m_width = tc,
                        m_height = tr - 1
                    }
                };

                m_procAllocated = new bool[3];

                // Frames come first because SetTitle then overwrites part of each top border.
                DrawFrames(m_ruleMacheinWindow, m_ruleMacheinWindow.foreColor, m_ruleMacheinWindow.backColor);
                DrawFrames(m_statusWindow, m_statusWindow.foreColor, m_statusWindow.backColor);
                for (int k = 0; k < m_procWindows.Length; k++) {
                    DrawFrames(m_procWindows[k], m_procWindows[k].foreColor, m_procWindows[k].backColor);
                }

                SetTitle(0, "Rule machine", ConsoleColor.DarkRed, ConsoleColor.White);
                SetTitle(1, "Status", ConsoleColor.DarkYellow, ConsoleColor.White);
                SetTitle(2, "Process 1", ConsoleColor.DarkGreen, ConsoleColor.White);
                SetTitle(3, "Process 2", ConsoleColor.DarkGreen, ConsoleColor.White);
                SetTitle(4, "Process 3", ConsoleColor.DarkGreen, ConsoleColor.White);

                // The status pane needs m_procAllocated and the pane array set up above, because
                // GetWindowStruct reads the array for every number.
                WriteTextLine(1, "Console opened at '" + System.DateTime.Now.ToString() + "'", ConsoleColor.Yellow, ConsoleColor.Black);

                Console.SetCursorPosition(0, 0);
            }
        }
        
        /// <summary>
        /// The closing message is written while the console still exists; only then is it released.
        /// </summary>
        public static void Close() {
            if (m_consoleAllocated) {
                WriteTextLine(1, "Console closed at '" + System.DateTime.Now.ToString() + "'", ConsoleColor.Yellow, ConsoleColor.Black);

                m_consoleAllocated = false;
                FreeConsole();
            }
        }

        /// <summary>
        /// Takes the first free bottom pane and returns 2, 3 or 4, or -1 when all three are taken.
        /// WriteText leaves the status cursor after the "Try to allocate" text, so "OK!" or
        /// "failed!" finishes that same line.
        /// </summary>
        public static int AllocateWindow(string title) {
            lock (m_lock) {
                WriteText(1, "Try to allocate window for '" + title + "'...", ConsoleColor.Yellow, ConsoleColor.Black);
                
                for (int k = 0; k < m_procAllocated.Length; k++) {
                    if (m_procAllocated[k] == false) {
                        m_procAllocated[k] = true;
                        WriteTextLine(1, "OK!", ConsoleColor.Yellow, ConsoleColor.Black);
                        m_procWindows[k].m_title = title;
                        return k + 2;
                    }
                }

                WriteTextLine(1, "failed!", ConsoleColor.Yellow, ConsoleColor.Black);
            }
            return -1;
        }

        /// <summary>
        /// Only 2 to 4 are accepted; any other number is reported in red in the status pane.
        /// Freeing leaves the pane's contents, title and cursor as they were.
        /// </summary>
        public static void FreeWindow(int window) {
            if (window > 1 && window < 5) {
                lock (m_lock) {
                    m_procAllocated[window - 2] = false;
                    WriteTextLine(1, "Window '" + m_procWindows[window - 2].m_title + "' freed!", ConsoleColor.Yellow, ConsoleColor.Black);
                }
            }
            else {
                WriteTextLine(1, "Invalid window number '" + window.ToString() + "'", ConsoleColor.Red, ConsoleColor.Black);
            }
        }

        /// <summary>
        /// Draws dashes along the top and bottom rows, bars down both sides and "+" at the four
        /// corners. The frame covers m_width+1 columns and m_height+1 rows.
        /// </summary>
        private static void DrawFrames(Window w, ConsoleColor foreColor = ConsoleColor.White, ConsoleColor backColor = ConsoleColor.Black) {
            lock (m_lock) {
                Console.ForegroundColor = foreColor;
                Console.BackgroundColor = backColor;

                //upper border
                Console.CursorTop = w.m_y;
                for (int i = w.m_x; i < w.m_x + w.m_width; i++) {
                    Console.CursorLeft = i;
                    Console.Write("-");
                }
                //bottom border
                Console.CursorTop = w.m_y + w.m_height;
                for (int i = w.m_x; i < w.m_x + w.m_width; i++) {
                    Console.CursorLeft = i;
                    Console.Write("-");
                }
                //sides
                for (int ctr = w.m_y; ctr < w.m_y + w.m_height; ctr++) {
                    Console.SetCursorPosition(w.m_x, ctr);
                    Console.Write("|");
                    Console.SetCursorPosition(w.m_x + w.m_width, ctr);
                    Console.Write("|");
                }
                //four corners
                Console.SetCursorPosition(w.m_x, w.m_y);
                // Corners are written last so they overwrite the dash and bar already drawn at
                // those cells.
                Console.Write("+");
                Console.SetCursorPosition(w.m_x + w.m_width, w.m_y);
                Console.Write("+");
                Console.SetCursorPosition(w.m_x, w.m_y + w.m_height);
                Console.Write("+");
                Console.SetCursorPosition(w.m_x + w.m_width, w.m_y + w.m_height);
                Console.Write("+");
            }
        }

        /// <summary>
        /// Writes the title on the top border two columns right of the corner, with no clipping to
        /// the pane width.
        /// </summary>
        public static void SetTitle(int window, string text, ConsoleColor foreColor = ConsoleColor.White, ConsoleColor backColor = ConsoleColor.Black) {
            Window w = GetWindowStruct(window);
            if (w != null) {
                lock (m_lock) {
                    Console.ForegroundColor = foreColor;
                    Console.BackgroundColor = backColor;
                    Console.SetCursorPosition(w.m_x + 2, w.m_y);
                    Console.Write(text);
                }
            }
        }

        /// <summary>
        /// Accepts x from 0 to m_width-2 and y from 0 to m_height-2, the interior size. A bottom
        /// pane with tc = 63, tr = 35 allows x 0 to 61 and y 0 to 32. Out-of-range positions are
        /// reported in the status pane and the cursor stays where it was.
        /// </summary>
        public static void SetCursor(int window, int x, int y) {
            Window w = GetWindowStruct(window);
            if (w != null) {
                if (x >= 0 && x < w.m_width - 1 && y >= 0 && y < w.m_height - 1) {
                    lock (m_lock) {
                        w.m_cursor_x = x;
                        w.m_cursor_y = y;
                        Console.SetCursorPosition(w.m_x + w.m_cursor_x + 1, w.m_y + w.m_cursor_y + 1);
                    }
                }
                else {
                    WriteTextLine(1, "Invalid cursor position(s) '" + x.ToString() + "," + y.ToString() + "'", ConsoleColor.Red, ConsoleColor.Black);
                }
            }
        }

        /// <summary>
        /// Overwrites every interior cell with spaces in backColor and resets the pane cursor to
        /// the top-left. The foreground color is left as is.
        /// </summary>
        public static void Clear(int window, ConsoleColor backColor = ConsoleColor.Black) {
            Window w = GetWindowStruct(window);
            if (w != null) {
                string str = new string(' ', w.m_width - 1);
                lock (m_lock) {
                    Console.BackgroundColor = backColor;
                    for (int k = 0; k < w.m_height - 1; k++) {
                        Console.SetCursorPosition(w.m_x + 1, w.m_y + k + 1);
                        Console.Write(str);
                    }
                    w.m_cursor_x = 0;
                    w.m_cursor_y = 0;
                }
            }
        }

        /// <summary>
        /// Each '\n'-separated piece gets its own row.
        /// </summary>
        public static void WriteTextLine(int window, string text, ConsoleColor foreColor = ConsoleColor.White, ConsoleColor backColor = ConsoleColor.Black) {
            string[] vs = text.Split('\n');
            foreach (string ss in vs) {
                WriteSingleTextLine(window, ss, foreColor, backColor);
            }
        }

        /// <summary>
        /// Unknown numbers are reported in the status pane and give null, which every caller checks
        /// before writing.
        /// </summary>
        private static Window GetWindowStruct(int window) {
            Window ret = null;

            switch (window) {
                case 0: ret = m_ruleMacheinWindow; break;
                case 1: ret = m_statusWindow; break;
                case 2: ret = m_procWindows[0]; break;
                case 3: ret = m_procWindows[1]; break;
                case 4: ret = m_procWindows[2]; break;
                default:
                    WriteSingleTextLine(1, "Invalud window number '" + window.ToString() + "'", ConsoleColor.Red, ConsoleColor.Black);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// maxCols is the room left from the pane cursor to the right border. When the cursor is on
        /// or past row m_height-1, MoveBufferArea copies interior rows 2 to m_height-1 up one row
        /// and the text goes on the last interior row. The text is padded or cut to exactly
        /// maxCols, so older characters left in that row are overwritten.
        /// </summary>
        private static void WriteSingleTextLine(int window, string text, ConsoleColor foreColor = ConsoleColor.White, ConsoleColor backColor = ConsoleColor.Black) {
            Window w = GetWindowStruct(window);
            if (w != null) {
                lock (m_lock) {
                    int maxCols = w.m_width - w.m_cursor_x - 1;

                    if (w.m_cursor_y >= w.m_height - 1) {
                        Console.MoveBufferArea(w.m_x + 1, w.m_y + 2, w.m_width - 1, w.m_height - 2, w.m_x + 1, w.m_y + 1);
                        Console.SetCursorPosition(w.m_x + 1, w.m_y + w.m_height - 1);
                    }
                    else {
                        Console.SetCursorPosition(w.m_x + w.m_cursor_x + 1, w.m_y + w.m_cursor_y + 1);
                    }

                    Console.ForegroundColor = foreColor;
                    Console.BackgroundColor = backColor;

                    if (text.Length > maxCols) {
                        Console.Write(text.Substring(0, maxCols));
                    }
                    else {
                        Console.Write((text + new string(' ', maxCols)).Substring(0, maxCols));
                    }

                    w.m_cursor_x = 0;
                    // The console cursor stays on the written row, and CursorTop - m_y is one more
                    // than that row's interior index. The pane cursor therefore moves to the next
                    // row: writing at interior row 0 leaves m_cursor_y at 1.
                    w.m_cursor_y = Console.CursorTop - w.m_y;
                }
            }
        }

        /// <summary>
        /// The pieces are written one after another from the pane cursor with no row change between
        /// them.
        /// </summary>
        public static void WriteText(int window, string text, ConsoleColor foreColor = ConsoleColor.White, ConsoleColor backColor = ConsoleColor.Black) {
            string[] vs = text.Split('\n');
            foreach(string ss in vs) { 
                WriteSingleText(window, ss, foreColor, backColor);
            }
        }

        /// <summary>
        /// Text that fits is written as it is, and the pane cursor follows the console cursor on
        /// the same row. Longer text is cut to maxCols, the rest is dropped, and the cursor moves
        /// to the start of the next row. With m_width 63 and the cursor at x 10, maxCols is 52, so
        /// a 60-character text shows its first 52 characters.
        /// </summary>
        public static void WriteSingleText(int window, string text, ConsoleColor foreColor = ConsoleColor.White, ConsoleColor backColor = ConsoleColor.Black) {
            Window w = GetWindowStruct(window);
            if (w != null) {
                lock (m_lock) {
                    int maxCols = w.m_width - w.m_cursor_x - 1;

                    if (w.m_cursor_y >= w.m_height - 1) {
                        Console.MoveBufferArea(w.m_x + 1, w.m_y + 2, w.m_width - 1, w.m_height - 2, w.m_x + 1, w.m_y + 1);
                        Console.SetCursorPosition(w.m_x + 1, w.m_y + w.m_height - 1);
                    }
                    else {
                        Console.SetCursorPosition(w.m_x + w.m_cursor_x + 1, w.m_y + w.m_cursor_y + 1);
                    }

                    Console.ForegroundColor = foreColor;
                    Console.BackgroundColor = backColor;

                    if (text.Length > maxCols) {
                        Console.Write(text.Substring(0, maxCols));
                        w.m_cursor_x = 0;
                        w.m_cursor_y++;
                    }
                    else {
                        Console.Write(text);
                        w.m_cursor_x = Console.CursorLeft - w.m_x - 1;
                        w.m_cursor_y = Console.CursorTop - w.m_y - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Text "." counts as a tick: it raises the pane's counter and writes " n" at the cursor,
        /// then restores m_cursor_x so the horizontal position is kept. Any other text resets the
        /// counter to 0 and is written normally. Because the counter belongs to the pane, ticks at
        /// different positions in one pane share one running count.
        /// </summary>
        public static void WriteSpecial(int window, string text, ConsoleColor foreColor = ConsoleColor.White, ConsoleColor backColor = ConsoleColor.Black) {
            Window w = GetWindowStruct(window);
            if (w != null) {
                if (text == ".") {
                    int x = w.m_cursor_x;
                    w.m_counter++;
                    WriteText(window, " " + w.m_counter.ToString(), foreColor, backColor);
                    w.m_cursor_x = x;
                }
                else {
                    w.m_counter = 0;
                    WriteText(window, text, foreColor, backColor);
                }
            }
        }

        /// <summary>
        /// Opens the console and starts three background writer threads. It draws four "O" marks in
        /// a pane it allocates and frees itself, then starts a fourth thread that may take the
        /// freed pane. Which pane each caller gets depends on thread timing.
        /// </summary>
        public static void Test() {
            Open();

            new Thread(new ThreadStart(TestWindow0)) {
                Name = "TestWindow0",
                IsBackground = true
            }.Start();

            new Thread(new ThreadStart(TestWindow2)) {
                Name = "TestWindow2",
                IsBackground = true
            }.Start();

            new Thread(new ThreadStart(TestWindow3)) {
                Name = "TestWindow3",
                IsBackground = true
            }.Start();

            int win = AllocateWindow("Smile");
            if (win > 1) {
                Clear(win, ConsoleColor.Yellow);
                // The rows used here need an interior at least 23 rows high; otherwise SetCursor
                // reports the position and the "O" goes wherever the cursor already is.
                SetCursor(win, 33, 11);
                WriteText(win, "O", ConsoleColor.White, ConsoleColor.Black);
                SetCursor(win, 22, 16);
                WriteText(win, "O", ConsoleColor.White, ConsoleColor.Black);
                SetCursor(win, 44, 16);
                WriteText(win, "O", ConsoleColor.White, ConsoleColor.Black);
                SetCursor(win, 33, 22);
                WriteText(win, "O", ConsoleColor.White, ConsoleColor.Black);
                FreeWindow(win);
            }
                        
            new Thread(new ThreadStart(TestWindow4)) {
                Name = "TestWindow4",
                IsBackground = true
            }.Start();

            // 7 is outside 2 to 4, so this goes down FreeWindow's invalid-number branch.
            FreeWindow(7);
        }

        /// <summary>
        /// Pane 0 is not in the allocation pool, so this thread writes to it directly. It streams a
        /// file line by line forever and reopens the file at its end. The final null read still
        /// prints one "Line...n: " line before the file is reopened.
        /// </summary>
        private static void TestWindow0() {
            int ctr = 0;
            SetCursor(0, 0, 0);
            Thread.Sleep(33);

            TextReader tr = File.OpenText("C:\\ProgramData\\TORLATIX\\Common\\Catalogs\\DIN31051_ATV-M143_D_GER_SEC.xml");
            while (true) {
                string str = tr.ReadLine();
                WriteTextLine(0, "Line..." + ctr++.ToString() + ": " + str, ConsoleColor.Red, ConsoleColor.Black);
                Thread.Sleep(56);
                if (str == null) {
                    tr.Close();
                    tr = File.OpenText("C:\\ProgramData\\TORLATIX\\Common\\Catalogs\\DIN31051_ATV-M143_D_GER_SEC.xml");
                }
            }
        }

        private static void TestWindow2() {
            int ctr = 0;
            int to = AllocateWindow("Window 2");
            if (to > 1) {
                SetCursor(to, 0, 0);
                Thread.Sleep(76);
                while (true) {
                    // The line is longer than a bottom pane's interior, so WriteTextLine cuts it
                    // at the right border.
                    WriteTextLine(to, "Hallo Process " + ctr++.ToString() + "..01234567890123456789012345678901234567890123456789.01234567890123456789012345678901234567890123456789", ConsoleColor.White, ConsoleColor.Black);
                    Thread.Sleep(234);
                }
            }
        }

        /// <summary>
        /// Consecutive "Line...n" pieces run along one row until one no longer fits; that one is
        /// cut and the cursor moves to the next row.
        /// </summary>
        private static void TestWindow3() {
            int ctr = 0;
            int te = AllocateWindow("Window 3");
            if (te > 1) {
                SetCursor(te, 0, 0);
                Thread.Sleep(50);
                while (true) {
                    WriteText(te, "Line..." + ctr++.ToString(), ConsoleColor.Blue, ConsoleColor.Black);
                    Thread.Sleep(123);
                }
            }
        }

        /// <summary>
        /// Each tick column sits one blank column past a 13-character label (0→14, 25→39, 46→60).
        /// Positions y 31 and x 60 need tr of at least 34 and tc of at least 62; otherwise
        /// SetCursor reports them as invalid.
        /// </summary>
        private static void TestWindow4() {
            int te = AllocateWindow("Window 4");
            if (te > 1) {
                SetCursor(te, 0, 5);
                WriteText(te, "Converting...", ConsoleColor.Cyan, ConsoleColor.Black);
                SetCursor(te, 25, 16);
                WriteText(te, "Converting...", ConsoleColor.Green, ConsoleColor.Black);
                SetCursor(te, 46, 31);
                WriteText(te, "Converting...", ConsoleColor.Magenta, ConsoleColor.Black);

                Thread.Sleep(100);

                while (true) {
                    SetCursor(te, 14, 5);
                    WriteSpecial(te, ".", ConsoleColor.Cyan, ConsoleColor.Black);
                    Thread.Sleep(98);
                    SetCursor(te, 39, 16);
                    WriteSpecial(te, ".", ConsoleColor.Green, ConsoleColor.Black);
                    Thread.Sleep(33);
                    SetCursor(te, 60, 31);
                    WriteSpecial(te, ".", ConsoleColor.Magenta, ConsoleColor.Black);
                    Thread.Sleep(122);
                }
            }
        }
    }
}
