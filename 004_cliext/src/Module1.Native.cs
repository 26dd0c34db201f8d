// Stand-in for the native half of the ExportMap assembly that the decompiler left out: the native
// value types Module1 points at (the C++ runtime's std types, the native export manager and its
// ExportGeometry data, ODA smart pointers) and the native functions Module1 calls. Module1 only
// hands these addresses on. Memory is taken from and given back to the process heap; the native
// export manager keeps nothing (the managed ExportHandler holds the layers and writes them), and
// the rest of the native code, which no managed path reaches, is not rebuilt.
using System;
using System.Runtime.InteropServices;
using TORLATIX.ValvaRia.ExportGeometry;
using TORLATIX.ValvaRia.ExportGeometry.Data;

namespace TORLATIX.ValvaRia.ExportGeometry
{
    /// <summary>
    /// ExportManager has no fields, but the explicit Size makes sizeof(ExportManager) 416, which is
    /// the number of bytes brg clears and so the least size a block must have before brg runs on
    /// it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 416)]
    internal struct ExportManager { }
    /// <summary>
    /// The adapter structs have no fields, and none of the functions below takes a pointer to any
    /// of them.
    /// </summary>
    internal struct ColorAdapter { }
    internal struct LabelAdapter { }
    internal struct LayerAdapter { }
    internal struct LineAdapter { }
    internal struct PointAdapter { }
}

namespace TORLATIX.ValvaRia.ExportGeometry.Data
{
    /// <summary>
    /// These data structs have no fields; Point, Line, Label and Layer appear as pointer parameters
    /// of functions below such as aph, apr and bsp, which throw before any dereference, so their
    /// empty layout is never read.
    /// </summary>
    internal struct Color { }
    internal struct Label { }
    internal struct Layer { }
    internal struct Line { }
    internal struct Point { }
    internal struct Property { }
}

namespace msclr.interop.details
{
    internal struct ol { }
}

/// <summary>
/// PtrHandle and the ic, ie, lf, lr and ls structs each nest an empty Buffer struct; being nested,
/// these do not hide System.Buffer, which memmove reaches by the plain name Buffer through the
/// using of System.
/// </summary>
internal struct PtrHandle
{
    public struct Buffer { }
}
/// <summary>
/// _iobuf has no fields; _lock_file, _unlock_file, fgetc, fputc, ungetc, setvbuf and aut take it as
/// a pointer, and all of them throw before using it.
/// </summary>
internal struct _iobuf { }
internal class c
{
    public class __l2
    {
        public struct eu { }
        public struct ev { }
        public struct ew { }
    }
}
internal class d
{
    public class __l2
    {
        public struct es { }
        public struct et { }
    }
}
internal class f
{
    public class __l2
    {
        public struct er { }
    }
}
internal class g
{
    public class __l2
    {
        public struct xl { }
    }
}
internal class h
{
    public class __l11
    {
        public struct xj { }
    }
}
internal struct hh { }
internal struct hl { }
internal class i
{
    public class __l2
    {
        public struct xb { }
        public struct xd { }
    }
}
internal struct ic
{
    public struct Buffer { }
}
internal struct ie
{
    public struct Buffer { }
}
internal struct il { }
internal struct iw { }
internal class j
{
    public class __l2
    {
        public struct xk { }
    }
}
internal class k
{
    public class __l2
    {
        public struct xg { }
        public struct xh { }
    }
}
internal struct ki { }
internal struct kj { }
internal struct ks { }
internal class l
{
    public class __l2
    {
        public struct xn { }
    }
}
internal struct lf
{
    public struct Buffer { }
}
internal struct lr
{
    public struct Buffer { }
}
internal struct ls
{
    public struct Buffer { }
}
internal struct mc { }
internal struct mt { }
internal struct mu { }
internal struct na { }
/// <summary>
/// std nests only field-less structs; gb and ht also hold the two enums below, and oz and pa each
/// nest an empty _Bxty.
/// </summary>
internal class std
{
    public struct _Container_base0 { }
    public struct _Container_base12 { }
    public struct _Facet_base { }
    public struct _Fake_allocator { }
    public struct _Fake_proxy_ptr_impl { }
    public struct _Iterator_base0 { }
    public struct _Iterator_base12 { }
    public struct _One_then_variadic_args_t { }
    public struct _Zero_then_variadic_args_t { }
    public struct codecvt_base { }
    public struct exception_ptr { }
    public struct ez { }
    public struct fa { }
    public struct fb { }
    public struct fc { }
    public struct fd { }
    public struct gb
    {
        /// <summary>
        /// With no explicit values, _From_lvalue is 0 and _From_rvalue is 1.
        /// </summary>
        public enum _Copy_tag { _From_lvalue, _From_rvalue }
    }
    public struct gf { }
    public struct gy { }
    public struct gz { }
    public struct hj { }
    public struct hr { }
    public struct hs { }
    public struct ht
    {
        /// <summary>
        /// _Newfl is 0, _Openfl 1 and _Closefl 2; aut takes this enum as its third argument but
        /// throws before reading it.
        /// </summary>
        public enum _Initfl { _Newfl, _Openfl, _Closefl }
    }
    public struct hu { }
    public struct hv { }
    public struct hx { }
    public struct hy { }
    public struct hz { }
    public struct ia { }
    public struct ib { }
    public struct ip { }
    public struct locale { }
    public struct nx
    {
        public struct sentry { }
    }
    public struct nz { }
    public struct oh { }
    public struct oq { }
    public struct os { }
    public struct ov { }
    public struct ow { }
    public struct oz
    {
        public struct _Bxty { }
    }
    public struct pa
    {
        public struct _Bxty { }
    }
    public struct pb { }
    public struct pd { }
    public struct pf { }
    public struct ph { }
    public struct pj { }
    public struct pl { }
    public struct po { }
    public struct pp { }
    public struct px { }
    public struct py { }
    public struct qd { }
    public struct qe { }
    public struct qf { }
    public struct qg { }
    public struct qh { }
    public struct qj { }
    public struct ql { }
    public struct qu { }
    public struct sj { }
    public struct sk { }
    public struct sl { }
    public struct sm { }
    public struct sn { }
    public struct so { }
    public struct sy { }
    public struct xc { }
    public struct xe { }
    public struct xf { }
    public struct xi { }
    public struct xm { }
    public struct xo { }
}
internal struct wq { }
internal struct xq { }

