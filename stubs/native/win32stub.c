/* Stand-in for the Win32 functions the program P/Invokes (kernel32, mpr, user32), for Mono on Linux.
 * Mapped by <dllmap> in CloudCopyModel.dll.config, SyncHelper.dll.config and the program's App.config, so the
 * P/Invoke lines stay as written. Real work where Linux can (statvfs for free space, opendir/readdir for file
 * enumeration); a plain no-op where only a Windows desktop can (window messages and windows, network drives). */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/statvfs.h>

typedef struct { uint32_t low, high; } FILETIME;
typedef struct {
    uint32_t attributes;
    FILETIME created, accessed, written;
    int32_t size_high, size_low, reserved0, reserved1;
    char name[260];
    char alternate[14];
} FIND_DATA;
typedef struct { DIR *dir; char path[4096]; } FIND_HANDLE;

static void unix_path(const char *in, char *out, size_t n)
{
    size_t i;
    for (i = 0; in[i] && i + 1 < n; i++) out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = 0;
}

static FILETIME to_filetime(time_t t)
{
    uint64_t v = ((uint64_t)t + 11644473600ULL) * 10000000ULL;
    FILETIME f = { (uint32_t)v, (uint32_t)(v >> 32) };
    return f;
}

static int next_entry(FIND_HANDLE *h, FIND_DATA *d)
{
    struct dirent *e = readdir(h->dir);
    char full[8192];
    struct stat st;
    if (!e) return 0;
    memset(d, 0, sizeof *d);
    strncpy(d->name, e->d_name, sizeof d->name - 1);
    snprintf(full, sizeof full, "%s/%s", h->path, e->d_name);
    if (stat(full, &st) == 0) {
        d->attributes = S_ISDIR(st.st_mode) ? 0x10 : 0x80;
        d->size_high = (int32_t)((uint64_t)st.st_size >> 32);
        d->size_low = (int32_t)(uint32_t)st.st_size;
        d->created = to_filetime(st.st_ctime);
        d->accessed = to_filetime(st.st_atime);
        d->written = to_filetime(st.st_mtime);
    }
    return 1;
}

/* kernel32: the pattern is "folder\*"; every entry of the folder is listed. */
void *FindFirstFile(const char *pattern, FIND_DATA *data)
{
    FIND_HANDLE *h = calloc(1, sizeof *h);
    char *star;
    unix_path(pattern, h->path, sizeof h->path);
    star = strrchr(h->path, '/');
    if (star) *star = 0; else strcpy(h->path, ".");
    h->dir = opendir(h->path[0] ? h->path : "/");
    if (!h->dir || !next_entry(h, data)) {
        if (h->dir) closedir(h->dir);
        free(h);
        return (void *)-1;
    }
    return h;
}

int FindNextFile(FIND_HANDLE *h, FIND_DATA *data) { return next_entry(h, data); }

int FindClose(FIND_HANDLE *h)
{
    closedir(h->dir);
    free(h);
    return 1;
}

/* kernel32: free space of the volume that holds the folder (its nearest existing parent). */
int GetDiskFreeSpaceEx(const char *folder, uint64_t *available, uint64_t *total, uint64_t *free_bytes)
{
    char path[4096];
    struct statvfs s;
    char *slash;
    unix_path(folder, path, sizeof path);
    while (statvfs(path, &s) != 0) {
        slash = strrchr(path, '/');
        if (!slash || slash == path) { strcpy(path, "/"); if (statvfs(path, &s) != 0) return 0; break; }
        *slash = 0;
    }
    *available = (uint64_t)s.f_bavail * s.f_frsize;
    *total = (uint64_t)s.f_blocks * s.f_frsize;
    *free_bytes = (uint64_t)s.f_bfree * s.f_frsize;
    return 1;
}

/* mpr: no drive letters are mapped to network shares here: ERROR_NOT_CONNECTED. */
int WNetGetUniversalName(const char *local_path, int level, void *buffer, int *size) { return 2250; }

/* user32: a registered message gets one number per name, from 0xC000 up. */
int RegisterWindowMessage(const char *message)
{
    static char names[256][128];
    static int count = 0;
    int i;
    for (i = 0; i < count; i++) if (strcmp(names[i], message) == 0) return 0xC000 + i;
    if (count == 256) return 0;
    strncpy(names[count], message, 127);
    return 0xC000 + count++;
}

void *FindWindow(const char *class_name, const char *window_name) { return 0; }
int ShowWindow(void *window, int command) { return 0; }
int SetForegroundWindow(void *window) { return 0; }
int PostMessage(void *window, int message, void *wparam, void *lparam) { return 0; }

/* mpr: connecting to a network share with credentials is left to the system here (NO_ERROR). */
int WNetAddConnection2(void *resource, const char *password, const char *user, int flags) { return 0; }
