// Stand-in for USBLIB.dll (USB data logger driver): simulates one logger described by the key=value file named in $POCHAIN_LOGGER.
#define _GNU_SOURCE
#include <stdint.h>
#include <stddef.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <math.h>
#include <time.h>

typedef uint8_t u8; typedef uint16_t u16; typedef uint32_t u32;
typedef struct { u8 bits, chnnum, initsta, addrindex, name[32]; } DEVSTA;
typedef struct { u8 year, month, day, hour, minute, second, rev[2]; } TS;
typedef struct { u8 model[12], sn[20], website[20], use_times, channelnum, password_sta, calibrate_sta; } SETFORMAT;
typedef struct { u8 txt, xls, pdf, dlg, csv, rev[3]; } FILETYPE;
typedef struct { u8 title[32], trip_des[32], trip_no[12]; u16 fw; u8 rev1[2]; u32 log_points_max, interval, start_delay;
    u8 lcd, start_mode, restart, key_stop; FILETYPE ft; TS sys_time; int8_t tzh; u8 tzm, rev[2]; } SETSUM_M;
typedef struct { u32 day; u8 hour, minute, second, rev; } TIMEDAY;
typedef struct { TS start, stop; TIMEDAY elapsed; u8 device_sta[16], batsta, recsta, startmode, stopmode, rev[2];
    u32 sample_points, mark_points, mark_location[6]; } GETSUM;
typedef struct { u8 name[32], unit[12], sensor, main_unit, sub_unit, rev1; float high, low; u32 high_delay, low_delay;
    u8 high_type, low_type, rev2[2]; } SETCHN;
enum { OALL_SZ = 16, OBLE_SZ = 4, OWFI_SZ = 120, OGSM_SZ = 100, NODATA = 4821, USBDATA = 10000 };

_Static_assert(sizeof(DEVSTA) == 36 && offsetof(DEVSTA, name) == 4, "DEVSTA");
_Static_assert(sizeof(TS) == 8, "TS");
_Static_assert(sizeof(SETFORMAT) == 56 && offsetof(SETFORMAT, sn) == 12 && offsetof(SETFORMAT, website) == 32
    && offsetof(SETFORMAT, use_times) == 52 && offsetof(SETFORMAT, calibrate_sta) == 55, "SETFORMAT");
_Static_assert(sizeof(SETSUM_M) == 116 && offsetof(SETSUM_M, trip_des) == 32 && offsetof(SETSUM_M, trip_no) == 64
    && offsetof(SETSUM_M, fw) == 76 && offsetof(SETSUM_M, log_points_max) == 80 && offsetof(SETSUM_M, interval) == 84
    && offsetof(SETSUM_M, start_delay) == 88 && offsetof(SETSUM_M, lcd) == 92 && offsetof(SETSUM_M, key_stop) == 95
    && offsetof(SETSUM_M, ft) == 96 && offsetof(SETSUM_M, sys_time) == 104 && offsetof(SETSUM_M, tzh) == 112
    && offsetof(SETSUM_M, tzm) == 113, "SETSUM_M");
_Static_assert(sizeof(GETSUM) == 80 && offsetof(GETSUM, stop) == 8 && offsetof(GETSUM, elapsed) == 16
    && offsetof(GETSUM, device_sta) == 24 && offsetof(GETSUM, batsta) == 40 && offsetof(GETSUM, stopmode) == 43
    && offsetof(GETSUM, sample_points) == 48 && offsetof(GETSUM, mark_points) == 52 && offsetof(GETSUM, mark_location) == 56, "GETSUM");
_Static_assert(sizeof(SETCHN) == 68 && offsetof(SETCHN, unit) == 32 && offsetof(SETCHN, sensor) == 44
    && offsetof(SETCHN, main_unit) == 45 && offsetof(SETCHN, sub_unit) == 46 && offsetof(SETCHN, high) == 48
    && offsetof(SETCHN, low) == 52 && offsetof(SETCHN, high_delay) == 56 && offsetof(SETCHN, low_delay) == 60
    && offsetof(SETCHN, high_type) == 64 && offsetof(SETCHN, low_type) == 65, "SETCHN");

static char **L; static int NL;

