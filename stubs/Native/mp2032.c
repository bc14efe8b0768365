/* Stands in for MP2032.dll, the driver of a serial/USB receipt printer: ComandoTX sends a command
   of tComando bytes to the printer. Here the bytes are appended to the file named by the
   environment variable MP2032_OUTPUT, or to MP2032.prn in the current folder. Returns 1 when the
   bytes were written, 0 otherwise, as the driver reports success and failure. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

int ComandoTX(const char *comando, int tComando)
{
    if (!comando || tComando < 0) return 0;
    size_t len = strlen(comando);
    if ((size_t)tComando < len) len = (size_t)tComando;
    const char *name = getenv("MP2032_OUTPUT");
    FILE *f = fopen(name && *name ? name : "MP2032.prn", "ab");
    if (!f) return 0;
    size_t written = fwrite(comando, 1, len, f);
    return fclose(f) == 0 && written == len;
}
