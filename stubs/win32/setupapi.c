/*
 * Stand-in for the Windows device installation functions (setupapi.dll, cfgmgr32.dll) that
 * DeviceEnumerator (032) calls, for running it under Mono on Linux. It lists the devices Linux shows
 * under /sys: PCI devices (/sys/bus/pci/devices: vendor, device, subsystem ids, revision, class) and
 * USB devices (/sys/bus/usb/devices entries with idVendor: idProduct, bcdDevice, product), each with
 * the driver its "driver" link names. Ids take Windows' form: PCI\VEN_xxxx&DEV_xxxx&SUBSYS_xxxxxxxx&REV_xx
 * and USB\VID_xxxx&PID_xxxx&REV_xxxx, the instance id adds the device's /sys name. The description is
 * the USB product string, for PCI the name of its class; the bus-reported name is the USB product string.
 * Linux keeps no problem code: every device is reported without a problem, started with its driver
 * loaded when a driver is bound. A DevInst names the device's place on its bus (PCI domain, bus,
 * device, function; USB bus and device number), so the cfgmgr32 copy of this library needs no state
 * shared with the setupapi copy. Built as libsetupapi.so and libcfgmgr32.so, which Mono loads for
 * "setupapi.dll" and "cfgmgr32.dll".
 */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define PCI_DIR "/sys/bus/pci/devices"
#define USB_DIR "/sys/bus/usb/devices"
#define USB_DEVINST 0x80000000u

typedef struct { uint32_t count; uint32_t devInst[]; } device_set;
typedef struct { int32_t cbSize; uint8_t classGuid[16]; uint32_t devInst; intptr_t reserved; } devinfo_data;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; uint32_t pid; } devpropkey;

typedef struct {
    char hardwareIds[512];       /* REG_MULTI_SZ: each id ended by \0, the list by a second \0 */
    size_t hardwareIdsLength;
    char instanceId[300], description[256], reportedName[256], driver[256];
} device;

static const devpropkey DEVPKEY_NAME = { 0xb725f130, 0x47ef, 0x101a, { 0xa5, 0xf1, 0x02, 0x60, 0x8c, 0x9e, 0xeb, 0xac }, 10 };
static const devpropkey DEVPKEY_Device_BusReportedDeviceDesc = { 0x540b947e, 0x8b40, 0x45bc, { 0xa8, 0xa2, 0x6a, 0x0b, 0x89, 0x4c, 0xbd, 0xa2 }, 4 };
static const devpropkey DEVPKEY_Device_DeviceDesc = { 0xa45c254e, 0xdf1c, 0x4efd, { 0x80, 0x20, 0x67, 0xd1, 0x46, 0xa8, 0x50, 0xe0 }, 2 };
static const devpropkey DEVPKEY_Device_HardwareIds = { 0xa45c254e, 0xdf1c, 0x4efd, { 0x80, 0x20, 0x67, 0xd1, 0x46, 0xa8, 0x50, 0xe0 }, 3 };
static const devpropkey DEVPKEY_Device_Driver = { 0xa45c254e, 0xdf1c, 0x4efd, { 0x80, 0x20, 0x67, 0xd1, 0x46, 0xa8, 0x50, 0xe0 }, 11 };
static const devpropkey DEVPKEY_Device_DevNodeStatus = { 0x4340a6c5, 0x93fa, 0x4706, { 0x97, 0x2c, 0x7b, 0x64, 0x80, 0x08, 0xa5, 0xa7 }, 2 };
static const devpropkey DEVPKEY_Device_ProblemCode = { 0x4340a6c5, 0x93fa, 0x4706, { 0x97, 0x2c, 0x7b, 0x64, 0x80, 0x08, 0xa5, 0xa7 }, 3 };

/* PCI base class names (PCI Code and ID Assignment Specification) */
static const char *const pci_classes[] = { "Unclassified device", "Mass storage controller", "Network controller",
    "Display controller", "Multimedia controller", "Memory controller", "Bridge", "Communication controller",
    "Generic system peripheral", "Input device controller", "Docking station", "Processor", "Serial bus controller",
    "Wireless controller", "Intelligent controller", "Satellite communications controller", "Encryption controller",
    "Signal processing controller", "Processing accelerator", "Non-essential instrumentation" };

/* the first line of dir/name without its line end; 0 when there is no such file */
static int read_line(const char *dir, const char *name, char *out, size_t size)
{
    char path[512];
    FILE *f;
    snprintf(path, sizeof path, "%s/%s", dir, name);
    if (!(f = fopen(path, "r"))) return 0;
    if (!fgets(out, (int)size, f)) out[0] = 0;
    fclose(f);
    out[strcspn(out, "\n")] = 0;
    return 1;
}

static unsigned read_number(const char *dir, const char *name, int base)
{
    char text[32];
    return read_line(dir, name, text, sizeof text) ? (unsigned)strtoul(text, NULL, base) : 0;
}

