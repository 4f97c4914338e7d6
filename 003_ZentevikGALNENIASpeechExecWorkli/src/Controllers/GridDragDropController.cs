using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Drag and drop on the dictation grid. Dictation files dropped on the grid are copied or moved
    /// into the folder it shows; the selected dictations can be dragged out of the grid, e.g. onto
    /// a folder of the tree or into the file manager. Folders of the types that take no drop, or
    /// that give no dictations, are left out.
    /// </summary>
    internal sealed class GridDragDropController : DragDropController
    {
        private static readonly GridDragDropController m_Instance = new GridDragDropController();
        internal static new GridDragDropController I { get { return m_Instance; } }

        private UltraGrid m_grid;
        private Type[] m_disabledDragFolderTypes = new Type[0];
        private Type[] m_disabledDropFolderTypes = new Type[0];
        private Rectangle m_dragStartBox = Rectangle.Empty;

        internal void attachControl(UltraGrid grid)
        {
            Trace.LogEnter();

            base.attachControl(grid);
            grid.DragOver += new DragEventHandler(onGridDragOver);
            grid.MouseDown += new MouseEventHandler(onGridMouseDown);
            grid.MouseMove += new MouseEventHandler(onGridMouseMove);
            m_grid = grid;
        }

        internal void detachGrid()
        {
            Trace.LogEnter();

            if (m_grid == null) return;

            detachControl(m_grid);
            m_grid.DragOver -= new DragEventHandler(onGridDragOver);
            m_grid.MouseDown -= new MouseEventHandler(onGridMouseDown);
            m_grid.MouseMove -= new MouseEventHandler(onGridMouseMove);
            m_grid = null;
        }

        /// <summary>
        /// Takes the folder types that give or take no dictations as they are now (they depend on
        /// the cloud connection).
        /// </summary>
        internal void AttachDisabledDragDropFolderTypes()
        {
            Trace.LogEnter();

            m_disabledDragFolderTypes = GetDisabledDragFolderTypes();
            m_disabledDropFolderTypes = GetDisabledDropFolderTypes();
        }

        /// <summary>
        /// The full paths of the dictations selected in a grid.
        /// </summary>
        internal static string[] getSelectedFileSpecs(UltraGrid grid)
        {
            if (grid == null) return new string[0];
            return grid.Selected.Rows.Select(row => row.Cells[WorklistGrid.FILESPEC_COLUMN].Value as string).Where(fileSpec => !string.IsNullOrEmpty(fileSpec)).ToArray();
        }

        /// <summary>
        /// The folder the grid shows, or null when it takes no drop.
        /// </summary>
        protected override string getDropTargetFolder(object sender, DragEventArgs e)
        {
            return getSelectedFolderNode(m_disabledDropFolderTypes)?.FolderPath;
        }

        private void onGridDragOver(object sender, DragEventArgs e)
        {
            if (getDropTargetFolder(sender, e) == null) e.Effect = DragDropEffects.None;
        }

        private void onGridMouseDown(object sender, MouseEventArgs e)
        {
            Size dragSize = SystemInformation.DragSize;
            m_dragStartBox = (e.Button == MouseButtons.Left) ? new Rectangle(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2, dragSize.Width, dragSize.Height) : Rectangle.Empty;
        }

        /// <summary>
        /// A drag starts when the left button has moved out of the drag box around where it was
        /// pressed.
        /// </summary>
        private void onGridMouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button != MouseButtons.Left) || (m_dragStartBox == Rectangle.Empty) || m_dragStartBox.Contains(e.X, e.Y)) return;
            m_dragStartBox = Rectangle.Empty;

            if (getSelectedFolderNode(m_disabledDragFolderTypes) == null) return;
            string[] fileSpecs = getSelectedFileSpecs(m_grid);
            if (fileSpecs.Length == 0) return;

            DataObject dataObj = new DataObject();
            dataObj.SetData(DataFormats.FileDrop, fileSpecs);
            m_grid.DoDragDrop(dataObj, DragDropEffects.Copy | DragDropEffects.Move);
        }
    }
}
