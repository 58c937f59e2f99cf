/*
 * Stand-in for the vendor's native video library epSLVideoLibrary.dll (API_VIDEO_PATH_DLL), which
 * 041's VideoApi/Wrapper calls and which can't be had here; also for the two kernel32 calls
 * (LoadLibrary, GetProcAddress) and the C runtime's _fpreset that 041's NativeWrapper looks up.
 * Mono's dllmap (Renvenor.Entrapass.Web.UI.dll.config) maps those library names to this one.
 *
 * A plain stand-in: it commands no recorder and delivers no picture. It opens handles, accepts the
 * live, playback, metadata search, PTZ and export requests, and reports them through the callbacks
 * the wrappers pass: each pane of a live view or playback is reported as started (success, no
 * frame); a metadata search answers one recorded period (no alarm, no motion) per camera over the
 * period asked; an export writes its request into the export file and ends with the
 * whole-process-completed message (or file-not-created). PTZ presets created on a pane are kept
 * and listed. When the environment variable EPSL_VIDEO_LOG names a file, every request is
 * appended to it, one line each.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fenv.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* VideoApiStatus codes used here. */
#define VERROR_SUCCEEDED 0
#define VERROR_NULL_HANDLE 3
#define VERROR_VIDEO_EXPORT_FILE_NOTCREATED 38
#define VMESSAGE_VIDEO_EXPORT_WHOLE_PROCESS_COMPLETED 1006

typedef void (*live_callback)(int code, int pane, uint8_t frameType, int width, int height, int size, void *pixels);
typedef void (*playback_callback)(int code, int pane, double position, double dateTime, uint8_t pixelFormat,
                                  int width, int height, int size, void *pixels);
typedef void (*metadata_callback)(int requestId, int errorCode, const uint16_t *xml, int length);
typedef void (*export_callback)(int message, double info, int exportId);

enum kind { LIVE, PLAYBACK, METADATA, EXPORT };

#define MAX_PRESETS 64

typedef struct {
    enum kind kind;
    void *callback;
    int cameras;
} video_handle;

typedef struct {
    video_handle *video;
    int pane;
} ptz_session;

typedef struct {
    video_handle *video;
    int pane;
    int number;
    char name[64];
} preset;

static preset presets[MAX_PRESETS];
static int preset_count;

static void log_request(const char *format, ...)
{
    const char *path = getenv("EPSL_VIDEO_LOG");
    if (path == NULL || *path == '\0')
        return;
    FILE *file = fopen(path, "a");
    if (file == NULL)
        return;
    va_list args;
    va_start(args, format);
    vfprintf(file, format, args);
    va_end(args);
    fputc('\n', file);
    fclose(file);
}

/* The wrappers pass UTF-16 characters with their count; the requests are ASCII XML. */
static char *to_ascii(const uint16_t *text, int length)
{
    char *result = malloc((size_t)(length > 0 ? length : 0) + 1);
    int i;
    for (i = 0; i < length; i++)
        result[i] = text[i] < 128 ? (char)text[i] : '?';
    result[i > 0 ? i : 0] = '\0';
    return result;
}

static uint16_t *to_utf16(const char *text)
{
    size_t length = strlen(text);
    uint16_t *result = malloc((length + 1) * sizeof(uint16_t));
    for (size_t i = 0; i <= length; i++)
        result[i] = (uint8_t)text[i];
    return result;
}

/* Copies the text of the first <tag>…</tag> at or after from into value; returns the position after it. */
static const char *element(const char *from, const char *tag, char *value, size_t size)
{
    char open[64], close[64];
    snprintf(open, sizeof open, "<%s>", tag);
    snprintf(close, sizeof close, "</%s>", tag);
    const char *start = from != NULL ? strstr(from, open) : NULL;
    value[0] = '\0';
    if (start == NULL)
        return NULL;
    start += strlen(open);
    const char *end = strstr(start, close);
    if (end == NULL)
        return NULL;
    size_t length = (size_t)(end - start) < size - 1 ? (size_t)(end - start) : size - 1;
    memcpy(value, start, length);
    value[length] = '\0';
    return end + strlen(close);
}

static video_handle *create_handle(enum kind kind, void *callback)
{
    video_handle *handle = calloc(1, sizeof(video_handle));
    handle->kind = kind;
    handle->callback = callback;
    return handle;
}

/* kernel32 and C runtime */

void *LoadLibrary(const char *name)
{
    Dl_info info;
    log_request("LoadLibrary %s", name != NULL ? name : "");
    /* The C runtime asked for is this library, which holds _fpreset. */
    if (dladdr((void *)LoadLibrary, &info) == 0)
        return NULL;
    return dlopen(info.dli_fname, RTLD_NOW);
}

