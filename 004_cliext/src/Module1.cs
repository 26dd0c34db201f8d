/*
 * Low-level pointer helpers that read and write native objects at fixed byte offsets, each
 * returning the target pointer where an assignment or initialiser allows chaining. One static
 * slot, ahy, holds the only ExportManager these helpers manage: CreateExportManager fills it,
 * GetExportManager reads it, and DestroyExportManager tears it down, so creation must come first.
 * List initialisers give each list one allocated node whose two link fields point back to itself,
 * and the Append helpers pass that stored node on. String helpers choose inline or pointed-to
 * characters from the capacity word at offset 20. The stream helpers share a one-byte put-back
 * slot at offset 60 with saved positions at offsets 80 and 84.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TORLATIX.ValvaRia.ExportGeometry;

internal partial class Module1
{
    /// <summary>
    /// Returns _Where unchanged and ignores _Size, so no memory is obtained; construction happens
    /// in storage the caller already has.
    /// </summary>
    internal unsafe static void* PlacementNew(uint _Size, void* _Where)
    {
        return _Where;
    }
    /// <summary>
    /// Hands the raw address of e to __ExceptionPtrDestroy; the storage of e itself is not released
    /// here.
    /// </summary>
    internal unsafe static void DestroyExceptionPtr(std.exception_ptr* e)
    {
        __ExceptionPtrDestroy((void*)e);
    }
    [SpecialName()]
    internal unsafe static std.exception_ptr* AssignExceptionPtr(std.exception_ptr* e, std.exception_ptr* _Rhs)
    {
        // Copies _Rhs into e through __ExceptionPtrCopy, then returns e so the result can be used
        // in a further expression.
        __ExceptionPtrCopy((void*)e, (void*)_Rhs);
        return e;
    }
    internal static int GetMaxSize()
    {
        // A fixed bound of int.MaxValue that does not depend on any input.
        return 2147483647;
    }
    internal unsafe static void* AllocateRaw(uint _Bytes)
    {
        // Requests exactly _Bytes from @new with no size adjustment.
        return @new(_Bytes);
    }
    internal static uint CheckLength(uint _Len)
    {
        // Returns _Len unchanged; no limit is applied at this point.
        return _Len;
    }
    internal unsafe static void ResetContainerBase(std._Container_base0* e)
    {
    }
    internal unsafe static void ResetContainerAllocator(std._Container_base0* e, std._Fake_allocator* A_0)
    {
    }
    internal unsafe static void ResetIteratorBase(std._Iterator_base0* e, void* A_0)
    {
    }
    internal unsafe static void AssignIteratorParent(std._Iterator_base12* e, std._Container_base12* _Parent)
    {
        // A null parent writes 0 rather than leaving the first word of e as it was. Otherwise the
        // first 32-bit word of _Parent is copied, so e and _Parent then hold the same value.
        if (_Parent != null)
        {
            *(int*)e = *(int*)_Parent;
        }
        else
        {
            *(int*)e = 0;
        }
    }
    internal unsafe static std._Fake_proxy_ptr_impl* InitProxyPtr(std._Fake_proxy_ptr_impl* e, std._Fake_allocator* A_0, std._Container_base0* A_1)
    {
        // Both extra arguments are ignored and e is returned as given.
        return e;
    }
    internal unsafe static void DestroyProxyPtr(std._Fake_proxy_ptr_impl* e)
    {
    }
    /// <summary>
    /// fgetc yields -1 at end of file or on error; in that case *_Byte is left untouched and false
    /// is returned. Any other value is narrowed to a signed byte, so a read of 200 is stored as
    /// -56.
    /// </summary>
    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ReadByte(sbyte* _Byte, _iobuf* _File)
    {
        int e = fgetc(_File);
        bool @as;
        if (e == -1)
        {
            @as = false;
        }
        else
        {
            *_Byte = (sbyte)e;
            @as = true;
        }
        return @as;
    }
    /// <summary>
    /// The signed byte is widened before fputc, which writes its low eight bits, so -56 goes out as
    /// byte 200. The result is false only when fputc reports -1.
    /// </summary>
    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool WriteByte(sbyte _Byte, _iobuf* _File)
    {
        int e;
        if (fputc((int)_Byte, _File) == -1)
        {
            e = 0;
        }
        else
        {
            e = 1;
        }
        return (byte)e != 0;
    }
    /// <summary>
    /// The byte is reinterpreted as unsigned before ungetc, so a stored -1 is pushed as 255 and
    /// does not collide with the -1 that ungetc rejects. The result is false only when ungetc
    /// returns -1.
    /// </summary>
    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool UngetByte(sbyte* _Byte, _iobuf* _File)
    {
        int e;
        if (ungetc((byte)(*_Byte), _File) == -1)
        {
            e = 0;
        }
        else
        {
            e = 1;
        }
        return (byte)e != 0;
    }
    internal unsafe static OdString* InitOdString(OdString* e)
    {
        // Runs chf on e in place and returns the same pointer.
        chf(e);
        return e;
    }
    internal unsafe static OdStringData* GetOdStringData(OdString* e)
    {
        // Reads the pointer held in the first field of e; nothing is copied.
        return *(OdStringData**)e;
    }
    internal unsafe static OdBaseObjectPtr* AssignObjectPtr(OdBaseObjectPtr* e, OdRxObject* pSource)
    {
        *(OdRxObject**)e = pSource;
        return e;
    }
    internal unsafe static OdRxObject* GetRxObject(OdRxObjectPtr* e)
    {
        return *(OdRxObject**)e;
    }
    [SpecialName()]
    internal unsafe static OdDbHandle* AssignHandle(OdDbHandle* e, OdDbHandle* value)
    {
        *(long*)e = *(long*)value;
        return e;
    }
    [SpecialName()]
    internal unsafe static OdCmEntityColor* AssignEntityColor(OdCmEntityColor* e, OdCmEntityColor* color)
    {
        *(int*)e = *(int*)color;
        return e;
    }
    [SpecialName()]
    internal unsafe static OdCmTransparency* AssignTransparency(OdCmTransparency* e, OdCmTransparency* transparency)
    {
        *(int*)e = *(int*)transparency;
        return e;
    }
    internal unsafe static OdGeVector2d* ZeroVector2d(OdGeVector2d* e)
    {
        *(double*)e = 0d;
        *(double*)((byte*)e + 8) = 0d;
        return e;
    }
    internal unsafe static OdGePoint2d* ZeroPoint2d(OdGePoint2d* e)
    {
        *(double*)e = 0d;
        *(double*)((byte*)e + 8) = 0d;
        return e;
    }
    internal unsafe static OdGePoint3d* ZeroPoint3d(OdGePoint3d* e)
    {
        *(double*)e = 0d;
        *(double*)((byte*)e + 8) = 0d;
        *(double*)((byte*)e + 16) = 0d;
        return e;
    }
    internal unsafe static OdGePoint3d* SetPoint3d(OdGePoint3d* e, double xx, double yy, double zz)
    {
        *(double*)e = xx;
        *(double*)((byte*)e + 8) = yy;
        *(double*)((byte*)e + 16) = zz;
        return e;
    }
    [SpecialName()]
    internal unsafe static std.hj* AssignStdHj(std.hj* e, std.hj* A_0)
    {
        // A_0 is never read; e is returned as it was.
        return e;
    }
    internal unsafe static OdGePoint3d* GetGripPoint(OdDbGripData* e)
    {
        // Yields the address of a point embedded at offset 8. GetGripPosition instead dereferences
        // a pointer stored at offset 32, so the two can refer to different points.
        return (OdGePoint3d*)((byte*)e + 8);
    }
    internal unsafe static void* GetGripOwner(OdDbGripData* e)
    {
        // Reads the owner pointer at offset 0; GetGripClass reads the next pointer at offset 4,
        // which places pointers four bytes apart.
        return *(void**)e;
    }
    internal unsafe static OdRxClass* GetGripClass(OdDbGripData* e)
    {
        return *(OdRxClass**)((byte*)e + 4);
    }
    internal unsafe static OdGePoint3d* GetGripPosition(OdDbGripData* e)
    {
        return *(OdGePoint3d**)((byte*)e + 32);
    }
    internal unsafe static uint GetGripFlags(OdDbGripData* e)
    {
        // The 32-bit word at offset 60 is reinterpreted as unsigned, so a stored -1 comes back as
        // 4294967295.
        return (uint)(*(int*)((byte*)e + 60));
    }
    internal unsafe static void DestroyStdHr(std.hr* e)
    {
        // Passes the same address to bcd under two pointer types; DestroyStdGb does the same.
        bcd((std.os*)e, (std.po*)e);
    }
    internal unsafe static ExportManager* GetExportManager()
    {
        // Returns whatever CreateExportManager last stored in ahy, without any check.
        return ahy;
    }
    internal unsafe static void CreateExportManager()
    {
        // The 416-byte size must match the size passed to delete in DestroyExportManager and
        // DeleteExportManager.
        ExportManager* ptr = (ExportManager*)(@new(416u));
        bool constructed = false;
        ExportManager* result;
        try
        {
            // If @new returns null, brg is skipped and ahy becomes null instead of pointing at
            // unconstructed memory.
            if (ptr != null)
            {
                result = brg(ptr);
            }
            else
            {
                result = null;
            }
            // Reached only after brg returns normally. If brg throws, the finally block frees the
            // 416 bytes before the exception propagates, and ahy is never assigned.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)ptr, 416u);
            }
        }
        ahy = result;
    }
    internal unsafe static void DestroyExportManager()
    {
        ExportManager* e = ahy;
        // Runs brp on the stored instance and then frees its 416-byte block; nothing happens when
        // ahy is null.
        if (ahy != null)
        {
            brp(ahy);
            delete((void*)e, 416u);
        }
    }
    internal unsafe static void* DeleteExportManager(ExportManager* e, uint A_0)
    {
        // brp always runs, but the memory is freed only when bit 0 of A_0 is set. For example, A_0
        // = 0 only runs brp, while A_0 = 1 or 3 also deletes. e is returned in both cases.
        brp(e);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)e, 416u);
        }
        return (void*)e;
    }
    internal unsafe static f.__l2.er* InitPointRef(f.__l2.er* e, PointAdapter* _This)
    {
        *(PointAdapter**)e = _This;
        return e;
    }
    internal unsafe static d.__l2.es* InitLineRef(d.__l2.es* e, LineAdapter* _This)
    {
        *(LineAdapter**)e = _This;
        return e;
    }
    internal unsafe static d.__l2.et* InitLineRefAlt(d.__l2.et* e, LineAdapter* _This)
    {
        *(LineAdapter**)e = _This;
        return e;
    }
    internal unsafe static void DestroyLabel(TORLATIX.ValvaRia.ExportGeometry.Data.Label* e)
    {
        // The start of the label is treated as an OdString and passed to che; DestroyLabelAdapter
        // does the same for LabelAdapter.
        che((OdString*)e);
    }
    internal unsafe static TORLATIX.ValvaRia.ExportGeometry.Data.Color* InitColor(TORLATIX.ValvaRia.ExportGeometry.Data.Color* e)
    {
        // Initialises the colour with the one-argument chh, whereas AssignColor uses the
        // two-argument chh and AssignColorValue uses chi.
        chh((OdCmColor*)e);
        return e;
    }
    internal unsafe static void DestroyColor(TORLATIX.ValvaRia.ExportGeometry.Data.Color* e)
    {
        // DestroyColor and DestroyColorAdapter both pass their start address to chj.
        chj((OdCmColor*)e);
    }
    [SpecialName()]
    internal unsafe static TORLATIX.ValvaRia.ExportGeometry.Data.Color* AssignColor(TORLATIX.ValvaRia.ExportGeometry.Data.Color* e, TORLATIX.ValvaRia.ExportGeometry.Data.Color* A_0)
    {
        chh((OdCmColor*)e, (OdCmColor*)A_0);
        return e;
    }
    internal unsafe static void DestroyColorAdapter(ColorAdapter* e)
    {
        chj((OdCmColor*)e);
    }
    internal unsafe static TORLATIX.ValvaRia.ExportGeometry.Data.Color* AssignColorValue(TORLATIX.ValvaRia.ExportGeometry.Data.Color* e, TORLATIX.ValvaRia.ExportGeometry.Data.Color* A_0)
    {
        chi((OdCmColor*)e, (OdCmColor*)A_0);
        return e;
    }
    internal unsafe static c.__l2.eu* InitLayerRef(c.__l2.eu* e, LayerAdapter* _This)
    {
        *(LayerAdapter**)e = _This;
        return e;
    }
    internal unsafe static c.__l2.ev* InitLayerRefAlt(c.__l2.ev* e, LayerAdapter* _This)
    {
        *(LayerAdapter**)e = _This;
        return e;
    }
    internal unsafe static c.__l2.ew* InitLayerRefSecond(c.__l2.ew* e, LayerAdapter* _This)
    {
        *(LayerAdapter**)e = _This;
        return e;
    }
    internal unsafe static TORLATIX.ValvaRia.ExportGeometry.Data.Property* AssignProperty(TORLATIX.ValvaRia.ExportGeometry.Data.Property* e, TORLATIX.ValvaRia.ExportGeometry.Data.Property* A_0)
    {
        *(double*)e = *(double*)A_0;
        *(ushort*)((byte*)e + 8) = *(ushort*)((byte*)A_0 + 8);
        *(double*)((byte*)e + 16) = *(double*)((byte*)A_0 + 16);
        chi((OdCmColor*)((byte*)e + 24), (OdCmColor*)((byte*)A_0 + 24));
        *(double*)((byte*)e + 40) = *(double*)((byte*)A_0 + 40);
        chi((OdCmColor*)((byte*)e + 48), (OdCmColor*)((byte*)A_0 + 48));
        return e;
    }
    internal unsafe static void DestroyLine(LineAdapter* e)
    {
        // Hands the adapter to aps viewed as a Line; DestroyLayer does the same with aqr and
        // Layer.
        aps((TORLATIX.ValvaRia.ExportGeometry.Data.Line*)e);
    }
    internal unsafe static void DestroyLabelAdapter(LabelAdapter* e)
    {
        che((OdString*)e);
    }
    internal unsafe static void DestroyStdHs(std.hs* e)
    {
        // Both calls act on the address 104 bytes into e, first arr and then cfq.
        std.hs* ptr = (std.hs*)((byte*)e + 104);
        arr(ptr);
        cfq((std.nz*)ptr);
    }
    internal unsafe static void DestroyLayer(LayerAdapter* e)
    {
        aqr((TORLATIX.ValvaRia.ExportGeometry.Data.Layer*)e);
    }
    internal unsafe static void ImbueStream(std.ht* e, std.locale* _Loc)
    {
        // The pointer obtained from the locale is run through cfg. If cfg reports true, the slot
        // at offset 56 is cleared and cgr is skipped; otherwise the pointer is stored and cgr
        // runs. SetStreamCodecvt applies the same rule to a pointer supplied directly.
        std.oh* ptr = bba(_Loc);
        if (cfg((std.codecvt_base*)ptr))
        {
            *(std.oh**)((byte*)e + 56) = null;
        }
        else
        {
            *(std.oh**)((byte*)e + 56) = ptr;
            cgr((std.hu*)e);
        }
    }
    internal unsafe static std.hu* SetStreamBuffer(std.ht* e, sbyte* _Buffer, long _Count)
    {
        _iobuf* ptr = *(_iobuf**)((byte*)e + 76);
        int mode;
        // A null buffer together with a zero count selects mode 4; every other combination selects
        // mode 0.
        if (_Buffer == null && _Count == 0L)
        {
            mode = 4;
        }
        else
        {
            mode = 0;
        }
        std.hu* @as;
        // setvbuf is attempted only when a file handle is stored at offset 76. aut re-initialises
        // the stream only if setvbuf returns 0; otherwise null is returned.
        if (ptr != null && setvbuf(ptr, _Buffer, mode, (uint)_Count) == 0)
        {
            aut(e, *(_iobuf**)((byte*)e + 76), std.ht._Initfl._Openfl);
            @as = (std.hu*)e;
        }
        else
        {
            @as = null;
        }
        return @as;
    }
    internal unsafe static uint* SelectPointer(uint* _Left, uint* _Right)
    {
        uint* e;
        // The pointed-to values are compared as unsigned, and the pointer to the smaller one is
        // returned, with ties going to _Left. For example, 3 against 7 returns _Left, and 7
        // against 3 returns _Right.
        if ((uint)(*(int*)_Right) >= (uint)(*(int*)_Left))
        {
            e = _Left;
        }
        else
        {
            e = _Right;
        }
        return e;
    }
    internal unsafe static int PutBackChar(std.ht* e, int _Meta)
    {
        std.ht* ptr;
        // First stage: cgj must be non-null and cgk must lie below it.
        if (cgj((std.hu*)e) != null && (byte*)cgk((std.hu*)e) < (byte*)cgj((std.hu*)e))
        {
            // The byte just before cgj is compared as unsigned, so it matches only a _Meta between
            // 0 and 255. For example, byte 0xE9 matches 233 but not -23. A _Meta of -1 passes
            // without any comparison.
            if ((byte)(_Meta == -1 ? 1 : 0) != 0 || (byte)((byte)(*(sbyte*)((byte*)cgj((std.hu*)e) - 1)) == _Meta ? 1 : 0) != 0)
            {
                cge((std.hu*)e);
                int result;
                // cge has already been called. A -1 request reports 0, and any other value is
                // returned unchanged.
                if (_Meta == -1)
                {
                    result = 0;
                }
                else
                {
                    result = _Meta;
                }
                return result;
            }
        }
        _iobuf* handle = *(_iobuf**)((byte*)e + 76);
        // The later stages need a file handle and a _Meta other than -1; otherwise the result is
        // -1.
        if (handle != null && (byte)(_Meta == -1 ? 1 : 0) == 0)
        {
            // ungetc is tried only while the pointer at offset 56 is null. If ungetc fails,
            // control falls through to the one-byte slot.
            if (*(int*)((byte*)e + 56) == 0)
            {
                int num;
                if (ungetc((byte)_Meta, handle) == -1)
                {
                    num = 0;
                }
                else
                {
                    num = 1;
                }
                if ((byte)num != 0)
                {
                    return _Meta;
                }
            }
            ptr = (std.ht*)((byte*)e + 60);
            // If cgj already refers to the slot at offset 60, the slot is occupied, so a second
            // put-back fails with -1. Otherwise the byte is stored there and RebindStreamBuffer
            // makes the slot the current range.
            if ((byte*)cgj((std.hu*)e) != (byte*)ptr)
            {
                *(sbyte*)ptr = (sbyte)_Meta;
                RebindStreamBuffer(e);
                return _Meta;
            }
            return -1;
        }
        return -1;
    }
    internal unsafe static sbyte ConvertMetaToChar(int* _Meta)
    {
        // Keeps only the low eight bits; for example, 0x141 becomes 0x41.
        return (sbyte)(*_Meta);
    }
    internal unsafe static void UnlockFile(std.ht* e)
    {
        _iobuf* handle = *(_iobuf**)((byte*)e + 76);
        // Unlocks only when a handle is stored at offset 76; calls must pair with LockFile on the
        // same stream.
        if (handle != null)
        {
            _unlock_file(handle);
        }
    }
    internal unsafe static void LockFile(std.ht* e)
    {
        _iobuf* handle = *(_iobuf**)((byte*)e + 76);
        if (handle != null)
        {
            _lock_file(handle);
        }
    }
    internal unsafe static void OpenFileFromString(std.hs* e, std.gy* _Str, int _Mode, int _Prot)
    {
        sbyte* ptr = (sbyte*)_Str;
        int capacity;
        // A capacity word at offset 20 of 16 or more means the characters are reached through the
        // pointer at offset 0. Otherwise they sit inline from offset 0. The resulting pointer goes
        // to arq with _Mode and _Prot.
        if (16u > (uint)(*(int*)((byte*)_Str + 20)))
        {
            capacity = 0;
        }
        else
        {
            capacity = 1;
        }
        if ((byte)capacity != 0)
        {
            ptr = *(sbyte**)_Str;
        }
        arq(e, ptr, _Mode, _Prot);
    }
    internal unsafe static void DestroyStdHx(std.hx* e)
    {
        auy(e);
    }
    internal unsafe static void AppendLabel(std.hx* e, TORLATIX.ValvaRia.ExportGeometry.Data.Label* _Val)
    {
        // Passes the node pointer stored at offset 0 to bbd along with the value. AppendPoint,
        // AppendLine, AppendPoint3d and AppendString do the same with bbi, bbn, bbs and bbx.
        bbd(e, *(std.ql**)e, _Val);
    }
    internal unsafe static std.hx* InitLabelList(std.hx* e)
    {
        *(int*)((byte*)e + 4) = 0;
        *(int*)e = 0;
        InitListNode(e);
        return e;
    }
    internal unsafe static void DestroyPointList(std.hy* e)
    {
        ave(e);
    }
    internal unsafe static void AppendPoint(std.hy* e, TORLATIX.ValvaRia.ExportGeometry.Data.Point* _Val)
    {
        bbi(e, *(std.qj**)e, _Val);
    }
    internal unsafe static std.hy* InitPointList(std.hy* e)
    {
        *(int*)((byte*)e + 4) = 0;
        *(int*)e = 0;
        InitPfList(e);
        return e;
    }
    internal unsafe static void DestroyLineList(std.hz* e)
    {
        avk(e);
    }
    internal unsafe static void AppendLine(std.hz* e, TORLATIX.ValvaRia.ExportGeometry.Data.Line* _Val)
    {
        bbn(e, *(std.qh**)e, _Val);
    }
    internal unsafe static std.hz* InitLineList(std.hz* e)
    {
        *(int*)((byte*)e + 4) = 0;
        *(int*)e = 0;
        InitPhList(e);
        return e;
    }
    internal unsafe static void DestroyPoint3dList(std.ia* e)
    {
        // Unlike the other list destroyers, this one goes through DestroyPjList rather than
        // calling a helper directly.
        DestroyPjList(e);
    }
    internal unsafe static void AppendPoint3d(std.ia* e, OdGePoint3d* _Val)
    {
        bbs(e, *(std.qf**)e, _Val);
    }
    internal unsafe static std.ia* InitPoint3dList(std.ia* e)
    {
        *(int*)((byte*)e + 4) = 0;
        *(int*)e = 0;
        InitPjList(e);
        return e;
    }
    internal unsafe static void DestroyStringList(std.ib* e)
    {
        avw(e);
    }
    internal unsafe static void AppendString(std.ib* e, OdString* _Val)
    {
        bbx(e, *(std.qd**)e, _Val);
    }
    internal unsafe static std.ib* InitStringList(std.ib* e)
    {
        *(int*)((byte*)e + 4) = 0;
        *(int*)e = 0;
        InitPlList(e);
        return e;
    }
    [SpecialName()]
    internal unsafe static ic* AssignRefBuffer(ic* e, ic* source)
    {
        // Copies the data pointer from source and calls cfm on the header 16 bytes below it. The
        // header is always found by subtraction, so data at byte 116 means a header at byte 100.
        // The other Assign*Buffer helpers and the Get*Buffer accessors rely on the same 16-byte
        // gap.
        byte* num = *(byte**)source;
        *(byte**)e = num;
        cfm((OdRefCounter*)(num - 16));
        return e;
    }
    [SpecialName()]
    internal unsafe static ie* AssignIeBuffer(ie* e, ie* source)
    {
        byte* num = *(byte**)source;
        *(byte**)e = num;
        cfm((OdRefCounter*)(num - 16));
        return e;
    }
    internal unsafe static void DestroyStdGb(std.gb* e)
    {
        bcd((std.os*)e, (std.po*)e);
    }
    [SpecialName()]
    internal unsafe static lf* AssignLfBuffer(lf* e, lf* source)
    {
        byte* num = *(byte**)source;
        *(byte**)e = num;
        cfm((OdRefCounter*)(num - 16));
        return e;
    }
    [SpecialName()]
    internal unsafe static PtrHandle* AssignHiBuffer(PtrHandle* e, PtrHandle* source)
    {
        byte* num = *(byte**)source;
        *(byte**)e = num;
        cfm((OdRefCounter*)(num - 16));
        return e;
    }
    [SpecialName()]
    internal unsafe static lr* AssignLrBuffer(lr* e, lr* source)
    {
        byte* num = *(byte**)source;
        *(byte**)e = num;
        cfm((OdRefCounter*)(num - 16));
        return e;
    }
    [SpecialName()]
    internal unsafe static ls* AssignLsBuffer(ls* e, ls* source)
    {
        byte* num = *(byte**)source;
        *(byte**)e = num;
        cfm((OdRefCounter*)(num - 16));
        return e;
    }
    internal unsafe static sbyte* ReleaseBuffer(msclr.interop.details.ol* e)
    {
        // Returns the stored pointer and then nulls the field, so e no longer refers to the block
        // afterwards.
        sbyte* result = *(sbyte**)e;
        *(sbyte**)e = null;
        return result;
    }
    internal unsafe static sbyte* GetBufferPointer(msclr.interop.details.ol* e)
    {
        return *(sbyte**)e;
    }
    internal unsafe static void FreeBuffer(msclr.interop.details.ol* e)
    {
        // Passes the stored pointer to chu without changing the field.
        chu(*(sbyte**)e);
    }
    internal unsafe static msclr.interop.details.ol* AllocateBuffer(msclr.interop.details.ol* e, uint _size)
    {
        *(sbyte**)e = (sbyte*)chb(_size);
        return e;
    }
    internal unsafe static void ResizeString(std.gy* e, uint _Newsize, sbyte _Ch)
    {
        sbyte* ptr;
        // The current length is read from offset 16.
        uint num = (uint)(*(int*)((byte*)e + 16));
        // When shrinking or keeping the same size, the new length goes to offset 16 and a zero
        // byte goes at index _Newsize. When growing, atl receives the difference and _Ch; for
        // example, going from 5 to 8 passes 3.
        if (_Newsize <= num)
        {
            *(int*)((byte*)e + 16) = (int)_Newsize;
            ptr = (sbyte*)e;
            int capacity;
            // A capacity of 15 selects the inline bytes, and 16 or more selects the pointer at
            // offset 0.
            if (16u > (uint)(*(int*)((byte*)e + 20)))
            {
                capacity = 0;
            }
            else
            {
                capacity = 1;
            }
            if ((byte)capacity != 0)
            {
                ptr = *(sbyte**)e;
            }
            *(sbyte*)((byte*)ptr + (int)_Newsize) = 0;
        }
        else
        {
            atl(e, _Newsize - num, _Ch);
        }
    }
    internal unsafe static sbyte* GetStringData(std.gy* e)
    {
        // Uses the same inline-or-pointer choice as the other string helpers and returns the start
        // of the characters.
        sbyte* ptr = (sbyte*)e;
        int capacity;
        if (16u > (uint)(*(int*)((byte*)e + 20)))
        {
            capacity = 0;
        }
        else
        {
            capacity = 1;
        }
        if ((byte)capacity != 0)
        {
            ptr = *(sbyte**)e;
        }
        return ptr;
    }
    internal unsafe static sbyte* GetStringDataAt(std.gy* e, uint _Off)
    {
        sbyte* ptr = (sbyte*)e;
        int capacity;
        if (16u > (uint)(*(int*)((byte*)e + 20)))
        {
            capacity = 0;
        }
        else
        {
            capacity = 1;
        }
        if ((byte)capacity != 0)
        {
            ptr = *(sbyte**)e;
        }
        // The offset is added without comparing it to the length at offset 16, so callers must
        // keep _Off within the string.
        return ptr + (int)_Off;
    }
    internal unsafe static std.gy* AppendCString(std.gy* e, sbyte* _Ptr)
    {
        sbyte* ptr = _Ptr;
        // An empty string skips the loop and leaves the count at 0.
        if (*_Ptr != 0)
        {
            do
            {
                ptr++;
            }
            while (*ptr != 0);
        }
        // The count excludes the terminator; "abc" gives 3, and the pointer and that count are
        // passed to atl.
        int count = (int)(ptr - _Ptr);
        return atl(e, _Ptr, (uint)count);
    }
    internal unsafe static void DestroyStdOv(std.ov* e)
    {
    }
    internal unsafe static void DestroyStdOw(std.ow* e)
    {
    }
    internal unsafe static void DestroyStdOz(std.oz* e)
    {
    }
    internal unsafe static void DestroyStdPa(std.pa* e)
    {
    }
    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsSentryOk(std.nx.sentry* e)
    {
        // Any non-zero byte at offset 4 counts as true.
        return *(byte*)((byte*)e + 4) != 0;
    }
    internal unsafe static void DestroyLsBuffer(ls.Buffer* e)
    {
        // Each Destroy*Buffer helper calls the same cfm used by the Assign*Buffer helpers, applied
        // to the header itself.
        cfm((OdRefCounter*)e);
    }
    internal unsafe static void DestroyLrBuffer(lr.Buffer* e)
    {
        cfm((OdRefCounter*)e);
    }
    internal unsafe static void DestroyHiBuffer(PtrHandle.Buffer* e)
    {
        cfm((OdRefCounter*)e);
    }
    internal unsafe static OdDbStub** GetHiBufferItems(PtrHandle.Buffer* e)
    {
        // Items begin 16 bytes after the header, which matches the 16 subtracted in GetHiBuffer;
        // GetLfBufferData uses the same offset.
        return (OdDbStub**)((byte*)e + 16);
    }
    internal unsafe static void DestroyLfBuffer(lf.Buffer* e)
    {
        cfm((OdRefCounter*)e);
    }
    internal unsafe static double* GetLfBufferData(lf.Buffer* e)
    {
        return (double*)((byte*)e + 16);
    }
    internal unsafe static void DestroyIeBuffer(ie.Buffer* e)
    {
        cfm((OdRefCounter*)e);
    }
    internal unsafe static void DestroyIcBuffer(ic.Buffer* e)
    {
        cfm((OdRefCounter*)e);
    }
    internal unsafe static long GetHvTotal(std.hv* e)
    {
        // Adds the 64-bit values at offsets 8 and 0; for example, 100 and 20 give 120.
        return *(long*)((byte*)e + 8) + *(long*)e;
    }
    internal unsafe static void RebindStreamBuffer(std.ht* e)
    {
        std.ht* ptr = (std.ht*)((byte*)e + 60);
        // The current positions are saved at offsets 80 and 84 only when cgk is not already the
        // slot, so the saved pair never ends up pointing at the slot itself.
        if ((byte*)cgk((std.hu*)e) != (byte*)ptr)
        {
            *(sbyte**)((byte*)e + 80) = (sbyte*)cgk((std.hu*)e);
            *(sbyte**)((byte*)e + 84) = (sbyte*)cgh((std.hu*)e);
        }
        // All three positions are set to the slot at offset 60, with the end at 61, which makes a
        // one-byte range.
        cgs((std.hu*)e, (sbyte*)ptr, (sbyte*)ptr, (sbyte*)((byte*)e + 61));
    }
    internal unsafe static void RestoreStreamBuffer(std.ht* e)
    {
        // Acts only while cgk is the slot address, and restores the pair that RebindStreamBuffer
        // saved.
        if ((byte*)cgk((std.hu*)e) == (byte*)e + 60)
        {
            sbyte* num = *(sbyte**)((byte*)e + 80);
            cgs((std.hu*)e, num, num, *(sbyte**)((byte*)e + 84));
        }
    }
    internal unsafe static void SetStreamCodecvt(std.ht* e, std.oh* _Newcvt)
    {
        // Same rule as in ImbueStream: if cfg reports true the pointer is cleared, otherwise it is
        // stored and cgr runs.
        if (cfg((std.codecvt_base*)_Newcvt))
        {
            *(std.oh**)((byte*)e + 56) = null;
        }
        else
        {
            *(std.oh**)((byte*)e + 56) = _Newcvt;
            cgr((std.hu*)e);
        }
    }
    internal unsafe static std.pd* CastToPd(std.hx* e)
    {
        return (std.pd*)e;
    }
    internal unsafe static void InitListNode(std.hx* e)
    {
        // A single node is allocated, both of its links (offsets 0 and 4) are set to the node
        // itself, and it is stored at offset 0 of e. InitPfList, InitPhList, InitPjList and
        // InitPlList repeat this with their own allocators.
        std.ql* ptr = AllocateNodeBlock64((std.pd*)e, 1u);
        *(std.ql**)ptr = ptr;
        *(std.ql**)((byte*)ptr + 4) = ptr;
        *(std.ql**)e = ptr;
    }
    internal unsafe static std.ez* CopyListHead(std.hx* e, std.ez* p)
    {
        *(int*)p = *(int*)e;
        return p;
    }
    internal unsafe static std.pd* AssignPd(std.pd* e, std.pd* _Al)
    {
        return e;
    }
    internal unsafe static std.pf* CastToPf(std.hy* e)
    {
        return (std.pf*)e;
    }
    internal unsafe static void InitPfList(std.hy* e)
    {
        std.qj* ptr = AllocateNodeBlock48((std.pf*)e, 1u);
        *(std.qj**)ptr = ptr;
        *(std.qj**)((byte*)ptr + 4) = ptr;
        *(std.qj**)e = ptr;
    }
    internal unsafe static std.fa* CopyPfHead(std.hy* e, std.fa* p)
    {
        *(int*)p = *(int*)e;
        return p;
    }
    internal unsafe static std.pf* AssignPf(std.pf* e, std.pf* _Al)
    {
        return e;
    }
    internal unsafe static std.ph* CastToPh(std.hz* e)
    {
        return (std.ph*)e;
    }
    internal unsafe static void InitPhList(std.hz* e)
    {
        std.qh* ptr = AllocateNodeBlock32((std.ph*)e, 1u);
        *(std.qh**)ptr = ptr;
        *(std.qh**)((byte*)ptr + 4) = ptr;
        *(std.qh**)e = ptr;
    }
    internal unsafe static std.fb* CopyPhHead(std.hz* e, std.fb* p)
    {
        *(int*)p = *(int*)e;
        return p;
    }
    internal unsafe static std.ph* AssignPh(std.ph* e, std.ph* _Al)
    {
        return e;
    }
    internal unsafe static std.pj* CastToPj(std.ia* e)
    {
        return (std.pj*)e;
    }
    internal unsafe static void InitPjList(std.ia* e)
    {
        std.qf* ptr = AllocateNodeBlock32Alt((std.pj*)e, 1u);
        *(std.qf**)ptr = ptr;
        *(std.qf**)((byte*)ptr + 4) = ptr;
        *(std.qf**)e = ptr;
    }
    internal unsafe static void DestroyPjList(std.ia* e)
    {
        // bcv runs with the stored node first, and that node is then freed with size 32, which has
        // to match what AllocateNodeBlock32Alt reserved.
        bcv((std.pj*)e, *(std.qf**)e);
        delete(*(void**)e, 32u);
    }
    internal unsafe static std.fc* CopyPjHead(std.ia* e, std.fc* p)
    {
        *(int*)p = *(int*)e;
        return p;
    }
    internal unsafe static std.pj* AssignPj(std.pj* e, std.pj* _Al)
    {
        return e;
    }
    internal unsafe static std.pl* CastToPl(std.ib* e)
    {
        return (std.pl*)e;
    }
    internal unsafe static void InitPlList(std.ib* e)
    {
        std.qd* ptr = AllocateNodeBlock12((std.pl*)e, 1u);
        *(std.qd**)ptr = ptr;
        *(std.qd**)((byte*)ptr + 4) = ptr;
        *(std.qd**)e = ptr;
    }
    internal unsafe static std.fd* CopyPlHead(std.ib* e, std.fd* p)
    {
        *(int*)p = *(int*)e;
        return p;
    }
    internal unsafe static std.pl* AssignPl(std.pl* e, std.pl* _Al)
    {
        return e;
    }
    internal unsafe static ic.Buffer* GetIcBuffer(ic* e)
    {
        // Steps back 16 bytes from the data pointer to reach the header, while GetIcData returns
        // the data pointer itself.
        return (ic.Buffer*)(*(byte**)e - 16);
    }
    internal unsafe static OdRxObjectPtr* GetIcData(ic* e)
    {
        return *(OdRxObjectPtr**)e;
    }
    internal unsafe static ie.Buffer* GetIeBuffer(ie* e)
    {
        return (ie.Buffer*)(*(byte**)e - 16);
    }
    internal unsafe static OdString* GetIeData(ie* e)
    {
        return *(OdString**)e;
    }
    internal unsafe static void NoOpStdOs(std.os* e, std.oq* _Ptr)
    {
    }
    internal unsafe static std.os* CastToStdOs(std.gb* e)
    {
        return (std.os*)e;
    }
    internal unsafe static std.os* CastToStdOsAlt(std.gb* e)
    {
        return (std.os*)e;
    }
    internal unsafe static std.po* CastToStdPo(std.gb* e)
    {
        return (std.po*)e;
    }
    internal unsafe static std.po* CastToStdPoAlt(std.gb* e)
    {
        return (std.po*)e;
    }
    internal unsafe static std.po* AssignStdPo(std.po* e, std.po* _Al)
    {
        return e;
    }
    internal unsafe static OdGiMaterialTexture* GetMaterialTexture(iw* e)
    {
        return *(OdGiMaterialTexture**)e;
    }
    internal unsafe static OdGiVariant* GetGiVariant(hl* e)
    {
        return *(OdGiVariant**)e;
    }
    internal unsafe static lf.Buffer* GetLfBuffer(lf* e)
    {
        return (lf.Buffer*)(*(byte**)e - 16);
    }
    internal unsafe static double* GetLfData(lf* e)
    {
        return *(double**)e;
    }
    internal unsafe static void CopyDoubles(double* pDestination, double* pSource, uint numElements)
    {
        // Shifting left by 3 multiplies by eight bytes per double, so 5 elements move 40 bytes.
        // memmove permits overlapping ranges, and counts above 536870911 wrap in the unsigned
        // shift.
        memmove((void*)pDestination, (void*)pSource, numElements << 3);
    }
    internal unsafe static PtrHandle.Buffer* GetHiBuffer(PtrHandle* e)
    {
        return (PtrHandle.Buffer*)(*(byte**)e - 16);
    }
    internal unsafe static OdDbStub** GetHiItems(PtrHandle* e)
    {
        return *(OdDbStub***)e;
    }
    internal unsafe static lr.Buffer* GetLrBuffer(lr* e)
    {
        return (lr.Buffer*)(*(byte**)e - 16);
    }
    internal unsafe static OdGeCurve3d** GetLrItems(lr* e)
    {
        return *(OdGeCurve3d***)e;
    }
    internal unsafe static ls.Buffer* GetLsBuffer(ls* e)
    {
        return (ls.Buffer*)(*(byte**)e - 16);
    }
    internal unsafe static std.pb* GetLsData(ls* e)
    {
        return *(std.pb**)e;
    }
    internal unsafe static OdDbDatabase* GetDatabase(mc* e)
    {
        return *(OdDbDatabase**)e;
    }
    internal unsafe static OdResBuf* GetResBuf(mt* e)
    {
        return *(OdResBuf**)e;
    }
    internal unsafe static OdStreamBuf* GetStreamBuf(mu* e)
    {
        return *(OdStreamBuf**)e;
    }
    internal unsafe static OdRxModule* GetRxModule(na* e)
    {
        return *(OdRxModule**)e;
    }
    internal unsafe static OdRxDictionary* GetRxDictionary(hh* e)
    {
        return *(OdRxDictionary**)e;
    }
    internal unsafe static std.px* CastToStdPx(std.gz* e)
    {
        return (std.px*)e;
    }
    internal unsafe static void NoOpBxty(std.oz._Bxty* e)
    {
    }
    internal unsafe static char* GetWideStringData(std.oz* e)
    {
        char* ptr = (char*)e;
        int capacity;
        // Uses the same selection with a threshold of 8 for these two-byte chars: a capacity of 7
        // reads inline, and 8 or more follows the pointer.
        if (8u > (uint)(*(int*)((byte*)e + 20)))
        {
            capacity = 0;
        }
        else
        {
            capacity = 1;
        }
        if ((byte)capacity != 0)
        {
            ptr = *(char**)e;
        }
        return ptr;
    }
    internal unsafe static std.py* CastToStdPy(std.gy* e)
    {
        return (std.py*)e;
    }
    internal unsafe static std.py* CastToStdPyAlt(std.gy* e)
    {
        return (std.py*)e;
    }
    /// <summary>
    /// Length 0, capacity 15 and a zero first byte together form an empty string held in the inline
    /// bytes.
    /// </summary>
    internal unsafe static void InitString(std.gy* e)
    {
        *(int*)((byte*)e + 16) = 0;
        *(int*)((byte*)e + 20) = 15;
        *(sbyte*)e = 0;
    }
    /// <summary>
    /// Only the length and the terminator change, with no growth, so _Newsize must stay within the
    /// current capacity.
    /// </summary>
    internal unsafe static void ResizeStringUnchecked(std.gy* e, uint _Newsize)
    {
        *(int*)((byte*)e + 16) = (int)_Newsize;
        sbyte* ptr = (sbyte*)e;
        int capacity;
        if (16u > (uint)(*(int*)((byte*)e + 20)))
        {
            capacity = 0;
        }
        else
        {
            capacity = 1;
        }
        if ((byte)capacity != 0)
        {
            ptr = *(sbyte**)e;
        }
        *(sbyte*)((byte*)ptr + (int)_Newsize) = 0;
    }
    internal unsafe static uint GetMaxStringSize(std.gy* e)
    {
        // Returns int.MaxValue whatever e holds.
        return 2147483647u;
    }
    internal unsafe static uint* SelectPointerAlt(uint* _Left, uint* _Right)
    {
        uint* e;
        // Mirrors SelectPointer by returning the pointer to the larger unsigned value, again
        // preferring _Left on ties.
        if ((uint)(*(int*)_Left) >= (uint)(*(int*)_Right))
        {
            e = _Left;
        }
        else
        {
            e = _Right;
        }
        return e;
    }
    internal unsafe static uint GetStringSize(std.gy* e)
    {
        return (uint)(*(int*)((byte*)e + 16));
    }
    internal unsafe static sbyte* GetStringPointer(std.gy* e)
    {
        sbyte* ptr = (sbyte*)e;
        int capacity;
        if (16u > (uint)(*(int*)((byte*)e + 20)))
        {
            capacity = 0;
        }
        else
        {
            capacity = 1;
        }
        if ((byte)capacity != 0)
        {
            ptr = *(sbyte**)e;
        }
        return ptr;
    }
    internal unsafe static sbyte* GetStringPointerAlt(std.gy* e)
    {
        sbyte* ptr = (sbyte*)e;
        int capacity;
        if (16u > (uint)(*(int*)((byte*)e + 20)))
        {
            capacity = 0;
        }
        else
        {
            capacity = 1;
        }
        if ((byte)capacity != 0)
        {
            ptr = *(sbyte**)e;
        }
        return ptr;
    }
    internal unsafe static void NoOpPaBxty(std.pa._Bxty* e)
    {
    }
    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsStringLong(std.pa* e)
    {
        int num;
        // True exactly when the capacity word at offset 20 is 16 or more.
        if (16u > (uint)(*(int*)((byte*)e + 20)))
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return (byte)num != 0;
    }
    internal unsafe static sbyte* GetPaData(std.pa* e)
    {
        sbyte* ptr = (sbyte*)e;
        int capacity;
        if (16u > (uint)(*(int*)((byte*)e + 20)))
        {
            capacity = 0;
        }
        else
        {
            capacity = 1;
        }
        if ((byte)capacity != 0)
        {
            ptr = *(sbyte**)e;
        }
        return ptr;
    }
    internal unsafe static sbyte* GetPaDataAlt(std.pa* e)
    {
        sbyte* ptr = (sbyte*)e;
        int capacity;
        if (16u > (uint)(*(int*)((byte*)e + 20)))
        {
            capacity = 0;
        }
        else
        {
            capacity = 1;
        }
        if ((byte)capacity != 0)
        {
            ptr = *(sbyte**)e;
        }
        return ptr;
    }
    internal unsafe static std.py* AssignPy(std.py* e, std.py* _Al)
    {
        return e;
    }
    internal unsafe static sbyte* AllocatePy(std.py* e, uint _Count)
    {
        void* ptr;
        // Requests of 4096 bytes or more go to AllocateAlignedBytes and 1 to 4095 bytes go to
        // @new. A count of zero returns null without allocating.
        if (_Count >= 4096u)
        {
            ptr = AllocateAlignedBytes(_Count);
        }
        else if (_Count != 0u)
        {
            ptr = @new(_Count);
        }
        else
        {
            ptr = null;
        }
        return (sbyte*)ptr;
    }
    internal static int GetEndOfFile()
    {
        // The same -1 that ReadByte and PutBackChar test for.
        return -1;
    }
    internal unsafe static int ConvertMetaToInt(int* _Meta)
    {
        int num = *_Meta;
        int result;
        // Maps -1 to 0 and leaves other values alone; for example, 65 stays 65.
        if (num == -1)
        {
            result = 0;
        }
        else
        {
            result = num;
        }
        return result;
    }
    [return: MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool AreMetaEqual(int* _Left, int* _Right)
    {
        // A plain integer comparison, so -1 equals only -1.
        return *_Left == *_Right;
    }
    internal unsafe static int ToUnsignedChar(sbyte* _Ch)
    {
        // Reads the byte as unsigned, so -1 becomes 255.
        return (byte)(*_Ch);
    }
    internal unsafe static uint GetCStringLength(sbyte* _First)
    {
        sbyte* ptr = _First;
        // Uses the same scan as AppendCString: an empty string gives 0, and "ab" gives 2.
        if (*_First != 0)
        {
            do
            {
                ptr++;
            }
            while (*ptr != 0);
        }
        return (uint)(int)(ptr - _First);
    }
    [SpecialName()]
    internal unsafe static OdError_InvalidIndex* AssignInvalidIndexError(OdError_InvalidIndex* e, OdError_InvalidIndex* A_0)
    {
        // Delegates the copy to chk through base-typed pointers and returns e.
        chk((OdError*)e, (OdError*)A_0);
        return e;
    }
    internal unsafe static std.fd* InitPlNode(std.fd* e, std.qd* _Pnode, std.qe* _Plist)
    {
        *(std.qd**)e = _Pnode;
        return e;
    }
    internal unsafe static std.fc* InitPjNode(std.fc* e, std.qf* _Pnode, std.qg* _Plist)
    {
        *(std.qf**)e = _Pnode;
        return e;
    }
}