internal partial class Module1
{
    /// <summary>The one native export manager (CreateExportManager sets it).</summary>
    internal static unsafe ExportManager* ahy;

    /// <summary>
    /// Returning the exception instead of throwing it lets each function below write throw
    /// NotRebuilt(), which the compiler accepts as ending every path, so a function with a pointer
    /// or int result needs no return statement.
    /// </summary>
    private static Exception NotRebuilt()
    {
        return new NotSupportedException("native code of the drawing engine is not rebuilt");
    }

    /// <summary>
    /// The @ prefix lets the keyword new serve as the method name. Marshal.AllocHGlobal takes the
    /// block from the process heap without clearing it, which is why brg zeroes an ExportManager
    /// block before use, and it throws OutOfMemoryException when the heap cannot supply the size.
    /// </summary>
    internal static unsafe void* @new(uint size)
    {
        return (void*)Marshal.AllocHGlobal((int)size);
    }

    internal static unsafe void delete(void* memory, uint size)
    {
        Marshal.FreeHGlobal((IntPtr)memory);
    }

    /// <summary>The native export manager's constructor: a cleared block.</summary>
    internal static unsafe ExportManager* brg(ExportManager* manager)
    {
        // Clears exactly sizeof(ExportManager), 416 bytes, one at a time, so manager must point at
        // a writable block at least that large, such as one returned by @new(416).
        for (int index = 0; index < sizeof(ExportManager); index++)
            ((byte*)manager)[index] = 0;
        // Returning the pointer it was given lets a caller allocate and construct in one
        // expression.
        return manager;
    }

    /// <summary>The native export manager's destructor: it holds nothing to release.</summary>
    internal static unsafe void brp(ExportManager* manager)
    {
    }

    /// <summary>
    /// The parameters follow C's memmove order with destination first, while Buffer.MemoryCopy
    /// takes source first, so the two are swapped in the call.
    /// </summary>
    internal static unsafe void* memmove(void* destination, void* source, uint count)
    {
        // Because count is also passed as the destination size, MemoryCopy never rejects the copy
        // for length, so the caller must make sure destination holds count bytes. Overlapping
        // ranges are copied with the source bytes read before they are overwritten.
        Buffer.MemoryCopy(source, destination, count, count);
        return destination;
    }

