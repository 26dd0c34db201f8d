/*
 * Stand-in for the Windows kernel32 mailslot functions, for running the program under Mono on
 * Linux: CreateMailslot, CreateFile (of "\\.\mailslot\NAME"), WriteFile, ReadFile,
 * GetMailslotInfo and CloseHandle. A mailslot is a local datagram socket named after the slot
 * (abstract socket namespace), so one process creates and reads it, the others send one message
 * per WriteFile, as with mailslots on one machine. TORLATIX.Core.dll.config maps these kernel32
 * entries to this library; TORLATIX.Core calls them only for mailslots.
 */
#include <errno.h>
#include <stdio.h>
#include <stdint.h>
#include <string.h>
#include <strings.h>
#include <stdlib.h>
#include <unistd.h>
#include <sys/socket.h>
#include <sys/un.h>
#include <stddef.h>

#define INVALID_HANDLE ((intptr_t)-1)
#define MAILSLOT_NO_MESSAGE 0xFFFFFFFFu
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_ALREADY_EXISTS 183
#define ERROR_SEM_TIMEOUT 121

/* Slot name after "\\.\mailslot\" (or "\\server\mailslot\"), or NULL for any other path. */
static const char *slot_name(const char *path)
{
    if (!path) return NULL;
    const char *p = path;
    while (*p == '\\' || *p == '/') p++;
    const char *sep = p;
    while (*sep && *sep != '\\' && *sep != '/') sep++;
    if (!*sep) return NULL;
    sep++;
    if (strncasecmp(sep, "mailslot", 8) != 0 || (sep[8] != '\\' && sep[8] != '/')) return NULL;
    return sep + 9;
}

static socklen_t slot_address(const char *name, struct sockaddr_un *addr)
{
    memset(addr, 0, sizeof(*addr));
    addr->sun_family = AF_UNIX;
    /* abstract namespace: leading NUL, no file; one namespace per X display, as one machine's desktop (the test lanes
       run side by side, each on its own display, and VX's device layer and the simulator's tests use the same names) */
    const char *display = getenv("DISPLAY");
    int n = snprintf(addr->sun_path + 1, sizeof(addr->sun_path) - 1, "torlatix-mailslot/%s/%s", display ? display : "", name);
    if (n > (int)sizeof(addr->sun_path) - 2) n = sizeof(addr->sun_path) - 2;
    for (char *c = addr->sun_path + 1; *c; c++) if (*c >= 'A' && *c <= 'Z') *c += 32; /* names are not case sensitive */
    return (socklen_t)(offsetof(struct sockaddr_un, sun_path) + 1 + n);
}

intptr_t CreateMailslot(const char *path, uint32_t maxMessageSize, uint32_t readTimeout, intptr_t security)
{
    const char *name = slot_name(path);
    if (!name) { errno = ERROR_FILE_NOT_FOUND; return INVALID_HANDLE; }
    int fd = socket(AF_UNIX, SOCK_DGRAM | SOCK_CLOEXEC, 0);
    if (fd < 0) return INVALID_HANDLE;
    struct sockaddr_un addr;
    socklen_t len = slot_address(name, &addr);
    if (bind(fd, (struct sockaddr *)&addr, len) != 0) { close(fd); errno = ERROR_ALREADY_EXISTS; return INVALID_HANDLE; }
    return fd;
}

intptr_t CreateFile(const char *path, uint32_t access, uint32_t share, intptr_t security, uint32_t disposition, uint32_t flags, intptr_t templ)
{
    const char *name = slot_name(path);
    if (!name) { errno = ERROR_FILE_NOT_FOUND; return INVALID_HANDLE; }
    int fd = socket(AF_UNIX, SOCK_DGRAM | SOCK_CLOEXEC, 0);
    if (fd < 0) return INVALID_HANDLE;
    struct sockaddr_un addr;
    socklen_t len = slot_address(name, &addr);
    if (connect(fd, (struct sockaddr *)&addr, len) != 0) { close(fd); errno = ERROR_FILE_NOT_FOUND; return INVALID_HANDLE; }
    return fd;
}

int WriteFile(intptr_t handle, const void *buffer, uint32_t count, uint32_t *written, intptr_t overlapped)
{
    if (written) *written = 0;
    if (handle == INVALID_HANDLE) { errno = 6; return 0; }
    /* a mailslot write never waits for the reader: a full slot fails the write */
    ssize_t n = send((int)handle, buffer, count, MSG_NOSIGNAL | MSG_DONTWAIT);
    if (n < 0) return 0;
    if (written) *written = (uint32_t)n;
    return 1;
}

int ReadFile(intptr_t handle, void *buffer, uint32_t count, uint32_t *read, intptr_t overlapped)
{
    if (read) *read = 0;
    if (handle == INVALID_HANDLE) { errno = 6; return 0; }
    ssize_t n = recv((int)handle, buffer, count, MSG_DONTWAIT);
    if (n < 0) { errno = ERROR_SEM_TIMEOUT; return 0; }
    if (read) *read = (uint32_t)n;
    return 1;
}

int GetMailslotInfo(intptr_t handle, uint32_t *maxMessageSize, uint32_t *nextSize, uint32_t *messageCount, uint32_t *readTimeout)
{
    if (handle == INVALID_HANDLE) { errno = 6; return 0; }
    char probe;
    ssize_t n = recv((int)handle, &probe, 1, MSG_PEEK | MSG_TRUNC | MSG_DONTWAIT);
    if (maxMessageSize) *maxMessageSize = 0;
    if (readTimeout) *readTimeout = 0;
    if (n < 0) {
        if (nextSize) *nextSize = MAILSLOT_NO_MESSAGE;
        if (messageCount) *messageCount = 0;
    } else {
        if (nextSize) *nextSize = (uint32_t)n;
        if (messageCount) *messageCount = 1;
    }
    return 1;
}

int CloseHandle(intptr_t handle)
{
    if (handle == INVALID_HANDLE) return 0;
    return close((int)handle) == 0;
}