/* a USB device's DevInst from its bus and device number; 0 for an entry that is no device (an interface) */
static uint32_t usb_devinst(const char *dir)
{
    char text[16];
    if (!read_line(dir, "idVendor", text, sizeof text)) return 0;
    return USB_DEVINST | read_number(dir, "busnum", 10) << 16 | read_number(dir, "devnum", 10);
}

/* the /sys folder of the device a DevInst names; 0 when it is gone */
static int device_dir(uint32_t devInst, char *dir, size_t size)
{
    struct dirent *entry;
    DIR *usb;
    int found = 0;
    if (!(devInst & USB_DEVINST)) {
        snprintf(dir, size, PCI_DIR "/%04x:%02x:%02x.%x", devInst >> 16, devInst >> 8 & 0xff, devInst >> 3 & 0x1f, devInst & 7);
        return access(dir, F_OK) == 0;
    }
    if (!(usb = opendir(USB_DIR))) return 0;
    while (!found && (entry = readdir(usb))) {
        snprintf(dir, size, USB_DIR "/%s", entry->d_name);
        found = entry->d_name[0] != '.' && usb_devinst(dir) == devInst;
    }
    closedir(usb);
    return found;
}

/* adds one hardware id to the device's list */
static void add_hardware_id(device *d, const char *format, const char *base, unsigned a, unsigned b)
{
    size_t room = sizeof d->hardwareIds - d->hardwareIdsLength - 1;
    int n = snprintf(d->hardwareIds + d->hardwareIdsLength, room, format, base, a, b);
    if (n > 0 && (size_t)n < room) d->hardwareIdsLength += n + 1;
    d->hardwareIds[d->hardwareIdsLength] = 0;
}

/* reads from /sys the properties of the device a DevInst names; 0 when it is gone */
static int describe(uint32_t devInst, device *d)
{
    char dir[512], link[512], target[512], base[64], *slash;
    ssize_t n;
    unsigned deviceClass;
    memset(d, 0, sizeof *d);
    if (!device_dir(devInst, dir, sizeof dir)) return 0;
    if (devInst & USB_DEVINST) {
        snprintf(base, sizeof base, "USB\\VID_%04X&PID_%04X", read_number(dir, "idVendor", 16), read_number(dir, "idProduct", 16));
        add_hardware_id(d, "%s&REV_%04X", base, read_number(dir, "bcdDevice", 16), 0);
        add_hardware_id(d, "%s", base, 0, 0);
        if (read_line(dir, "product", d->reportedName, sizeof d->reportedName))
            strcpy(d->description, d->reportedName);
        else
            strcpy(d->description, "USB device");
    } else {
        snprintf(base, sizeof base, "PCI\\VEN_%04X&DEV_%04X", read_number(dir, "vendor", 16), read_number(dir, "device", 16));
        deviceClass = read_number(dir, "class", 16);
        add_hardware_id(d, "%s&SUBSYS_%08X&REV_%02X", base, read_number(dir, "subsystem_device", 16) << 16 | read_number(dir, "subsystem_vendor", 16), read_number(dir, "revision", 16));
        add_hardware_id(d, "%s&SUBSYS_%08X", base, read_number(dir, "subsystem_device", 16) << 16 | read_number(dir, "subsystem_vendor", 16), 0);
        add_hardware_id(d, "%s&CC_%06X", base, deviceClass, 0);
        add_hardware_id(d, "%s&CC_%04X", base, deviceClass >> 8, 0);
        snprintf(d->description, sizeof d->description, "%s (PCI class %06X)",
            deviceClass >> 16 < sizeof pci_classes / sizeof *pci_classes ? pci_classes[deviceClass >> 16] : deviceClass >> 16 == 0x40 ? "Coprocessor" : "Unassigned class",
            deviceClass);
    }
    /* PCI: the first hardware id, USB: vendor and product id; then the /sys name */
    snprintf(d->instanceId, sizeof d->instanceId, "%s\\%s", devInst & USB_DEVINST ? base : d->hardwareIds, strrchr(dir, '/') + 1);
    snprintf(link, sizeof link, "%s/driver", dir);
    if ((n = readlink(link, target, sizeof target - 1)) > 0) {
        target[n] = 0;
        slash = strrchr(target, '/');
        strcpy(d->driver, slash ? slash + 1 : target);
    }
    return 1;
}

/* writes length bytes of UTF-8 text as UTF-16 into a buffer of size bytes; 0 when it does not fit */
static int put_text(const char *text, size_t length, void *buffer, int size, uint32_t *requiredSize)
{
    uint16_t wide[1024];
    size_t n = 0, i = 0;
    unsigned c;
    while (i < length && n < sizeof wide / sizeof *wide) {
        c = (unsigned char)text[i++];
        if (c >= 0xe0 && i + 1 < length) { c = (c & 0x0f) << 12 | (text[i] & 0x3f) << 6 | (text[i + 1] & 0x3f); i += 2; }
        else if (c >= 0xc0 && i < length) c = (c & 0x1f) << 6 | (text[i++] & 0x3f);
        wide[n++] = (uint16_t)c;
    }
    *requiredSize = (uint32_t)(n * 2);
    if (n * 2 > (size_t)size) return 0;
    memcpy(buffer, wide, n * 2);
    return 1;
}

