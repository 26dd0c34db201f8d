/*
 * Stand-in for the hardlock dongle driver (HLVDD.DLL) that Hardlock (136) and clsHardlock (082)
 * call, for running the program under Mono on Linux. There is no dongle here: every login answers
 * 7, "no Hardlock with this ID found", so the code reports the dongle as missing and nothing
 * behind the login is reached. TORLATIX.Core.dll.config maps hlvdd.dll to this library.
 */
#include <stdint.h>

#define NO_DONGLE 7

uint16_t HL_LOGIN(uint16_t modad, uint16_t access, const void *refkey, const void *verkey) { return NO_DONGLE; }
uint16_t HLM_LOGIN(uint16_t modad, uint16_t access, const void *refkey, const void *verkey, const void *vkey, int options, const void *search) { return NO_DONGLE; }
uint16_t HL_LOGOUT(void) { return NO_DONGLE; }
uint16_t HLM_LOGOUT(void) { return NO_DONGLE; }
uint16_t HL_AVAIL(void) { return NO_DONGLE; }
