//Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.Windows): AutoCAD is not here
using System;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    [Flags]
    public enum DockSides
    {
        None = 0,
        Left = 1
    }

    [Flags]
    public enum PaletteSetStyles
    {
        ShowCloseButton = 1,
        ShowPropertiesMenu = 2,
        Snappable = 4,
        SingleColDock = 8
    }

    //A palette, here a plain window titled with its name
    public class PaletteSet : Form
    {
        public PaletteSet(string name, Guid toolId)
        {
            Text = name;
        }

        public DockSides DockEnabled { get; set; }
        public new DockSides Dock { get; set; }
        public PaletteSetStyles Style { get; set; }

        public void Add(string name, Control control)
        {
            control.Name = name;
            Controls.Add(control);
        }
    }
}
