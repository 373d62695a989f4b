/*
 * Stand-in for the mail client behind Simple MAPI (MAPI32.DLL), for machines that have none.
 * Mono loads it in place of MAPI32.DLL through the dllmap in Pelteza.Helper.dll.config.
 * MAPISendMail writes each message it is handed (recipients, subject, body, attachment file
 * names and sizes) as one text file into the folder named by the MAPI_OUTBOX environment
 * variable and returns success, as a mail client does once its compose window is sent.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2

typedef struct {
    unsigned int reserved, recipClass;
    char *name, *address;
    unsigned int eidSize;
    void *entryId;
} MapiRecipDesc;

typedef struct {
    unsigned int reserved, flags, position;
    char *path, *name;
    void *type;
} MapiFileDesc;

typedef struct {
    unsigned int reserved;
    char *subject, *noteText, *messageType, *dateReceived, *conversationId;
    unsigned int flags;
    MapiRecipDesc *originator;
    unsigned int recipCount;
    MapiRecipDesc *recips;
    unsigned int fileCount;
    MapiFileDesc *files;
} MapiMessage;

static const char *text(const char *s) { return s ? s : ""; }

/* Size of an attachment; a Windows-style path is tried with '/' for '\' too. */
static long long file_size(const char *path)
{
    struct stat st;
    char unix_path[4096];
    size_t i;
    if (path && stat(path, &st) == 0) return (long long)st.st_size;
    snprintf(unix_path, sizeof unix_path, "%s", text(path));
    for (i = 0; unix_path[i]; i++) if (unix_path[i] == '\\') unix_path[i] = '/';
    return stat(unix_path, &st) == 0 ? (long long)st.st_size : -1;
}

unsigned int MAPISendMail(void *session, void *uiParam, MapiMessage *message, unsigned int flags, unsigned int reserved)
{
    static unsigned int sent = 0;
    const char *outbox = getenv("MAPI_OUTBOX");
    char path[4096];
    unsigned int i;
    FILE *f;

    if (outbox == NULL || message == NULL) return MAPI_E_FAILURE;
    snprintf(path, sizeof path, "%s/message-%ld-%d-%u.txt", outbox, (long)time(NULL), (int)getpid(), sent++);
    f = fopen(path, "w");
    if (f == NULL) return MAPI_E_FAILURE;
    for (i = 0; i < message->recipCount; i++)
        fprintf(f, "To: %s <%s>\n", text(message->recips[i].name), text(message->recips[i].address));
    fprintf(f, "Subject: %s\n", text(message->subject));
    for (i = 0; i < message->fileCount; i++)
        fprintf(f, "Attachment: %s (%lld bytes) %s\n", text(message->files[i].name),
                file_size(message->files[i].path), text(message->files[i].path));
    fprintf(f, "\n%s\n", text(message->noteText));
    fclose(f);
    return SUCCESS_SUCCESS;
}
