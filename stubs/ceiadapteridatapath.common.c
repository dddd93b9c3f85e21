/*
 * Stand-in for the native module ceiadapteridatapath.common.dll, which can't be had here. It exports
 * the functions that src/CWrapper.cs declares: reference-counted value objects, interface objects
 * that call back through their methods tables, and a boundary inside this process, where an
 * interface object handed across is reached through its mirror, a remote reference that is local
 * to no language.
 */
#include <stdatomic.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct { atomic_int refs; } counted;

static void *counted_new(size_t size)
{
    counted *o = calloc(1, size);
    atomic_init(&o->refs, 1);
    return o;
}

static int32_t counted_add_ref(void *o)
{
    return o ? atomic_fetch_add(&((counted *)o)->refs, 1) + 1 : 0;
}

/* Nonzero when the last reference is gone. */
static int counted_drop(void *o)
{
    return o && atomic_fetch_sub(&((counted *)o)->refs, 1) == 1;
}

static int32_t counted_try_add_ref(void *o)
{
    int refs = o ? atomic_load(&((counted *)o)->refs) : 0;
    while (refs > 0)
        if (atomic_compare_exchange_weak(&((counted *)o)->refs, &refs, refs + 1))
            return 1;
    return 0;
}

/* Strings: the handle is the copy's char pointer. */

char *ceiadapteridatapath_string__construct(const char *p)
{
    char *s = p ? malloc(strlen(p) + 1) : NULL;
    return s ? strcpy(s, p) : NULL;
}

void ceiadapteridatapath_string__destruct(char *s)
{
    free(s);
}

static int string_equals(const char *a, const char *b)
{
    return (a && b) ? strcmp(a, b) == 0 : a == b;
}

static void string_store(char **field, const char *val)
{
    free(*field);
    *field = ceiadapteridatapath_string__construct(val);
}

/* Value objects. */

typedef struct { counted head; int32_t upper, lower; } integer64;
typedef struct { counted head; char *data; } uistring;
typedef struct { counted head; char *id; } rip_unit_id;
typedef struct { counted head; int32_t id; } bitmap_id;
typedef struct {
    counted head;
    bitmap_id *bitmap_id;
    int32_t engine_id, type;
    uint8_t compressed;
    int32_t size_x, size_y, resolution_x, resolution_y, transfer_size;
} bitmap_info;

#define VALUE(type)                                                                            \
    int32_t ceiadapteridatapath_##type##__add_ref(type *o) { return counted_add_ref(o); }      \
    void ceiadapteridatapath_##type##__remove_ref(type *o)                                     \
    {                                                                                          \
        if (counted_drop(o)) {                                                                 \
            type##_clear(o);                                                                   \
            free(o);                                                                           \
        }                                                                                      \
    }                                                                                          \
    type *ceiadapteridatapath_##type##__copy(const type *o)                                    \
    {                                                                                          \
        type *c = o ? counted_new(sizeof(type)) : NULL;                                        \
        if (c)                                                                                 \
            type##_copy_fields(c, o);                                                          \
        return c;                                                                              \
    }                                                                                          \
    int32_t ceiadapteridatapath_##type##__equals(const type *a, const type *b)                 \
    {                                                                                          \
        return (a && b) ? type##_equal_fields(a, b) : a == b;                                  \
    }

#define FIELD(type, ctype, field)                                                              \
    int32_t ceiadapteridatapath_##type##_get_##field(const type *o, ctype *val)                \
    {                                                                                          \
        if (!o)                                                                                \
            return 0;                                                                          \
        *val = o->field;                                                                       \
        return 1;                                                                              \
    }                                                                                          \
    void ceiadapteridatapath_##type##_set_##field(type *o, ctype val)                          \
    {                                                                                          \
        if (o)                                                                                 \
            o->field = val;                                                                    \
    }

#define STRING_FIELD(type, field)                                                              \
    int32_t ceiadapteridatapath_##type##_get_##field(const type *o, char **val)                \
    {                                                                                          \
        if (!o)                                                                                \
            return 0;                                                                          \
        *val = ceiadapteridatapath_string__construct(o->field);                                \
        return 1;                                                                              \
    }                                                                                          \
    void ceiadapteridatapath_##type##_set_##field(type *o, const char *val)                    \
    {                                                                                          \
        if (o)                                                                                 \
            string_store(&o->field, val);                                                      \
    }

#define integer64_clear(o)
#define integer64_copy_fields(c, o) (c->upper = o->upper, c->lower = o->lower)
#define integer64_equal_fields(a, b) (a->upper == b->upper && a->lower == b->lower)
#define uistring_clear(o) free(o->data)
#define uistring_copy_fields(c, o) string_store(&c->data, o->data)
#define uistring_equal_fields(a, b) string_equals(a->data, b->data)
#define rip_unit_id_clear(o) free(o->id)
#define rip_unit_id_copy_fields(c, o) string_store(&c->id, o->id)
#define rip_unit_id_equal_fields(a, b) string_equals(a->id, b->id)
#define bitmap_id_clear(o)
#define bitmap_id_copy_fields(c, o) (c->id = o->id)
#define bitmap_id_equal_fields(a, b) (a->id == b->id)
#define bitmap_info_clear(o) ceiadapteridatapath_bitmap_id__remove_ref(o->bitmap_id)

