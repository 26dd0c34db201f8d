/*
 * Stand-in for the gdi32 device query TORLATIX.Core calls (Core.GetCurrentDPI: the desktop's physical
 * height against its logical one), for running the program under Mono on Linux. Mono's device contexts
 * are not GDI ones and libgdiplus has no GetDeviceCaps, so the query reports no value, as GDI does for
 * a capability it does not know, and the code takes the unscaled 96 dpi. TORLATIX.Core.dll.config maps
 * the entry to this library.
 */
#include <stdint.h>

int GetDeviceCaps(intptr_t hdc, int index) { return 0; }
