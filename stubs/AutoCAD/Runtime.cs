//Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.Runtime): AutoCAD is not here
using System;

namespace Autodesk.AutoCAD.Runtime
{
    //Load and unload entry of a plug-in
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [Flags]
    public enum CommandFlags
    {
        Session = 1
    }

    //Marks a command of the command line
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags)
        {
            GroupName = groupName;
            GlobalName = globalName;
            Flags = flags;
        }

        public string GroupName { get; }
        public string GlobalName { get; }
        public CommandFlags Flags { get; }
    }

    //Marks a function that LISP calls
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class LispFunctionAttribute : Attribute
    {
        public LispFunctionAttribute(string globalName, string localName)
        {
            GlobalName = globalName;
            LocalName = localName;
        }

        public string GlobalName { get; }
        public string LocalName { get; }
    }

    //AutoCAD's runtime error
    public class Exception : System.Exception
    {
        /// <summary>
        /// Holds only a message here; AutoCAD's exception also carries an ErrorStatus.
        /// </summary>
        public Exception(string message) : base(message)
        {
        }
    }
}