/* adds the devices of one bus folder to the set, in the order of their /sys names */
static device_set *add_devices(device_set *set, const char *bus, int usb)
{
    struct dirent **names;
    char dir[512];
    unsigned domain, number, slot, function;
    uint32_t devInst;
    device_set *grown;
    int count = scandir(bus, &names, NULL, alphasort);
    for (int i = 0; i < count; i++) {
        snprintf(dir, sizeof dir, "%s/%s", bus, names[i]->d_name);
        if (usb ? (devInst = usb_devinst(dir)) != 0
                : sscanf(names[i]->d_name, "%x:%x:%x.%x", &domain, &number, &slot, &function) == 4
                  && (devInst = domain << 16 | number << 8 | slot << 3 | function, 1)) {
            if ((grown = realloc(set, sizeof *set + (set->count + 1) * sizeof *set->devInst))) {
                set = grown;
                set->devInst[set->count++] = devInst;
            }
        }
        free(names[i]);
    }
    if (count >= 0) free(names);
    return set;
}

intptr_t SetupDiGetClassDevs(const void *classGuid, const void *enumerator, intptr_t hwndParent, uint32_t flags)
{
    device_set *set = calloc(1, sizeof *set);
    if (!set) return -1; /* INVALID_HANDLE_VALUE */
    set = add_devices(set, PCI_DIR, 0);
    return (intptr_t)add_devices(set, USB_DIR, 1);
}

int SetupDiEnumDeviceInfo(intptr_t set, uint32_t index, devinfo_data *data)
{
    if (index >= ((device_set *)set)->count) return 0; /* ERROR_NO_MORE_ITEMS */
    data->devInst = ((device_set *)set)->devInst[index];
    return 1;
}

int SetupDiDestroyDeviceInfoList(intptr_t set)
{
    free((device_set *)set);
    return 1;
}

int SetupDiGetDeviceRegistryPropertyW(intptr_t set, devinfo_data *data, uint32_t property, uint32_t *type, void *buffer, int size, uint32_t *requiredSize)
{
    device d;
    if (property != 0 /* SPDRP_DEVICEDESC */ || !describe(data->devInst, &d)) return 0;
    *type = 1; /* REG_SZ */
    return put_text(d.description, strlen(d.description) + 1, buffer, size, requiredSize);
}

int SetupDiGetDevicePropertyW(intptr_t set, devinfo_data *data, const devpropkey *key, uint32_t *type, void *buffer, int size, uint32_t *requiredSize, uint32_t flags)
{
    device d;
    const char *text = NULL;
    uint32_t number;
    if (!describe(data->devInst, &d)) return 0;
    if (!memcmp(key, &DEVPKEY_NAME, sizeof *key) || !memcmp(key, &DEVPKEY_Device_DeviceDesc, sizeof *key)) text = d.description;
    else if (!memcmp(key, &DEVPKEY_Device_BusReportedDeviceDesc, sizeof *key)) text = d.reportedName;
    else if (!memcmp(key, &DEVPKEY_Device_Driver, sizeof *key)) text = d.driver;
    else if (!memcmp(key, &DEVPKEY_Device_HardwareIds, sizeof *key)) {
        *type = 0x2012; /* DEVPROP_TYPE_STRING_LIST */
        return put_text(d.hardwareIds, d.hardwareIdsLength + 1, buffer, size, requiredSize);
    } else if (!memcmp(key, &DEVPKEY_Device_DevNodeStatus, sizeof *key) || !memcmp(key, &DEVPKEY_Device_ProblemCode, sizeof *key)) {
        /* DN_DRIVER_LOADED | DN_STARTED when a driver is bound; problem code 0 */
        number = key->pid == DEVPKEY_Device_DevNodeStatus.pid && d.driver[0] ? 0x0000000A : 0;
        *type = 7; /* DEVPROP_TYPE_UINT32 */
        *requiredSize = 4;
        if (size < 4) return 0;
        memcpy(buffer, &number, 4);
        return 1;
    }
    if (!text || !text[0]) return 0; /* ERROR_NOT_FOUND: the property is not known here */
    *type = 0x12; /* DEVPROP_TYPE_STRING */
    return put_text(text, strlen(text) + 1, buffer, size, requiredSize);
}

uint32_t CM_Get_Device_IDW(uint32_t devInst, void *buffer, int size, uint32_t flags)
{
    device d;
    uint32_t requiredSize;
    if (!describe(devInst, &d)) return 0x0D; /* CR_NO_SUCH_DEVNODE */
    /* size counts characters */
    return put_text(d.instanceId, strlen(d.instanceId) + 1, buffer, size * 2, &requiredSize) ? 0 : 0x1A; /* CR_BUFFER_SMALL */
}
