/*
 * Stand-in for the user32 window-placement functions TORLATIX.Core calls (MaWLib: keep a window on
 * its monitor) and the foreground functions of the splash screen, for running the program under
 * Mono on Linux. Mono's window handles are not Win32
 * windows, so every call reports failure or "no monitor" and the code leaves the window where the
 * window system put it. TORLATIX.Core.dll.config and TORLATIX.ValvaRia.SplashScreen.dll.config map
 * these user32 entries to this library.
 */
#include <stdint.h>

int GetWindowRect(intptr_t hwnd, void *rect) { return 0; }
int GetClientRect(intptr_t hwnd, void *rect) { return 0; }
int ClientToScreen(intptr_t hwnd, void *point) { return 0; }
intptr_t MonitorFromWindow(intptr_t hwnd, uint32_t flags) { return 0; }
intptr_t MonitorFromRect(const void *rect, uint32_t flags) { return 0; }
int GetMonitorInfo(intptr_t monitor, void *info) { return 0; }
int IsWindow(intptr_t hwnd) { return 0; }
int RedrawWindow(intptr_t hwnd, void *rect, intptr_t region, unsigned int flags) { return 0; }
int IsWindowVisible(intptr_t hwnd) { return 0; }
int IsIconic(intptr_t hwnd) { return 0; }
int SetWindowPos(intptr_t hwnd, intptr_t after, int x, int y, int cx, int cy, uint32_t flags) { return 0; }

/* foreground handling of the splash screen and loading box: nothing to grant or switch here */
int AllowSetForegroundWindow(uint32_t processId) { return 1; }
intptr_t GetForegroundWindow(void) { return 0; }
int SetForegroundWindow(intptr_t hwnd) { return 0; }
intptr_t GetWindowThreadProcessId(intptr_t hwnd, uint32_t *processId) { if (processId) *processId = 0; return 0; }