static int load(void)
{
    for (int i = 0; i < NL; i++) free(L[i]);
    NL = 0;
    const char *p = getenv("POCHAIN_LOGGER");
    FILE *f = p && *p ? fopen(p, "r") : NULL;
    if (!f) return 0;
    char *s = NULL; size_t n = 0; ssize_t r;
    while ((r = getline(&s, &n, f)) >= 0) {
        while (r && (s[r - 1] == '\n' || s[r - 1] == '\r')) s[--r] = 0;
        L = realloc(L, (NL + 1) * sizeof *L);
        L[NL++] = strdup(s);
    }
    free(s); fclose(f);
    return 1;
}

static int save(void)
{
    FILE *f = fopen(getenv("POCHAIN_LOGGER"), "w");
    if (!f) return 0;
    for (int i = 0; i < NL; i++) fprintf(f, "%s\n", L[i]);
    return fclose(f) == 0;
}

static const char *get(const char *k)
{
    size_t n = strlen(k);
    for (int i = 0; i < NL; i++) if (!strncmp(L[i], k, n) && L[i][n] == '=') return L[i] + n + 1;
    return NULL;
}
static const char *gs(const char *k, const char *d) { const char *v = get(k); return v ? v : d; }
static long gi(const char *k, long d) { const char *v = get(k); return v && *v ? strtol(v, NULL, 10) : d; }
static double gf(const char *k, double d) { const char *v = get(k); return v && *v ? strtod(v, NULL) : d; }

static void set(const char *k, const char *v)
{
    size_t n = strlen(k);
    char *s = malloc(n + strlen(v) + 2);
    sprintf(s, "%s=%s", k, v);
    for (int i = 0; i < NL; i++) if (!strncmp(L[i], k, n) && L[i][n] == '=') { free(L[i]); L[i] = s; return; }
    L = realloc(L, (NL + 1) * sizeof *L);
    L[NL++] = s;
}
static void seti(const char *k, long v) { char b[32]; sprintf(b, "%ld", v); set(k, b); }
static void setf(const char *k, double v) { char b[32]; sprintf(b, "%.7g", v); set(k, b); }
static void setfld(const char *k, const u8 *p, size_t n) { char b[64]; size_t l = strnlen((const char *)p, n); memcpy(b, p, l); b[l] = 0; set(k, b); }
static void cpy(u8 *d, size_t n, const char *s) { memset(d, 0, n); strncpy((char *)d, s, n - 1); }
static const char *ck(int ch, const char *f) { static char b[32]; snprintf(b, sizeof b, "ch%d.%s", ch, f); return b; }

static int nch(void)
{
    int n = 0;
    for (int i = 0; i < NL; i++)
        if (L[i][0] == 'c' && L[i][1] == 'h' && L[i][2] >= '1' && L[i][2] <= '9' && L[i][3] == '.' && L[i][2] - '0' > n) n = L[i][2] - '0';
    return n;
}

static int mul(void) { return strncmp(gs("sn", ""), "HTC", 3) ? 10 : 100; }

static int vals(int ch, int m, int16_t **out)
{
    const char *p = gs(ck(ch, "values"), "");
    int n = 0;
    *out = NULL;
    while (*p) {
        while (*p == ' ') p++;
        if (!*p) break;
        *out = realloc(*out, (n + 1) * sizeof **out);
        if (*p == '-' && (p[1] == 0 || p[1] == ',' || p[1] == ' ')) (*out)[n++] = NODATA;
        else (*out)[n++] = (int16_t)lround(strtod(p, NULL) * m);
        while (*p && *p != ',') p++;
        if (*p) p++;
    }
    return n;
}

static int points(void)
{
    int n = 0, m = mul(), c = nch();
    for (int ch = 1; ch <= c; ch++) { int16_t *v; int k = vals(ch, m, &v); free(v); if (k > n) n = k; }
    return n;
}

static int parsetime(const char *s, time_t *t)
{
    struct tm tm = { 0 };
    if (!s || sscanf(s, "%d-%d-%d %d:%d:%d", &tm.tm_year, &tm.tm_mon, &tm.tm_mday, &tm.tm_hour, &tm.tm_min, &tm.tm_sec) != 6) return 0;
    tm.tm_year -= 1900; tm.tm_mon -= 1;
    *t = timegm(&tm);
    return 1;
}
static void tots(const struct tm *tm, TS *t)
{
    t->year = tm->tm_year + 1900 - 1980; t->month = tm->tm_mon + 1; t->day = tm->tm_mday;
    t->hour = tm->tm_hour; t->minute = tm->tm_min; t->second = tm->tm_sec;
}
static void ttots(time_t t, TS *ts) { struct tm tm; gmtime_r(&t, &tm); tots(&tm, ts); }

