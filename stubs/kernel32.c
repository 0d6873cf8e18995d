/* Stand-in for the parts of Windows' kernel32.dll that OrfoSetup2 calls (DictionariesData,
 * OrfoSetupForm): LoadLibraryW and FreeLibrary over dlopen, GetPrivateProfileStringW reading
 * the .inf file for real, and RegisterApplicationRestart, which only answers 0 because the
 * Windows session restart can't be had here. Strings come from Mono as UTF-16. */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#if defined(__i386__)
#define WINAPI __attribute__((stdcall))
#else
#define WINAPI
#endif

/* UTF-16 to UTF-8, with '\' read as '/' when slashes is set. */
static void to_utf8(const uint16_t *in, char *out, size_t size, int slashes)
{
    size_t n = 0;
    for (; in && *in && n + 4 < size; in++) {
        uint32_t c = *in;
        if (c >= 0xD800 && c < 0xDC00 && in[1] >= 0xDC00 && in[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++in - 0xDC00);
        if (slashes && c == '\\')
            c = '/';
        if (c < 0x80) {
            out[n++] = (char)c;
        } else if (c < 0x800) {
            out[n++] = (char)(0xC0 | (c >> 6));
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[n++] = (char)(0xE0 | (c >> 12));
            out[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[n++] = (char)(0xF0 | (c >> 18));
            out[n++] = (char)(0x80 | ((c >> 12) & 0x3F));
            out[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[n] = 0;
}

WINAPI void *LoadLibraryW(const uint16_t *fileName)
{
    char path[4096];
    to_utf8(fileName, path, sizeof path, 1);
    return dlopen(path, RTLD_NOW);
}

WINAPI int FreeLibrary(void *module)
{
    return module != NULL && dlclose(module) == 0;
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = 0;
    return s;
}

/* Copies UTF-8 text into the caller's UTF-16 buffer: at most size-1 units and a terminator. */
static uint32_t copy_utf16(const char *s, uint16_t *out, uint32_t size)
{
    uint32_t n = 0;
    const unsigned char *p = (const unsigned char *)s;
    if (size == 0)
        return 0;
    while (*p && n + 1 < size) {
        uint32_t c = *p++;
        if (c >= 0xF0 && p[0] && p[1] && p[2]) {
            c = ((c & 0x07) << 18) | ((p[0] & 0x3F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F);
            p += 3;
        } else if (c >= 0xE0 && p[0] && p[1]) {
            c = ((c & 0x0F) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F);
            p += 2;
        } else if (c >= 0xC0 && p[0]) {
            c = ((c & 0x1F) << 6) | (p[0] & 0x3F);
            p += 1;
        }
        if (c >= 0x10000) {
            if (n + 2 >= size)
                break;
            c -= 0x10000;
            out[n++] = (uint16_t)(0xD800 + (c >> 10));
            out[n++] = (uint16_t)(0xDC00 + (c & 0x3FF));
        } else {
            out[n++] = (uint16_t)c;
        }
    }
    out[n] = 0;
    return n;
}

WINAPI uint32_t GetPrivateProfileStringW(const uint16_t *appName, const uint16_t *keyName,
    const uint16_t *defaultValue, uint16_t *returned, uint32_t size, const uint16_t *fileName)
{
    char section[1024], key[1024], path[4096], line[4096], deflt[4096];
    int inSection = 0;
    FILE *f;
    to_utf8(appName, section, sizeof section, 0);
    to_utf8(keyName, key, sizeof key, 0);
    to_utf8(fileName, path, sizeof path, 1);
    f = fopen(path, "r");
    while (f && fgets(line, sizeof line, f)) {
        char *s = trim(line), *eq;
        if (strncmp(s, "\xEF\xBB\xBF", 3) == 0)
            s += 3;
        if (*s == '[') {
            char *close = strchr(s, ']');
            if (close)
                *close = 0;
            inSection = strcasecmp(trim(s + 1), trim(section)) == 0;
        } else if (inSection && *s != ';' && (eq = strchr(s, '=')) != NULL) {
            *eq = 0;
            if (strcasecmp(trim(s), trim(key)) == 0) {
                fclose(f);
                return copy_utf16(trim(eq + 1), returned, size);
            }
        }
    }
    if (f)
        fclose(f);
    to_utf8(defaultValue, deflt, sizeof deflt, 0);
    return copy_utf16(deflt, returned, size);
}

WINAPI int RegisterApplicationRestart(const uint16_t *commandLine, uint32_t flags)
{
    (void)commandLine;
    (void)flags;
    return 0;
}
