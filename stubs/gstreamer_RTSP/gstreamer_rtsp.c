/*
 * Stand-in for the RTSP camera library TORLATIX.gstreamer_RTSP.dll (a gstreamer pipeline behind a C interface) that
 * the grabber clsGstRTSPGrabber (074) calls, for running the program under Mono on Linux. No camera and no gstreamer
 * pipeline are here. With the recorder settings' test source (UseVideotestsrc, as gstreamer's videotestsrc) the
 * device gives a generated test picture, 640 x 480 at 10 frames a second: colour bars, the frame's number and a
 * square moving with it; without it no stream answers at the URL and the device does not start. A recording is
 * the test picture's frames, handed to ffmpeg (a separate program) as raw BGR frames and written by it as MPEG-4 in
 * the file the grabber names; paused, no frames are written. The live picture is not drawn into the window handed
 * over. TORLATIX.Tech.dll.config maps the library to this one.
 */
#include <pthread.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <sys/socket.h>
#include <sys/wait.h>

#define WIDTH 640
#define HEIGHT 480
#define FPS 10
/* the grabber states (ValvaRia.VideoInterfaces enmGrabberStates) */
enum { INITIALIZED = 1, DEVICE_VALID = 2, DEVICE_OPENED = 4, LIVE_VIDEO = 8, RECORDING = 16, RECORDING_PAUSED = 32 };

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int state, use_testsrc, latency, connect_timeout, log_monitor, log_gst, log_bus;
static char url[1024];
static struct timespec started;
static unsigned char frame[WIDTH * HEIGHT * 3], record_frame[WIDTH * HEIGHT * 3];
static int encoder = -1, paused;
static pid_t encoder_pid;
static pthread_t recorder;
static uint32_t frames_recorded;

static double seconds_since(const struct timespec *t)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (now.tv_sec - t->tv_sec) + (now.tv_nsec - t->tv_nsec) / 1e9;
}

static void fill(unsigned char *p, int x0, int y0, int w, int h, unsigned char b, unsigned char g, unsigned char r)
{
    for (int y = y0; y < y0 + h && y < HEIGHT; y++)
        for (int x = x0; x < x0 + w && x < WIDTH; x++) {
            unsigned char *px = p + (y * WIDTH + x) * 3;
            px[0] = b; px[1] = g; px[2] = r;
        }
}

/* one digit as seven segments (a b c d e f g), 24 x 40 pixels */
static void digit(unsigned char *p, int x, int y, int d)
{
    static const unsigned char seg[10] = { 0x3F, 0x06, 0x5B, 0x4F, 0x66, 0x6D, 0x7D, 0x07, 0x7F, 0x6F };
    int s = seg[d];
    if (s & 1) fill(p, x, y, 24, 4, 255, 255, 255);
    if (s & 2) fill(p, x + 20, y, 4, 20, 255, 255, 255);
    if (s & 4) fill(p, x + 20, y + 20, 4, 20, 255, 255, 255);
    if (s & 8) fill(p, x, y + 36, 24, 4, 255, 255, 255);
    if (s & 16) fill(p, x, y + 20, 4, 20, 255, 255, 255);
    if (s & 32) fill(p, x, y, 4, 20, 255, 255, 255);
    if (s & 64) fill(p, x, y + 18, 24, 4, 255, 255, 255);
}

/* the test picture of frame n: eight colour bars, below them the frame's number and a square that moves with it */
static void draw(unsigned char *p, uint32_t n)
{
    static const unsigned char bars[8][3] = { {255,255,255}, {0,255,255}, {255,255,0}, {0,255,0}, {255,0,255}, {0,0,255}, {255,0,0}, {0,0,0} };
    for (int i = 0; i < 8; i++)
        fill(p, i * WIDTH / 8, 0, WIDTH / 8, 360, bars[i][0], bars[i][1], bars[i][2]);
    fill(p, 0, 360, WIDTH, 120, 40, 40, 40);
    char text[16];
    int len = snprintf(text, sizeof text, "%06u", n);
    for (int i = 0; i < len; i++)
        digit(p, 24 + i * 32, 400, text[i] - '0');
    fill(p, 260 + (n * 8) % 340, 400, 40, 40, 0, 200, 255);
}

