/*
 * Stand-in for CVEvSecurityMgrExtern, the CommServe's native security manager, which can't be had
 * outside the CommServe. It exports the entry points that the _Nix classes of the wrappers in
 * src/EvSecurityMgrCppSharp import, and answers every check from the associations file that the
 * environment variable EVSECURITY_ASSOCIATIONS names (README.md):
 *
 *     user <userId> <userName>
 *     grant <userId> <permission> [<id> ...]
 *     passkey <clientId> <passkey>
 *     job <jobId> <clientId>
 *     lmtemplate <templateId> <clientId> <lmPolicyId> <stagingPath>
 *
 * Built by gcc -shared -fPIC into ../Base64/libCVEvSecurityMgrExtern.so beside the build's output.
 */
#include <errno.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_WORDS 16
#define MAX_IDS 8
#define MSG_NO_BROWSE_RIGHT 1001u
#define MSG_WRONG_PASSKEY 1002u

typedef struct {
    int count;
    char *words[MAX_WORDS];
} Line;

typedef struct {
    int64_t localeId;
    int errorCode;
    char path[512];
    Line *lines;
    int lineCount;
    char response[1024];
    int browseChecked;
    int browseErrorCode;
    unsigned browseGuiMsgId;
} SecurityObj;

static unsigned number(const char *word)
{
    return (unsigned)strtoul(word, NULL, 10);
}

static void readAssociations(SecurityObj *o)
{
    const char *path = getenv("EVSECURITY_ASSOCIATIONS");
    char text[4096];
    FILE *file;

    snprintf(o->path, sizeof o->path, "%s", path ? path : "");
    file = fopen(o->path, "r");
    if (!file) {
        o->errorCode = errno;
        snprintf(o->response, sizeof o->response, "cannot read %s", o->path);
        return;
    }
    while (fgets(text, sizeof text, file)) {
        Line line = { 0 };
        char *word;
        char *hash = strchr(text, '#');

        if (hash)
            *hash = '\0';
        for (word = strtok(text, " \t\r\n"); word && line.count < MAX_WORDS; word = strtok(NULL, " \t\r\n"))
            line.words[line.count++] = strdup(word);
        if (line.count == 0)
            continue;
        o->lines = realloc(o->lines, (o->lineCount + 1) * sizeof *o->lines);
        o->lines[o->lineCount++] = line;
    }
    fclose(file);
}

/* The line of this kind whose first id is key, or NULL. */
static Line *findLine(SecurityObj *o, const char *kind, unsigned key)
{
    int i;

    for (i = 0; i < o->lineCount; i++)
        if (o->lines[i].count >= 3 && strcmp(o->lines[i].words[0], kind) == 0 && number(o->lines[i].words[1]) == key)
            return &o->lines[i];
    return NULL;
}

/* Whether a grant line of userId for perm holds on ids (each position the id or 0); anyEntity skips the ids. */
static int holdsGrant(SecurityObj *o, unsigned userId, const char *perm, int idCount, const unsigned *ids, int anyEntity)
{
    int i, k;

    for (i = 0; i < o->lineCount; i++) {
        Line *line = &o->lines[i];
        int holds = line->count >= 3 && strcmp(line->words[0], "grant") == 0 && number(line->words[1]) == userId
            && strcmp(line->words[2], perm) == 0;

        for (k = 0; holds && !anyEntity && k < MAX_IDS; k++) {
            unsigned granted = 3 + k < line->count ? number(line->words[3 + k]) : 0;
            unsigned requested = k < idCount ? ids[k] : 0;
            holds = granted == 0 || granted == requested;
        }
        if (holds)
            return 1;
    }
    return 0;
}

/* Records the response of a check and returns 1 when granted (reason NULL), else 0. */
static int decide(SecurityObj *o, const char *perm, const char *reason)
{
    if (o->errorCode)
        snprintf(o->response, sizeof o->response, "cannot read %s", o->path);
    else if (reason)
        snprintf(o->response, sizeof o->response, "denied %s: %s", perm, reason);
    else
        snprintf(o->response, sizeof o->response, "granted %s", perm);
    return !o->errorCode && !reason;
}

