/* Stand-in for Windows' user32.dll (ShowWindow, SetWindowPos), built as libuser32.so.
 * Mono cannot move an X window that its own Windows Forms did not show, so each call is handed
 * back to Mono's Windows Forms through the embedding API that the mono executable exports:
 * Control.FromHandle(hWnd), then Show() or SetBounds(x, y, cx, cy). */
#include <stdint.h>
#include <stddef.h>

extern void *mono_image_loaded(const char *name);
extern void *mono_class_from_name(void *image, const char *name_space, const char *name);
extern void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
extern void *mono_runtime_invoke(void *method, void *obj, void **params, void **exc);

static void *control_method(const char *name, int param_count)
{
    void *klass = mono_class_from_name(mono_image_loaded("System.Windows.Forms"),
                                       "System.Windows.Forms", "Control");
    return mono_class_get_method_from_name(klass, name, param_count);
}

static void *control_from_handle(intptr_t hwnd)
{
    void *args[] = { &hwnd };
    return mono_runtime_invoke(control_method("FromHandle", 1), NULL, args, NULL);
}

int ShowWindow(intptr_t hwnd, int cmd_show)
{
    void *control = control_from_handle(hwnd);
    (void)cmd_show;
    if (control == NULL) return 0;
    mono_runtime_invoke(control_method("Show", 0), control, NULL, NULL);
    return 1;
}

int SetWindowPos(intptr_t hwnd, int insert_after, int x, int y, int cx, int cy, unsigned flags)
{
    void *control = control_from_handle(hwnd);
    void *args[] = { &x, &y, &cx, &cy };
    (void)insert_after;
    (void)flags;
    if (control == NULL) return 0;
    mono_runtime_invoke(control_method("SetBounds", 4), control, args, NULL);
    return 1;
}
