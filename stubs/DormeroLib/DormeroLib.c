/* DormeroLib.c - stand-in for the native licence library DormeroLib.dll, for Mono on Linux.
 * The real library is not available. This one validates, binds and issues nothing: every
 * licence or system-code call refuses (returns FALSE) and, where the caller gives an error
 * buffer, writes why. Only the version query answers, with the lowest version the managed
 * wrappers accept, so that they reach the refusing calls.
 * The managed code binds the entry points by ordinal ("#1"...); dllmap.config beside this file
 * maps each ordinal to a function here. Build (build.sh does it):
 *   gcc -shared -fPIC -O2 -Wall -o libDormeroLib.so DormeroLib.c
 * Strings are UTF-16 (CharSet.Unicode); buffer sizes count UTF-16 units. */
#include <stdint.h>
#include <stddef.h>

typedef uint16_t wchar;
static const char refusal[] = "DormeroLib stand-in: no licence or system code is available on this system.";

/* Copies the refusal into a caller's buffer of cch units, NUL-terminated. */
static int refuse(wchar *buf, long cch)
{
    long i = 0;
    if (buf && cch > 0) {
        for (; refusal[i] && i < cch - 1; i++) buf[i] = (wchar)refusal[i];
        buf[i] = 0;
    }
    return 0;
}

int GetSysCode(int type, int rev, uint8_t *ret, int len) { if (ret && len > 0) ret[0] = 0; return 0; }   /* #1 */
int GetDormeroLibVersion(void) { return 1190; }                                                          /* #3 */
int AuthenticateCore(uint32_t model, uint32_t type, const wchar *lic, uint32_t users, const wchar *company,
                     wchar *msg, int cch) { return refuse(msg, cch); }                                   /* #5 */
int BindLicense(const wchar *lic, wchar *err, uint32_t cch) { return refuse(err, cch); }                 /* #6 */
int GetLicenseProperties(const wchar *lic, uint32_t *y, uint32_t *m, uint32_t *d, int *noMac,
                         wchar **err, uint32_t cch)                                                     /* #7 */
{
    *y = *m = *d = 0; *noMac = 0; *err = NULL;   /* out parameters: never null from the marshaller */
    return 0;
}
int GetShortSysCode(wchar *sys, uint32_t cchSys, wchar *adapters, uint32_t cchAd, wchar *err, uint32_t cch)
{ return refuse(err, cch); }                                                                             /* #9 */
int GetSysCodeW2(int type, int rev, wchar *sys, uint32_t cchSys, wchar *adapters, uint32_t cchAd,
                 wchar *err, uint32_t cch) { return refuse(err, cch); }                                  /* #10 */
int BindLicense2(const wchar *lic, wchar *adapters, uint32_t cchAd, wchar *err, uint32_t cch)
{ return refuse(err, cch); }                                                                             /* #11 */
int IsValidSysCode(const wchar *sys, wchar *err, uint32_t cch) { return refuse(err, cch); }              /* #12 */
int AuthenticateCore2(uint32_t model, uint32_t type, const wchar *lic, uint32_t users, const wchar *company,
                      wchar *msg, int cch, const uint8_t *dat, int datLen) { return refuse(msg, cch); }  /* #15 */
int GetVersionedSysCode(wchar *sys, int ver, wchar *adapters, int cchAd, wchar *err, int cch)
{ return refuse(err, cch); }                                                                             /* #17 */
int SplitVersionedSysCode(const wchar *verSys, wchar *sysRet, int *ver) { if (ver) *ver = 0; return 0; } /* #18 */
