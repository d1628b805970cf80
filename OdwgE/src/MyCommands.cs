/*
 * Shows a dockable palette that hosts a WPF explorer control, and lets Lisp code select an entry
 * in it by path. The pmdwgexplorer command builds the palette and control on first use and only
 * reshows them afterwards. Static fields keep both objects alive across calls in the session.
 * OpenNode does nothing until that command has run, because the control field stays null until
 * then.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms.Integration;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using JalnelorDWGexplorer.UI.View;

namespace OdwgE
{
    /// <summary>
    /// The palette and control are held in static fields, so every command call shares one
    /// instance.
    /// </summary>
    public class MyCommands
    {
        //Live Palatte
        public static PaletteSet autocadPaletteSet;
        //Instance of WPF that needs to be passed/accessed 
        public static DwgExplorerDialog dlg = null;

        //limit command to current session
        [CommandMethod("powermenu", "pmdwgexplorer", CommandFlags.Session)]
        public void RunDwgExplorer()
        {
            // The editor is fetched before the try block so the catch block can report failures on
            // the command line.
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            try
            {
                // A null palette means the command has not yet run successfully in this session.
                if (autocadPaletteSet == null)
                {
                    CreateNewPalette();
                }
                else
                {
                    // An existing palette is reused rather than rebuilt, so the hosted control
                    // keeps its state.
                    OpenPalette();
                }


            }
            catch (Autodesk.AutoCAD.Runtime.Exception e)
            {
                // Only AutoCAD runtime exceptions are caught here; any other exception type
                // propagates to the caller.
                ed.WriteMessage("Fail to load PMDwgExplorer");
                ed.WriteMessage(e.Message);
            }
        }
        /// <summary>
        /// Lisp passes its arguments as a ResultBuffer; each value is turned into a string before
        /// use.
        /// </summary>
        [LispFunction("OpenNode", "OpenNodeLocal")]
        public void OpenNode(ResultBuffer args)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            if (acDoc == null)
            {
                return;
            }

            // Retrieve the values
            List<string> lispArgs = new List<string>();

            if (args != null)
            {
                TypedValue[] typedVals = args.AsArray();

                foreach (TypedValue typedVal in typedVals)
                {
                    // For example, a call with one path string yields a one-item list holding that
                    // path.
                    lispArgs.Add(typedVal.Value.ToString());
                }
            }
            else
            {
                // A call with no arguments returns early without touching the palette.
                return;
            }

            // Only the first argument is used; any further arguments are ignored.
            if (lispArgs.Count > 0 && dlg != null)
            {
                if (lispArgs[0] != null)
                {
                    //Set in View
                    if (dlg.SelectLibraryByPathInTreeView(lispArgs[0]))
                    {
                        // The palette is shown only when the control reports that the path was
                        // found and selected.
                        if (!autocadPaletteSet.Visible)
                        {
                            autocadPaletteSet.Visible = true;
                        }

                    }
                }
            }
        }

        //----------------------------------------------------------------------

        //Palette
        private void CreateNewPalette()
        {

            //Create A Palette/Window Reference
            dlg = new DwgExplorerDialog();
            //GUID for DWG Explorer
            //Alter for Additional Palettes
            autocadPaletteSet = new PaletteSet("DWGexplorer", new Guid("2300B704-70CC-4FE2-B5A3-24C4EEF8ADD3"));
            // Docking is limited to the left side, and the palette starts docked there.
            autocadPaletteSet.DockEnabled = DockSides.Left;
            autocadPaletteSet.Dock = DockSides.Left;
            autocadPaletteSet.Style =PaletteSetStyles.ShowCloseButton
                                        | PaletteSetStyles.ShowPropertiesMenu
                                        | PaletteSetStyles.Snappable
                                        | PaletteSetStyles.SingleColDock;
            //Create a Host for the WPF
            ElementHost host = new ElementHost();
            host.AutoSize = true;
            // Fill docking lets the WPF control resize along with the palette.
            host.Dock = System.Windows.Forms.DockStyle.Fill;
            host.Child = dlg;

            //Add Child Element to WPF Host to Palette (Title text must be string param)
            autocadPaletteSet.Add("Add ElementHost", host);
            //Capture the Screen Size
            Point2d ssize = (Point2d)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("SCREENSIZE");
            //Set the Min Size
            autocadPaletteSet.MinimumSize = new System.Drawing.Size((int)(ssize.X / 6), (int)(ssize.Y / 6));
            // With a SCREENSIZE of 1920 by 1080, this gives a 640 by 1080 size and a 320 by 180
            // minimum; the int casts truncate any fractions.
            autocadPaletteSet.Size = new System.Drawing.Size((int)(ssize.X / 3), (int)ssize.Y);
            //Visible Constructed Pallat
            autocadPaletteSet.Visible = true;

        }
        //Reopen Palette
        private void OpenPalette()
        {
            if (!autocadPaletteSet.Visible)
            {
                autocadPaletteSet.Visible = true;
            }
        }
    }
}