static uint32_t current_frame(void) { return (uint32_t)(seconds_since(&started) * FPS); }

/* writes the frames of the time recorded (FPS a second, the pauses left out) to the encoder */
static void *record_frames(void *unused)
{
    struct timespec last;
    clock_gettime(CLOCK_MONOTONIC, &last);
    double recorded = 0;
    for (;;) {
        pthread_mutex_lock(&lock);
        if (encoder < 0) { pthread_mutex_unlock(&lock); return NULL; }
        if (!paused) recorded += seconds_since(&last);
        clock_gettime(CLOCK_MONOTONIC, &last);
        int due = frames_recorded < (uint32_t)(recorded * FPS);
        if (due) draw(record_frame, current_frame());
        int fd = encoder;
        pthread_mutex_unlock(&lock);
        if (!due) { usleep(10000); continue; }
        size_t done = 0;
        while (done < sizeof record_frame) {
            ssize_t n = send(fd, record_frame + done, sizeof record_frame - done, MSG_NOSIGNAL);
            if (n <= 0) return NULL;
            done += n;
        }
        pthread_mutex_lock(&lock);
        frames_recorded++;
        pthread_mutex_unlock(&lock);
    }
}

int GetState(void) { return state; }
void SetRTSP_url(const char *value) { snprintf(url, sizeof url, "%s", value ? value : ""); }
void SetRTSP_latency(int value) { latency = value; }
void SetRTSP_connect_timeout(int value) { connect_timeout = value; }
void SetLogInDebugMonitor(int value) { log_monitor = value; }
void SetLogGstreamerDebugInDebugMonitor(int value) { log_gst = value; }
void SetLogBusMessages(int value) { log_bus = value; }
void SetUseVideotestsrc(int value) { use_testsrc = value; }

int Init(intptr_t hwnd) { state = INITIALIZED | DEVICE_VALID; return 0; }

/* only the test source answers: no RTSP camera is here */
int StartDevice(void)
{
    if (!(state & INITIALIZED) || !use_testsrc) return -1;
    clock_gettime(CLOCK_MONOTONIC, &started);
    state |= DEVICE_OPENED;
    return 0;
}

int StartLiveVideo(intptr_t hwnd)
{
    if (!(state & DEVICE_OPENED)) return -1;
    state |= LIVE_VIDEO;
    return 0;
}

int StopLiveVideo(void) { state &= ~LIVE_VIDEO; return 0; }

