/*
 * Stand-in for the Windows device installation functions (setupapi.dll, cfgmgr32.dll) for running
 * DeviceEnumerator under Mono on Linux. Windows' device list is not there, so the device
 * information set it hands out holds no devices: enumeration ends at once and the program reports
 * that nothing was found. Built as libsetupapi.so and libcfgmgr32.so, which Mono loads for
 * "setupapi.dll" and "cfgmgr32.dll".
 */
#include <stdint.h>

intptr_t SetupDiGetClassDevs(const void *classGuid, const void *enumerator, intptr_t hwndParent, uint32_t flags) { return 1; }
intptr_t SetupDiGetClassDevsW(const void *classGuid, const void *enumerator, intptr_t hwndParent, uint32_t flags) { return 1; }
int SetupDiEnumDeviceInfo(intptr_t set, uint32_t index, void *data) { return 0; }
int SetupDiDestroyDeviceInfoList(intptr_t set) { return 1; }
int SetupDiGetDeviceRegistryPropertyW(intptr_t set, void *data, uint32_t property, uint32_t *type, void *buffer, int size, uint32_t *required) { return 0; }
int SetupDiGetDevicePropertyW(intptr_t set, void *data, const void *key, uint32_t *type, void *buffer, int size, uint32_t *required, uint32_t flags) { return 0; }
uint32_t CM_Get_Device_IDW(uint32_t devInst, void *buffer, int size, uint32_t flags) { return 0x0D; /* CR_NO_SUCH_DEVNODE */ }
