/* Stand-in for the Win32 calls that Mono lacks: gdi32 CreateDCA/DeleteDC and
   user32 GetDC. Each DC gets a distinct, small handle and is tracked until it is deleted;
   libgdiplus, which records the metafiles, takes such a handle as a reference only. */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>

typedef struct dc { struct dc *next; uintptr_t handle; int window; } dc;

static dc *s_dcs;
static uintptr_t s_last = 0x100;
static pthread_mutex_t s_lock = PTHREAD_MUTEX_INITIALIZER;

static void *new_dc(int window)
{
    dc *d = calloc(1, sizeof(dc));
    if (!d)
        return NULL;
    d->window = window;
    pthread_mutex_lock(&s_lock);
    d->handle = (s_last += 4);
    d->next = s_dcs;
    s_dcs = d;
    pthread_mutex_unlock(&s_lock);
    return (void *)d->handle;
}

/* A DC for a device: the driver ("DISPLAY") or, with the "Winspool" driver, the named printer. */
void *CreateDCA(const char *driver, const char *device, const char *output, const void *initData)
{
    return ((device && *device) || (driver && *driver)) ? new_dc(0) : NULL;
}

/* Deletes a DC made by CreateDCA; FALSE for any other handle. */
int DeleteDC(void *hdc)
{
    int found = 0;
    pthread_mutex_lock(&s_lock);
    for (dc **p = &s_dcs; *p; p = &(*p)->next)
        if ((*p)->handle == (uintptr_t)hdc && !(*p)->window) {
            dc *d = *p;
            *p = d->next;
            free(d);
            found = 1;
            break;
        }
    pthread_mutex_unlock(&s_lock);
    return found;
}

/* The DC of a window's client area; GetDC(NULL) gives the DC of the screen. */
void *GetDC(void *hwnd)
{
    return new_dc(1);
}

/* mapi32 MAPIInitialize / MAPIUninitialize (the XSites desktop contact sync): counts the MAPI
   sessions of the process; the stand-in Outlook store needs no other setup. S_OK is 0. */
static int s_mapi_sessions;

int MAPIInitialize(void *lpMapiInit)
{
    __sync_add_and_fetch(&s_mapi_sessions, 1);
    return 0;
}

void MAPIUninitialize(void)
{
    if (__sync_fetch_and_sub(&s_mapi_sessions, 1) <= 0)
        __sync_add_and_fetch(&s_mapi_sessions, 1);
}

/* mapi32 HrGetOneProp / HrSetOneProp / MAPIFreeBuffer (the contact sync reads a property of an
   address entry and writes it back): HrGetOneProp asks the object for one property through its
   IMAPIProp GetProps, as mapi32 does; the Outlook stand-in's entries are managed objects whose
   IUnknown is not their IMAPIProp, so it is asked for first. The value comes in one buffer that
   MAPIFreeBuffer frees; a property set is kept nowhere. The callers' entry names
   (HrGetOneProp@12, ...) are mapped to these with <dllentry> lines in their .config. */
typedef struct { uint32_t ulPropTag; uint32_t dwAlignPad; int64_t Value; } SPropValue;
typedef struct { uint32_t cValues; uint32_t aulPropTag[1]; } SPropTagArray;
typedef struct MAPIProp MAPIProp;
typedef struct {
    int (*QueryInterface)(MAPIProp *self, const void *riid, void **ppv);
    uint32_t (*AddRef)(MAPIProp *self);
    uint32_t (*Release)(MAPIProp *self);
    int (*GetLastError)(MAPIProp *self, int hResult, uint32_t ulFlags, void **lppMAPIError);
    int (*SaveChanges)(MAPIProp *self, uint32_t ulFlags);
    int (*GetProps)(MAPIProp *self, SPropTagArray *lpPropTagArray, uint32_t ulFlags, uint32_t *lpcValues, SPropValue **lppPropArray);
} MAPIPropVtbl;
struct MAPIProp { MAPIPropVtbl *lpVtbl; };
static const unsigned char IID_IMAPIProp[16] = { 0x03, 0x03, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 };