/* Checks perm for userId on idCount entity ids that follow. */
static int check(void *obj, unsigned userId, const char *perm, int idCount, ...)
{
    SecurityObj *o = obj;
    unsigned ids[MAX_IDS];
    va_list args;
    int k;

    va_start(args, idCount);
    for (k = 0; k < idCount; k++)
        ids[k] = va_arg(args, unsigned);
    va_end(args);
    return decide(o, perm, holdsGrant(o, userId, perm, idCount, ids, 0) ? NULL : "no grant");
}

static void *createObj(int64_t localeId)
{
    SecurityObj *o = calloc(1, sizeof *o);

    o->localeId = localeId;
    readAssociations(o);
    return o;
}

static void deleteObj(void *obj)
{
    SecurityObj *o = obj;
    int i, k;

    if (!o)
        return;
    for (i = 0; i < o->lineCount; i++)
        for (k = 0; k < o->lines[i].count; k++)
            free(o->lines[i].words[k]);
    free(o->lines);
    free(o);
}

static void copyCut(char *buffer, unsigned size, const char *text)
{
    if (buffer && size > 0)
        snprintf(buffer, size, "%s", text);
}

void *createEvSecurityCheckObj(int64_t localeId) { return createObj(localeId); }
void *createEvSecurityMgrObj(int64_t localeId) { return createObj(localeId); }
void *createEvSecurityNewObj(int localeId) { return createObj(localeId); }
void deleteEvSecurityCheckObj(void *obj) { deleteObj(obj); }
void deleteEvSecurityMgrObj(void *obj) { deleteObj(obj); }
void deleteEvSecurityNewObj(void *obj) { deleteObj(obj); }

unsigned evSecurityMgrGetLocaleID(void *obj)
{
    return (unsigned)((SecurityObj *)obj)->localeId;
}

int evSecurityCheckCanBrowse(void *obj, unsigned userId, unsigned commCellId, unsigned srcClientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned subClientId, int isEndUser, const char *passkey)
{
    SecurityObj *o = obj;
    Line *clientPasskey = findLine(o, "passkey", srcClientId);

    o->browseChecked = 1;
    o->browseErrorCode = 1;
    o->browseGuiMsgId = MSG_NO_BROWSE_RIGHT;
    if (!check(o, userId, "Browse", 5, srcClientId, appTypeId, instanceId, backupSetId, subClientId))
        return 0;
    if (clientPasskey && (!passkey || strcmp(passkey, clientPasskey->words[2]) != 0)) {
        o->browseErrorCode = 2;
        o->browseGuiMsgId = MSG_WRONG_PASSKEY;
        return decide(o, "Browse", "wrong passkey");
    }
    o->browseErrorCode = 0;
    o->browseGuiMsgId = 0;
    return 1;
}

int evSecurityMgrGetBrowseErrorCodeAndGuiMessageId(void *obj, int *errorCode, unsigned *guiMsgId)
{
    SecurityObj *o = obj;

    *errorCode = o->browseErrorCode;
    *guiMsgId = o->browseGuiMsgId;
    return o->browseChecked;
}

int evSecurityMgrValidateClientDataSecurity(void *obj, unsigned userId, unsigned entityId, int entityType)
{
    return check(obj, userId, "Browse", 1, entityId);
}

int evSecurityCheckCanBackup(void *obj, unsigned userId, unsigned commCellId, unsigned clientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned subClientId)
{
    return check(obj, userId, "Backup", 5, clientId, appTypeId, instanceId, backupSetId, subClientId);
}

int evSecurityCheckCanScheduleBackup(void *obj, unsigned userId, unsigned commCellId, unsigned clientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned subClientId)
{
    return check(obj, userId, "ScheduleBackup", 5, clientId, appTypeId, instanceId, backupSetId, subClientId);
}

