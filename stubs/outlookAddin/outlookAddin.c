/* Stand-in for the PRINOZA back office's native outlookAddin.dll, which can't be had here.
 * It works on a plain data file named by the environment variable PRINOZA_DATA, with lines
 * "user NAME PASSWORD" and "booking NUMBER" (see stubs/backoffice.txt); a filed message is recorded
 * as a line "file NUMBER PATH" in PRINOZA_DATA.files. Each refusal writes its reason into errorMsg,
 * a buffer of 512 chars. Results are Win32 BOOLs. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define ERROR_BUFF_SIZE 512

static int refuse(char *errorMsg, const char *reason)
{
    snprintf(errorMsg, ERROR_BUFF_SIZE, "%s", reason);
    return 0;
}

/* 1 when the data file has the line "kind first [second]", 0 when not, -1 without a data file. */
static int has_line(const char *kind, const char *first, const char *second)
{
    const char *data = getenv("PRINOZA_DATA");
    FILE *file = data ? fopen(data, "r") : NULL;
    char line[1024], k[64], a[256], b[256];
    int found = 0;

    if (!file)
        return -1;
    while (!found && fgets(line, sizeof line, file)) {
        int n = sscanf(line, "%63s %255s %255s", k, a, b);
        found = n >= 2 && !strcmp(k, kind) && !strcmp(a, first) && (!second || (n == 3 && !strcmp(b, second)));
    }
    fclose(file);
    return found;
}

int VerifySettings(const char *username, const char *password, char *errorMsg)
{
    switch (has_line("user", username, password)) {
    case -1:
        return refuse(errorMsg, "Pax-Files data is not available (PRINOZA_DATA)");
    case 0:
        return refuse(errorMsg, "Pax-Files: unknown user or wrong password");
    }
    return 1;
}

int IsPaxFileExists(const char *username, const char *password, int paxfileNumber, char *errorMsg)
{
    char number[16];

    if (!VerifySettings(username, password, errorMsg))
        return 0;
    snprintf(number, sizeof number, "%d", paxfileNumber);
    if (has_line("booking", number, NULL) != 1)
        return refuse(errorMsg, "Pax-Files: no such booking");
    return 1;
}

int AddMessageFileToPaxfile(const char *username, const char *password, int paxfileNumber, const char *path, char *errorMsg)
{
    char records[1024];
    struct stat st;
    FILE *file;

    if (!IsPaxFileExists(username, password, paxfileNumber, errorMsg))
        return 0;
    if (stat(path, &st) != 0 || !S_ISREG(st.st_mode))
        return refuse(errorMsg, "Pax-Files: message file not found");
    snprintf(records, sizeof records, "%s.files", getenv("PRINOZA_DATA"));
    file = fopen(records, "a");
    if (!file)
        return refuse(errorMsg, "Pax-Files: cannot record the message file");
    fprintf(file, "file %d %s\n", paxfileNumber, path);
    fclose(file);
    return 1;
}
