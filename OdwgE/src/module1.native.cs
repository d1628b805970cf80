/*
 * Declares the managed side of a module whose entry points have unmanaged bodies in the same
 * image, together with its shared state fields and a few helpers written in C#. The lock helpers
 * keep one object reachable through a GCHandle stored as a raw pointer in lockHandle. _atexit_m
 * appends encoded function pointers to a growable block held in yy, yz and yx. ccript_string and
 * decript_code each turn a zero-terminated byte string into a 32-bit number.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    //Marks the functions of the module's native image, which name no DLL
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class DllImportAttribute : Attribute
    {
        public string EntryPoint;
        public bool SetLastError;
        public CallingConvention CallingConvention;

        /// <summary>
        /// dllName is ignored and only the named fields carry data; inside Module1 the name
        /// DllImport resolves to this nested class rather than the InteropServices one.
        /// </summary>
        public DllImportAttribute(string dllName)
        {
        }
    }

    internal static int yn;

    internal static bool yj;

    internal static bool ym;

    internal static bool yq;

    internal static bool yl;

    internal unsafe static delegate*<void>* yy;

    internal unsafe static delegate*<void>* yz;

    internal static ulong yx;

    internal static uint __native_dllmain_reason = uint.MaxValue;

    internal static __enative_startup_state __native_startup_state;

    /// <summary>
    /// MethodImplOptions.Unmanaged marks the body as native code in this image, and PreserveSig
    /// keeps the signature exactly as written.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static unsafe extern void ahu(b.LanguageSupport* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static extern void ahg();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static extern void ahx();

    /// <summary>
    /// U1 marshals the returned bool as a single byte.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ahc();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ahd();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static extern void _exit_callback();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static extern void _app_exit_callback();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static extern void afc();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static extern void agb();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static unsafe extern void zz(std.u* p0, [MarshalAs(UnmanagedType.U1)] bool p1, ulong p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static unsafe extern TProtocolErrors acv(CTrLevelMailslotClient* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static unsafe extern TProtocolErrors acd(be* p0, bf* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    internal static unsafe extern TProtocolErrors acw(CTrLevelMailslotClient* p0);

    [DebuggerStepThrough, SecurityCritical]
    internal static object ail()
    {
        // With no handle stored, the result is null.
        ValueType handle = GetLockHandle();
        if (handle != null)
        {
            return ((GCHandle)handle).Target;
        }
        return null;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static void aik(object value)
    {
        // A normal GCHandle keeps value from being collected until aim frees it.
        lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static void aim()
    {
        ((GCHandle)GetLockHandle()).Free();
        // Clearing the pointer makes ail return null afterwards.
        lockHandle = null;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static int _atexit_m(delegate*<void> func)
    {
        // yy and yz hold the begin and one-past-end pointers in encoded form, so they are decoded
        // before any arithmetic.
        delegate*<void>* begin = (delegate*<void>*)DecodePointer(yy);
        delegate*<void>* end = (delegate*<void>*)DecodePointer(yz);
        long count = end - begin;
        // yx is the capacity in entries; with yx 4 and 4 entries stored, yx becomes 8 and the
        // block is resized to 8 slots.
        if ((ulong)count >= yx)
        {
            yx *= 2ul;
            begin = (delegate*<void>*)Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((long)yx * sizeof(delegate*<void>))).ToPointer();
            // The block may move on reallocation, so end is rebuilt from the new begin and the old
            // count.
            end = begin + count;
        }
        *end = (delegate*<void>)EncodePointer(func);
        // Both pointers are encoded again, since begin may have changed.
        yy = (delegate*<void>*)EncodePointer(begin);
        yz = (delegate*<void>*)EncodePointer(end + 1);
        // The result is 0 on every path.
        return 0;
    }

    internal unsafe static uint ccript_string(sbyte* Code, int code)
    {
        uint num = (uint)code;
        // With Code "AB" and code 0: 0*31+65=65, then 65*31+66=2081; the arithmetic wraps modulo
        // 2^32, and the byte cast makes bytes above 127 count as 128 to 255.
        for (; *Code != 0; Code++)
        {
            num = num * 31u + (byte)*Code;
        }
        return num;
    }

    internal unsafe static uint decript_code(sbyte* StringToCheck)
    {
        uint num = 0u;
        for (; *StringToCheck != 0; StringToCheck++)
        {
            char c = (char)*StringToCheck;
            // Any non-hex character returns 0, so "1G" gives the same result as "0" or an empty
            // string.
            if (!Uri.IsHexDigit(c))
            {
                return 0u;
            }
            // Each hex digit adds four bits: "1F" gives 1, then 0x1F = 31; with more than eight
            // digits the leading ones are shifted out.
            num = num << 4 | (uint)Uri.FromHex(c);
        }
        return num;
    }
}