int evSecurityCheckCanRestore(void *obj, unsigned userId, unsigned commCellId, unsigned srcClientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned dstClientId, unsigned subClientId, int outOfPlace, int endUser,
    int impersonationProvided, const char *machineUId)
{
    return check(obj, userId, "Restore", 5, srcClientId, appTypeId, instanceId, backupSetId, subClientId)
        && (!outOfPlace || check(obj, userId, "Restore", 1, dstClientId));
}

int evSecurityCheckCanScheduleRestore(void *obj, unsigned userId, unsigned commCellId, unsigned srcClientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned dstClientId, int outOfPlace, int endUser, int impersonationProvided,
    const char *machineUId)
{
    return check(obj, userId, "ScheduleRestore", 4, srcClientId, appTypeId, instanceId, backupSetId)
        && (!outOfPlace || check(obj, userId, "ScheduleRestore", 1, dstClientId));
}

int evSecurityCheckCanOverwriteData(void *obj, unsigned userId, unsigned commCellId, unsigned srcClientId, unsigned appTypeId)
{
    return check(obj, userId, "OverwriteData", 2, srcClientId, appTypeId);
}

int evSecurityCheckCanManageCommServe(void *obj, unsigned userId, unsigned commCellId)
{
    return check(obj, userId, "ManageCommServe", 0);
}

int evSecurityCheckCanManageLicense(void *obj, unsigned userId, unsigned commCellId)
{
    return check(obj, userId, "ManageLicense", 0);
}

int evSecurityCheckCanPerformLicenseUpload(void *obj, unsigned userId, unsigned commcellId)
{
    return check(obj, userId, "PerformLicenseUpload", 0);
}

int evSecurityCheckCanAdministerAdminSchedule(void *obj, unsigned userId, unsigned commCellId)
{
    return check(obj, userId, "AdministerAdminSchedule", 0);
}

int evSecurityMgrCanAdministerUser(void *obj, unsigned userId, unsigned commCellId)
{
    return check(obj, userId, "AdministerUser", 0);
}

int evSecurityMgrCanManageReports(void *obj, unsigned userId, unsigned commCellId)
{
    return check(obj, userId, "ManageReports", 0);
}

int evSecurityMgrCanExecuteWorkFlow(void *obj, unsigned userId, unsigned commCellId, unsigned workflowId)
{
    return check(obj, userId, "ExecuteWorkflow", 1, workflowId);
}

int evSecurityMgrCanExecuteWorkflow(void *obj, unsigned userId, unsigned commCellId, unsigned workflowId)
{
    return evSecurityMgrCanExecuteWorkFlow(obj, userId, commCellId, workflowId);
}

int evSecurityMgrCanManageWorkFlow(void *obj, unsigned userId, unsigned commCellId, unsigned workflowId)
{
    return check(obj, userId, "ManageWorkflow", 1, workflowId);
}

int evSecurityMgrCanManageWorkflow(void *obj, unsigned userId, unsigned commCellId, unsigned workflowId)
{
    return evSecurityMgrCanManageWorkFlow(obj, userId, commCellId, workflowId);
}

int evSecurityCheckCanPerformWorkFlowFileUpload(void *obj, unsigned userId, unsigned workFlowId, unsigned clientId,
    unsigned jobId, int *isValidClient, int *validJob)
{
    SecurityObj *o = obj;
    Line *job = findLine(o, "job", jobId);
    int i;

    *isValidClient = 0;
    for (i = 0; i < o->lineCount; i++)
        if (o->lines[i].count >= 4 && strcmp(o->lines[i].words[0], "grant") == 0
            && number(o->lines[i].words[1]) == userId && number(o->lines[i].words[3]) == clientId)
            *isValidClient = 1;
    *validJob = job && number(job->words[2]) == clientId;
    if (!*isValidClient)
        return decide(o, "PerformWorkFlowFileUpload", "invalid client");
    if (!*validJob)
        return decide(o, "PerformWorkFlowFileUpload", "invalid job");
    return check(o, userId, "ExecuteWorkflow", 1, workFlowId);
}

