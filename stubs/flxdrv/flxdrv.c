/*
 * Stand-in for flxdrv.dll, the Point Flex card terminal driver, and for the terminal behind it
 * (this machine has neither). Built as an ELF shared library named flxdrv.dll: FlxDriverInstance
 * loads it through LoadLibrary/GetProcAddress (stubs/kernel32: dlopen, dlsym of the plain name).
 * src/TalbeDor.csproj builds it when not on Windows:
 *   gcc -shared -fPIC -O2 -fvisibility=hidden -o flxdrv.dll flxdrv.c
 * Enum values are those of src/DataAccess/PointFlx/PointFlx.cs. Each loaded copy (one per port)
 * is a terminal of its own; with a trace level set, it logs its calls to <log dir>flxdrv.log.
 *
 * The simulated terminal talks to the program only through the callbacks flxInitCallbackVB
 * registered, on the caller's thread, one step every STEP_MS:
 * - Connect fails (DATA_LINK_ERROR, status "INGEN FORBINDELSE") while the configured port or
 *   address is empty; Open, Close and Disconnect follow the DISCONNECTED/CONNECTED/OPEN states.
 * - A card transaction reads the card (SetCardData "pan,issuer"; FLXDRV_CARD=MASTERCARD in the
 *   environment presents a foreign card: OTHER_CARD, paid in EUR (DCC) when confirmed, and
 *   completed by flxCompleteExtCardTransactionVB), or for a key-entered one (FLX_TRANS_KEYENTERED)
 *   asks a question menu (Menu, then MenuResult polled: 1 = JA). PIN initiatives ask for a PIN;
 *   MI_OFFLINE asks the authorisation code through StopList and contacts no host (no STAN).
 *   Every amount but 13.00 is approved. The forced-signature initiatives print the copy to sign
 *   (RECEIPT_LINES_START) and poll VerSigConfirm until answered. Abort is polled between steps
 *   and ends the operation with FAILURE. A purchase adds a gratuity (the customer rounds up to
 *   whole 10 kroner) and a fee of 1.5 %. The binary receipt (GetBinaryReceipt: BINARY_RECEIPT_COLUMS
 *   order, ';'-separated, amounts in minor units) comes before the receipt text, which is sent in
 *   chunks of CHUNK_LINES lines (RECEIPT_LINES_MORE, the last RECEIPT_LINES_END).
 * - Administration functions print a report receipt from the terminal's journal and totals
 *   (end of day clears them); ADMIN_NOTSET is not possible.
 * - BSTRs are laid out as Mono expects them: UTF-16, NUL-terminated, after a 4-byte byte count.
 *   GetToken and PutToken are never called (Mono on Linux has no SAFEARRAY).
 */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))
#define STEP_MS 200
#define CHUNK_LINES 4
#define VERSION 0x01000001 /* 1.0.0.1 */
#define DCC_RATE 74604     /* DKK for 1 EUR, times 10000 */
#define DCC_RATE_TEXT "7,4604"

enum { SUCCESS = 0, FAILURE = 1, FUNCTION_NOT_POSSIBLE = 8 };                    /* RETURN_VALUES */
enum { CONNECT_OK = 0, DATA_LINK_ERROR = 7 };                                    /* CONNECT_RETURN_VALUES */
enum { DISCONNECTED, CONNECTED, OPEN };                                          /* CONNECTION_STATE */
enum { CB_SET_CARDDATA = 100, CB_PRINT_RECEIPT = 101, CB_DISPLAY_STATUS = 102, CB_ABORT = 103,
       CB_VERSIGCONFIRM = 105, CB_ADVICEFLAG = 106, CB_MENU = 113, CB_MENURESULT = 114,
       CB_GET_BINARY_RECEIPT = 115, CB_STOPLIST = 122, CB_LAST = 131 };          /* FLX_CALLBACK */
