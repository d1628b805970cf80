/*
 * Holds a module's native function declarations, its load and unload bookkeeping, a shared lock,
 * exit-list setup, fixed-result protocol handlers and a code-matching check. Loading runs through
 * Initialize, which counts the load in yn, runs ahu and turns any failure into a
 * ModuleLoadException carrying the message last stored in the handle slot. DomainUnload and
 * Cleanup undo that count; whichever brings yn to zero also calls ahx. AllocHandleSlot must run
 * before SetErrorMessage or GetErrorMessage use a slot. The lock helpers and both _initatexit
 * methods share lockRefCount and lockHandle, so a lock reference is taken before either exit list
 * is allocated.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{

    /// <summary>
    /// Progress value for one initialization stage, set back to 0 by ResetFirstInitState.
    /// FixedAddressValueType keeps this static at one address for the life of the domain, so a raw
    /// pointer to it stays valid.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State firstInitState;

    /// <summary>
    /// Flag cleared by ResetModuleFlag; nothing else in this file reads or sets it.
    /// </summary>
    [FixedAddressValueType]
    internal static bool moduleFlag;

    /// <summary>
    /// Progress value for another initialization stage, set back to 0 by ResetSecondInitState.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State secondInitState;

    /// <summary>
    /// Progress value set back to 0 by ResetThirdInitState.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State thirdInitState;

    /// <summary>
    /// Guard for DomainUnload: the first caller swaps it from 0 to 1 and runs the unload steps, and
    /// any later caller sees 1 and does nothing. ResetUninitialized sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int uninitialized;

    /// <summary>
    /// DomainUnload does nothing while this is 0. No method in this file sets it to a nonzero
    /// value; ResetInitialized sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int initialized;

    /// <summary>
    /// Progress value set back to 0 by ResetFourthInitState.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State fourthInitState;

    /// <summary>
    /// Capacity of the domain exit list, counted in pointer slots. _initatexit_app_domain sets it
    /// to 32, which fills the 256 bytes it allocates at 8 bytes a slot.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the domain exit list, stored in EncodePointer form, so it has to go through
    /// DecodePointer before it is dereferenced.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// End of the used part of the domain exit list, also in encoded form. It starts equal to the
    /// begin pointer, so a new list holds no entries.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Number of lock references taken through AddLockRef and not yet returned through
    /// ReleaseLockRef. AddLockRef resets it to 0 whenever it creates a new lock object, and
    /// ReleaseLockRef calls aim when it reaches 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int lockRefCount;

    /// <summary>
    /// Raw GCHandle value for the lock object, or null when none is recorded. GetLockHandle turns
    /// it back into a GCHandle, and ResetLockObject nulls it before passing a new object to aik.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* lockHandle;

    /// <summary>
    /// Win32 call that reverses EncodePointer. It must be applied to the stored exit-list pointers
    /// before they are dereferenced.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SuppressUnmanagedCodeSecurity, SecurityCritical, DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    public static unsafe extern void* DecodePointer(void* Ptr);

    /// <summary>
    /// Win32 call that returns an encoded form of a pointer, which only DecodePointer turns back
    /// into a usable address. Both _initatexit methods store their buffers only in this encoded
    /// form.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SuppressUnmanagedCodeSecurity, SecurityCritical, DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    public static unsafe extern void* EncodePointer(void* Ptr);

    /// <summary>
    /// Native declarations follow. Each uses the Cdecl convention with SetLastError set, so the
    /// runtime records the thread's last error after every call, and most take raw pointers that
    /// the caller must keep valid for the whole call.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern std.locale.id* LocaleIdInit(std.locale.id* p0, ulong p1);

    /// <summary>
    /// Takes separate buffer pointers and lengths for the volume name and file-system name, plus
    /// out pointers for the serial number, maximum component length and flags. The caller provides
    /// and sizes every buffer.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int GetVolumeInformationW(char* p0, char* p1, uint p2, uint* p3, uint* p4, uint* p5, char* p6, uint p7);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void* @new(ulong p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int __CxxQueryExceptionSize();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int __CxxDetectRethrow(void* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void delete(void* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void _wsplitpath(char* p0, char* p1, char* p2, char* p3, char* p4);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void DeleteArray(void* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* PathAddBackslashW(char* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Declared extern without DllImport but with MethodImplOptions.Unmanaged, so its body is
    /// unmanaged code in this module and not a library export. The same holds for the other
    /// Unmanaged/PreserveSig declarations further down.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static unsafe extern void* NewArray(ulong p0);

    /// <summary>
    /// Byte-count copy that allows the source and target ranges to overlap, unlike memcpy_s below.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void* memmove(void* p0, void* p1, ulong p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void RaiseLengthError(sbyte* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void RaiseRangeError(sbyte* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void RaiseAllocError();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe extern bool IsStreamGood(std.ios_base* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int StreamState(std.ios_base* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern long StreamWidth(std.ios_base* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern long StreamWidth(std.ios_base* p0, long p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void StreamBufferDestroy(std.v* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void StreamDestroy(std.w* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void StreamSetState(std.w* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern std.v* StreamBuffer(std.w* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void LocaleDestroy(std.x* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern std.x* LocaleInit(std.x* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void StdObjectDestroy(std.s* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void OutputStreamDestroy(std.y* p0);

    /// <summary>
    /// The std.v declarations from here to BufferPosition read and set the begin, next and end
    /// pointers of a character buffer's get and put areas. The Bump calls move the next pointer by
    /// a signed count of characters.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern ushort PutChar(std.v* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* GetAreaBegin(std.v* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* GetAreaNext(std.v* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* GetAreaEnd(std.v* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* PutAreaBegin(std.v* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* PutAreaNext(std.v* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void GetAreaBump(std.v* p0, int p1);

    /// <summary>
    /// Takes three pointers for the get area: begin, next and end. They must lie within one buffer
    /// with begin &lt;= next &lt;= end.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void SetGetArea(std.v* p0, char* p1, char* p2, char* p3);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* PutAreaEnd(std.v* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void PutAreaBump(std.v* p0, int p1);

    /// <summary>
    /// There are two overloads: one passes begin and end, the other passes begin, next and end for
    /// the put area.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void SetPutArea(std.v* p0, char* p1, char* p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void SetPutArea(std.v* p0, char* p1, char* p2, char* p3);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* BufferPosition(std.v* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern std.w* StreamInit(std.w* p0);

    /// <summary>
    /// Builds an output stream over an existing std.v buffer. The int is passed through as the
    /// third argument; the buffer has to outlive the stream.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern std.y* OutputStreamInit(std.y* p0, std.v* p1, int p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern std.v* StreamBufferInit(std.v* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern std.x* StreamLocale(std.w* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void LocaleRelease(std.x* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern long PutChars(std.v* p0, char* p1, long p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U2)]
    internal static unsafe extern char FillChar(std.w* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern HICON__* SetCursor(HICON__* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* wcsncpy(char* p0, char* p1, ulong p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern HICON__* GetCursor();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe extern bool UncaughtException();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int CloseHandle(void* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int PathAppendW(char* p0, char* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern uint GetPrivateProfileIntW(char* p0, char* p1, int p2, char* p3);

    /// <summary>
    /// Signature follows Win32 CreateMailslotW: name, maximum message size, read timeout and
    /// security attributes, returning a handle that CloseHandle releases.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void* CreateMailslotW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    /// <summary>
    /// The four out pointers receive the maximum message size, next message size, message count and
    /// read timeout for a mailslot handle.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int GetMailslotInfo(void* p0, uint* p1, uint* p2, uint* p3, uint* p4);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void Sleep(uint p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern uint GetPrivateProfileStringW(char* p0, char* p1, char* p2, char* p3, uint p4, char* p5);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int PathRemoveFileSpecW(char* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern HINSTANCE__* GetModuleHandleW(char* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int GetComputerNameW(char* p0, uint* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int RegDeleteKeyW(HKEY__* p0, char* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void AfxThrowInvalidArgException();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void free(void* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int RegSetValueExW(HKEY__* p0, char* p1, uint p2, uint p3, byte* p4, uint p5);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern __POSITION* StringListAddTail(CStringList* p0, char* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int RegEnumKeyW(HKEY__* p0, uint p1, char* p2, uint p3);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int RegCloseKey(HKEY__* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern ATL.cx* StringFromChars(ATL.cx* p0, char* p1);

    /// <summary>
    /// Creates or opens a registry key. The new key handle is written through the HKEY__** argument
    /// and must later be released with RegCloseKey.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int RegCreateKeyExW(HKEY__* p0, char* p1, uint p2, char* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void StringDestroy(ATL.cx* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern ATL.cx* StringInit(ATL.cx* p0);

    /// <summary>
    /// The resbuf declarations here fill or read result buffers. Buffers returned by acedGetArgs
    /// are not released in this file, while acutRelRb takes a resbuf chain pointer.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int acedGetVar(char* p0, resbuf* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void* ResolvePointer(void* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern ATL.cx* StringAssign(ATL.cx* p0, ATL.cy* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern ATL.cx* StringAssign(ATL.cx* p0, char* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern ATL.cx* StringInit(ATL.cx* p0, ATL.cx* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int acedRetInt(int p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern resbuf* acedGetArgs();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int flushall();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int acutRelRb(resbuf* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int acedPutSym(char* p0, resbuf* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern AcRxDictionary* acrxSysRegistry();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern AcRxClass* ClassDescriptor();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int acedUndef(char* p0, int p1);

    /// <summary>
    /// Takes a name and an int code. acedGetFunCode and acedUndef, declared nearby, take or return
    /// the same kind of int code.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int acedDefun(char* p0, int p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int acedGetFunCode();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int acedRetVoid();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int rand();

    /// <summary>
    /// Returns seconds as a 64-bit count and also writes them through the pointer when it is not
    /// null. srand takes only a uint, so a value passed there from here is cut to 32 bits.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern long _time64(long* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void srand(uint p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void GetSystemTimeAsFileTime(_FILETIME* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int CLSIDFromString(char* p0, _GUID* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* SimpleStringText(ATL.cy* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int SimpleStringLength(ATL.cy* p0);

    /// <summary>
    /// Bounded copy: the second argument is the destination size and the fourth is the count to
    /// copy.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int memcpy_s(void* p0, ulong p1, void* p2, ulong p3);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void StringListDestroy(CStringList* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern CStringList* StringListInit(CStringList* p0, long p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void CoTaskMemFree(void* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int StringFromCLSID(_GUID* p0, char** p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern ulong mbstowcs(char* p0, sbyte* p1, ulong p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern sbyte* strstr(sbyte* p0, sbyte* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int feof(_iobuf* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern sbyte* fgets(sbyte* p0, int p1, _iobuf* p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern ulong wcstombs(sbyte* p0, char* p1, ulong p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int acedAlert(char* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int fclose(_iobuf* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern _iobuf* _wfopen(char* p0, char* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* _wcsdup(char* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void acad_free(void* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* _wcslwr(char* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* wcsstr(char* p0, char* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern char* _wcsupr(char* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int toupper(int p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void* malloc(ulong p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe extern bool ClassIsDerivedFrom(AcRxClass* p0, AcRxClass* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern HINSTANCE__* ShellExecuteW(HWND__* p0, char* p1, char* p2, char* p3, char* p4, int p5);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int StringInsert(ATL.cx* p0, int p1, char* p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int StringReplace(ATL.cx* p0, char* p1, char* p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int Beep(uint p0, uint p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern HWND__* SetFocus(HWND__* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int SetWindowTextW(HWND__* p0, char* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int GetWindowTextW(HWND__* p0, char* p1, int p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int EndDialog(HWND__* p0, long p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void WindowGetText(CWnd* p0, ATL.cx* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern long SendMessageW(HWND__* p0, uint p1, ulong p2, long p3);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int WindowAttach(CWnd* p0, HWND__* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int ShowWindow(HWND__* p0, int p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern HWND__* GetDlgItem(HWND__* p0, int p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern HWND__* WindowHandle(CWnd* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int _wtoi(char* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern CWnd* WindowInit(CWnd* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void WindowDestroy(CWnd* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern void EditDestroy(CEdit* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int EnableWindow(HWND__* p0, int p1);

    /// <summary>
    /// Unmanaged method of this module with no DllImport, like NewArray.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern void* _getFiberPtrId();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void _amsg_exit(int p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void __security_init_cookie();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void _cexit();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void terminate();

    /// <summary>
    /// Unmanaged entry point of this module with the DLL-entry shape: instance handle, reason code
    /// and reserved pointer.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static unsafe extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int AfxIsModuleDll();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static unsafe extern HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// Called by RunProcessAttach with reason 1 and by RunProcessDetach with reason 0, with null
    /// for both the instance handle and the reserved pointer.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static unsafe extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    /// <summary>
    /// Two-argument overload that ignores both pointers, so nothing is released through it.
    /// </summary>
    internal unsafe static void delete(void* first, void* second)
    {
    }

    internal unsafe static void ReleaseObject(std.u* target)
    {
        // Passes the object on with true and a zero size; its result, if any, is discarded.
        zz(target, true, 0ul);
    }

    internal unsafe static int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
    {
        // Passes all four arguments unchanged to MessageBoxW and returns its int result as is.
        return MessageBoxW(hWnd, lpText, lpCaption, uType);
    }

    internal unsafe static TProtocolErrors EncodeCommand(CTrLevelClient* client, bd* srcCmd)
    {
        // Ignores both the client and the command and always returns code 7. Every Encode/Decode
        // overload in this group does the same, so callers get 7 whatever the input.
        return (TProtocolErrors)7;
    }

    internal unsafe static TProtocolErrors EncodeCommand(CTrLevelClient* client, be.TResponseCmd* srcCmd)
    {
        return (TProtocolErrors)7;
    }

    internal unsafe static TProtocolErrors DecodeCommand(CTrLevelClient* client, be.TConnectCmd* trgCmd)
    {
        return (TProtocolErrors)7;
    }

    internal unsafe static TProtocolErrors DecodeCommand(CTrLevelClient* client, be.TRequestCmd* trgCmd)
    {
        return (TProtocolErrors)7;
    }

    internal unsafe static TProtocolErrors DecodeCommand(CTrLevelClient* client, bf* trgCmd)
    {
        return (TProtocolErrors)7;
    }

    internal unsafe static TProtocolErrors OpenProtocol(CLictorClientMailslotProtocol* protocol)
    {
        // Treats the protocol's address as a CTrLevelMailslotClient without copying or adjusting
        // it, so the protocol object must be valid at that type from offset 0.
        return acv((CTrLevelMailslotClient*)protocol);
    }

    internal unsafe static TProtocolErrors SendCommand(CLictorClientMailslotProtocol* protocol, bf* srcCmd)
    {
        // Passes the protocol's address reinterpreted as be*, together with the command, and
        // returns the result unchanged.
        return acd((be*)protocol, srcCmd);
    }

    internal unsafe static TProtocolErrors CloseProtocol(CLictorClientMailslotProtocol* protocol)
    {
        // The close counterpart of OpenProtocol; it reinterprets the same address in the same way.
        return acw((CTrLevelMailslotClient*)protocol);
    }

    /// <summary>
    /// Reads the first 8 bytes of the CHourGlass as a saved cursor handle. A value of 0 means none
    /// was saved, and the cursor is then left as it is.
    /// </summary>
    internal unsafe static void RestoreCursor(CHourGlass* hourGlass)
    {
        ulong num = (ulong)(*(long*)hourGlass);
        if (num != 0ul)
        {
            // The handle SetCursor returns, which would be the cursor being replaced, is
            // discarded.
            SetCursor((HICON__*)(nint)num);
        }
    }

    /// <summary>
    /// Builds a flag set from mode bits. Bit 0 clear gives 4, bit 1 clear gives 2, bit 3 gives 8
    /// and bit 2 gives 16. For example, mode 1 gives 2, mode 2 gives 4, mode 3 gives 0, mode 0
    /// gives 6, and mode 9 (bits 0 and 3) gives 2|8 = 10.
    /// </summary>
    internal unsafe static int TranslateOpenMode(std.bi* buffer, int _Mode)
    {
        int num = 0;
        // Tests bit 0 first. When it is clear the result starts with 4, and when it is set the
        // result starts at 0.
        num |= (_Mode & 1) == 0 ? (1 << 2) : 0;
        if ((_Mode & 2) == 0)
        {
            num |= (1 << 1);
        }
        if ((_Mode & 8) != 0)
        {
            num |= (1 << 3);
        }
        if ((_Mode & 4) != 0)
        {
            num |= (1 << 4);
        }
        return num;
    }

    /// <summary>
    /// Ignores its argument and has no effect.
    /// </summary>
    internal unsafe static void NoOp(std.ax* target)
    {
    }

    internal unsafe static TProtocolErrors DefaultOperationA(CTrLevelClient* client)
    {
        // Ignores the client and always returns code 1. This holds for each DefaultOperation and
        // for each Encode/Decode overload from here to DefaultOperationC.
        return (TProtocolErrors)1;
    }

    internal unsafe static TProtocolErrors DefaultOperationB(CTrLevelClient* client)
    {
        return (TProtocolErrors)1;
    }

    internal unsafe static TProtocolErrors EncodeCommand(CTrLevelClient* client, be.TConnectCmd* srcCmd)
    {
        return (TProtocolErrors)1;
    }

    internal unsafe static TProtocolErrors EncodeCommand(CTrLevelClient* client, be.TRequestCmd* srcCmd)
    {
        return (TProtocolErrors)1;
    }

    internal unsafe static TProtocolErrors EncodeCommand(CTrLevelClient* client, bf* srcCmd)
    {
        return (TProtocolErrors)1;
    }

    internal unsafe static TProtocolErrors DecodeCommand(CTrLevelClient* client, bd* trgCmd)
    {
        return (TProtocolErrors)1;
    }

    internal unsafe static TProtocolErrors DecodeCommand(CTrLevelClient* client, be.TResponseCmd* trgCmd)
    {
        return (TProtocolErrors)1;
    }

    internal unsafe static TProtocolErrors DefaultOperationC(CTrLevelClient* client)
    {
        return (TProtocolErrors)1;
    }

    /// <summary>
    /// The four CObject overloads from here to NoOpObject have empty bodies, so dumping, validation
    /// and serialization do nothing for these objects.
    /// </summary>
    internal unsafe static void Dump(CObject* obj, CDumpContext* dc)
    {
    }

    internal unsafe static void AssertValid(CObject* obj)
    {
    }

    internal unsafe static void Serialize(CObject* obj, CArchive* ar)
    {
    }

    internal unsafe static void NoOpObject(CObject* obj)
    {
    }

    internal unsafe static void RegisterFirstExitHandler()
    {
        // Passes the address of afc to _atexit_m and discards the result.
        _atexit_m(&afc);
    }

    /// <summary>
    /// Returns 1 only when decript_code(StringToCheck) equals ccript_string(Code, code) and that
    /// value is nonzero; otherwise it returns 0. The rotations below cancel out, so they do not
    /// change which inputs match.
    /// </summary>
    internal unsafe static int Check_Code_New(int code, sbyte* Code, sbyte* StringToCheck)
    {
        uint num = ccript_string(Code, code);
        // Rotates left by 2 bits. Rotation never maps a nonzero value to zero, so num2 is 0
        // exactly when num is 0. For example, 0x80000001 becomes 0x00000006.
        uint num2 = num << 2 | num >> 30;
        // A zero value from ccript_string is rejected before StringToCheck is looked at, so
        // decript_code is not called in that case.
        if (num2 == 0)
        {
            return 0;
        }
        uint num3 = decript_code(StringToCheck);
        // The left side rotates num3 left by 1; the right side rotates num2 right by 1, which
        // equals num rotated left by 1. Equal rotations mean num3 == num. For num 0x80000001: num2
        // is 0x6, the right side is 0x3, and num3 must be 0x80000001, whose left rotation is also
        // 0x3.
        return (num3 << 1 | num3 >> 31) == (num2 >> 1 | num2 << 31) ? 1 : 0;
    }

    internal unsafe static void RegisterSecondExitHandler()
    {
        // Same as RegisterFirstExitHandler, but it passes agb.
        _atexit_m(&agb);
    }

    /// <summary>
    /// Empty, so no control values are moved in either direction.
    /// </summary>
    internal unsafe static void DoDataExchange(CWnd* wnd, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// True when no DLL-entry reason is recorded (uint.MaxValue) or when the recorded reason is
    /// neither process detach (0) nor process attach (1). For example, 2 or 3 give true and 0 or 1
    /// give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsOutsideDllMain()
    {
        if (__native_dllmain_reason == uint.MaxValue)
        {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        // Raised when undoing a failed load throws again. Both exceptions are kept: innerException
        // is the original failure and nestedException is the one raised during the undo.
        throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        // The one-argument overload throws without an inner exception; the two-argument one below
        // keeps the failure that caused the throw.
        throw new b.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        // The handler is only added here; DomainUnload, added through RegisterUnloadEvents, is the
        // handler that runs the unload steps.
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Ignores the cookie and returns 0. The KeepAlive call receives a boxed constant, not the
    /// cookie or any field.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static int KeepAliveCallback(void* cookie)
    {
        GC.KeepAlive(2147483647);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInitializationPending()
    {
        // True in two cases: ahc() holds and yj is false, or ahd() holds, ym is false and
        // __native_startup_state is 0. && binds before ||, so the two groups are tested
        // independently.
        return (ahc() && !yj) || (ahd() && !ym && (int)__native_startup_state == 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetInitFlag()
    {
        // Returns yl as it is.
        return yl;
    }

    internal static void ResetInitialized()
    {
        // The Reset methods from here down each set one static back to 0 or false and do nothing
        // else.
        initialized = 0;
    }

    internal static void ResetUninitialized()
    {
        uninitialized = 0;
    }

    internal static void ResetModuleFlag()
    {
        moduleFlag = false;
    }

    internal static void ResetFirstInitState()
    {
        firstInitState = (b.Progress.State)0;
    }

    internal static void ResetThirdInitState()
    {
        thirdInitState = (b.Progress.State)0;
    }

    internal static void ResetFourthInitState()
    {
        fourthInitState = (b.Progress.State)0;
    }

    internal static void ResetSecondInitState()
    {
        secondInitState = (b.Progress.State)0;
    }

    [SecurityCritical]
    internal unsafe static void ReportDefaultDomainFailure(b.LanguageSupport* ls)
    {
        // The message is stored before ahg runs, so if ahg throws, Initialize's catch reports this
        // message and not an earlier one.
        SetErrorMessage((fs*)ls, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        ahg();
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static void RegisterUnloadEvents(b.LanguageSupport* ls)
    {
        // Stores the message first, then adds DomainUnload, so a failure while registering is
        // reported with this text.
        SetErrorMessage((fs*)ls, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new EventHandler(DomainUnload));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    [SecurityCritical]
    internal unsafe static int ExitCallback(void* cookie)
    {
        // Order: the exit callbacks run first, and only then are yj, yq and ym cleared. _cexit
        // runs only while yq is set, and yq is cleared afterwards, so a second call cannot run
        // _cexit again.
        _exit_callback();
        yj = false;
        if (yq)
        {
            _cexit();
            // Startup state goes back to 0 together with _cexit, so IsInitializationPending can
            // report a pending start again.
            __native_startup_state = (__enative_startup_state)0;
            yq = false;
        }
        ym = false;
        return 0;
    }

    [PrePrepareMethod, SecurityCritical, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void DomainUnload(object source, EventArgs arguments)
    {
        // Short-circuit order matters: uninitialized is swapped only after initialized is found
        // nonzero, so a call made before initialization does not use up the one-time guard.
        if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
        {
            // The result of the decrement is saved before the app exit callback runs, so ahx
            // depends on this caller's own decrement. For example, with yn at 1 the decrement
            // gives 0 and ahx runs after the callback; with yn at 2 it gives 1 and ahx is skipped.
            bool flag = Interlocked.Decrement(ref yn) == 0;
            RunAppExitCallback();
            if (flag)
            {
                ahx();
            }
        }
    }

    [DebuggerStepThrough, SecurityCritical, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void Cleanup(b.LanguageSupport* ls, Exception innerException)
    {
        try
        {
            // Undoes the increment made in Initialize, using the same zero test as DomainUnload.
            bool flag = Interlocked.Decrement(ref yn) == 0;
            RunAppExitCallback();
            if (flag)
            {
                ahx();
            }
        }
        catch (Exception nestedException)
        {
            // Any failure while undoing becomes a nested-exception error that carries both the
            // original load failure and this new one, so neither is lost.
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
    }

    [SecurityCritical]
    internal unsafe static b.LanguageSupport* AllocHandle(b.LanguageSupport* support)
    {
        // Returns its argument, so a call can be chained with an initializer.
        AllocHandleSlot((fs*)support);
        return support;
    }

    [SecurityCritical]
    internal unsafe static void FreeHandle(b.LanguageSupport* support)
    {
        // After this call the slot holds 0, and SetErrorMessage or GetErrorMessage must not be
        // used on it until AllocHandle runs again.
        FreeHandleSlot((fs*)support);
    }

    [DebuggerStepThrough, SecurityCritical, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void Initialize(b.LanguageSupport* ls)
    {
        bool flag = false;
        // Prepares a constrained region so the code reached from this try/catch is prepared before
        // it runs.
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetErrorMessage((fs*)ls, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment sits in a finally block of a constrained region, so a thread abort
            // cannot land between the increment and setting flag. That way the catch block can
            // rely on flag to know whether yn must be decremented.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref yn);
                flag = true;
            }
            // Runs the rest of loading. An exception here, or from the message setup above,
            // reaches the catch block.
            ahu(ls);
        }
        catch (Exception value)
        {
            // flag is false only if the failure came before the increment. In that case Cleanup is
            // skipped so yn is not decremented without a matching increment.
            if (flag)
            {
                Cleanup(ls, value);
            }
            // Reports whatever message the slot held last. Steps like ReportDefaultDomainFailure
            // overwrite it before they run, so the message names the step that failed.
            ThrowModuleLoadException(GetErrorMessage((fs*)ls), value);
        }
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its IntPtr as a 64-bit value in
    /// the first 8 bytes of the slot. This has to happen before SetErrorMessage or GetErrorMessage
    /// use the slot.
    /// </summary>
    [SecuritySafeCritical, DebuggerStepThrough]
    internal unsafe static fs* AllocHandleSlot(fs* handleSlot)
    {
        *(long*)handleSlot = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return handleSlot;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static void FreeHandleSlot(fs* handleSlot)
    {
        // Frees the handle stored in the slot. The zero written next marks the slot as empty;
        // FromIntPtr on a zero value throws InvalidOperationException, so a second free throws
        // instead of freeing some other handle.
        GCHandle.FromIntPtr(new IntPtr(*(long*)handleSlot)).Free();
        *(long*)handleSlot = 0L;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static fs* SetErrorMessage(fs* handleSlot, string value)
    {
        // The GCHandle is rebuilt from the stored value on each call; only its target changes, so
        // the value in the slot stays the same.
        GCHandle target = GCHandle.FromIntPtr(new IntPtr(*(long*)handleSlot));
        target.Target = value;
        // Returns the same slot pointer, so calls can be chained.
        return handleSlot;
    }

    [SecuritySafeCritical]
    internal unsafe static string GetErrorMessage(fs* handleSlot)
    {
        // Returns null when the target is still the null set by AllocHandleSlot. The cast fails if
        // a non-string target was stored.
        return (string)GCHandle.FromIntPtr(new IntPtr(*(long*)handleSlot)).Target;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static ValueType GetLockHandle()
    {
        // A null lockHandle means no handle is recorded, and the method returns null instead of
        // building a GCHandle from zero.
        if (lockHandle != null)
        {
            // The GCHandle is returned boxed as ValueType, so callers unbox it to reach the
            // handle.
            return (ValueType)GCHandle.FromIntPtr(new IntPtr(lockHandle));
        }
        return null;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static void ResetLockObject(object value)
    {
        // The old handle value is dropped before aik receives the new object. It is not freed
        // here.
        lockHandle = null;
        aik(value);
    }

    [DebuggerStepThrough, SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockCreated()
    {
        // Asks ail for the current lock object and does not read lockHandle directly.
        return ail() != null;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static void AddLockRef()
    {
        // When no lock exists yet, a new object is created and the count restarts at 0, so the
        // increment below makes it 1. For example, a first call leaves the count at 1 and a second
        // call raises it to 2.
        if (!IsLockCreated())
        {
            ResetLockObject(new object());
            lockRefCount = 0;
        }
        lockRefCount++;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static void ReleaseLockRef()
    {
        // Each call must match an earlier AddLockRef. After two adds, the second release brings
        // the count to 0 and calls aim. A release with no matching add makes the count negative
        // and aim is not called.
        lockRefCount--;
        if (lockRefCount == 0)
        {
            aim();
        }
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static void EnterLock()
    {
        // Locks on the object from ail. If no lock has been created, Monitor.Enter receives null
        // and throws ArgumentNullException, so TryEnterLock checks first.
        Monitor.Enter(ail());
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static void ExitLock()
    {
        // Has to be called on the thread that entered, and as many times as EnterLock was called;
        // otherwise Monitor.Exit throws SynchronizationLockException.
        Monitor.Exit(ail());
    }

    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        // Returns true only if the lock existed and was entered. When it returns false, the caller
        // must not call ExitLock.
        bool entered = false;
        if (IsLockCreated())
        {
            EnterLock();
            entered = true;
        }
        return entered;
    }

    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        // Mirror of TryEnterLock. It returns false without touching the monitor when no lock
        // exists.
        bool exited = false;
        if (IsLockCreated())
        {
            ExitLock();
            exited = true;
        }
        return exited;
    }

    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AcquireLockRef()
    {
        // Always adds a reference, creating the lock if needed, then reports whether a lock object
        // now exists.
        AddLockRef();
        return IsLockCreated();
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static void ReleaseLock()
    {
        // Every successful AcquireLockRef should be matched by one call here so lockRefCount can
        // return to 0.
        ReleaseLockRef();
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static int _initatexit_m()
    {
        int num = 0;
        // The list is allocated only when a lock object exists after the reference is added;
        // otherwise the method returns 0 and yy, yz and yx are left unchanged.
        if (AcquireLockRef() == true)
        {
            // 256 bytes from the unmanaged heap hold 32 eight-byte function pointer slots. Only
            // the encoded pointer is stored, so readers must decode it first.
            yy = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(256).ToPointer());
            // End pointer starts equal to begin, so the new list has no entries, and yx records
            // its 32-slot capacity.
            yz = yy;
            yx = 32ul;
            num = 1;
        }
        return num;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static int _initatexit_app_domain()
    {
        // Same allocation as _initatexit_m, but for the domain fields. It returns 1 even when no
        // lock exists and nothing was allocated.
        if (AcquireLockRef() == true)
        {
            // 256 bytes gives the 32 eight-byte slots recorded in __exit_list_size_app_domain
            // below.
            System.IntPtr intPtr = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        // The module is found through the b.ThisModule type, so tokens are resolved against the
        // module that contains that type.
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        // Reads the pointer's value as a metadata method token, resolves it in this module and
        // asks the runtime for the method's native entry point. For example, token 0x06000001
        // names the first MethodDef row. A value that is not a valid method token in this module
        // makes ResolveMethodHandle throw.
        IntPtr functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    internal unsafe static PostRawDllMain* RunProcessAttach(PostRawDllMain* target)
    {
        // Reason 1 is process attach. The target pointer is returned as it was given, so this call
        // can sit inside an initializer expression.
        RawDllMain(null, 1u, null);
        return target;
    }

    internal unsafe static void RunProcessDetach()
    {
        // Reason 0 is process detach; like RunProcessAttach, it passes null for the instance
        // handle and the reserved pointer.
        RawDllMain(null, 0u, null);
    }
}
