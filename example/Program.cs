using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using OdwgE;

namespace Example
{
    //Does AutoCAD's part: loads the plug-in, runs PMDWGEXPLORER and (OpenNode "path")
    public static class Program
    {
        //AutoCAD's type code for text
        private const int TextCode = 5005;

        [STAThread]
        public static void Main(string[] args)
        {
            //NETLOAD
            IExtensionApplication plugin = new MyPlugin();
            plugin.Initialize();
            //PMDWGEXPLORER
            MyCommands commands = new MyCommands();
            commands.RunDwgExplorer();
            //(OpenNode "path")
            if (args.Length > 0)
            {
                commands.OpenNode(new ResultBuffer(new TypedValue(TextCode, args[0])));
            }
            //Keep the Palette open until it closes
            System.Windows.Forms.Application.Run(MyCommands.autocadPaletteSet);
            plugin.Terminate();
        }
    }
}