void *GetProcAddress(void *module, const char *name)
{
    return module != NULL && name != NULL ? dlsym(module, name) : NULL;
}

void _fpreset(void)
{
    fesetenv(FE_DFL_ENV);
}

/* handles */

void VideoLibraryRemoveHandle(void *theVideoHandle)
{
    log_request("VideoLibraryRemoveHandle %p", theVideoHandle);
    for (int i = 0; i < preset_count; i++)
        if (presets[i].video == theVideoHandle)
            presets[i--] = presets[--preset_count];
    free(theVideoHandle);
}

/* live */

void *VideoLiveCreateCtrlByFrames(void *callback)
{
    video_handle *handle = create_handle(LIVE, callback);
    log_request("VideoLiveCreateCtrlByFrames %p", (void *)handle);
    return handle;
}

int VideoLiveDisplayView(void *theVideoHandle, const uint16_t *xml, int theLength)
{
    video_handle *handle = theVideoHandle;
    if (handle == NULL)
        return VERROR_NULL_HANDLE;
    char *request = to_ascii(xml, theLength);
    char value[32];
    element(request, "PaneCount", value, sizeof value);
    handle->cameras = atoi(value);
    log_request("VideoLiveDisplayView %p %s", theVideoHandle, request);
    free(request);
    for (int pane = 0; pane < handle->cameras; pane++)
        ((live_callback)handle->callback)(VERROR_SUCCEEDED, pane, 0, 0, 0, 0, NULL);
    return VERROR_SUCCEEDED;
}

int VideoLiveSetWidthAndHeight(void *theVideoHandle, int thePaneIndex, int theWidth, int theHeight)
{
    log_request("VideoLiveSetWidthAndHeight %p %d %d %d", theVideoHandle, thePaneIndex, theWidth, theHeight);
    return theVideoHandle != NULL ? VERROR_SUCCEEDED : VERROR_NULL_HANDLE;
}

void VideoLiveRemoveAllCameras(void *theVideoHandle)
{
    log_request("VideoLiveRemoveAllCameras %p", theVideoHandle);
    if (theVideoHandle != NULL)
        ((video_handle *)theVideoHandle)->cameras = 0;
}

/* playback */

void *VideoPlaybackCreateCtrlByFrames(void *callback)
{
    video_handle *handle = create_handle(PLAYBACK, callback);
    log_request("VideoPlaybackCreateCtrlByFrames %p", (void *)handle);
    return handle;
}

int VideoPlaybackDisplay(void *theVideoHandle, const uint16_t *xml, int theLength, int pkMatrix)
{
    video_handle *handle = theVideoHandle;
    if (handle == NULL)
        return VERROR_NULL_HANDLE;
    char *request = to_ascii(xml, theLength);
    char start[64], position[32];
    element(request, "StartDate", start, sizeof start);
    log_request("VideoPlaybackDisplay %p %d %s", theVideoHandle, pkMatrix, request);
    /* Each camera's pane starts at the beginning of the period. */
    handle->cameras = 0;
    for (const char *camera = strstr(request, "<Camera>"); camera != NULL; camera = strstr(camera + 1, "<Camera>"))
    {
        element(camera, "Position", position, sizeof position);
        handle->cameras++;
        ((playback_callback)handle->callback)(VERROR_SUCCEEDED, atoi(position), 0.0, strtod(start, NULL), 0, 0, 0, 0, NULL);
    }
    free(request);
    return VERROR_SUCCEEDED;
}

int VideoPlaybackStop(void *theVideoHandle, int thePaneIndex)
{
    log_request("VideoPlaybackStop %p %d", theVideoHandle, thePaneIndex);
    return theVideoHandle != NULL ? VERROR_SUCCEEDED : VERROR_NULL_HANDLE;
}

int VideoPlaybackPause(void *theVideoHandle, int thePaneIndex)
{
    log_request("VideoPlaybackPause %p %d", theVideoHandle, thePaneIndex);
    return theVideoHandle != NULL ? VERROR_SUCCEEDED : VERROR_NULL_HANDLE;
}

int VideoPlaybackResume(void *theVideoHandle, int thePaneIndex)
{
    log_request("VideoPlaybackResume %p %d", theVideoHandle, thePaneIndex);
    return theVideoHandle != NULL ? VERROR_SUCCEEDED : VERROR_NULL_HANDLE;
}