static void u8to16(u8 *d, int units, const char *s)
{
    const u8 *p = (const u8 *)s;
    memset(d, 0, units * 2);
    for (int i = 0; *p && i < units - 1; i++) {
        u32 c = *p++;
        if (c >= 0xE0) { if (!p[0] || !p[1]) break; c = (c & 15) << 12 | (p[0] & 63) << 6 | (p[1] & 63); p += 2; }
        else if (c >= 0xC0) { if (!p[0]) break; c = (c & 31) << 6 | (p[0] & 63); p++; }
        d[2 * i] = c & 255; d[2 * i + 1] = c >> 8;
    }
}
static void setu16(const char *k, const u8 *s, int units)
{
    char b[128], *o = b;
    for (int i = 0; i < units; i++) {
        u32 c = s[2 * i] | s[2 * i + 1] << 8;
        if (!c) break;
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 63); }
        else { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 63); *o++ = 0x80 | (c & 63); }
    }
    *o = 0;
    set(k, b);
}

static int gethex(const char *k, u8 *d, int n)
{
    if (!load()) return 0;
    const char *v = gs(k, "");
    memset(d, 0, n);
    for (int i = 0; i < n && v[2 * i] && v[2 * i + 1]; i++) sscanf(v + 2 * i, "%2hhx", &d[i]);
    return 1;
}
static int sethex(const char *k, const u8 *d, int n)
{
    char b[2 * 128 + 1];
    if (!load()) return 0;
    for (int i = 0; i < n; i++) sprintf(b + 2 * i, "%02x", d[i]);
    set(k, b);
    return save();
}

int dev_loadlib(void) { return 1; }
int dev_freelib(void) { return 1; }

int dev_getdevsta(DEVSTA *d)
{
    memset(d, 0, sizeof *d);
    if (!load()) return 0;
    int n = nch();
    d->bits = 1; d->chnnum = n; d->initsta = (1 << n) - 1;
    cpy(d->name, sizeof d->name, gs("model", ""));
    return 1;
}

int get_devproid(u32 *id, DEVSTA d) { if (!load()) return 0; *id = gi("devproid", 1001); return 1; }

int get_format(SETFORMAT *f, DEVSTA d)
{
    if (!load()) return 0;
    memset(f, 0, sizeof *f);
    cpy(f->model, 12, gs("model", "")); cpy(f->sn, 20, gs("sn", "")); cpy(f->website, 20, gs("website", ""));
    f->use_times = gi("use_times", 0); f->channelnum = nch();
    f->password_sta = *gs("password", "") != 0; f->calibrate_sta = gi("calibrate", 0);
    return 1;
}

int get_password(u8 *sta, u8 *pwd, DEVSTA d)
{
    if (!load()) return 0;
    cpy(pwd, 16, gs("password", ""));
    *sta = pwd[0] != 0;
    return 1;
}

int set_password(u8 *pwd, DEVSTA d)
{
    if (!load()) return 0;
    setfld("password", pwd, 6);
    return save();
}

int get_setsum_m(SETSUM_M *m, DEVSTA d)
{
    int ft[5] = { 0, 0, 1, 0, 0 };
    time_t now = time(NULL); struct tm tm;
    if (!load()) return 0;
    memset(m, 0, sizeof *m);
    cpy(m->title, 32, gs("title", "")); cpy(m->trip_des, 32, gs("trip_des", "")); cpy(m->trip_no, 12, gs("trip_no", ""));
    m->fw = gi("fw", 10); m->log_points_max = gi("log_points_max", 32000);
    m->interval = gi("interval", 60); m->start_delay = gi("start_delay", 0);
    m->lcd = gi("lcd", 1); m->start_mode = gi("start_mode", 0); m->restart = gi("restart", 0); m->key_stop = gi("key_stop", 0);
    sscanf(gs("file_types", ""), "%d,%d,%d,%d,%d", &ft[0], &ft[1], &ft[2], &ft[3], &ft[4]);
    m->ft.txt = ft[0]; m->ft.xls = ft[1]; m->ft.pdf = ft[2]; m->ft.dlg = ft[3]; m->ft.csv = ft[4];
    localtime_r(&now, &tm); tots(&tm, &m->sys_time);
    m->tzh = gi("tz_h", 0); m->tzm = gi("tz_m", 0);
    return 1;
}