integer64 *ceiadapteridatapath_integer64__construct(void) { return counted_new(sizeof(integer64)); }
uistring *ceiadapteridatapath_uistring__construct(void) { return counted_new(sizeof(uistring)); }
rip_unit_id *ceiadapteridatapath_rip_unit_id__construct(void) { return counted_new(sizeof(rip_unit_id)); }
bitmap_id *ceiadapteridatapath_bitmap_id__construct(void) { return counted_new(sizeof(bitmap_id)); }

VALUE(integer64)
FIELD(integer64, int32_t, upper)
FIELD(integer64, int32_t, lower)
VALUE(uistring)
STRING_FIELD(uistring, data)
VALUE(rip_unit_id)
STRING_FIELD(rip_unit_id, id)
VALUE(bitmap_id)
FIELD(bitmap_id, int32_t, id)

static void bitmap_info_copy_fields(bitmap_info *c, const bitmap_info *o)
{
    c->bitmap_id = ceiadapteridatapath_bitmap_id__copy(o->bitmap_id);
    c->engine_id = o->engine_id;
    c->type = o->type;
    c->compressed = o->compressed;
    c->size_x = o->size_x;
    c->size_y = o->size_y;
    c->resolution_x = o->resolution_x;
    c->resolution_y = o->resolution_y;
    c->transfer_size = o->transfer_size;
}

static int bitmap_info_equal_fields(const bitmap_info *a, const bitmap_info *b)
{
    return ceiadapteridatapath_bitmap_id__equals(a->bitmap_id, b->bitmap_id) && a->engine_id == b->engine_id
        && a->type == b->type && a->compressed == b->compressed && a->size_x == b->size_x
        && a->size_y == b->size_y && a->resolution_x == b->resolution_x
        && a->resolution_y == b->resolution_y && a->transfer_size == b->transfer_size;
}

bitmap_info *ceiadapteridatapath_bitmap_info__construct(void)
{
    bitmap_info *o = counted_new(sizeof(bitmap_info));
    o->bitmap_id = ceiadapteridatapath_bitmap_id__construct();
    return o;
}

VALUE(bitmap_info)
FIELD(bitmap_info, int32_t, engine_id)
FIELD(bitmap_info, int32_t, type)
FIELD(bitmap_info, uint8_t, compressed)
FIELD(bitmap_info, int32_t, size_x)
FIELD(bitmap_info, int32_t, size_y)
FIELD(bitmap_info, int32_t, resolution_x)
FIELD(bitmap_info, int32_t, resolution_y)
FIELD(bitmap_info, int32_t, transfer_size)

/* The caller removes the reference that comes with the id. */
int32_t ceiadapteridatapath_bitmap_info_get_bitmap_id(const bitmap_info *o, bitmap_id **val)
{
    if (!o)
        return 0;
    ceiadapteridatapath_bitmap_id__add_ref(o->bitmap_id);
    *val = o->bitmap_id;
    return 1;
}

void ceiadapteridatapath_bitmap_info_set_bitmap_id(bitmap_info *o, const bitmap_id *val)
{
    if (!o)
        return;
    ceiadapteridatapath_bitmap_id__remove_ref(o->bitmap_id);
    o->bitmap_id = ceiadapteridatapath_bitmap_id__copy(val);
}

/* Interface objects, their methods tables in the field order of the *Delegates structs. */

typedef struct object object;

typedef struct { object *(*get_protocols_server)(object *, char *); } module_methods;
typedef struct { object *(*get_i_bitmap_transfer_protocol_server)(object *, object *); } protocols_methods;
typedef struct {
    void (*bind_to)(object *, char *);
    void (*unbind_from)(object *, char *);
    void (*validate_connection_request_ready)(object *, uint8_t);
    void (*bitmap_info_data)(object *, bitmap_info *);
} server_methods;
typedef struct {
    void (*bound_to)(object *, char *);
    void (*unbound_from)(object *, char *);
    void (*validate_connection_request)(object *, rip_unit_id *);
    void (*bitmap_request)(object *, bitmap_id *);
    void (*transfer_bitmap_request)(object *, bitmap_id *);
    void (*bitmap_request_ready)(object *, bitmap_id *);
} client_methods;

struct object {
    counted head;
    void *data;
    int32_t language;
    void (*on_release)(object *);
    object *target; /* set on a mirror: the object it reaches */
    object *mirror; /* the live mirror of this object */
    union { module_methods module; protocols_methods protocols; server_methods server; client_methods client; } table;
};

