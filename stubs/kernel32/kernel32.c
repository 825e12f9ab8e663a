/* Stand-in for Windows' kernel32.dll library loader when not on Windows: the LoadLibrary, GetProcAddress
 * and FreeLibrary that FlxDriverInstance imports, on top of dlopen/dlsym/dlclose. Built as libkernel32.so and
 * reached through the <dllmap dll="kernel32.dll"> in TalbeDor.exe.config that the build on this machine writes
 * (/etc/mono/config maps some kernel32 names to __Internal, so an app map of its own is needed). */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

/* Windows paths use backslashes; dlopen does not map them. */
void *LoadLibrary(const char *path)
{
    char *unix_path = strdup(path);
    for (char *c = unix_path; *c; c++)
        if (*c == '\\')
            *c = '/';
    void *module = dlopen(unix_path, RTLD_NOW | RTLD_LOCAL);
    free(unix_path);
    return module;
}

/* The caller asks for stdcall-decorated names ("_flxConnectVB@4"); a C library exports the plain name
 * ("flxConnectVB"), so a decorated name loses its leading '_' and its "@N" suffix. */
void *GetProcAddress(void *module, const char *name)
{
    const char *at = strrchr(name, '@');
    if (at == NULL)
        return dlsym(module, name);
    const char *start = name[0] == '_' ? name + 1 : name;
    char *plain = strndup(start, (size_t)(at - start));
    void *proc = dlsym(module, plain);
    free(plain);
    return proc;
}

/* Windows BOOL: nonzero on success; a module that failed to load (NULL) is not freed. */
int FreeLibrary(void *module)
{
    return module != NULL && dlclose(module) == 0;
}