int set_setsum_m(SETSUM_M *m, DEVSTA d)
{
    char b[64];
    if (!load()) return 0;
    setfld("title", m->title, 32); setfld("trip_des", m->trip_des, 32); setfld("trip_no", m->trip_no, 12);
    seti("interval", m->interval); seti("start_delay", m->start_delay); seti("lcd", m->lcd);
    seti("start_mode", m->start_mode); seti("restart", m->restart); seti("key_stop", m->key_stop);
    sprintf(b, "%d,%d,%d,%d,%d", m->ft.txt, m->ft.xls, m->ft.pdf, m->ft.dlg, m->ft.csv); set("file_types", b);
    seti("tz_h", m->tzh); seti("tz_m", m->tzm);
    return save();
}

int get_getsum(GETSUM *s, DEVSTA d)
{
    time_t t0;
    if (!load()) return 0;
    memset(s, 0, sizeof *s);
    u32 n = points(), e = n ? (n - 1) * gi("interval", 60) : 0;
    if (parsetime(get("start"), &t0)) { ttots(t0, &s->start); ttots(t0 + e, &s->stop); }
    s->elapsed.day = e / 86400; s->elapsed.hour = e / 3600 % 24; s->elapsed.minute = e / 60 % 60; s->elapsed.second = e % 60;
    cpy(s->device_sta, 16, gs("status", "Stopped"));
    s->batsta = gi("battery", 1); s->recsta = gi("rec", 0);
    s->startmode = gi("start_mode", 0); s->stopmode = gi("stop_mode", 0);
    s->sample_points = n;
    for (const char *p = gs("marks", ""); *p && s->mark_points < 6; ) {
        char *q; long k = strtol(p, &q, 10);
        if (q == p) break;
        s->mark_location[s->mark_points++] = k;
        p = *q == ',' ? q + 1 : q;
    }
    return 1;
}

int get_setchn(u8 ch, SETCHN *c, DEVSTA d)
{
    if (!load() || ch < 1 || ch > nch()) return 0;
    memset(c, 0, sizeof *c);
    c->main_unit = gi(ck(ch, "main_unit"), 0); c->sub_unit = gi(ck(ch, "sub_unit"), 0); c->sensor = gi(ck(ch, "sensor"), 0);
    u8to16(c->name, 16, gs(ck(ch, "name"), ""));
    u8to16(c->unit, 6, gs(ck(ch, "unit"), c->main_unit == 1 ? "%RH" : c->sub_unit == 1 ? "℉" : "℃"));
    c->high = gf(ck(ch, "high"), 100); c->low = gf(ck(ch, "low"), -100);
    c->high_delay = gi(ck(ch, "high_delay"), 0); c->low_delay = gi(ck(ch, "low_delay"), 0);
    c->high_type = gi(ck(ch, "high_type"), 0); c->low_type = gi(ck(ch, "low_type"), 0);
    return 1;
}

int set_setchn(u8 ch, SETCHN *c, DEVSTA d)
{
    if (!load() || ch < 1) return 0;
    setu16(ck(ch, "name"), c->name, 16); setu16(ck(ch, "unit"), c->unit, 6);
    seti(ck(ch, "main_unit"), c->main_unit); seti(ck(ch, "sub_unit"), c->sub_unit); seti(ck(ch, "sensor"), c->sensor);
    setf(ck(ch, "high"), c->high); setf(ck(ch, "low"), c->low);
    seti(ck(ch, "high_delay"), c->high_delay); seti(ck(ch, "low_delay"), c->low_delay);
    seti(ck(ch, "high_type"), c->high_type); seti(ck(ch, "low_type"), c->low_type);
    return save();
}

int get_setsum_oall(u8 *p, DEVSTA d) { return gethex("oall", p, OALL_SZ); }
int set_setsum_oall(u8 *p, DEVSTA d) { return sethex("oall", p, OALL_SZ); }
int get_setsum_oble(u8 *p, DEVSTA d) { return gethex("oble", p, OBLE_SZ); }
int set_setsum_oble(u8 *p, DEVSTA d) { return sethex("oble", p, OBLE_SZ); }
int get_setsum_owfi(u8 *p, DEVSTA d) { return gethex("owfi", p, OWFI_SZ); }
int set_setsum_owfi(u8 *p, DEVSTA d) { return sethex("owfi", p, OWFI_SZ); }
int get_setsum_ogsm(u8 *p, DEVSTA d) { return gethex("ogsm", p, OGSM_SZ); }
int set_setsum_ogsm(u8 *p, DEVSTA d) { return sethex("ogsm", p, OGSM_SZ); }
int set_setend(DEVSTA d) { return 1; }
int set_calend(DEVSTA d) { return 1; }
int set_setowfi_end(DEVSTA d) { return 1; }
int set_setogsm_end(DEVSTA d) { return 1; }
int get_idflag_owfi(u32 *id, DEVSTA d) { if (!load()) return 0; *id = gi("owfi_idflag", 0); return 1; }