enum { PURCHASE = 0, REFUND = 1, CANCELLATION = 12, KEYENTERED = 0x80 };         /* FLX_TRANSTYPE */
enum { MI_OFFLINE = 0x60, MI_FORCED_CVM = 0x80, MI_FORCED_SIGNATURE = 0x82 };    /* FLX_MERCHANT_INITIATIVE */
enum { LINES_START = 0, LINES_MORE = 1, LINES_END = 2 };                         /* FLX_RECEIPT_STATUS */
enum { FLX_COMPORT = 0, FLX_LOGDIR = 1 };                                        /* DRIVER_PATH */
enum { SIGNATURE_OK = 1, SIGNATURE_NOTKNOWNYET = 2 };                            /* FLX_SIGNATURE */
enum { CARDNUMBER_OK = 1, CARDNUMBER_OK_CONFIRM = 3 };                           /* FLX_CARDNUMBER_CMD */
enum { OPERATORWISHTOABORT = 1 };                                                /* FLX_ABORT_CMD */
enum { ADMIN_NOTSET = 0, ADMIN_ENDOFDAY = 1, ADMIN_REPORT_TERMINALREPORT = 3, ADMIN_REPORT_TOTALS = 4,
       ADMIN_REPORT_LOG = 5, ADMIN_LASTRECEIPT = 7, ADMIN_SENDLOG = 11, ADMIN_NETWORK_REPORT = 25,
       ADMIN_RATES_REPORT = 26, ADMIN_GRATUITY_RECEIPT = 27, ADMIN_MAX = 46 };  /* FLX_ADMIN_FUNCTION */

typedef uint16_t *BSTR;
typedef void (*status_cb)(BSTR text, int line);
typedef void (*carddata_cb)(BSTR pan, int cardtype, int *rc);
typedef void (*receipt_cb)(int status, BSTR text, int *rc);
typedef void (*binreceipt_cb)(BSTR receipt);
typedef void (*int_cb)(int *value);                       /* Abort, VerSigConfirm */
typedef void (*void_cb)(void);                            /* AdviceFlag */
typedef void (*menu_cb)(int command, int timeout, int lines, BSTR text);
typedef void (*menuresult_cb)(int *rc, int *res);
typedef void (*stoplist_cb)(BSTR *code, int *rc);

static void *cb[CB_LAST - 99];
#define CB(id, type) ((type)cb[(id) - 100])

static int state = DISCONNECTED, com_type, baud, trace_level = 5;
static char port[128], logdir[512];
static unsigned stan, batch = 1, ext_pending;
static unsigned count[13], sum[13], gratuity_sum, fee_sum;   /* totals since end of day, by type */
static char journal[8192], last_receipt[2048];

static const char *type_names[13] = { "KØB", "RETUR", "RESERVATION", "TILLÆGSRESERVATION", "HÆVNING",
    "OPHÆVET RESERVATION", "FORUDBETALT KØB", "FORUDBETALT RETUR", "FORUDBETALT RESERVATION",
    "FORUDBETALT KØB", "FORUDBETALT RETUR", "FORUDBETALT RESERVATION", "ANNULLERING" };
static const struct card { const char *name, *pan; int issuer, foreign; } cards[] = {
    { "DANKORT", "4571XXXXXXXX4567", 1, 0 },
    { "MASTERCARD", "5413XXXXXXXX0011", 4, 1 },
};

/* ---- helpers ---- */
static void add(char *buf, size_t size, const char *fmt, ...)
{
    size_t n = strlen(buf);
    va_list ap;
    va_start(ap, fmt);
    if (n < size) vsnprintf(buf + n, size - n, fmt, ap);
    va_end(ap);
}

static char *kr(char *b, unsigned minor) { sprintf(b, "%u,%02u", minor / 100, minor % 100); return b; }

