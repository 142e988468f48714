/*
 * Stand-in for the Windows CE kernel, coredll.dll, built into libcoredll.so beside the exe.
 * Only the calls that Program.Mutex and MIVIREL.Win32 import, plus WriteMsgQueue for the
 * scanner stand-in. Events and message queues are pipes, and WaitForMultipleObjects polls them,
 * so waits really block and messages really travel. Named mutexes are lock files held with
 * flock for the life of the process; a second holder gets a handle and last error 183.
 * Mono's SetLastError reads errno, so errno carries the last error (0 on success).
 */
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <unistd.h>

#define ERROR_ALREADY_EXISTS 183
#define ERROR_TIMEOUT 1460
#define WAIT_TIMEOUT 0x102
#define WAIT_FAILED 0xFFFFFFFFu
#define INFINITE 0xFFFFFFFFu
#define EVENT_PULSE 1
#define EVENT_RESET 2
#define EVENT_SET 3

enum { KIND_MUTEX, KIND_EVENT, KIND_QUEUE };

typedef struct {
    int kind;
    int fd[2];
    int manual;
    int signaled;
    pthread_mutex_t lock;
} object_t;

typedef struct {
    uint32_t dwSize, dwFlags, dwMaxMessages, cbMaxMessage;
    int32_t bReadAccess;
} MSGQUEUEOPTIONS;

static object_t *new_object(int kind)
{
    object_t *o = calloc(1, sizeof(object_t));
    o->kind = kind;
    o->fd[0] = o->fd[1] = -1;
    pthread_mutex_init(&o->lock, NULL);
    if (kind != KIND_MUTEX && pipe(o->fd) != 0) {
        free(o);
        return NULL;
    }
    return o;
}

void *CreateMutex(void *attributes, int initialOwner, const char *name)
{
    object_t *o = new_object(KIND_MUTEX);
    int last = 0;
    if (name != NULL) {
        const char *dir = getenv("TMPDIR");
        char path[4096];
        snprintf(path, sizeof path, "%s/coredll-mutex-%s", dir ? dir : "/tmp", name);
        o->fd[0] = open(path, O_CREAT | O_RDWR, 0666);
        if (o->fd[0] >= 0 && flock(o->fd[0], LOCK_EX | LOCK_NB) != 0)
            last = ERROR_ALREADY_EXISTS;
    }
    errno = last;
    return o;
}

int ReleaseMutex(void *handle)
{
    errno = 0;
    return 1;
}

void *CreateEvent(void *attributes, int manualReset, int initialState, const char *name)
{
    object_t *o = new_object(KIND_EVENT);
    if (o == NULL)
        return NULL;
    o->manual = manualReset;
    if (initialState) {
        o->signaled = 1;
        (void)write(o->fd[1], "e", 1);
    }
    errno = 0;
    return o;
}

int EventModify(void *handle, uint32_t func)
{
    object_t *o = handle;
    char c;
    if (o == NULL || o->kind != KIND_EVENT)
        return 0;
    pthread_mutex_lock(&o->lock);
    if (func == EVENT_RESET) {
        if (o->signaled && read(o->fd[0], &c, 1) == 1)
            o->signaled = 0;
    } else if (!o->signaled) {
        o->signaled = 1;
        (void)write(o->fd[1], "e", 1);
    }
    pthread_mutex_unlock(&o->lock);
    errno = 0;
    return 1;
}

void *CreateMsgQueue(const char *name, MSGQUEUEOPTIONS *options)
{
    object_t *o = new_object(KIND_QUEUE);
    errno = 0;
    return o;
}

/* Each message crosses the pipe as its 4-byte length, then its bytes, in one write. */
int WriteMsgQueue(void *handle, const void *buffer, uint32_t size, uint32_t timeout, uint32_t flags)
{
    object_t *o = handle;
    char frame[4 + 4096];
    if (o == NULL || o->kind != KIND_QUEUE || size > 4096)
        return 0;
    memcpy(frame, &size, 4);
    memcpy(frame + 4, buffer, size);
    pthread_mutex_lock(&o->lock);
    ssize_t n = write(o->fd[1], frame, 4 + size);
    pthread_mutex_unlock(&o->lock);
    errno = 0;
    return n == (ssize_t)(4 + size);
}

static int poll_timeout(uint32_t ms)
{
    return ms == INFINITE ? -1 : (int)ms;
}

int ReadMsgQueue(void *handle, void *buffer, uint32_t size, uint32_t *read_len, uint32_t timeout, uint32_t *flags)
{
    object_t *o = handle;
    struct pollfd p;
    uint32_t len, got = 0;
    char c;
    if (o == NULL || o->kind != KIND_QUEUE)
        return 0;
    p.fd = o->fd[0];
    p.events = POLLIN;
    if (poll(&p, 1, poll_timeout(timeout)) <= 0) {
        errno = ERROR_TIMEOUT;
        return 0;
    }
    pthread_mutex_lock(&o->lock);
    if (read(o->fd[0], &len, 4) != 4) {
        pthread_mutex_unlock(&o->lock);
        return 0;
    }
    while (got < len && read(o->fd[0], &c, 1) == 1) {
        if (got < size)
            ((char *)buffer)[got] = c;
        got++;
    }
    pthread_mutex_unlock(&o->lock);
    if (read_len)
        *read_len = len < size ? len : size;
    if (flags)
        *flags = 0;
    errno = 0;
    return 1;
}

/* Returns the index of the first signalled handle; an auto-reset event is reset by the wait. */
uint32_t WaitForMultipleObjects(uint32_t count, void **handles, int waitAll, uint32_t timeout)
{
    struct pollfd p[64];
    uint32_t i;
    char c;
    if (count == 0 || count > 64)
        return WAIT_FAILED;
    for (;;) {
        for (i = 0; i < count; i++) {
            p[i].fd = ((object_t *)handles[i])->fd[0];
            p[i].events = POLLIN;
            p[i].revents = 0;
        }
        int n = poll(p, count, poll_timeout(timeout));
        if (n == 0)
            return WAIT_TIMEOUT;
        if (n < 0) {
            if (errno == EINTR)
                continue;
            return WAIT_FAILED;
        }
        for (i = 0; i < count; i++) {
            object_t *o = handles[i];
            if (!(p[i].revents & POLLIN))
                continue;
            if (o->kind != KIND_EVENT || o->manual) {
                errno = 0;
                return i;
            }
            pthread_mutex_lock(&o->lock);
            int taken = o->signaled && read(o->fd[0], &c, 1) == 1;
            if (taken)
                o->signaled = 0;
            pthread_mutex_unlock(&o->lock);
            if (taken) {
                errno = 0;
                return i;
            }
        }
    }
}

/* There is no speaker here: the sound is accepted and not played. */
int sndPlaySound(const void *sound, uint32_t flags)
{
    errno = 0;
    return 1;
}
