/*
 * Stand-in for the handheld's system libraries coredll.dll, aygshell.dll and sms.dll.
 * Built three times, as libcoredll.so, libaygshell.so and libsms.so beside the program, so that
 * the logbook's [DllImport]s bind. It exports only the functions the logbook imports and answers
 * as a device lacking those features does: no window is found, no capture is held, no device ID,
 * platform data or phone number is had, and every other call is accepted. Sounds, beeps and
 * soft keyboard calls are printed on stderr so that a run shows them. The system's message box
 * strings 515 to 520 are served as gwes.exe's string table.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdint.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>

typedef int BOOL;
typedef void *HANDLE;

/* ---- windows, capture, drawing ---- */
HANDLE FindWindow(const char *class_name, const char *window_name) { return NULL; }
HANDLE GetForegroundWindow(void) { return NULL; }
BOOL SetForegroundWindow(HANDLE hwnd) { return 1; }
HANDLE GetCapture(void) { return NULL; }
HANDLE SetCapture(HANDLE hwnd) { return NULL; }
BOOL SetWindowPos(HANDLE hwnd, int after, int x, int y, int cx, int cy, unsigned flags) { return 1; }
int SendMessage(HANDLE hwnd, unsigned msg, int wparam, int lparam) { return 0; }
HANDLE GetDC(HANDLE hwnd) { return NULL; }
void ReleaseDC(HANDLE hwnd, HANDLE hdc) { }
/* No display driver escape is supported. */
int ExtEscape(HANDLE hdc, unsigned esc, unsigned in_size, const void *in, unsigned out_size, void *out) { return 0; }

/* ---- keys ---- */
unsigned RegisterHotKey(HANDLE hwnd, int id, unsigned modifiers, unsigned vk) { return 1; }
unsigned UnregisterFunc1(unsigned modifiers, int id) { return 1; }
short GetAsyncKeyState(int vkey) { return 0; }
unsigned SHSetAppKeyWndAssoc(unsigned button, HANDLE hwnd) { return 1; }
BOOL SHFullScreen(HANDLE hwnd, unsigned state) { return 1; }

/* ---- soft keyboard and sounds ---- */
void SipShowIM(unsigned flag)
{
    fprintf(stderr, "device: SipShowIM(%u) soft keyboard %s\n", flag, (flag & 1) ? "shown" : "hidden");
}

BOOL sndPlaySound(const char *sound, unsigned flags)
{
    fprintf(stderr, "device: sndPlaySound(\"%s\")\n", sound ? sound : "");
    return 1;
}

void MessageBeep(int type)
{
    fprintf(stderr, "device: MessageBeep(0x%02X)\n", type);
}

/* ---- platform data the device does not have ---- */
BOOL KernelIoControl(int code, void *in, int in_size, void *out, int out_size, int *returned) { return 0; }
int SystemParametersInfo(int action, int param, void *data, int win_ini) { return 0; }
/* SMS error NOT_IMPLEMENTED: this device has no phone. */
intptr_t SmsGetPhoneNumber(void *address) { return 1; }

/* ---- gwes.exe string table ---- */
static const char *system_strings[] = {
    "OK\nCancel",                /* 515 */
    "Abort\nRetry\nIgnore",      /* 516 */
    "Yes\nNo\nCancel",           /* 517 */
    "Yes\nNo",                   /* 518 */
    "Retry\nCancel",             /* 519 */
    "Error",                     /* 520 */
};
#define FIRST_STRING 515
#define STRING_COUNT 6
#define GWES ((HANDLE)0x6e5)

/* Each entry: its length in UTF-16 units, then the UTF-16 text with its parts split by NUL. */
static uint16_t *string_table[STRING_COUNT];

HANDLE LoadLibraryExW(const char *name, HANDLE file, int flags)
{
    if (name == NULL || strcasecmp(name, "\\windows\\gwes.exe") != 0)
        return NULL;
    if (string_table[0] == NULL) {
        /* The caller reads the address with IntPtr.ToInt32, so the table lies below 2 GiB. */
        uint16_t *memory = mmap(NULL, 4096, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
        if (memory == MAP_FAILED)
            return NULL;
        for (int i = 0; i < STRING_COUNT; i++) {
            const char *text = system_strings[i];
            uint16_t length = (uint16_t)strlen(text);
            memory[0] = length;
            for (int c = 0; c < length; c++)
                memory[1 + c] = text[c] == '\n' ? 0 : (uint16_t)text[c];
            string_table[i] = memory + 1;
            memory += length + 2;
        }
    }
    return GWES;
}

/* With no buffer, returns a pointer to the string itself; else copies it and returns its length. */
intptr_t LoadString(HANDLE module, int id, uint16_t *buffer, int buffer_max)
{
    if (module != GWES || id < FIRST_STRING || id >= FIRST_STRING + STRING_COUNT || string_table[0] == NULL)
        return 0;
    uint16_t *text = string_table[id - FIRST_STRING];
    int length = text[-1];
    if (buffer == NULL)
        return (intptr_t)text;
    if (length > buffer_max)
        length = buffer_max;
    memcpy(buffer, text, (size_t)length * 2);
    return length;
}

BOOL FreeLibrary(HANDLE module) { return 1; }