int HrGetOneProp(MAPIProp *lpMapiProp, uint32_t ulPropTag, SPropValue **lppProp)
{
    MAPIProp *prop = 0;
    SPropTagArray tags = { 1, { ulPropTag } };
    uint32_t count = 0;
    int hr;
    *lppProp = 0;
    hr = lpMapiProp->lpVtbl->QueryInterface(lpMapiProp, IID_IMAPIProp, (void **)&prop);
    if (hr != 0)
        return hr;
    hr = prop->lpVtbl->GetProps(prop, &tags, 0, &count, lppProp);
    prop->lpVtbl->Release(prop);
    return hr;
}

int HrSetOneProp(void *lpMapiProp, SPropValue *lpProp)
{
    return 0;
}

unsigned long MAPIFreeBuffer(void *lpBuffer)
{
    free(lpBuffer);
    return 0;
}

/* kernel32 WritePrivateProfileString (DataCourier's debug path in eldefen.ini): sets key=value in
   [section] of the INI file, replacing the key's line or adding it (and the section) if missing.
   Section and key names match without regard to case, as on Windows. Returns nonzero on success. */
#include <stdio.h>
#include <string.h>
#include <strings.h>

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    FILE *f = fopen(file, "r");
    char *old = NULL;
    long len = 0;
    if (f) {
        fseek(f, 0, SEEK_END);
        len = ftell(f);
        fseek(f, 0, SEEK_SET);
        old = calloc(1, len + 1);
        if (!old || fread(old, 1, len, f) != (size_t)len) { fclose(f); free(old); return 0; }
        fclose(f);
    }
    f = fopen(file, "w");
    if (!f) { free(old); return 0; }
    size_t slen = strlen(section), klen = strlen(key);
    int in_section = 0, done = 0;
    char *line = old;
    while (line && *line) {
        char *next = strchr(line, '\n');
        size_t n = next ? (size_t)(next - line + 1) : strlen(line);
        const char *p = line;
        while (*p == ' ' || *p == '\t') p++;
        if (*p == '[') {
            if (in_section && !done) { fprintf(f, "%s=%s\n", key, value); done = 1; }
            in_section = strncasecmp(p + 1, section, slen) == 0 && p[1 + slen] == ']';
        } else if (in_section && !done && strncasecmp(p, key, klen) == 0) {
            const char *q = p + klen;
            while (*q == ' ' || *q == '\t') q++;
            if (*q == '=') { fprintf(f, "%s=%s\n", key, value); done = 1; line += n; continue; }
        }
        fwrite(line, 1, n, f);
        if (!next && n && line[n - 1] != '\n') fputc('\n', f);
        line += n;
    }
    if (!done) {
        if (!in_section) fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, value);
    }
    free(old);
    return fclose(f) == 0;
}

/* user32 SystemParametersInfoW, SPI_GETNONCLIENTMETRICS only (the WinTOTAL font picker takes the
   message font from it): fills the NONCLIENTMETRICSW that the caller sized in cbSize with the
   metrics and fonts of a Windows 7 desktop at 96 DPI (Segoe UI, 9 pt). Any other action, or a
   cbSize too small, fails (FALSE), as on Windows. */
typedef struct {
    int32_t lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
    uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
    uint16_t lfFaceName[32];
} logfontw;

typedef struct {
    uint32_t cbSize;
    int32_t iBorderWidth, iScrollWidth, iScrollHeight, iCaptionWidth, iCaptionHeight;
    logfontw lfCaptionFont;
    int32_t iSmCaptionWidth, iSmCaptionHeight;
    logfontw lfSmCaptionFont;
    int32_t iMenuWidth, iMenuHeight;
    logfontw lfMenuFont, lfStatusFont, lfMessageFont;
} ncmetricsw;

