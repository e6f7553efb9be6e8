/*
 * Stand-in for STAbout3.dll, the Windows library that draws the program's About box and that
 * cannot be had here. The build compiles it with gcc into the program's output folder as
 * libSTAbout3.so, which Mono loads for [DllImport("STAbout3.dll")] (see stabout.cs). Every
 * function returns 0, the FUNCTION_OK that stabout checks; Show writes the box's text to
 * standard output instead of drawing a window.
 */
#include <stdio.h>
#include <string.h>

#define MAX_MODULES 16
#define MAX_NAME 256

static char modules[MAX_MODULES][MAX_NAME];
static int module_count;

int STABOUT_Create(int parent)
{
    (void)parent;
    return 0;
}

int STABOUT_Clear(void)
{
    module_count = 0;
    return 0;
}

int STABOUT_InsertInfo(const char *row)
{
    (void)row;
    return 0;
}

int STABOUT_InsertFile(const char *file_name)
{
    (void)file_name;
    return 0;
}

int STABOUT_InsertModule(const char *file_name)
{
    if (module_count < MAX_MODULES)
    {
        strncpy(modules[module_count], file_name, MAX_NAME - 1);
        modules[module_count][MAX_NAME - 1] = '\0';
        module_count++;
    }
    return 0;
}

int STABOUT_Show(const char *title, const char *product, const char *copyright, const char *group,
                 const char *subject, const char *email, int about_type)
{
    int i;

    (void)about_type;
    printf("%s\n%s\n%s\n%s\n%s\n%s\n", title, product, copyright, group, subject, email);
    for (i = 0; i < module_count; i++)
        printf("Module: %s\n", modules[i]);
    fflush(stdout);
    return 0;
}