    internal static double sqrt(double value)
    {
        // Math.Sqrt gives NaN for a negative value or NaN, and positive infinity for positive
        // infinity.
        return Math.Sqrt(value);
    }

    /// <summary>
    /// Every function from here to the end of the class ignores its arguments and throws the
    /// NotSupportedException from NotRebuilt, so none of them returns, allocates, frees or writes
    /// through a pointer.
    /// </summary>
    internal static unsafe void* AllocateAlignedBytes(uint count) { throw NotRebuilt(); }
    internal static unsafe std.qd* AllocateNodeBlock12(std.pl* allocator, uint count) { throw NotRebuilt(); }
    internal static unsafe std.qh* AllocateNodeBlock32(std.ph* allocator, uint count) { throw NotRebuilt(); }
    internal static unsafe std.qf* AllocateNodeBlock32Alt(std.pj* allocator, uint count) { throw NotRebuilt(); }
    internal static unsafe std.qj* AllocateNodeBlock48(std.pf* allocator, uint count) { throw NotRebuilt(); }
    internal static unsafe std.ql* AllocateNodeBlock64(std.pd* allocator, uint count) { throw NotRebuilt(); }
    internal static unsafe std.oq* AllocateTreeHeadNodes(std.po* allocator, uint count) { throw NotRebuilt(); }
    internal static unsafe void __ExceptionPtrCopy(void* target, void* source) { throw NotRebuilt(); }
    internal static unsafe void __ExceptionPtrDestroy(void* target) { throw NotRebuilt(); }
    internal static unsafe void _lock_file(_iobuf* file) { throw NotRebuilt(); }
    internal static unsafe void _unlock_file(_iobuf* file) { throw NotRebuilt(); }
    internal static unsafe int fgetc(_iobuf* file) { throw NotRebuilt(); }
    internal static unsafe int fputc(int character, _iobuf* file) { throw NotRebuilt(); }
    internal static unsafe int ungetc(int character, _iobuf* file) { throw NotRebuilt(); }
    internal static unsafe int setvbuf(_iobuf* file, sbyte* buffer, int mode, uint size) { throw NotRebuilt(); }
    internal static unsafe void ano(OdString* target, OdString* source) { throw NotRebuilt(); }
    internal static unsafe char* anp(OdString* value) { throw NotRebuilt(); }
    internal static unsafe int bom(OdString* value, char* other) { throw NotRebuilt(); }
    internal static unsafe void aph(Point* target, Point* source) { throw NotRebuilt(); }
    internal static unsafe void apr(Line* target, Line* source) { throw NotRebuilt(); }
    internal static unsafe void aps(Line* line) { throw NotRebuilt(); }
    internal static unsafe void aqr(Layer* layer) { throw NotRebuilt(); }
    internal static unsafe void arq(std.hs* stream, sbyte* name, int mode, int prot) { throw NotRebuilt(); }
    internal static unsafe void arr(std.hs* stream) { throw NotRebuilt(); }
    /// <summary>
    /// The two atl overloads differ in parameter order, a count then one character or a character
    /// pointer then a count; C# picks between them by argument types, and both throw.
    /// </summary>
    internal static unsafe std.gy* atl(std.gy* text, uint count, sbyte character) { throw NotRebuilt(); }
    internal static unsafe std.gy* atl(std.gy* text, sbyte* characters, uint count) { throw NotRebuilt(); }
    internal static unsafe void aut(std.ht* stream, _iobuf* file, std.ht._Initfl which) { throw NotRebuilt(); }
    internal static unsafe void auy(std.hx* list) { throw NotRebuilt(); }
    internal static unsafe void ave(std.hy* list) { throw NotRebuilt(); }
    internal static unsafe void avk(std.hz* list) { throw NotRebuilt(); }
    internal static unsafe void avw(std.ib* list) { throw NotRebuilt(); }
    internal static unsafe std.oh* bba(std.locale* locale) { throw NotRebuilt(); }
    internal static unsafe void bbd(std.hx* list, std.ql* where, Label* value) { throw NotRebuilt(); }
    internal static unsafe void bbi(std.hy* list, std.qj* where, Point* value) { throw NotRebuilt(); }
    internal static unsafe void bbn(std.hz* list, std.qh* where, Line* value) { throw NotRebuilt(); }
    internal static unsafe void bbs(std.ia* list, std.qf* where, OdGePoint3d* value) { throw NotRebuilt(); }
    internal static unsafe void bbx(std.ib* list, std.qd* where, OdString* value) { throw NotRebuilt(); }
    internal static unsafe void bcd(std.os* tree, std.po* allocator) { throw NotRebuilt(); }
    internal static unsafe void bcv(std.pj* allocator, std.qf* node) { throw NotRebuilt(); }
    internal static unsafe std.oq* bny(std.po* allocator, std.oq* head, std.ip* value) { throw NotRebuilt(); }
    internal static unsafe bool bqv(Label* current, Label* first, Label* other) { throw NotRebuilt(); }
    /// <summary>
    /// bsp, bsq and btb share the signature ExportManager pointer, Layer pointer, Point pointer,
    /// while bsw and bsy take a Label or a Line in the last place; each throws, so none stores
    /// anything in the manager block.
    /// </summary>
    internal static unsafe void bsp(ExportManager* manager, Layer* layer, Point* point) { throw NotRebuilt(); }
    internal static unsafe void bsq(ExportManager* manager, Layer* layer, Point* point) { throw NotRebuilt(); }
    internal static unsafe void bsw(ExportManager* manager, Layer* layer, Label* label) { throw NotRebuilt(); }
    internal static unsafe void bsy(ExportManager* manager, Layer* layer, Line* line) { throw NotRebuilt(); }
    internal static unsafe void btb(ExportManager* manager, Layer* layer, Point* point) { throw NotRebuilt(); }
    internal static unsafe void byj(ki* pointer, OdRxObject* value) { throw NotRebuilt(); }
    internal static unsafe void cbe(std.hx* list, std.ql* where, Label* value) { throw NotRebuilt(); }
    internal static unsafe bool cfg(std.codecvt_base* facet) { throw NotRebuilt(); }
    internal static unsafe int cfl(OdRefCounter* counter) { throw NotRebuilt(); }
    internal static unsafe void cfm(OdRefCounter* counter) { throw NotRebuilt(); }
    internal static unsafe void cfq(std.nz* value) { throw NotRebuilt(); }
    internal static unsafe void cge(std.hu* buffer) { throw NotRebuilt(); }
    internal static unsafe sbyte* cgh(std.hu* buffer) { throw NotRebuilt(); }
    internal static unsafe sbyte* cgj(std.hu* buffer) { throw NotRebuilt(); }
    internal static unsafe sbyte* cgk(std.hu* buffer) { throw NotRebuilt(); }
    internal static unsafe void cgr(std.hu* buffer) { throw NotRebuilt(); }
    internal static unsafe void cgs(std.hu* buffer, sbyte* first, sbyte* next, sbyte* end) { throw NotRebuilt(); }
    internal static unsafe void* chb(uint size) { throw NotRebuilt(); }
    internal static unsafe void che(OdString* text) { throw NotRebuilt(); }
    internal static unsafe void chf(OdString* text) { throw NotRebuilt(); }
    /// <summary>
    /// chh is overloaded, one form taking a single OdCmColor pointer and the other a target and a
    /// source, the same shape as chi; all three throw.
    /// </summary>
    internal static unsafe void chh(OdCmColor* color) { throw NotRebuilt(); }
    internal static unsafe void chh(OdCmColor* color, OdCmColor* source) { throw NotRebuilt(); }
    internal static unsafe void chi(OdCmColor* color, OdCmColor* source) { throw NotRebuilt(); }
    internal static unsafe void chj(OdCmColor* color) { throw NotRebuilt(); }
    internal static unsafe void chk(OdError* error, OdError* source) { throw NotRebuilt(); }
    internal static unsafe void chu(void* memory) { throw NotRebuilt(); }
    internal static unsafe void ciu(OdRxObject* value) { throw NotRebuilt(); }
    internal static unsafe OdRxClass* oddbDwgClassMapDesc(int index) { throw NotRebuilt(); }
    internal static unsafe void odrxFree(void* memory) { throw NotRebuilt(); }
}