static void ui_font(logfontw *lf)
{
    static const char face[] = "Segoe UI";
    memset(lf, 0, sizeof *lf);
    lf->lfHeight = -12;     /* 9 pt at 96 DPI */
    lf->lfWeight = 400;     /* FW_NORMAL */
    lf->lfCharSet = 1;      /* DEFAULT_CHARSET */
    lf->lfQuality = 5;      /* CLEARTYPE_QUALITY */
    for (size_t i = 0; i < sizeof face; i++)
        lf->lfFaceName[i] = (uint16_t)face[i];
}

int SystemParametersInfoW(unsigned action, unsigned param, void *pv, unsigned winini)
{
    ncmetricsw *m = pv;
    if (action != 0x29 || !m || m->cbSize < sizeof(ncmetricsw))
        return 0;
    uint32_t size = m->cbSize;
    memset(m, 0, size);
    m->cbSize = size;
    m->iBorderWidth = 1;
    m->iScrollWidth = m->iScrollHeight = 17;
    m->iCaptionWidth = 36;
    m->iCaptionHeight = 22;
    m->iSmCaptionWidth = m->iSmCaptionHeight = 22;
    m->iMenuWidth = m->iMenuHeight = 19;
    ui_font(&m->lfCaptionFont);
    ui_font(&m->lfSmCaptionFont);
    ui_font(&m->lfMenuFont);
    ui_font(&m->lfStatusFont);
    ui_font(&m->lfMessageFont);
    return 1;
}

/* shlwapi AssocQueryString (FileAssociation.Get, e.g. DataCourier's browser for ".HTM"): what the
   desktop opens files of an extension with, from the freedesktop MIME data. The extension's type
   comes from ~/.mime.types or /etc/mime.types; the type's application from the [Default
   Applications] of the mimeapps.list files (user's first: $XDG_CONFIG_HOME, $XDG_DATA_HOME/applications),
   else from the [MIME Cache] of mimeinfo.cache; from that application's .desktop file: ASSOCSTR_COMMAND (1) its Exec line with
   the file as %1, ASSOCSTR_EXECUTABLE (2) its program (looked up on PATH), ASSOCSTR_FRIENDLYAPPNAME
   (4) its Name. Returns S_OK, E_POINTER when the buffer is too small (*pcchOut gets the length
   needed), or HRESULT_FROM_WIN32(ERROR_NO_ASSOCIATION). */
#include <ctype.h>
#include <unistd.h>

#define ASSOC_S_OK 0u
#define ASSOC_E_POINTER 0x80004003u
#define ASSOC_E_NOASSOC 0x80070483u

/* The value of key in [section] of an INI-style file; with first_item, only up to the first ';'. */
static int ini_value(const char *file, const char *section, const char *key, int first_item, char *out, size_t n)
{
    FILE *f = fopen(file, "r");
    char line[4096];
    int in_section = 0, found = 0;
    size_t klen = strlen(key);
    if (!f)
        return 0;
    while (!found && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '[')
            in_section = strncmp(line + 1, section, strlen(section)) == 0 && line[1 + strlen(section)] == ']';
        else if (in_section && strncmp(line, key, klen) == 0 && line[klen] == '=') {
            char *v = line + klen + 1;
            if (first_item)
                v[strcspn(v, ";")] = 0;
            if (*v) {
                snprintf(out, n, "%s", v);
                found = 1;
            }
        }
    }
    fclose(f);
    return found;
}

static int mime_of(const char *ext, char *mime, size_t n)
{
    char files[2][1024], line[4096];
    const char *home = getenv("HOME");
    snprintf(files[0], sizeof files[0], "%s/.mime.types", home ? home : "");
    snprintf(files[1], sizeof files[1], "/etc/mime.types");
    if (*ext == '.')
        ext++;
    for (int i = 0; i < 2; i++) {
        FILE *f = fopen(files[i], "r");
        if (!f)
            continue;
        while (fgets(line, sizeof line, f)) {
            char *save = NULL, *type = strtok_r(line, " \t\r\n", &save), *tok;
            if (!type || *type == '#')
                continue;
            while ((tok = strtok_r(NULL, " \t\r\n", &save)))
                if (strcasecmp(tok, ext) == 0) {
                    snprintf(mime, n, "%s", type);
                    fclose(f);
                    return 1;
                }
        }
        fclose(f);
    }
    return 0;
}