/* the file name comes as UTF-16 (CharSet.Unicode) */
int StartRecord(const uint16_t *name)
{
    if (!(state & LIVE_VIDEO) || (state & RECORDING) || !name) return -1;
    char file[4096];
    size_t o = 0;
    for (; *name && o + 4 < sizeof file; name++) {
        uint32_t c = *name;
        if (c >= 0xD800 && c < 0xDC00 && name[1] >= 0xDC00 && name[1] < 0xE000) { c = 0x10000 + ((c - 0xD800) << 10) + (name[1] - 0xDC00); name++; }
        if (c < 0x80) file[o++] = c;
        else if (c < 0x800) { file[o++] = 0xC0 | c >> 6; file[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { file[o++] = 0xE0 | c >> 12; file[o++] = 0x80 | (c >> 6 & 0x3F); file[o++] = 0x80 | (c & 0x3F); }
        else { file[o++] = 0xF0 | c >> 18; file[o++] = 0x80 | (c >> 12 & 0x3F); file[o++] = 0x80 | (c >> 6 & 0x3F); file[o++] = 0x80 | (c & 0x3F); }
    }
    file[o] = 0;
    int pair[2];
    if (socketpair(AF_UNIX, SOCK_STREAM | SOCK_CLOEXEC, 0, pair) != 0) return -1;
    char size[16], rate[8];
    snprintf(size, sizeof size, "%dx%d", WIDTH, HEIGHT);
    snprintf(rate, sizeof rate, "%d", FPS);
    pid_t pid = fork();
    if (pid == 0) {
        dup2(pair[1], 0);
        execlp("ffmpeg", "ffmpeg", "-loglevel", "error", "-y", "-f", "rawvideo", "-pix_fmt", "bgr24", "-s", size, "-r", rate,
               "-i", "-", "-c:v", "mpeg4", "-q:v", "5", "-f", "mp4", file, (char *)NULL);
        _exit(127);
    }
    close(pair[1]);
    if (pid < 0) { close(pair[0]); return -1; }
    pthread_mutex_lock(&lock);
    encoder = pair[0];
    encoder_pid = pid;
    paused = 0;
    frames_recorded = 0;
    pthread_mutex_unlock(&lock);
    pthread_create(&recorder, NULL, record_frames, NULL);
    state |= RECORDING;
    return 0;
}

int PauseRecord(void)
{
    if (!(state & RECORDING) || (state & RECORDING_PAUSED)) return -1;
    pthread_mutex_lock(&lock);
    paused = 1;
    pthread_mutex_unlock(&lock);
    state |= RECORDING_PAUSED;
    return 0;
}

int ResumeRecord(void)
{
    if (!(state & RECORDING_PAUSED)) return -1;
    pthread_mutex_lock(&lock);
    paused = 0;
    pthread_mutex_unlock(&lock);
    state &= ~RECORDING_PAUSED;
    return 0;
}

/* ends the encoder's input and waits for it to finish the file */
int StopRecord(void)
{
    if (!(state & RECORDING)) return -1;
    pthread_mutex_lock(&lock);
    int fd = encoder;
    encoder = -1;
    pthread_mutex_unlock(&lock);
    pthread_join(recorder, NULL);
    close(fd);
    int status = 0;
    waitpid(encoder_pid, &status, 0);
    state &= ~(RECORDING | RECORDING_PAUSED);
    return WIFEXITED(status) && WEXITSTATUS(status) == 0 ? 0 : -1;
}

uint32_t GetRecordingTime(void)
{
    pthread_mutex_lock(&lock);
    uint32_t ms = frames_recorded * (1000 / FPS);
    pthread_mutex_unlock(&lock);
    return ms;
}

int StopDevice(void)
{
    if (state & RECORDING) StopRecord();
    state &= ~(DEVICE_OPENED | LIVE_VIDEO);
    return 0;
}

int Close(void) { StopDevice(); state = 0; return 0; }

/* the present frame, valid until the next call */
unsigned char *GetFrame(int *width, int *height)
{
    if (!(state & DEVICE_OPENED)) { *width = *height = 0; return NULL; }
    draw(frame, current_frame());
    *width = WIDTH;
    *height = HEIGHT;
    return frame;
}

void GetFrameReleaseObjects(void) { }

int GetVideoFrameSize(int *width, int *height)
{
    if (!(state & DEVICE_OPENED)) return 0;
    *width = WIDTH;
    *height = HEIGHT;
    return 1;
}

/* the pipeline as a graph, into the folder gstreamer's GST_DEBUG_DUMP_DOT_DIR names */
void SavePipelineGraph(void)
{
    const char *dir = getenv("GST_DEBUG_DUMP_DOT_DIR");
    if (!dir || !*dir) return;
    char path[4096];
    snprintf(path, sizeof path, "%s/pipeline.dot", dir);
    FILE *f = fopen(path, "w");
    if (!f) return;
    fprintf(f, "digraph pipeline {\n  \"%s\" -> appsink;\n%s}\n", use_testsrc ? "videotestsrc" : url,
            (state & RECORDING) ? "  appsink -> \"mpeg4 / mp4\";\n" : "");
    fclose(f);
}