int get_datalength(u8 ch, u16 *len, DEVSTA d) { if (!load()) return 0; *len = 2; return 1; }
int get_datamul(u8 ch, u16 *m, DEVSTA d) { if (!load()) return 0; *m = mul(); return 1; }

int get_data(u8 ch, u32 addr, u8 *buf, u32 len, DEVSTA d)
{
    if (!load() || ch < 1 || ch > nch()) return 0;
    int16_t *v; u32 n = vals(ch, mul(), &v);
    int ok = (uint64_t)addr + len <= 2ull * n;
    for (u32 i = 0; ok && i < len; i++) buf[i] = (u16)v[(addr + i) / 2] >> ((addr + i) % 2 * 8);
    free(v);
    return ok;
}

void get_datadetails(u32 points, u32 interval, float hi, float lo, u32 hidelay, u32 lodelay, u8 hitype, u8 lotype,
    const u8 *data, u16 len, u16 mul_, float *max, float *min, float *avg, u32 *nodata, u32 *hitime, u32 *lotime,
    u32 *hinos, u32 *lonos, u32 *firsthi, u32 *firstlo, u8 *flaghi, u8 *flaglo)
{
    double sum = 0; u32 nv = 0, runh = 0, runl = 0, maxh = 0, maxl = 0;
    *max = *min = *avg = 0; *nodata = *hinos = *lonos = *firsthi = *firstlo = 0;
    if (!mul_) mul_ = 1;
    if (len < 1 || len > 4) len = 2;
    for (u32 i = 0; i < points; i++) {
        u32 u = 0;
        for (int b = 0; b < len; b++) u |= (u32)data[i * len + b] << (8 * b);
        int32_t r = len == 1 ? (int8_t)u : len == 2 ? (int16_t)u : (int32_t)u;
        if (r == USBDATA || r == NODATA) { (*nodata)++; runh = runl = 0; continue; }
        float v = (float)r / mul_;
        if (!nv || v > *max) *max = v;
        if (!nv || v < *min) *min = v;
        sum += v; nv++;
        if (v > hi) { if (!(*hinos)++) *firsthi = i + 1; if (++runh > maxh) maxh = runh; } else runh = 0;
        if (v < lo) { if (!(*lonos)++) *firstlo = i + 1; if (++runl > maxl) maxl = runl; } else runl = 0;
    }
    if (nv) *avg = sum / nv;
    *hitime = *hinos * interval; *lotime = *lonos * interval;
    *flaghi = *hinos && (hitype == 0 ? maxh * interval >= hidelay : hitype == 1 && *hitime >= hidelay);
    *flaglo = *lonos && (lotype == 0 ? maxl * interval >= lodelay : lotype == 1 && *lotime >= lodelay);
}

int get_getchnmkt(u8 ch, u8 mainunit, u8 subunit, u32 points_, float *mkt, DEVSTA d)
{
    if (!load()) return 0;
    *mkt = -300;
    if (mainunit == 1) return 1;
    int m = mul(); int16_t *v; u32 n = vals(ch, m, &v), k = 0;
    double s = 0;
    if (points_ < n) n = points_;
    for (u32 i = 0; i < n; i++) {
        if (v[i] == NODATA || v[i] == USBDATA) continue;
        double c = (double)v[i] / m;
        if (subunit == 1) c = (c - 32) / 1.8;
        s += exp(-10000.0 / (c + 273.15)); k++;
    }
    free(v);
    if (k) { double t = 10000.0 / -log(s / k) - 273.15; *mkt = subunit == 1 ? t * 1.8 + 32 : t; }
    return 1;
}

int get_getunitname(u8 mainunit, u8 *num, u8 *names)
{
    static const char *T[] = { "℃", "℉" }, *H[] = { "%RH" };
    const char **u = mainunit == 0 ? T : mainunit == 1 ? H : NULL;
    *num = mainunit == 0 ? 2 : mainunit == 1 ? 1 : 0;
    for (int i = 0; i < *num; i++) u8to16(names + 12 * i, 6, u[i]);
    return *num != 0;
}

