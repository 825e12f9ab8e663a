/* Stand-in for Windows' ole32.dll (COM) on machines without it, in the MICROS POS COM server's place:
 * CoCreateInstance hands out a new object on each call that answers only IUnknown. Mono's COM calls on it
 * then ask QueryInterface for their interface, are refused, and throw InvalidCastException.
 * Built as libole32.so; Mono finds it through LD_LIBRARY_PATH (mscorlib's DllImport of "ole32.dll"). */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } GUID;

#define S_OK          ((HRESULT)0)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_POINTER     ((HRESULT)0x80004003)

static const GUID IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

typedef struct Object Object;

typedef struct {
    HRESULT (*QueryInterface)(Object *self, const GUID *riid, void **ppv);
    uint32_t (*AddRef)(Object *self);
    uint32_t (*Release)(Object *self);
} IUnknownVtbl;

struct Object {
    const IUnknownVtbl *vtbl;
    uint32_t refs;
};

static uint32_t AddRef(Object *self)
{
    return __atomic_add_fetch(&self->refs, 1, __ATOMIC_SEQ_CST);
}

static uint32_t Release(Object *self)
{
    uint32_t refs = __atomic_sub_fetch(&self->refs, 1, __ATOMIC_SEQ_CST);
    if (refs == 0)
        free(self);
    return refs;
}

static HRESULT QueryInterface(Object *self, const GUID *riid, void **ppv)
{
    if (ppv == NULL)
        return E_POINTER;
    if (memcmp(riid, &IID_IUnknown, sizeof(GUID)) != 0) {
        *ppv = NULL;
        return E_NOINTERFACE;
    }
    AddRef(self);
    *ppv = self;
    return S_OK;
}

static const IUnknownVtbl vtbl = { QueryInterface, AddRef, Release };

/* A new object for every class id; the interface asked for goes through QueryInterface. */
HRESULT CoCreateInstance(const GUID *rclsid, void *pUnkOuter, uint32_t dwClsContext, const GUID *riid, void **ppv)
{
    Object *obj = malloc(sizeof(Object));
    obj->vtbl = &vtbl;
    obj->refs = 1;
    HRESULT hr = QueryInterface(obj, riid, ppv);
    Release(obj);
    return hr;
}
