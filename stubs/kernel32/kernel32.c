/* Stand-in for the two profile (ini file) functions of Windows' kernel32 that modIni calls,
 * built as libkernel32.so beside the exe so that Mono's DllImport("kernel32") finds it on Linux.
 * Section and key names match without regard to case; values are trimmed of blanks. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

/* Finds key in section of file; copies its value (up to size-1 bytes) into out.
 * Returns 1 when the key is there, 0 when the file, section or key is missing. */
static int find_value(const char *section, const char *key, const char *file, char *out, size_t size)
{
    char line[4096];
    int in_section = 0, found = 0;
    FILE *f = fopen(file, "r");
    if (f == NULL) return 0;
    while (!found && fgets(line, sizeof line, f) != NULL) {
        char *p = line, *eq;
        if (strncmp(p, "\xEF\xBB\xBF", 3) == 0) p += 3;
        p = trim(p);
        if (*p == ';' || *p == '#' || *p == '\0') continue;
        if (*p == '[') {
            char *close = strchr(p, ']');
            if (close != NULL) *close = '\0';
            in_section = strcasecmp(trim(p + 1), section) == 0;
            continue;
        }
        eq = strchr(p, '=');
        if (!in_section || eq == NULL) continue;
        *eq = '\0';
        if (strcasecmp(trim(p), key) == 0) {
            snprintf(out, size, "%s", trim(eq + 1));
            found = 1;
        }
    }
    fclose(f);
    return found;
}

int GetPrivateProfileString(const char *section, const char *key, const char *dflt,
                            char *retVal, int size, const char *filePath)
{
    if (retVal == NULL || size <= 0) return 0;
    if (!find_value(section, key, filePath, retVal, (size_t)size))
        snprintf(retVal, (size_t)size, "%s", dflt != NULL ? dflt : "");
    return (int)strlen(retVal);
}

int GetPrivateProfileInt(const char *section, const char *key, int dflt, const char *filePath)
{
    char value[64];
    if (!find_value(section, key, filePath, value, sizeof value)) return dflt;
    return (int)strtol(value, NULL, 10);
}
