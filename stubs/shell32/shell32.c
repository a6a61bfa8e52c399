/*
 * Stand-in for the Windows shell32.dll and user32.dll calls that DriveComboBox makes
 * (SHGetFileInfo and DestroyIcon), so that it runs under Mono on Linux. Built as
 * libshell32.so and libuser32.so beside the assembly that declares the DllImport.
 *
 * SHGetFileInfo fills a drive's display name (its mount point's folder name, "/" for the
 * root), an icon index per kind of drive (fixed disk, network, memory or system) and a new
 * small icon coloured by that kind, made with libgdiplus. GDI+ must already be started by
 * managed code (any System.Drawing use). DestroyIcon frees such an icon.
 */
#include <stdint.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/vfs.h>

typedef struct {
    void *hIcon;
    int32_t iIcon;
    uint32_t dwAttributes;
    char szDisplayName[260];
    char szTypeName[80];
} SHFILEINFO;

#define SHGFI_ICON 0x100
#define SHGFI_DISPLAYNAME 0x200
#define SHGFI_SYSICONINDEX 0x4000
#define SHGFI_SMALLICON 0x1
#define PIXEL_FORMAT_32BPP_ARGB 0x26200A

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, uint8_t *scan0, void **bitmap);
int GdipBitmapSetPixel(void *bitmap, int x, int y, uint32_t argb);
int GdipCreateHICONFromBitmap(void *bitmap, void **hicon);
int GdipDisposeImage(void *image);

enum { KIND_FIXED, KIND_NETWORK, KIND_MEMORY, KIND_SYSTEM };
static const uint32_t kind_colours[] = { 0xFF808080, 0xFF2E8B57, 0xFFDAA520, 0xFF4682B4 };

static int drive_kind(const struct statfs *fs)
{
    switch ((unsigned long)fs->f_type) {
    case 0x6969:      /* nfs */
    case 0xFF534D42:  /* cifs */
    case 0xFE534D42:  /* smb2 */
    case 0x517B:      /* smb */
        return KIND_NETWORK;
    case 0x01021994:  /* tmpfs */
    case 0x858458F6:  /* ramfs */
        return KIND_MEMORY;
    case 0x9FA0:      /* proc */
    case 0x62656572:  /* sysfs */
    case 0x1CD1:      /* devpts */
    case 0x27E0EB:    /* cgroup */
    case 0x63677270:  /* cgroup2 */
    case 0x6E736673:  /* nsfs */
    case 0x73636673:  /* securityfs */
    case 0x64626720:  /* debugfs */
    case 0x42494E4D:  /* binfmt_misc */
    case 0x19800202:  /* mqueue */
    case 0x958458F6:  /* hugetlbfs */
    case 0xCAFE4A11:  /* bpf */
    case 0x74726163:  /* tracefs */
        return KIND_SYSTEM;
    default:
        return KIND_FIXED;
    }
}

static void *make_icon(int size, uint32_t argb)
{
    void *bitmap = NULL, *icon = NULL;
    if (GdipCreateBitmapFromScan0(size, size, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap) != 0)
        return NULL;
    for (int y = 0; y < size; y++)
        for (int x = 0; x < size; x++)
            GdipBitmapSetPixel(bitmap, x, y, (x == 0 || y == 0 || x == size - 1 || y == size - 1) ? 0xFF000000 : argb);
    if (GdipCreateHICONFromBitmap(bitmap, &icon) != 0)
        icon = NULL;
    GdipDisposeImage(bitmap);
    return icon;
}

uintptr_t SHGetFileInfo(const char *path, uint32_t attributes, SHFILEINFO *info, uint32_t size, uint32_t flags)
{
    struct statfs fs;
    struct stat st;
    (void)attributes;
    (void)size;
    if (path == NULL || info == NULL || stat(path, &st) != 0)
        return 0;
    int kind = statfs(path, &fs) == 0 ? drive_kind(&fs) : KIND_FIXED;
    if (flags & SHGFI_DISPLAYNAME) {
        size_t len = strlen(path);
        while (len > 1 && path[len - 1] == '/')
            len--;
        const char *name = path + len;
        while (name > path && name[-1] != '/')
            name--;
        size_t n = (size_t)(path + len - name);
        if (n == 0) {
            name = "/";
            n = 1;
        }
        if (n >= sizeof(info->szDisplayName))
            n = sizeof(info->szDisplayName) - 1;
        memcpy(info->szDisplayName, name, n);
        info->szDisplayName[n] = '\0';
    }
    if (flags & SHGFI_SYSICONINDEX)
        info->iIcon = kind;
    if (flags & SHGFI_ICON) {
        info->hIcon = make_icon((flags & SHGFI_SMALLICON) ? 16 : 32, kind_colours[kind]);
        if (info->hIcon == NULL)
            return 0;
    }
    return 1;
}

int DestroyIcon(void *icon)
{
    return icon != NULL && GdipDisposeImage(icon) == 0;
}
