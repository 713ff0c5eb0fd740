/* Stand-in for the TX board's UltrasoundFC driver: no board is on this machine.
 * It exports only the calls that TXtools makes. Each call appends one line, its name and its
 * arguments but the handle (patterns and registers in hex), to the file named by
 * ULTRASOUNDFC_LOG, or to stderr where that is unset. The data link of the one board is ready
 * when the FPGA bit file can be opened for reading; the set-up calls return true. */
#include <errno.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

static struct { int ready; uint32_t error; } board;

static void trace(const char *fmt, ...)
{
    const char *path = getenv("ULTRASOUNDFC_LOG");
    FILE *log = path ? fopen(path, "a") : stderr;
    va_list args;
    if (!log)
        return;
    va_start(args, fmt);
    vfprintf(log, fmt, args);
    va_end(args);
    fputc('\n', log);
    if (log != stderr)
        fclose(log);
}

void *TX_Construct(const char *bitfile)
{
    FILE *f = fopen(bitfile, "rb");
    board.ready = f != NULL;
    board.error = f ? 0 : (uint32_t)errno;
    if (f)
        fclose(f);
    trace("TX_Construct(%s)", bitfile);
    return &board;
}

void TX_Destruct(void *ph) { board.ready = 0; trace("TX_Destruct()"); }
uint32_t GetErrorCode(void *ph) { trace("GetErrorCode() = %u", board.error); return board.error; }
int IsDataLinkReady(void *ph) { trace("IsDataLinkReady() = %d", board.ready); return board.ready; }

int ResetLMKIC(void *ph, uint32_t ic) { trace("ResetLMKIC(%u)", ic); return 1; }
int SetLMKMainFreg(void *ph, uint32_t ic, float mhz) { trace("SetLMKMainFreg(%u, %.2f)", ic, mhz); return 1; }
int SetLMKClkOutFreg(void *ph, uint32_t ic, uint32_t out, float mhz)
{
    trace("SetLMKClkOutFreg(%u, %u, %.2f)", ic, out, mhz);
    return 1;
}
int EnableLMKOutput(void *ph, uint32_t ic) { trace("EnableLMKOutput(%u)", ic); return 1; }
int SynchronizeLMKOutput(void *ph, uint32_t ic) { trace("SynchronizeLMKOutput(%u)", ic); return 1; }

void ConfigureAllTRSOutput(void *ph, int enable) { trace("ConfigureAllTRSOutput(%d)", enable); }
void ConfigureTRSOutput(void *ph, uint16_t *data, uint16_t len)
{
    char *words = malloc(7 * (size_t)len + 1);
    int n = 0;
    words[0] = '\0';
    for (uint16_t i = 0; i < len; i++)
        n += sprintf(words + n, " 0x%04x", data[i]);
    trace("ConfigureTRSOutput(%u:%s)", len, words);
    free(words);
}

int SetBFPLLInputMode(void *ph, uint32_t ic, uint32_t mode) { trace("SetBFPLLInputMode(%u, %u)", ic, mode); return 1; }
int ConfigBFCWOutput(void *ph, uint32_t ic, float mhz, uint32_t len, int inv, int pll)
{
    trace("ConfigBFCWOutput(%u, %.2f, %u, %d, %d)", ic, mhz, len, inv, pll);
    return 1;
}
int ConfigBFNormalOutput(void *ph, uint32_t ic, float mhz, uint32_t len, int inv, int pll)
{
    trace("ConfigBFNormalOutput(%u, %.2f, %u, %d, %d)", ic, mhz, len, inv, pll);
    return 1;
}
int SetBFDlyProfileReg(void *ph, uint32_t ic, uint32_t ch, uint32_t reg)
{
    trace("SetBFDlyProfileReg(%u, %u, 0x%x)", ic, ch, reg);
    return 1;
}
int SetBFPulsePattern(void *ph, uint32_t ic, uint32_t ch, uint32_t part, uint64_t pattern)
{
    trace("SetBFPulsePattern(%u, %u, %u, 0x%llx)", ic, ch, part, (unsigned long long)pattern);
    return 1;
}
int SetAllBFPulsePattern(void *ph, uint32_t ic, uint32_t part, uint64_t pattern)
{
    trace("SetAllBFPulsePattern(%u, %u, 0x%llx)", ic, part, (unsigned long long)pattern);
    return 1;
}
int SwitchBFOutput(void *ph, int fire, int timer, uint32_t on, uint32_t off)
{
    trace("SwitchBFOutput(%d, %d, %u, %u)", fire, timer, on, off);
    return 1;
}
int ResetBFController(void *ph, int pin) { trace("ResetBFController(%d)", pin); return 1; }
int ConfigureAllPSROutput(void *ph, int enable) { trace("ConfigureAllPSROutput(%d)", enable); return 1; }
int SetPSRMaxCurrentMode(void *ph, int max) { trace("SetPSRMaxCurrentMode(%d)", max); return 1; }

/* No board answers unless ULTRASOUNDFC_BOARD_MODEL names its model. */
int GetTXBoardModel(uint32_t *model)
{
    const char *env = getenv("ULTRASOUNDFC_BOARD_MODEL");
    if (env)
        *model = (uint32_t)strtoul(env, NULL, 0);
    trace("GetTXBoardModel() = %d", env != NULL);
    return env != NULL;
}
