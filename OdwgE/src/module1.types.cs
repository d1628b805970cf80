/*
 * Declares the named types that Module1's signatures refer to, nearly all of them empty structs
 * with no fields, so C# can only pass pointers to them around. The b namespace adds exceptions for
 * module load failures and ModuleUninitializer, which ties handlers to domain unload and process
 * exit.
 */
using System;

//The native types of the module, seen only through pointers
internal struct HWND__ { }
internal struct HKEY__ { }
internal struct HINSTANCE__ { }
internal struct HICON__ { }
internal struct _GUID { }
internal struct _FILETIME { }
internal struct _EXCEPTION_POINTERS { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _OVERLAPPED { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _iobuf { }
internal struct _s__ThrowInfo { }
internal struct __POSITION { }
internal struct resbuf { }
internal struct AcRxClass { }
internal struct AcRxDictionary { }
internal struct CObject { }
internal struct CWnd { }
internal struct CEdit { }
internal struct CStringList { }
internal struct CDumpContext { }
internal struct CDataExchange { }
internal struct CArchive { }
internal struct CHourGlass { }
internal struct CTrLevelClient { }
internal struct CTrLevelMailslotClient { }
internal struct CLictorClientMailslotProtocol { }
internal struct PostRawDllMain { }
internal struct bd { }
internal struct bf { }
internal struct fs { }

/// <summary>
/// acd takes a pointer to this type; its three nested command structs are empty as well.
/// </summary>
internal struct be
{
    internal struct TResponseCmd { }

    internal struct TConnectCmd { }

    internal struct TRequestCmd { }
}

/// <summary>
/// With no members, any value is only a cast of the underlying int, as returned by acv, acd and
/// acw.
/// </summary>
internal enum TProtocolErrors { }

/// <summary>
/// Module1.__native_startup_state holds this type and starts at the default value 0.
/// </summary>
internal enum __enative_startup_state { }

namespace std
{
    internal struct v { }
    internal struct w { }
    internal struct x { }
    internal struct y { }
    internal struct u { }
    internal struct s { }
    internal struct bi { }
    internal struct ax { }
    internal struct ios_base { }

    internal struct locale
    {
        internal struct id { }
    }
}

namespace ATL
{
    internal struct cx { }
    internal struct cy { }
}

//The C++ runtime's implementation details
namespace b
{
    internal static class Progress
    {
        internal enum State { }
    }

    internal struct LanguageSupport { }

    //Its module is this module
    internal class ThisModule
    {
    }

    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// The first exception becomes InnerException and the second is kept apart in
        /// NestedException.
        /// </summary>
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException { get; }
    }

    //Runs the module's handlers when the app domain unloads or the process exits
    internal class ModuleUninitializer
    {
        /// <summary>
        /// A single shared instance through which handlers are registered.
        /// </summary>
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        internal void AddHandler(EventHandler handler)
        {
            // Each handler is subscribed to both events, so it runs on whichever of them is
            // raised; adding the same handler twice subscribes it twice.
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
    }
}
