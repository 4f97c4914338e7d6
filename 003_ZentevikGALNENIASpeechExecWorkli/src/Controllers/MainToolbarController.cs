using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using SpExec.Controls.Wpf.Toolbar;
using SpExec.Functionality.Main.ToolbarXml;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    internal delegate void DelRequestStateButtonCheckedState(RequestStateButtonCheckedStateEventArgs e);

    /// <summary>Asks for the checked state a state button of the menus should show (NewChecked).</summary>
    internal partial class RequestStateButtonCheckedStateEventArgs : EventArgs
    {
        internal RequestStateButtonCheckedStateEventArgs(string toolKey, bool currentChecked)
        {
            ToolKey = toolKey;
            NewChecked = currentChecked;
        }

        internal string ToolKey { get; }

        internal bool NewChecked { get; set; }
    }

    /// <summary>
    /// The menus and the toolbar of the main window. The menus are built from the registered
    /// functions: each menu function (localization ID "MNU_…") becomes a tool whose key is its
    /// functionality ID, in the menu of its prefix (File, Edit, …), captioned with the text of its
    /// localization ID; a click runs the function, and the tool is enabled, shown and hidden as the
    /// function is. The view switches are state buttons, checked as the window says
    /// (RequestStateButtonCheckedState). The toolbar shows the functions bound to it, in the layout
    /// stored for the edition, and follows their enabled state; the user's changes of the layout are
    /// stored.
    /// </summary>
    internal static partial class MainToolbarController
    {
        /// <summary>The menus of the menu bar, in order; a function's menu is the one of its prefix.</summary>
        private static readonly string[][] s_menus =
        {
            new[] { "MNU_FILE_TOP", "MNU_FILE_" },
            new[] { "MNU_EDIT_TOP", "MNU_EDIT_" },
            new[] { "MNU_FOLDER_TOP", "MNU_FOLDER_" },
            new[] { "MNU_VIEW_TOP", "MNU_VIEW_" },
            new[] { "MNU_SETT_TOP", "MNU_SETT_" },
            new[] { "MNU_DPM_TOP", "MNU_DPM_" },
            new[] { "MNU_SR_TOP", "MNU_SR_" },
            new[] { "MNU_HELP_TOP", "MNU_HELP_", "MNU_DISCOVER_" },
        };

        private static readonly FunctionalityID[] s_stateButtons =
        {
            FunctionalityID.MNU_VIEW_TOOLBAR, FunctionalityID.MNU_VIEW_TREE, FunctionalityID.MNU_VIEW_UPLOAD_QUEUE,
            FunctionalityID.MNU_VIEW_STATUSBAR, FunctionalityID.MNU_VIEW_GRIDLINES
        };

        private static UltraToolbarsManager s_toolbarsManager;

        internal static event DelRequestStateButtonCheckedState RequestStateButtonCheckedState;

        /// <summary>
        /// Builds the menus of the toolbars manager from the functions registered so far (and later
        /// ones as they come), and fills the toolbar's view model.
        /// </summary>
        internal static void initialize(UltraToolbarsManager toolbarsManager)
        {
            Trace.LogEnter("MainToolbarController", "initialize");

            s_toolbarsManager = toolbarsManager;
            toolbarsManager.ToolClick += onToolClick;

            FunctionalityController.FunctionalityAdded += onFunctionalityAdded;
            FunctionalityController.FunctionalityRemoved += onFunctionalityRemoved;
            FunctionalityController.FunctionalityEnabledChanged += onFunctionalityEnabledChanged;

            // Raised for every registered function: each gets its tool.
            FunctionalityController.fireEnabledStateChangedEvents();

            // The grid lines are those of the active grid, which the first folder shown brings.
            MainGridController.ActiveGridChanged += (sender, e) => invokeOnMenuThread(() => requestStateButtonCheckedState(FunctionalityID.MNU_VIEW_GRIDLINES.ID));

            initializeToolbar(WorklistMainClass.I.MainToolbarVM);
        }

        /// <summary>
        /// Checks the view switches as the window says they are. Asked once the window is shown:
        /// before, its bars report not visible.
        /// </summary>
        internal static void requestStateButtonsCheckedState()
        {
            foreach (FunctionalityID funcID in s_stateButtons)
            {
                requestStateButtonCheckedState(funcID.ID);
            }
        }

        /// <summary>The toolbar shows the bound functions in the stored layout, enabled as they are.</summary>
        private static void initializeToolbar(ToolbarVM toolbar)
        {
            FunctionalityManagement.ToolbarSettings toolbarSettings = new FunctionalityManagement.ToolbarSettings();

            toolbar.Initialize(ToolbarFunctionalityBindings.FunctionalityBindings, new ToolbarXml().GetGroups(toolbarSettings.GetToolbarSettings()));

            foreach (ToolbarItemVM item in toolbar.Items)
            {
                item.IsEnabled = FunctionalityController.isFunctionalityEnabled(new FunctionalityID(item.Binding.FunctionalityID, false));
            }

            toolbar.LayoutChanged += (sender, e) =>
            {
                toolbarSettings.SetToolbarSettings(UserSettController.I.SettingsObject, toolbar.Layout);
                UserSettController.I.save();
            };
        }

        /// <summary>Checks or unchecks the state button of the key, and the toolbar button of its function.</summary>
        internal static void setStateToolCheckedState(string toolKey, bool isChecked)
        {
            StateButtonTool tool = getTool(toolKey) as StateButtonTool;

            if (tool != null)
            {
                tool.Checked = isChecked;
            }

            FunctionalityController.UpdateToolbarItemCheckedState(toolKey, isChecked);
        }

        /// <summary>Opens the menu of the key at the point of the control (e.g. a folder's context menu).</summary>
        internal static void showPopupMenu(Control control, Point point, string menuKey)
        {
            Trace.LogEnter("MainToolbarController", "showPopupMenu", "{0}", menuKey);

            PopupMenuTool menu = getTool(menuKey) as PopupMenuTool;

            if (menu != null && control != null)
            {
                menu.ShowPopup(control.PointToScreen(point));
            }
        }

        private static void requestStateButtonCheckedState(string toolKey)
        {
            StateButtonTool tool = getTool(toolKey) as StateButtonTool;
            RequestStateButtonCheckedStateEventArgs e = new RequestStateButtonCheckedStateEventArgs(toolKey, tool != null && tool.Checked);

            RequestStateButtonCheckedState?.Invoke(e);
            setStateToolCheckedState(toolKey, e.NewChecked);
        }

        /// <summary>Runs the clicked tool's function; a state button then shows the state it brought about.</summary>
        private static void onToolClick(object sender, ToolClickEventArgs e)
        {
            if (e.Tool is PopupMenuTool)
            {
                return;
            }

            FunctionalityController.executeFunctionality(e.Tool.Key);

            if (e.Tool is StateButtonTool)
            {
                requestStateButtonCheckedState(e.Tool.Key);
            }
        }

        private static void onFunctionalityAdded(FunctionalityID funcID)
        {
            invokeOnMenuThread(() =>
            {
                ToolBase tool = getOrCreateTool(funcID);

                if (tool != null)
                {
                    tool.SharedProps.Visible = true;
                    tool.SharedProps.Enabled = FunctionalityController.isFunctionalityEnabled(funcID);
                }
            });
        }

        private static void onFunctionalityRemoved(FunctionalityID funcID)
        {
            invokeOnMenuThread(() =>
            {
                ToolBase tool = getTool(funcID.ID);

                if (tool != null)
                {
                    tool.SharedProps.Visible = false;
                }
            });
        }

        private static void onFunctionalityEnabledChanged(FunctionalityID funcID, bool bNewEnabledState)
        {
            invokeOnMenuThread(() =>
            {
                ToolBase tool = getOrCreateTool(funcID);

                if (tool != null)
                {
                    tool.SharedProps.Enabled = bNewEnabledState;
                }
            });
        }

        private static void invokeOnMenuThread(Action action)
        {
            Control container = (s_toolbarsManager != null) ? s_toolbarsManager.DockWithinContainer : null;

            if (container == null || container.IsDisposed)
            {
                return;
            }

            if (container.InvokeRequired)
            {
                container.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private static ToolBase getTool(string key)
        {
            return (s_toolbarsManager != null && s_toolbarsManager.Tools.Exists(key)) ? s_toolbarsManager.Tools[key] : null;
        }

        /// <summary>The function's tool, made and put into its menu the first time; null for a function of no menu.</summary>
        private static ToolBase getOrCreateTool(FunctionalityID funcID)
        {
            ToolBase tool = getTool(funcID.ID);

            if (tool != null)
            {
                return tool;
            }

            string localizationID = funcID.LocalizationID ?? "";
            string[] menu = s_menus.FirstOrDefault(m => m.Skip(1).Any(prefix => localizationID.StartsWith(prefix, StringComparison.Ordinal)));

            if (menu == null)
            {
                return null;
            }

            if (localizationID.EndsWith("_TOP", StringComparison.Ordinal))
            {
                tool = new PopupMenuTool(funcID.ID);
            }
            else if (s_stateButtons.Contains(funcID))
            {
                tool = new StateButtonTool(funcID.ID);
            }
            else
            {
                tool = new ButtonTool(funcID.ID);
            }

            tool.SharedProps.Caption = caption(localizationID);
            s_toolbarsManager.Tools.Add(tool);
            getOrCreateMenu(menu).Tools.AddTool(funcID.ID);

            return tool;
        }

        /// <summary>The menu of the menu bar, made and put in its place the first time.</summary>
        private static PopupMenuTool getOrCreateMenu(string[] menu)
        {
            string menuKey = menu[0];
            PopupMenuTool menuTool = getTool(menuKey) as PopupMenuTool;

            if (menuTool != null)
            {
                return menuTool;
            }

            menuTool = new PopupMenuTool(menuKey);
            menuTool.SharedProps.Caption = caption(menuKey);
            s_toolbarsManager.Tools.Add(menuTool);

            // After the menus before it in the menu bar's order that exist already.
            int index = s_menus.TakeWhile(m => m != menu).Count(m => getTool(m[0]) != null);
            s_toolbarsManager.Toolbars[0].Tools.Insert(index, menuTool);

            return menuTool;
        }

        private static string caption(string localizationID)
        {
            return MainWindowStrings.GetString(localizationID) ?? localizationID;
        }
    }
}