/* The .desktop file (full path) of the application that opens the type. */
static int application_of(const char *mime, char *desktop, size_t n)
{
    const char *home = getenv("HOME"), *cfg = getenv("XDG_CONFIG_HOME"), *data = getenv("XDG_DATA_HOME");
    char user_cfg[1024], user_apps[1024], file[2048], id[1024];
    snprintf(user_cfg, sizeof user_cfg, cfg && *cfg ? "%s" : "%s/.config", cfg && *cfg ? cfg : (home ? home : ""));
    snprintf(user_apps, sizeof user_apps, data && *data ? "%s/applications" : "%s/.local/share/applications", data && *data ? data : (home ? home : ""));
    const char *dirs[] = { user_apps, "/usr/local/share/applications", "/usr/share/applications" };
    const char *lists[] = { user_cfg, user_apps, "/etc/xdg", "/usr/local/share/applications", "/usr/share/applications" };
    int found = 0;
    for (int i = 0; i < 5 && !found; i++) {
        snprintf(file, sizeof file, "%s/mimeapps.list", lists[i]);
        found = ini_value(file, "Default Applications", mime, 1, id, sizeof id);
    }
    for (int i = 0; i < 3 && !found; i++) {
        snprintf(file, sizeof file, "%s/mimeinfo.cache", dirs[i]);
        found = ini_value(file, "MIME Cache", mime, 1, id, sizeof id);
    }
    for (int i = 0; i < 3 && found; i++) {
        snprintf(desktop, n, "%s/%s", dirs[i], id);
        if (access(desktop, R_OK) == 0)
            return 1;
    }
    return 0;
}

static int assoc_value(int str, const char *ext, char *out, size_t n)
{
    char mime[256], desktop[2048], exec[4096];
    if (!ext || !mime_of(ext, mime, sizeof mime) || !application_of(mime, desktop, sizeof desktop))
        return 0;
    if (str == 4)
        return ini_value(desktop, "Desktop Entry", "Name", 0, out, n);
    if (!ini_value(desktop, "Desktop Entry", "Exec", 0, exec, sizeof exec))
        return 0;
    if (str == 1) {
        size_t o = 0;
        for (const char *p = exec; *p && o + 3 < n; p++) {
            if (p[0] == '%' && strchr("fFuU", p[1])) {
                out[o++] = '%';
                out[o++] = '1';
                p++;
            } else
                out[o++] = *p;
        }
        out[o] = 0;
        return 1;
    }
    if (str != 2)
        return 0;
    char prog[4096];
    const char *p = exec;
    size_t len;
    if (*p == '"') {
        p++;
        len = strcspn(p, "\"");
    } else
        len = strcspn(p, " \t");
    snprintf(prog, sizeof prog, "%.*s", (int)len, p);
    if (strchr(prog, '/')) {
        snprintf(out, n, "%s", prog);
        return 1;
    }
    const char *path = getenv("PATH");
    while (path && *path) {
        size_t dlen = strcspn(path, ":");
        snprintf(out, n, "%.*s/%s", (int)dlen, path, prog);
        if (access(out, X_OK) == 0)
            return 1;
        path += dlen + (path[dlen] == ':');
    }
    return 0;
}

unsigned int AssocQueryString(int flags, int str, const char *pszAssoc, const char *pszExtra, char *pszOut, unsigned int *pcchOut)
{
    char value[4096];
    if (!assoc_value(str, pszAssoc, value, sizeof value))
        return ASSOC_E_NOASSOC;
    unsigned int needed = (unsigned int)strlen(value) + 1;
    if (!pszOut || !pcchOut || *pcchOut < needed) {
        if (pcchOut)
            *pcchOut = needed;
        return ASSOC_E_POINTER;
    }
    memcpy(pszOut, value, needed);
    *pcchOut = needed;
    return ASSOC_S_OK;
}