int evSecurityCheckCanManageArchive(void *obj, unsigned userId, unsigned commCellId, unsigned archiveGroupId)
{
    return check(obj, userId, "ManageArchive", 1, archiveGroupId);
}

int evSecurityCheckCanManageVaultTrackerPolicy(void *obj, unsigned userId, unsigned commCellId, unsigned id)
{
    return check(obj, userId, "ManageVaultTrackerPolicy", 1, id);
}

int evSecurityCheckCanManageVaultTrackerContainer(void *obj, unsigned userId, unsigned commCellId, unsigned id)
{
    return check(obj, userId, "ManageVaultTrackerContainer", 1, id);
}

int evSecurityCheckCanManageVaultTrackerShelf(void *obj, unsigned userId, unsigned commCellId, unsigned id)
{
    return check(obj, userId, "ManageVaultTrackerShelf", 1, id);
}

int evSecurityCheckCanManageVaultTrackerLibrary(void *obj, unsigned userId, unsigned commCellId, unsigned id)
{
    return check(obj, userId, "ManageVaultTrackerLibrary", 1, id);
}

int evSecurityCheckCanManageVaultTracker(void *obj, unsigned userId, unsigned commCellId, unsigned clientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned subClientId)
{
    return check(obj, userId, "ManageVaultTracker", 5, clientId, appTypeId, instanceId, backupSetId, subClientId);
}

int evSecurityCheckCanManageInstallation(void *obj, unsigned userId, unsigned commCellId, unsigned clientId)
{
    return check(obj, userId, "ManageInstallation", 1, clientId);
}

int evSecurityCheckCanManageOperation(void *obj, unsigned userId, unsigned commCellId, unsigned clientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned subClientId)
{
    return check(obj, userId, "ManageOperation", 5, clientId, appTypeId, instanceId, backupSetId, subClientId);
}

int evSecurityMgrCanAdminLibrary(void *obj, unsigned userId, unsigned commCellId, unsigned libraryId)
{
    return check(obj, userId, "AdminLibrary", 1, libraryId);
}

int evSecurityMgrUserHasCapability(void *obj, unsigned userId, unsigned capabilityId)
{
    char perm[16];

    snprintf(perm, sizeof perm, "%u", capabilityId);
    return check(obj, userId, perm, 0);
}

int evSecurityCheckCanRunVMeForUerName(void *obj, const char *userName, unsigned commcellId, unsigned clientId,
    unsigned appTypeId, unsigned instanceId, unsigned backupSetId)
{
    SecurityObj *o = obj;
    int i;

    for (i = 0; i < o->lineCount; i++)
        if (o->lines[i].count >= 3 && strcmp(o->lines[i].words[0], "user") == 0 && userName
            && strcmp(o->lines[i].words[2], userName) == 0)
            return check(o, number(o->lines[i].words[1]), "RunVMe", 4, clientId, appTypeId, instanceId, backupSetId);
    return decide(o, "RunVMe", "unknown user");
}

int evSecurityCheckCanPerformLMOperation(void *obj, unsigned userId, unsigned commcellId, unsigned monitoringPolicyId, unsigned opType)
{
    return check(obj, userId, "PerformLMOperation", 2, monitoringPolicyId, opType);
}

int evSecurityCheckCanEditLMSchedule(void *obj, unsigned userId, unsigned commcellId, unsigned monitoringPolicyId, unsigned taskId)
{
    return check(obj, userId, "EditLMSchedule", 2, monitoringPolicyId, taskId);
}

int evSecurityCheckCanDeleteLMSchedule(void *obj, unsigned userId, unsigned commcellId, unsigned monitoringPolicyId, unsigned taskId)
{
    return check(obj, userId, "DeleteLMSchedule", 2, monitoringPolicyId, taskId);
}