static void trace(const char *fmt, ...)
{
    char path[600];
    FILE *f;
    va_list ap;
    if (trace_level < 1 || trace_level > 4 || !logdir[0]) return;
    snprintf(path, sizeof path, "%sflxdrv.log", logdir);
    if (!(f = fopen(path, "a"))) return;
    time_t t = time(NULL);
    char when[32];
    strftime(when, sizeof when, "%Y-%m-%d %H:%M:%S ", localtime(&t));
    fputs(when, f);
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

/* UTF-8 text to a BSTR as Mono lays it out; bfree after the call. */
static BSTR bstr(const char *s)
{
    uint32_t *p = malloc(4 + 2 * strlen(s) + 2);
    uint16_t *w = (uint16_t *)(p + 1), *o = w;
    while (*s) {
        unsigned c = (unsigned char)*s++;
        if (c >= 0xE0 && s[0] && s[1]) { c = (c & 0x0F) << 12 | (s[0] & 0x3F) << 6 | (s[1] & 0x3F); s += 2; }
        else if (c >= 0xC0 && s[0]) c = (c & 0x1F) << 6 | (*s++ & 0x3F);
        *o++ = (uint16_t)c;
    }
    *o = 0;
    *p = (uint32_t)((o - w) * 2);
    return w;
}

static void bfree(BSTR w) { if (w) free((uint32_t *)w - 1); }

static void status(const char *text)
{
    trace("DisplayStatus %s", text);
    if (!CB(CB_DISPLAY_STATUS, status_cb)) return;
    BSTR b = bstr(text);
    CB(CB_DISPLAY_STATUS, status_cb)(b, 1);
    bfree(b);
}

/* One step of the terminal: wait, then ask the program whether the operator aborts. */
static int step(void)
{
    int abort = 0;
    usleep(STEP_MS * 1000);
    if (CB(CB_ABORT, int_cb)) CB(CB_ABORT, int_cb)(&abort);
    if (abort == OPERATORWISHTOABORT) trace("Abort");
    return abort != OPERATORWISHTOABORT;
}

static int show(const char *text) { status(text); return step(); }

/* The receipt text in chunks of CHUNK_LINES lines; the last chunk carries last_status. */
static void print_receipt(const char *text, int last_status)
{
    const char *p = text;
    while (*p) {
        const char *e = p;
        for (int n = 0; n < CHUNK_LINES && *e; n++) e = strchr(e, '\n') ? strchr(e, '\n') + 1 : e + strlen(e);
        char chunk[1024];
        snprintf(chunk, sizeof chunk, "%.*s", (int)(e - p), p);
        int rc = 0, st = *e ? LINES_MORE : last_status;
        trace("PrintReceipt %d", st);
        if (CB(CB_PRINT_RECEIPT, receipt_cb)) {
            BSTR b = bstr(chunk);
            CB(CB_PRINT_RECEIPT, receipt_cb)(st, b, &rc);
            bfree(b);
        }
        p = e;
    }
}

static void receipt_header(char *r, size_t size, const char *title)
{
    char when[32];
    time_t t = time(NULL);
    strftime(when, sizeof when, "%d-%m-%Y %H:%M", localtime(&t));
    snprintf(r, size, "\nTERMINAL %s\n%s\n\n%s\n", port, when, title);
}

/* ---- connection ---- */
EXPORT void flxInitCallbackVB(int id, void *fn)
{
    trace("InitCallback %d", id);
    if (id >= 100 && id <= CB_LAST) cb[id - 100] = fn;
}

EXPORT int flxSetConfigurationVB(int what, int comtype, const char *value, int rate)
{
    char *d = what == FLX_LOGDIR ? logdir : what == FLX_COMPORT ? port : NULL;
    if (!d) return FAILURE;
    snprintf(d, d == logdir ? sizeof logdir : sizeof port, "%s", value ? value : "");
    for (char *c = logdir; *c; c++) if (*c == '\\') *c = '/';
    if (what == FLX_COMPORT) { com_type = comtype; baud = rate; }
    trace("SetConfiguration %d %d '%s' %d", what, comtype, d, rate);
    return SUCCESS;
}

EXPORT void flxSetTraceVB(int level) { trace_level = level; trace("SetTrace %d", level); }

EXPORT int flxGetDllVersionVB(void) { return VERSION; }

EXPORT int flxConnectVB(int dummy)
{
    (void)dummy;
    trace("Connect %s", port);
    if (!port[0]) { status("INGEN FORBINDELSE"); return DATA_LINK_ERROR; }
    if (state == DISCONNECTED) state = CONNECTED;
    return CONNECT_OK;
}

EXPORT int flxOpenVB(void)
{
    if (state == DISCONNECTED) return FUNCTION_NOT_POSSIBLE;
    state = OPEN;
    return CONNECT_OK;
}

EXPORT int flxCloseVB(void)
{
    if (state != OPEN) return FUNCTION_NOT_POSSIBLE;
    state = CONNECTED;
    return CONNECT_OK;
}

EXPORT int flxDisconnectVB(void)
{
    if (state == DISCONNECTED) return FUNCTION_NOT_POSSIBLE;
    state = DISCONNECTED;
    return CONNECT_OK;
}

/* ---- card transactions ---- */
/* A question menu (command 2); the answer is polled through MenuResult: 1 = JA. */
static int ask(const char *question, int timeout)
{
    int rc = 0, res = 0;
    if (!CB(CB_MENU, menu_cb) || !CB(CB_MENURESULT, menuresult_cb)) return 0;
    BSTR b = bstr(question);
    CB(CB_MENU, menu_cb)(2, timeout, 2, b);
    bfree(b);
    for (int waited = 0; waited < timeout * 1000; waited += STEP_MS) {
        CB(CB_MENURESULT, menuresult_cb)(&rc, &res);
        if (res) return rc == 1;
        if (!step()) return 0;
    }
    return 0;
}

static int failed(const char *text) { status(text); return FAILURE; }

EXPORT int flxCardTransactionVB(int type, unsigned amount, int currency, int initiative, unsigned refno,
                                unsigned *error)
{
    int base = type & ~KEYENTERED, keyed = type & KEYENTERED, offline = initiative == MI_OFFLINE;
    int signature = initiative == MI_FORCED_CVM || initiative == MI_FORCED_SIGNATURE;
    int rc = 0, approved, use_dcc;
    unsigned gratuity = 0, fee = 0, total, auth_code = 0, dcc[3] = { 0, 0, 0 };
    char text[64], a[16], b[16], stan_s[16] = "", auth[16] = "", *r = last_receipt;
    const char *want = getenv("FLXDRV_CARD");
    const struct card *card = &cards[0];
    for (size_t i = 0; i < sizeof cards / sizeof *cards; i++) if (want && !strcmp(want, cards[i].name)) card = &cards[i];
    (void)refno;
    trace("CardTransaction type %d amount %u currency %d initiative %d", type, amount, currency, initiative);
    if (state != OPEN || base > CANCELLATION || (keyed && base > REFUND)) return FUNCTION_NOT_POSSIBLE;
    ext_pending = 0;
    *error = 0;
    if (CB(CB_ADVICEFLAG, void_cb)) CB(CB_ADVICEFLAG, void_cb)();

    /* The card: read, or keyed in on the terminal and confirmed by the operator */
    if (keyed) {
        if (!show("INDTAST KORTNUMMER") || !ask("MANUELT INDTASTET KORT;ER KORTHOLDER TIL STEDE?", 60))
            return failed("TRANSAKTION AFBRUDT");
    } else if (!show("INDLÆS KORT")) return failed("TRANSAKTION AFBRUDT");
    snprintf(text, sizeof text, "%s,%d", card->pan, card->issuer);
    if (CB(CB_SET_CARDDATA, carddata_cb)) {
        BSTR p = bstr(text);
        CB(CB_SET_CARDDATA, carddata_cb)(p, card->foreign, &rc);
        bfree(p);
    } else rc = CARDNUMBER_OK;
    if (rc != CARDNUMBER_OK && rc != CARDNUMBER_OK_CONFIRM) return failed("KORT AFVIST");
    use_dcc = card->foreign && rc == CARDNUMBER_OK_CONFIRM;   /* the cardholder pays in EUR */
    if (!show(card->name)) return failed("TRANSAKTION AFBRUDT");

    /* Amounts, cardholder verification, authorisation */
    if (base == PURCHASE) {
        gratuity = (1000 - amount % 1000) % 1000;
        fee = (amount * 15 + 500) / 1000;
        if (!show("AFVENTER PIN/BELØB")) return failed("TRANSAKTION AFBRUDT");
    }
    total = amount + gratuity + fee;
    if (!signature && !keyed && (!show("INDTAST PIN") || !show("PIN OK"))) return failed("TRANSAKTION AFBRUDT");
    if (offline) {
        BSTR code = NULL;
        if (CB(CB_STOPLIST, stoplist_cb)) CB(CB_STOPLIST, stoplist_cb)(&code, &rc);
        for (BSTR w = code; w && *w && *w != ','; w++) if (*w >= '0' && *w <= '9') auth_code = auth_code * 10 + (*w - '0');
        bfree(code);
        if (!show("OFFLINE")) return failed("TRANSAKTION AFBRUDT");
    } else {
        *error = ++stan;
        sprintf(stan_s, "%06u", stan);
        auth_code = (stan * 7919u + amount) % 1000000;
        if (!show("OPKALD...") || !show("SENDER...") || !show("MODTAGER...")) return failed("TRANSAKTION AFBRUDT");
    }
    if (auth_code) sprintf(auth, "%06u", auth_code);
    approved = amount != 1300;
    status(approved ? "GODKENDT" : "AFVIST");

    /* Receipt text */
    receipt_header(r, sizeof last_receipt, type_names[base]);
    add(r, sizeof last_receipt, "%s\n%s%s\n\nBELØB        DKK %s\n", card->name, card->pan, keyed ? " MANUEL" : "", kr(a, amount));
    if (gratuity || fee) add(r, sizeof last_receipt, "DRIKKEPENGE  DKK %s\nGEBYR        DKK %s\n", kr(a, gratuity), kr(b, fee));
    add(r, sizeof last_receipt, "TOTAL        DKK %s\n", kr(a, total));
    if (use_dcc) {
        unsigned dkk[3] = { total, fee, gratuity };
        for (int i = 0; i < 3; i++) dcc[i] = (dkk[i] * 10000u + DCC_RATE / 2) / DCC_RATE;
        add(r, sizeof last_receipt, "TOTAL        EUR %s\nKURS %s\n", kr(a, dcc[0]), DCC_RATE_TEXT);
    }
    add(r, sizeof last_receipt, "\nSTAN %s  AUT %s\n%s\n", offline ? "OFFLINE" : stan_s, auth, approved ? "GODKENDT" : "AFVIST");

    if (approved && signature) {
        char copy[2560];
        snprintf(copy, sizeof copy, "%s\nKORTHOLDERS UNDERSKRIFT\n\n\n________________________\nBUTIKSKOPI\n", r);
        print_receipt(copy, LINES_START);
        status("KONTROLLER SIGNATUR");
        for (rc = SIGNATURE_NOTKNOWNYET; rc == SIGNATURE_NOTKNOWNYET; ) {
            usleep(100 * 1000);
            if (CB(CB_VERSIGCONFIRM, int_cb)) CB(CB_VERSIGCONFIRM, int_cb)(&rc); else rc = SIGNATURE_OK;
        }
        if (rc != SIGNATURE_OK) return failed("SIGNATUR AFVIST");
    }

    /* Binary receipt, in BINARY_RECEIPT_COLUMS order */
    char when[16], num[8][16], bin[1024] = "";
    time_t now = time(NULL);
    strftime(when, sizeof when, "%Y%m%d%H%M%S", localtime(&now));
    unsigned nums[8] = { total, fee, gratuity, (unsigned)card->issuer, batch, dcc[0], dcc[1], dcc[2] };
    for (int i = 0; i < 8; i++) if (i < 5 || use_dcc) sprintf(num[i], "%u", nums[i]); else num[i][0] = 0;
    const char *col[37] = { [0] = when, [1] = card->pan, [2] = num[0], [3] = "0", [4] = num[1], [5] = num[2],
        [6] = "208", [7] = stan_s, [10] = approved ? "000" : "051", [12] = signature || keyed ? "SIGNATUR" : "PIN",
        [13] = auth, [14] = card->name, [15] = port, [23] = stan_s, [24] = use_dcc ? "978" : "",
        [25] = use_dcc ? DCC_RATE_TEXT : "", [26] = num[3], [27] = num[4], [28] = approved && base == PURCHASE ? "1" : "0",
        [33] = num[5], [34] = num[6], [35] = num[7], [36] = keyed ? "K" : "C" };
    for (int i = 0; i < 37; i++) add(bin, sizeof bin, "%s%s", i ? ";" : "", col[i] ? col[i] : "");
    trace("GetBinaryReceipt %s", bin);
    if (CB(CB_GET_BINARY_RECEIPT, binreceipt_cb)) {
        BSTR p = bstr(bin);
        CB(CB_GET_BINARY_RECEIPT, binreceipt_cb)(p);
        bfree(p);
    }
    status("KVITTERING UDSKRIVES");
    print_receipt(r, LINES_END);

    add(journal, sizeof journal, "%-7s %s DKK %s %s\n", offline ? "OFFLINE" : stan_s, type_names[base], kr(a, total),
        approved ? "GODKENDT" : "AFVIST");
    if (!approved) return FAILURE;
    count[base]++;
    sum[base] += total;
    gratuity_sum += gratuity;
    fee_sum += fee;
    ext_pending = use_dcc;
    return SUCCESS;
}

/* The program's answer to a transaction with a foreign card: 0 keeps it, anything else reverses it. */
EXPORT int flxCompleteExtCardTransactionVB(int result)
{
    trace("CompleteExtCardTransaction %d", result);
    if (!ext_pending) return FUNCTION_NOT_POSSIBLE;
    ext_pending = 0;
    if (result == 0) return SUCCESS;
    return failed("TRANSAKTION ANNULLERET");
}

/* ---- administration ---- */
static void totals(char *r, size_t size)
{
    char a[16];
    for (int t = 0; t <= CANCELLATION; t++)
        if (count[t]) add(r, size, "%-20s %3u\n  DKK %s\n", type_names[t], count[t], kr(a, sum[t]));
    add(r, size, "DRIKKEPENGE  DKK %s\n", kr(a, gratuity_sum));
    add(r, size, "GEBYR        DKK %s\n", kr(a, fee_sum));
}

EXPORT int flxAdministrationVB(int function, unsigned *error)
{
    static const char *titles[ADMIN_MAX] = { [1] = "AFSTEMNING", [3] = "TERMINALRAPPORT",
        [4] = "TOTALRAPPORT", [5] = "TRANSAKTIONSLOG", [7] = "KOPI AF SIDSTE KVITTERING", [9] = "URSYNKRONISERING",
        [11] = "SEND LOG", [12] = "DATALAGER SLETTET", [14] = "PARAMETRE HENTET", [20] = "GENSTART TERMINAL",
        [25] = "NETVÆRKSRAPPORT", [26] = "KURSRAPPORT", [27] = "DRIKKEPENGE", [29] = "ADVIS VIDERESENDT",
        [33] = "DCC-KURSER HENTET", [34] = "PSAM OPDATERET", [35] = "GEBYRTABEL OPDATERET",
        [41] = "HÆNDELSESLOG", [42] = "HÆNDELSESLOG SENDT", [43] = "HÆNDELSESLOG SLETTET" };
    char r[10240], a[16];
    trace("Administration %d", function);
    if (state != OPEN || function <= ADMIN_NOTSET || function >= ADMIN_MAX) return FUNCTION_NOT_POSSIBLE;
    *error = stan;
    if (!show("VENT")) return failed("TRANSAKTION AFBRUDT");
    if (function == ADMIN_SENDLOG && !show("SEND LOG")) return failed("TRANSAKTION AFBRUDT");
    if (!show("OPKALD...") || !show("MODTAGER...")) return failed("TRANSAKTION AFBRUDT");

    receipt_header(r, sizeof r, titles[function] ? titles[function] : "ADMINISTRATION");
    switch (function) {
    case ADMIN_ENDOFDAY:
    case ADMIN_REPORT_TOTALS:
        add(r, sizeof r, "BATCH %u\n\n", batch);
        totals(r, sizeof r);
        break;
    case ADMIN_REPORT_LOG:
        add(r, sizeof r, "%s", journal[0] ? journal : "INGEN TRANSAKTIONER\n");
        break;
    case ADMIN_LASTRECEIPT:
        add(r, sizeof r, "%s", last_receipt[0] ? last_receipt : "INGEN KVITTERING\n");
        break;
    case ADMIN_REPORT_TERMINALREPORT:
    case ADMIN_NETWORK_REPORT:
        add(r, sizeof r, "%s %s  %d BAUD\nDRIVER %d.%d.%d.%d\nSTAN %06u  BATCH %u\n", com_type == 1 ? "SERIEL" : "IP", port,
            baud, VERSION >> 24 & 0xF, VERSION >> 16 & 0xF, VERSION >> 8 & 0xF, VERSION & 0xF, stan, batch);
        break;
    case ADMIN_RATES_REPORT:
        add(r, sizeof r, "EUR  %s\n", DCC_RATE_TEXT);
        break;
    case ADMIN_GRATUITY_RECEIPT:
        add(r, sizeof r, "DRIKKEPENGE  DKK %s\n", kr(a, gratuity_sum));
        break;
    }
    add(r, sizeof r, "\nUDFØRT\n");
    if (function == ADMIN_ENDOFDAY) {
        memset(count, 0, sizeof count);
        memset(sum, 0, sizeof sum);
        gratuity_sum = fee_sum = 0;
        journal[0] = 0;
        batch++;
    }
    status("UDFØRT");
    status("KVITTERING UDSKRIVES");
    print_receipt(r, LINES_END);
    return SUCCESS;
}
