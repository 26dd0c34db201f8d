/*
 * Declares the COM structured-storage interface IStorage so managed code can call it, along with
 * the STGM access/sharing/creation flags and the STGC commit flags that its methods take, plus a
 * small three-valued selector in a second namespace. STGM values go in as grfMode when creating or
 * opening streams and sub-storages, and STGC values go to Commit. Streams come back as the
 * framework's ComTypes.IStream. Every method is marked PreserveSig, so each call hands back the
 * raw HRESULT as an int and failures must be checked by the caller rather than caught as
 * exceptions.
 */
using System;
using System.Linq;
using DirectShowLib;
using System.Runtime.InteropServices;


namespace DirectShowLib.Utils
{
    /// <summary>
    /// Extracted from DirectShowLib AMStream.cs, please apply fixes to there first
    /// </summary>
    [Guid("0000000b-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IStorage
    {
        /// <summary>
        /// Methods are declared in the interface's vtable order after the three IUnknown slots
        /// implied by InterfaceIsIUnknown. Reordering, inserting or removing any declaration shifts
        /// every later slot, and calls then land on the wrong native method.
        /// </summary>
        [PreserveSig]
        int CreateStream(
            [In, MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
            [In] STGM grfMode,
            [In] int reserved1,
            [In] int reserved2,
            out System.Runtime.InteropServices.ComTypes.IStream ppstm
            );

        [PreserveSig]
        int OpenStream(
            [In, MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
            [In] IntPtr reserved1,
            [In] STGM grfMode,
            [In] int reserved2,
            out System.Runtime.InteropServices.ComTypes.IStream ppstm
            );

        [PreserveSig]
        int CreateStorage(
            [In, MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
            [In] STGM grfMode,
            [In] int reserved1,
            [In] int reserved2,
            out IStorage ppstg
            );

        [PreserveSig]
        int OpenStorage(
            [In, MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
            [In] IStorage pstgPriority,
            [In] STGM grfMode,
            [In] int snbExclude,
            [In] int reserved,
            out IStorage ppstg
            );

        /// <summary>
        /// The exclusion arrays are marshalled as plain managed arrays; ciidExclude gives how many
        /// entries of rgiidExclude apply.
        /// </summary>
        [PreserveSig]
        int CopyTo(
            [In] int ciidExclude,
            [In] Guid[] rgiidExclude,
            [In] string[] snbExclude,
            [In] IStorage pstgDest
            );

        [PreserveSig]
        int MoveElementTo(
            [In, MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
            [In] IStorage pstgDest,
            [In, MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName,
            [In] STGM grfFlags
            );

        [PreserveSig]
        int Commit(
            [In] STGC grfCommitFlags
            );

        [PreserveSig]
        int Revert();

        /// <summary>
        /// The enumerator comes back as a bare COM object, so callers must cast it to the
        /// enumerator interface they expect before use.
        /// </summary>
        [PreserveSig]
        int EnumElements(
            [In] int reserved1,
            [In] IntPtr reserved2,
            [In] int reserved3,
            [MarshalAs(UnmanagedType.Interface)] out object ppenum
            );

        [PreserveSig]
        int DestroyElement(
            [In, MarshalAs(UnmanagedType.LPWStr)] string pwcsName
            );

        [PreserveSig]
        int RenameElement(
            [In, MarshalAs(UnmanagedType.LPWStr)] string pwcsOldName,
            [In, MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName
            );

        [PreserveSig]
        int SetElementTimes(
            [In, MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
            [In] System.Runtime.InteropServices.ComTypes.FILETIME pctime,
            [In] System.Runtime.InteropServices.ComTypes.FILETIME patime,
            [In] System.Runtime.InteropServices.ComTypes.FILETIME pmtime
            );

        [PreserveSig]
        int SetClass(
            [In, MarshalAs(UnmanagedType.LPStruct)] Guid clsid
            );

        [PreserveSig]
        int SetStateBits(
            [In] int grfStateBits,
            [In] int grfMask
            );

        [PreserveSig]
        int Stat(
            out System.Runtime.InteropServices.ComTypes.STATSTG pStatStg,
            [In] int grfStatFlag
            );
    }



    /// <summary>
    /// COM STGC enumeration
    /// </summary>
    [Flags]
    enum STGC
    {
        /// <summary>
        /// STGC is a bit set; Default (0) sets no bit, and the other values are single bits that
        /// can be combined with |.
        /// </summary>
        Default = 0,
        Overwrite = 1,
        OnlyIfCurrent = 2,
        DangerouslyCommitMerelyToDiskCache = 4,
        Consolidate = 8
    }

    /// <summary>
    /// COM STGM enumeration
    /// </summary>
    [Flags]
    enum STGM
    {
        /// <summary>
        /// Read, FailIfThere and Direct are all 0, so a mode with none of their alternatives set
        /// means read-only, fail if the element exists, and direct (non-transacted) at the same
        /// time.
        /// </summary>
        Read = 0x00000000,
        Write = 0x00000001,
        ReadWrite = 0x00000002,

        /// <summary>
        /// The share values share bits rather than each owning one: ShareExclusive (0x10) |
        /// ShareDenyWrite (0x20) gives 0x30, which equals ShareDenyRead. Pick exactly one share
        /// value instead of OR-ing several.
        /// </summary>
        ShareDenyNone = 0x00000040,
        ShareDenyRead = 0x00000030,
        ShareDenyWrite = 0x00000020,
        ShareExclusive = 0x00000010,
        Priority = 0x00040000,

        Create = 0x00001000,
        Convert = 0x00020000,
        FailIfThere = 0x00000000,
        Direct = 0x00000000,
        Transacted = 0x00010000,

        NoScratch = 0x00100000,
        NoSnapShot = 0x00200000,
        Simple = 0x08000000,
        DirectSWMR = 0x00400000,
        DeleteOnRelease = 0x04000000
    }

}

namespace DirectShowLib.GDCL
{
    /// <summary>
    /// Three mutually exclusive choices numbered 0, 1 and 2 in declaration order.
    /// </summary>
    internal enum eFormatType
    {
        Uncompressed,
        MuxInputs,
        Any
    };

}