/* The ceiadapteridatapath object constructed last, which connect reaches. */
static object *registered;

static void object_remove_ref(object *o)
{
    if (!counted_drop(o))
        return;
    if (o->on_release)
        o->on_release(o);
    if (o->target) {
        o->target->mirror = NULL;
        object_remove_ref(o->target);
    }
    if (o == registered)
        registered = NULL;
    free(o);
}

/* Hands o across the boundary with one reference for the receiver: a mirror goes back to its
 * target, any other object goes as its mirror. */
static object *cross(object *o)
{
    if (!o)
        return NULL;
    if (o->target) {
        counted_add_ref(o->target);
        return o->target;
    }
    if (o->mirror) {
        counted_add_ref(o->mirror);
        return o->mirror;
    }
    o->mirror = counted_new(sizeof(object));
    o->mirror->target = o;
    counted_add_ref(o);
    return o->mirror;
}

/* A returned object crosses back, and what it crosses as takes over its reference. */
static object *cross_back(object *o)
{
    object *c = cross(o);
    object_remove_ref(o);
    return c;
}

#define INTERFACE(kind, methods_type, member, on_construct)                                     \
    int32_t ceiadapteridatapath_##kind##__add_ref(object *o) { return counted_add_ref(o); }     \
    int32_t ceiadapteridatapath_##kind##__try_add_ref(object *o) { return counted_try_add_ref(o); } \
    void ceiadapteridatapath_##kind##__remove_ref(object *o) { object_remove_ref(o); }          \
    void *ceiadapteridatapath_##kind##__data(const object *o) { return o ? o->data : NULL; }    \
    int32_t ceiadapteridatapath_##kind##__is_local(const object *o, int32_t language)           \
    {                                                                                           \
        return o && !o->target && o->language == language;                                     \
    }                                                                                           \
    object *ceiadapteridatapath_##kind##__construct(methods_type methods, void *data, int32_t language, \
                                                    void (*on_release)(object *))               \
    {                                                                                           \
        object *o = counted_new(sizeof(object));                                                \
        o->table.member = methods;                                                              \
        o->data = data;                                                                         \
        o->language = language;                                                                 \
        o->on_release = on_release;                                                             \
        on_construct;                                                                           \
        return o;                                                                               \
    }

/* A call on a mirror goes to its target; strings and value handles pass as they are. */
#define CALL(kind, member, method, arg_type)                                                    \
    void ceiadapteridatapath_##kind##_##method(object *o, arg_type arg)                         \
    {                                                                                           \
        object *t = (o && o->target) ? o->target : o;                                           \
        if (t)                                                                                  \
            t->table.member.method(t, arg);                                                     \
    }

INTERFACE(ceiadapteridatapath, module_methods, module, registered = o)
INTERFACE(ceiadapteridatapath_protocols, protocols_methods, protocols, )
INTERFACE(i_bitmap_transfer_protocol_server, server_methods, server, )
INTERFACE(i_bitmap_transfer_protocol_client, client_methods, client, )

object *ceiadapteridatapath_ceiadapteridatapath__connect(void)
{
    return cross(registered);
}

object *ceiadapteridatapath_ceiadapteridatapath_get_protocols_server(object *o, char *peer_name)
{
    if (!o)
        return NULL;
    if (!o->target)
        return o->table.module.get_protocols_server(o, peer_name);
    return cross_back(o->target->table.module.get_protocols_server(o->target, peer_name));
}

object *ceiadapteridatapath_ceiadapteridatapath_protocols_get_i_bitmap_transfer_protocol_server(object *o, object *client)
{
    object *arg, *ret;
    if (!o)
        return NULL;
    if (!o->target)
        return o->table.protocols.get_i_bitmap_transfer_protocol_server(o, client);
    arg = cross(client);
    ret = cross_back(o->target->table.protocols.get_i_bitmap_transfer_protocol_server(o->target, arg));
    object_remove_ref(arg);
    return ret;
}

CALL(i_bitmap_transfer_protocol_server, server, bind_to, char *)
CALL(i_bitmap_transfer_protocol_server, server, unbind_from, char *)
CALL(i_bitmap_transfer_protocol_server, server, validate_connection_request_ready, uint8_t)
CALL(i_bitmap_transfer_protocol_server, server, bitmap_info_data, bitmap_info *)
CALL(i_bitmap_transfer_protocol_client, client, bound_to, char *)
CALL(i_bitmap_transfer_protocol_client, client, unbound_from, char *)
CALL(i_bitmap_transfer_protocol_client, client, validate_connection_request, rip_unit_id *)
CALL(i_bitmap_transfer_protocol_client, client, bitmap_request, bitmap_id *)
CALL(i_bitmap_transfer_protocol_client, client, transfer_bitmap_request, bitmap_id *)
CALL(i_bitmap_transfer_protocol_client, client, bitmap_request_ready, bitmap_id *)