int VideoPlaybackSetSliderPosition(void *theVideoHandle, int thePaneIndex, double thePosition)
{
    log_request("VideoPlaybackSetSliderPosition %p %d %g", theVideoHandle, thePaneIndex, thePosition);
    return theVideoHandle != NULL ? VERROR_SUCCEEDED : VERROR_NULL_HANDLE;
}

int VideoPlaybackSetWidthAndHeight(void *theVideoHandle, int thePaneIndex, int theWidth, int theHeight)
{
    log_request("VideoPlaybackSetWidthAndHeight %p %d %d %d", theVideoHandle, thePaneIndex, theWidth, theHeight);
    return theVideoHandle != NULL ? VERROR_SUCCEEDED : VERROR_NULL_HANDLE;
}

/* metadata search */

void *VideoSearchMetadataCreateHandle(void *callback)
{
    video_handle *handle = create_handle(METADATA, callback);
    log_request("VideoSearchMetadataCreateHandle %p", (void *)handle);
    return handle;
}

/* Answers, per recorder asked, one recorded period over the whole period for each camera. */
int VideoSearchMetadataStart(void *theVideoHandle, int theRequestID, const uint16_t *xml, int theLength)
{
    video_handle *handle = theVideoHandle;
    if (handle == NULL)
        return VERROR_NULL_HANDLE;
    char *request = to_ascii(xml, theLength);
    log_request("VideoSearchMetadataStart %p %d %s", theVideoHandle, theRequestID, request);
    size_t size = 256 + strlen(request) * 4;
    char *reply = malloc(size);
    size_t used = (size_t)snprintf(reply, size, "<VideoPlaybacks>");
    char address[128], start[64], end[64], number[32];
    for (const char *playback = strstr(request, "<VideoPlayback>"); playback != NULL; playback = strstr(playback + 1, "<VideoPlayback>"))
    {
        const char *next = strstr(playback + 1, "<VideoPlayback>");
        element(playback, "IPAddress", address, sizeof address);
        element(playback, "StartDate", start, sizeof start);
        element(playback, "EndDate", end, sizeof end);
        used += (size_t)snprintf(reply + used, size - used,
                                 "<VideoPlayback><StartDate>%s</StartDate><EndDate>%s</EndDate><IPAddress>%s</IPAddress><Cameras>",
                                 start, end, address);
        for (const char *camera = strstr(playback, "<Camera>"); camera != NULL && (next == NULL || camera < next);
             camera = strstr(camera + 1, "<Camera>"))
        {
            element(camera, "CameraNumber", number, sizeof number);
            used += (size_t)snprintf(reply + used, size - used,
                                     "<Camera><Position>0</Position><CameraNumber>%s</CameraNumber><MetadataCount>1</MetadataCount>"
                                     "<Metadata><BeginTime>%s</BeginTime><EndTime>%s</EndTime><Alarm>false</Alarm><Motion>false</Motion></Metadata></Camera>",
                                     number, start, end);
        }
        used += (size_t)snprintf(reply + used, size - used, "</Cameras></VideoPlayback>");
    }
    snprintf(reply + used, size - used, "</VideoPlaybacks>");
    free(request);
    uint16_t *text = to_utf16(reply);
    ((metadata_callback)handle->callback)(theRequestID, VERROR_SUCCEEDED, text, (int)strlen(reply));
    free(text);
    free(reply);
    return VERROR_SUCCEEDED;
}

void VideoSearchMetadataCancel(void *theVideoHandle)
{
    log_request("VideoSearchMetadataCancel %p", theVideoHandle);
}

/* PTZ */

void *PTZCreateSession(void *theVideoHandle, int thePaneIndex)
{
    if (theVideoHandle == NULL)
        return NULL;
    ptz_session *session = calloc(1, sizeof(ptz_session));
    session->video = theVideoHandle;
    session->pane = thePaneIndex;
    log_request("PTZCreateSession %p %d %p", theVideoHandle, thePaneIndex, (void *)session);
    return session;
}

void PTZCloseSession(void *theVideoHandle, void *thePtzSessionHandle)
{
    log_request("PTZCloseSession %p %p", theVideoHandle, thePtzSessionHandle);
    free(thePtzSessionHandle);
}

int PTZMoveCamera(void *theVideoHandle, void *thePtzSessionHandle, int theCommand, int theSpeed)
{
    log_request("PTZMoveCamera %p %p %d %d", theVideoHandle, thePtzSessionHandle, theCommand, theSpeed);
    return thePtzSessionHandle != NULL ? VERROR_SUCCEEDED : VERROR_NULL_HANDLE;
}