unsigned int AssocQueryStringA(int flags, int str, const char *pszAssoc, const char *pszExtra, char *pszOut, unsigned int *pcchOut)
{
    return AssocQueryString(flags, str, pszAssoc, pszExtra, pszOut, pcchOut);
}

#include <dlfcn.h>

/* shell32 SHGetFileInfo (SHGFI_ICON | SHGFI_SMALLICON): the small icon of a file's type. Under Mono an icon handle is a
   libgdiplus bitmap (Icon.FromHandle reads it back), so the icon is the icon theme's 16x16 picture of the file's MIME type
   (from mime.types: e.g. mimetypes/application-pdf.png, else the type's generic picture, else application-x-generic.png),
   loaded and turned into an icon by libgdiplus; a blank 16x16 icon where the theme has none. Only hIcon is filled. */
typedef struct { void *hIcon; int iIcon; unsigned dwAttributes; char szDisplayName[260]; char szTypeName[80]; } shfileinfo;

static int icon_file(const char *path, char *out, size_t n)
{
    const char *themes[] = { "Adwaita", "hicolor", "locolor" };
    char mime[256] = "", names[3][300];
    const char *ext = strrchr(path, '.');
    int count = 0;
    if (ext && mime_of(ext, mime, sizeof mime)) {
        char *slash;
        snprintf(names[count], sizeof names[count], "%s", mime);
        if ((slash = strchr(names[count], '/')))
            *slash = '-';
        count++;
        snprintf(names[count], sizeof names[count], "%.*s-x-generic", (int)strcspn(mime, "/"), mime);
        count++;
    }
    snprintf(names[count++], sizeof names[0], "application-x-generic");
    for (int i = 0; i < count; i++)
        for (int t = 0; t < 3; t++) {
            snprintf(out, n, "/usr/share/icons/%s/16x16/mimetypes/%s.png", themes[t], names[i]);
            if (access(out, R_OK) == 0)
                return 1;
        }
    return 0;
}

void *SHGetFileInfo(const char *path, unsigned attributes, shfileinfo *psfi, unsigned cb, unsigned flags)
{
    static void *gdiplus;
    int (*from_file)(const unsigned short *, void **);
    int (*from_scan0)(int, int, int, int, void *, void **);
    int (*to_icon)(void *, void **);
    int (*dispose)(void *);
    char file[1024];
    unsigned short wide[1024];
    void *bitmap = NULL, *icon = NULL;

    if (!gdiplus && !(gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY)) && !(gdiplus = dlopen("libgdiplus.so", RTLD_LAZY)))
        return NULL;
    from_file = (int (*)(const unsigned short *, void **))dlsym(gdiplus, "GdipCreateBitmapFromFile");
    from_scan0 = (int (*)(int, int, int, int, void *, void **))dlsym(gdiplus, "GdipCreateBitmapFromScan0");
    to_icon = (int (*)(void *, void **))dlsym(gdiplus, "GdipCreateHICONFromBitmap");
    dispose = (int (*)(void *))dlsym(gdiplus, "GdipDisposeImage");
    if (!from_file || !from_scan0 || !to_icon || !dispose)
        return NULL;

    if (icon_file(path ? path : "", file, sizeof file)) {
        size_t i;
        for (i = 0; file[i] && i < 1023; i++)
            wide[i] = (unsigned char)file[i];
        wide[i] = 0;
        if (from_file(wide, &bitmap) != 0)
            bitmap = NULL;
    }
    if (!bitmap && from_scan0(16, 16, 0, 0x26200A /* PixelFormat32bppARGB */, NULL, &bitmap) != 0)
        return NULL;
    if (to_icon(bitmap, &icon) != 0)
        icon = NULL;
    dispose(bitmap);
    if (!icon)
        return NULL;
    if (psfi) {
        psfi->hIcon = icon;
        psfi->iIcon = 0;
    }
    return (void *)1;
}
