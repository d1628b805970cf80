//Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.EditorInput): AutoCAD is not here
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    //The command line, here the console
    public class Editor
    {
        public void WriteMessage(string message)
        {
            Console.Write(message);
        }
    }
}
