//Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.ApplicationServices): AutoCAD is not here
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.ApplicationServices
{
    //An open drawing
    public class Document
    {
        public Editor Editor { get; } = new Editor();
    }

    //The open drawings
    public class DocumentCollection
    {
        //One drawing is open from the start
        public Document MdiActiveDocument { get; } = new Document();
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        //Only SCREENSIZE: the primary screen's size in pixels
        public static object GetSystemVariable(string name)
        {
            if (!string.Equals(name, "SCREENSIZE", System.StringComparison.OrdinalIgnoreCase))
            {
                throw new Runtime.Exception("Unknown system variable " + name);
            }
            System.Drawing.Rectangle bounds = Screen.PrimaryScreen.Bounds;
            return new Point2d(bounds.Width, bounds.Height);
        }
    }
}
