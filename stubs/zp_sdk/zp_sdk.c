/*
 * Stand-in for the label printer SDK zp_sdk.dll, built into libzp_sdk.so beside the exe.
 * There is no printer here: the calls that draw a page are kept as text lines, and page_print
 * appends the page to the file named by ZP_PRINTER_OUT. Opening a port, status checks and mark
 * feeds answer as a ready printer with paper would.
 */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char *page;      /* the drawn page, one line per call; NULL when no page exists */
static size_t page_len;

static void keep(const char *format, ...)
{
    char line[2048];
    va_list args;
    if (page == NULL)
        return;
    va_start(args, format);
    int n = vsnprintf(line, sizeof line - 1, format, args);
    va_end(args);
    if (n < 0)
        return;
    if (n > (int)sizeof line - 2)
        n = sizeof line - 2;
    line[n++] = '\n';
    page = realloc(page, page_len + n + 1);
    memcpy(page + page_len, line, n);
    page_len += n;
    page[page_len] = 0;
}

static const char *str(const char *s) { return s ? s : ""; }

int zp_bt_search(char *names, uint64_t *addresses, int32_t *count) { if (count) *count = 0; return 1; }
int zp_bt_open(uint64_t address, const char *password) { return 1; }
void zp_bt_close(void) {}
int zp_port_write(const void *buf, int32_t len, uint64_t timeout) { return 1; }
int zp_open(int32_t port, uint64_t baudrate) { return 1; }
void zp_close(void) {}
int32_t zp_check_no_paper(void) { return 0; }
int32_t zp_check_cover_opened(void) { return 0; }
int zp_goto_mark_left(int32_t max_feed_mm) { return 1; }
int zp_goto_mark_right(int32_t max_feed_mm) { return 1; }
int zp_goto_mark_label(int32_t max_feed_mm) { return 1; }
int zp_goto_mark_any(int32_t max_feed_mm) { return 1; }
int zp_goto_mark_lable_begin(int32_t max_feed_mm) { return 1; }
int zp_goto_mark_lable_end(int32_t max_feed_mm) { return 1; }

int zp_page_create(double width_mm, double height_mm, int rotate)
{
    free(page);
    page = calloc(1, 1);
    page_len = 0;
    keep("page %.1f x %.1f mm%s", width_mm, height_mm, rotate ? " rotated" : "");
    return 1;
}

void zp_page_clear(void)
{
    if (page != NULL) {
        page[0] = 0;
        page_len = 0;
    }
}

void zp_page_free(void)
{
    free(page);
    page = NULL;
    page_len = 0;
}

int zp_page_print(void)
{
    const char *out = getenv("ZP_PRINTER_OUT");
    if (page == NULL || out == NULL)
        return 0;
    FILE *f = fopen(out, "a");
    if (f == NULL)
        return 0;
    fputs(page, f);
    fputs("print\n", f);
    fclose(f);
    return 1;
}

void zp_page_set_font(const char *name, double height, int32_t angle, int bold, int italic, int underline)
{
    keep("font %s %.1f angle %d%s%s%s", str(name), height, angle, bold ? " bold" : "", italic ? " italic" : "", underline ? " underline" : "");
}

void zp_page_set_pen(int32_t width) { keep("pen %d", width); }

void zp_draw_text(double x, double y, const char *text) { keep("text %.1f %.1f %s", x, y, str(text)); }

void zp_draw_text_ex(float x, float y, const char *text, const char *font, float height, int32_t angle, int bold, int italic, int underline)
{
    zp_page_set_font(font, height, angle, bold, italic, underline);
    zp_draw_text(x, y, text);
}

void zp_draw_line(double x0, double y0, double x1, double y1, int32_t width)
{
    keep("line %.1f %.1f %.1f %.1f pen %d", x0, y0, x1, y1, width);
}

void zp_draw_rect(double left, double top, double right, double bottom, int32_t width)
{
    keep("rect %.1f %.1f %.1f %.1f pen %d", left, top, right, bottom, width);
}

void zp_draw_bitmap(const char *file, double left, double top, double right, double bottom)
{
    keep("bitmap %s %.1f %.1f %.1f %.1f", str(file), left, top, right, bottom);
}

int zp_draw_barcode(double x, double y, const char *data, int32_t type, double height, int32_t line_width, int32_t rotate)
{
    static const char *types[] = { "CODE128", "CODE39", "CODE93" };
    if (page == NULL || data == NULL || type < 0 || type > 2)
        return 0;
    keep("barcode %s %.1f %.1f %s height %.1f width %d rotate %d", types[type], x, y, data, height, line_width, rotate);
    return 1;
}
