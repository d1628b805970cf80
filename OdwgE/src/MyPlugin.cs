/*
 * Registers an extension application whose load and unload hooks do nothing.
 */
using Autodesk.AutoCAD.Runtime;

namespace OdwgE
{
    public class MyPlugin : IExtensionApplication
    {
        void IExtensionApplication.Initialize()
        {
        }

        void IExtensionApplication.Terminate()
        {
        }
    }
}