int PTZRun(void *theVideoHandle, void *thePtzSessionHandle, int theCommand, int theNumber)
{
    log_request("PTZRun %p %p %d %d", theVideoHandle, thePtzSessionHandle, theCommand, theNumber);
    return thePtzSessionHandle != NULL ? VERROR_SUCCEEDED : VERROR_NULL_HANDLE;
}

/* theCommand: 0 create, 1 rename, 2 replace, 3 delete (PtzEditPresetCommandType). */
int PTZEditPreset(void *theVideoHandle, void *thePtzSessionHandle, int theCommand, int thePresetNumber, const uint16_t *thePresetName)
{
    ptz_session *session = thePtzSessionHandle;
    size_t length = 0;
    while (thePresetName != NULL && thePresetName[length] != 0)
        length++;
    char *name = to_ascii(thePresetName, (int)length);
    log_request("PTZEditPreset %p %p %d %d %s", theVideoHandle, thePtzSessionHandle, theCommand, thePresetNumber, name);
    if (session == NULL)
    {
        free(name);
        return VERROR_NULL_HANDLE;
    }
    int found = -1;
    for (int i = 0; i < preset_count; i++)
        if (presets[i].video == session->video && presets[i].pane == session->pane && presets[i].number == thePresetNumber)
            found = i;
    if (theCommand == 3)
    {
        if (found >= 0)
            presets[found] = presets[--preset_count];
    }
    else
    {
        if (found < 0 && preset_count < MAX_PRESETS)
            found = preset_count++;
        if (found >= 0)
        {
            presets[found].video = session->video;
            presets[found].pane = session->pane;
            presets[found].number = thePresetNumber;
            snprintf(presets[found].name, sizeof presets[found].name, "%s", name);
        }
    }
    free(name);
    return VERROR_SUCCEEDED;
}

/* theCommand: 0 features, 1 presets, 2 patterns (PtzGetInfoCommandType); the presets of the pane. */
uint16_t *PTZGetInfo(void *theVideoHandle, void *thePtzSessionHandle, int theCommand)
{
    ptz_session *session = thePtzSessionHandle;
    log_request("PTZGetInfo %p %p %d", theVideoHandle, thePtzSessionHandle, theCommand);
    char reply[MAX_PRESETS * 128 + 256];
    int count = 0;
    size_t used = 0;
    char list[MAX_PRESETS * 128];
    list[0] = '\0';
    for (int i = 0; session != NULL && theCommand == 1 && i < preset_count; i++)
        if (presets[i].video == session->video && presets[i].pane == session->pane)
        {
            used += (size_t)snprintf(list + used, sizeof list - used, "<Preset><Number>%d</Number><Name>%s</Name></Preset>",
                                     presets[i].number, presets[i].name);
            count++;
        }
    snprintf(reply, sizeof reply,
             "<CameraPresetsAndSequences><CameraPresetCount>%d</CameraPresetCount><CameraPresets>%s</CameraPresets></CameraPresetsAndSequences>",
             count, list);
    /* Mono frees a returned LPWStr with g_free, which is free. */
    return to_utf16(reply);
}

/* export */

void *VideoExportCreateHandle(void *callback)
{
    video_handle *handle = create_handle(EXPORT, callback);
    log_request("VideoExportCreateHandle %p", (void *)handle);
    return handle;
}

/* Writes the request into the export file (AVI name when the format asks AVI, else the native one). */
int VideoExportStart(void *theVideoHandle, const uint16_t *theXMLString, int theLength)
{
    video_handle *handle = theVideoHandle;
    if (handle == NULL)
        return VERROR_NULL_HANDLE;
    char *request = to_ascii(theXMLString, theLength);
    char format[32], file[1024], id[32];
    element(request, "VideoExportFormat", format, sizeof format);
    element(request, atoi(format) == 3 || atoi(format) == 4 ? "FileNameAVI" : "FileNameNative", file, sizeof file);
    element(request, "ExportID", id, sizeof id);
    log_request("VideoExportStart %p %s", theVideoHandle, request);
    FILE *output = file[0] != '\0' ? fopen(file, "w") : NULL;
    int message = VERROR_VIDEO_EXPORT_FILE_NOTCREATED;
    if (output != NULL)
    {
        fputs(request, output);
        fclose(output);
        message = VMESSAGE_VIDEO_EXPORT_WHOLE_PROCESS_COMPLETED;
    }
    free(request);
    ((export_callback)handle->callback)(message, message == VMESSAGE_VIDEO_EXPORT_WHOLE_PROCESS_COMPLETED ? 100.0 : 0.0, atoi(id));
    return VERROR_SUCCEEDED;
}

void VideoExportCancel(void *theVideoHandle)
{
    log_request("VideoExportCancel %p", theVideoHandle);
}
