/*
 * Shows every logical drive as a tree in which each folder node lists its sub-folders and then its
 * .dwg files, read lazily. Each folder node starts with one NotRead child so it shows an expander.
 * Both the tree's Expanded handler and SelectLibraryByPathInTreeView call ReadLibrary to replace
 * that placeholder with real children, at most once per node. Folder nodes keep their full path in
 * Tag while drawing nodes have no Tag, which lets the path walk skip drawings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace JalnelorDWGexplorer.UI.View
{
    public class DwgExplorerDialog : UserControl
    {
        //Stands in a Library until it is first Expanded
        private static readonly object NotRead = new object();
        //Drives, their Libraries and Drawings
        private readonly TreeView libraryTree = new TreeView();

        public DwgExplorerDialog()
        {
            foreach (string drive in Directory.GetLogicalDrives())
            {
                // A drive's name and path are the same string, as GetLogicalDrives returns it.
                libraryTree.Items.Add(CreateLibraryNode(drive, drive));
            }
            //Read a Library when first Expanded
            libraryTree.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler((sender, e) => ReadLibrary((TreeViewItem)e.OriginalSource)));
            Content = libraryTree;
        }

        //Expand down to the Library, select it and bring it into view
        public bool SelectLibraryByPathInTreeView(string path)
        {
            // A folder that does not exist returns false before the tree is touched.
            if (!Directory.Exists(path))
            {
                return false;
            }
            string fullPath = Path.GetFullPath(path);
            string root = Path.GetPathRoot(fullPath);
            // For example "C:\Work\Plans" gives "C:\", "Work", "Plans"; RemoveEmptyEntries drops
            // the empty pieces left by doubled or trailing separators, and the root must match a
            // drive Header.
            IEnumerable<string> names = new[] { root }.Concat(fullPath.Substring(root.Length).Split(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries));

            // Holds only the ancestors of the target, so the target is selected but not expanded.
            List<TreeViewItem> way = new List<TreeViewItem>();
            TreeViewItem node = null;
            foreach (string name in names)
            {
                if (node != null)
                {
                    // An ancestor that was never expanded still holds only NotRead, so it is read
                    // before its children are searched.
                    ReadLibrary(node);
                    way.Add(node);
                }
                ItemCollection items = node == null ? libraryTree.Items : node.Items;
                // The Tag check skips drawing nodes, and OfType skips the NotRead placeholder;
                // names match ignoring case and the first match wins.
                node = items.OfType<TreeViewItem>().FirstOrDefault(item => item.Tag != null && string.Equals((string)item.Header, name, StringComparison.OrdinalIgnoreCase));
                if (node == null)
                {
                    // One missing level returns false with nothing expanded or selected.
                    return false;
                }
            }
            // Expanding raises Expanded, but ReadLibrary then returns at once because every node
            // on the way has already been read.
            foreach (TreeViewItem library in way)
            {
                library.IsExpanded = true;
            }
            node.IsSelected = true;
            //Once the Palette is laid out
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(node.BringIntoView));
            return true;
        }

        //Library Node: its Tag is its Path
        private static TreeViewItem CreateLibraryNode(string name, string path)
        {
            TreeViewItem node = new TreeViewItem();
            node.Header = name;
            node.Tag = path;
            // This single child makes the node expandable before anything is read.
            node.Items.Add(NotRead);
            return node;
        }

        //Sub-folders, then Drawings, read once
        private static void ReadLibrary(TreeViewItem node)
        {
            // A node is read only while its sole child is NotRead; once read it is never read
            // again, even if it came out empty, so later changes on disk do not show.
            if (node.Items.Count != 1 || node.Items[0] != NotRead)
            {
                return;
            }
            // Clearing first means a read that fails leaves the node empty rather than holding the
            // placeholder.
            node.Items.Clear();
            string path = (string)node.Tag;
            try
            {
                foreach (string folder in Directory.GetDirectories(path))
                {
                    node.Items.Add(CreateLibraryNode(Path.GetFileName(folder), folder));
                }
                foreach (string file in Directory.GetFiles(path))
                {
                    // Only the last extension counts, ignoring case: "A.DWG" is kept, "A.dwg.bak"
                    // is not.
                    if (string.Equals(Path.GetExtension(file), ".dwg", StringComparison.OrdinalIgnoreCase))
                    {
                        // A drawing node has no Tag and no placeholder, so it cannot be expanded
                        // and the path walk never matches it.
                        TreeViewItem drawing = new TreeViewItem();
                        drawing.Header = Path.GetFileName(file);
                        node.Items.Add(drawing);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                //A drive not ready or a denied Library stays empty
            }
        }
    }
}
