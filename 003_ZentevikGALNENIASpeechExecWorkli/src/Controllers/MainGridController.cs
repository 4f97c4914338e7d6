using System;
using System.Collections.Generic;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Knows the grids of the main window and which of them is active: changeView shows a list in the
    /// grid that can show it, which becomes the active one. ActiveGridChanged is raised when the active
    /// grid or what it shows changes, ActiveGridSelectionChanged when its selection changes.
    /// </summary>
    internal static partial class MainGridController
    {
        private static readonly List<GridControllerBase> s_controllers = new List<GridControllerBase>();

        internal static event EventHandler ActiveGridChanged;

        internal static event EventHandler ActiveGridSelectionChanged;

        internal static GridControllerBase ActiveController { get; private set; }

        internal static WorklistGrid ActiveGrid
        {
            get { return (ActiveController != null) ? ActiveController.Grid : null; }
        }

        internal static void addGridController(GridControllerBase controller)
        {
            Trace.LogEnter("MainGridController", "addGridController");

            if (s_controllers.Contains(controller))
            {
                return;
            }

            s_controllers.Add(controller);
            controller.SelectionChanged += onSelectionChanged;
            controller.ContentChanged += onContentChanged;
        }

        internal static GridControllerBase[] getAllGridControllers()
        {
            return s_controllers.ToArray();
        }

        /// <summary>Shows the list in the grid that can show it; the other grids show nothing.</summary>
        internal static void changeView(object list)
        {
            Trace.LogEnter("MainGridController", "changeView");

            GridControllerBase controller = s_controllers.Find(c => c.canShow(list));

            if (controller == null)
            {
                deactivateAll();
                return;
            }

            foreach (GridControllerBase other in s_controllers)
            {
                if (other != controller)
                {
                    other.deactivate();
                }
            }

            controller.showList(list);
            ActiveController = controller;
            ActiveGridChanged?.Invoke(controller, EventArgs.Empty);
        }

        internal static void deactivateAll()
        {
            Trace.LogEnter("MainGridController", "deactivateAll");

            foreach (GridControllerBase controller in s_controllers)
            {
                controller.deactivate();
            }

            ActiveController = null;
            ActiveGridChanged?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>The counts of the active grid; not valid when no grid is active.</summary>
        internal static ActiveGridDictationsInfo getActiveGridDictationsInfo()
        {
            return (ActiveController != null) ? ActiveController.getDictationsInfo() : new ActiveGridDictationsInfo();
        }

        /// <summary>Stores the columns of all grids, and saves the user's settings when they changed.</summary>
        internal static void storeGridSettings()
        {
            bool changed = false;

            foreach (GridControllerBase controller in s_controllers)
            {
                changed |= controller.storeGridColumnSettings();
            }

            if (changed)
            {
                UserSettController.I.save();
            }
        }

        private static void onSelectionChanged(object sender, EventArgs e)
        {
            if (sender == ActiveController)
            {
                ActiveGridSelectionChanged?.Invoke(sender, EventArgs.Empty);
            }
        }

        private static void onContentChanged(object sender, EventArgs e)
        {
            if (sender == ActiveController)
            {
                ActiveGridChanged?.Invoke(sender, EventArgs.Empty);
            }
        }
    }
}
