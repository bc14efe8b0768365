/* Shared by the native stand-ins: turns a Windows path that the code passes ("C:\Dir\file.ini",
   "..\x.ini") into a path of this system: the drive letter is dropped, backslashes become slashes,
   and each part that does not exist as written is matched case-insensitively, as Windows would. */
#ifndef SUITE_PATH_H
#define SUITE_PATH_H
#include <dirent.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

static void windows_path(const char *in, char *out, size_t size)
{
    char tmp[4096];
    size_t n = 0;
    if (in[0] && in[1] == ':')
        in += 2;
    for (; *in && n + 1 < sizeof tmp; in++)
        tmp[n++] = (*in == '\\') ? '/' : *in;
    tmp[n] = 0;

    int absolute = tmp[0] == '/';
    out[0] = 0;
    if (absolute)
        snprintf(out, size, "/");
    char *save = NULL;
    for (char *part = strtok_r(tmp, "/", &save); part; part = strtok_r(NULL, "/", &save)) {
        char candidate[4096];
        const char *dir = out[0] ? out : ".";
        snprintf(candidate, sizeof candidate, "%s%s%s", out, (out[0] && out[strlen(out) - 1] != '/') ? "/" : "", part);
        struct stat st;
        if (stat(candidate, &st) != 0 && strcmp(part, ".") && strcmp(part, "..")) {
            DIR *d = opendir(dir);
            if (d) {
                struct dirent *e;
                while ((e = readdir(d)) != NULL)
                    if (strcasecmp(e->d_name, part) == 0) {
                        snprintf(candidate, sizeof candidate, "%s%s%s", out, (out[0] && out[strlen(out) - 1] != '/') ? "/" : "", e->d_name);
                        break;
                    }
                closedir(d);
            }
        }
        snprintf(out, size, "%s", candidate);
    }
    if (!out[0])
        snprintf(out, size, ".");
}
#endif