int evSecurityCheckCanPerformOnDemandLMUpload(void *obj, unsigned userId, unsigned commcellId, unsigned templateId,
    int *clientId, int *policyId, char *stagingLocation, unsigned stagingLocationSize)
{
    SecurityObj *o = obj;
    Line *lmTemplate = findLine(o, "lmtemplate", templateId);

    if (!lmTemplate || lmTemplate->count < 5)
        return decide(o, "PerformOnDemandLMUpload", "no template");
    if (!check(o, userId, "PerformOnDemandLMUpload", 1, templateId))
        return 0;
    *clientId = (int)number(lmTemplate->words[2]);
    *policyId = (int)number(lmTemplate->words[3]);
    copyCut(stagingLocation, stagingLocationSize, lmTemplate->words[4]);
    return 1;
}

int evSecurityCheckCanPerformUpload(void *obj, unsigned userId, unsigned commCellId, unsigned clientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned subClientId)
{
    return check(obj, userId, "PerformUpload", 5, clientId, appTypeId, instanceId, backupSetId, subClientId);
}

int evSecurityCheckCanPerformDownload(void *obj, unsigned userId, unsigned commCellId, unsigned clientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned subClientId)
{
    return check(obj, userId, "PerformDownload", 5, clientId, appTypeId, instanceId, backupSetId, subClientId);
}

int evSecurityCheckCanPerformLiveBrowse(void *obj, unsigned userId, unsigned commCellId, unsigned clientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned subClientId)
{
    return check(obj, userId, "PerformLiveBrowse", 5, clientId, appTypeId, instanceId, backupSetId, subClientId);
}

int evSecurityCheckCanPerformFullRecovery(void *obj, unsigned userId, unsigned commCellId, unsigned clientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned subClientId)
{
    return check(obj, userId, "PerformFullRecovery", 5, clientId, appTypeId, instanceId, backupSetId, subClientId);
}

int evSecurityCheckCanPerformShare(void *obj, unsigned userId, unsigned commCellId, unsigned clientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned subClientId)
{
    return check(obj, userId, "PerformShare", 5, clientId, appTypeId, instanceId, backupSetId, subClientId);
}

int evSecurityCheckCanManageDownloadCenter(void *obj, unsigned userId, unsigned commCellId, unsigned clientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned subClientId)
{
    return check(obj, userId, "ManageDownloadCenter", 5, clientId, appTypeId, instanceId, backupSetId, subClientId);
}

int evSecurityMgrCanManageApplication(void *obj, unsigned userId, unsigned commCellId, unsigned clientId, unsigned appTypeId,
    unsigned instanceId, unsigned backupSetId, unsigned subClientId)
{
    return check(obj, userId, "ManageApplication", 5, clientId, appTypeId, instanceId, backupSetId, subClientId);
}

int evSecurityCheckCanViewShare(void *obj, unsigned userId, unsigned commCellId, unsigned shareId, int includeExcludedShares)
{
    return check(obj, userId, "ViewShare", 1, shareId);
}

int evSecurityCheckCanEditShare(void *obj, unsigned userId, unsigned commCellId, unsigned shareId, int includeExcludedShares)
{
    return check(obj, userId, "EditShare", 1, shareId);
}

char *evSecurityMgrGetResponseString(void *obj)
{
    return strdup(((SecurityObj *)obj)->response);
}

int evSecurityNewGetErrorCode(void *obj)
{
    return ((SecurityObj *)obj)->errorCode;
}

void evSecurityNewGetResponseString(void *obj, char *errorString, unsigned errorStringSize)
{
    copyCut(errorString, errorStringSize, ((SecurityObj *)obj)->response);
}

int evSecurityNewHasPermissionWithoutAssociation(void *obj, int *hasRight, int userId, int permissionId)
{
    SecurityObj *o = obj;
    char perm[16];

    snprintf(perm, sizeof perm, "%d", permissionId);
    *hasRight = decide(o, perm, holdsGrant(o, (unsigned)userId, perm, 0, NULL, 1) ? NULL : "no grant");
    return o->errorCode;
}
