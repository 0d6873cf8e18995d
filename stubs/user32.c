/* Stand-in for Windows' user32.dll PrivateExtractIcons (ApplicationsData.AddIconToImgList).
 * Icons can't be read out of Windows executables here, so it hands back a blank icon of the
 * asked size: a libgdiplus bitmap, which is what Mono's Icon.FromHandle takes. */
#include <stdint.h>
#include <stddef.h>

#if defined(__i386__)
#define WINAPI __attribute__((stdcall))
#else
#define WINAPI
#endif

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);

WINAPI uint32_t PrivateExtractIcons(const char *file, int iconIndex, int cx, int cy,
    void **icons, uint32_t *iconIds, uint32_t count, uint32_t flags)
{
    (void)iconIndex;
    (void)count;
    (void)flags;
    if (file == NULL || *file == 0)
        return 0;
    if (GdipCreateBitmapFromScan0(cx, cy, 0, 0x26200A /* 32bppARGB */, NULL, icons) != 0)
        return 0;
    *iconIds = 0;
    return 1;
}
