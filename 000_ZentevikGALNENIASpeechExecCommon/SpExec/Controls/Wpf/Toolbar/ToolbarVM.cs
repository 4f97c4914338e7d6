using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Functionality.Main;
using SpExec.Functionality.Main.ToolbarXml;

namespace SpExec.Controls.Wpf.Toolbar
{
    /// <summary>
    /// The main toolbar: a button per bound function, in the order of the stored layout's groups;
    /// the bound functions the layout does not name follow it, shown. The program sets each button
    /// enabled, checked or hidden; the user shows or hides buttons, which changes the layout
    /// (LayoutChanged).
    /// </summary>
    public partial class ToolbarVM : ObservableObject
    {
        /// <summary>The group of the functions the stored layout does not name.</summary>
        public const string DefaultGroupName = "Main";

        private bool _isToolbarButtonTextVisible = true;

        public ObservableCollection<ToolbarItemVM> Items { get; } = new ObservableCollection<ToolbarItemVM>();

        /// <summary>Raised when the user has shown or hidden a button.</summary>
        public event EventHandler LayoutChanged;

        /// <summary>The buttons show their captions beside their images.</summary>
        public bool IsToolbarButtonTextVisible
        {
            get { return _isToolbarButtonTextVisible; }
            set { Set(ref _isToolbarButtonTextVisible, value); }
        }

        public void Initialize(IDictionary<MainFunctionality, FunctionalityBinding> bindings, IEnumerable<Group> layout)
        {
            Items.Clear();

            foreach (Group group in layout)
            {
                foreach (GroupItem item in group.Items)
                {
                    if (bindings.ContainsKey(item.Functionality) && Find(item.Functionality) == null)
                    {
                        Items.Add(new ToolbarItemVM(this, group.Name, item.Functionality, bindings[item.Functionality], item.Visible));
                    }
                }
            }

            foreach (KeyValuePair<MainFunctionality, FunctionalityBinding> binding in bindings.OrderBy(b => b.Key))
            {
                if (Find(binding.Key) == null)
                {
                    Items.Add(new ToolbarItemVM(this, DefaultGroupName, binding.Key, binding.Value, true));
                }
            }
        }

        /// <summary>The layout as the user has it now.</summary>
        public IEnumerable<Group> Layout
        {
            get
            {
                List<Group> groups = new List<Group>();

                foreach (ToolbarItemVM item in Items)
                {
                    Group group = groups.FirstOrDefault(g => g.Name == item.GroupName);

                    if (group == null)
                    {
                        group = new Group(item.GroupName);
                        groups.Add(group);
                    }

                    group.Items.Add(new GroupItem(item.Functionality, item.IsShown));
                }

                return groups;
            }
        }

        /// <summary>Shows or hides a button whatever the layout says (e.g. for a function that cannot be used here).</summary>
        public void SetFunctionalityVisibility(MainFunctionality functionality, bool isVisible)
        {
            ToolbarItemVM item = Find(functionality);

            if (item != null)
            {
                item.IsAvailable = isVisible;
            }
        }

        public void SetFunctionalityEnabled(MainFunctionality functionality, bool isEnabled)
        {
            ToolbarItemVM item = Find(functionality);

            if (item != null)
            {
                item.IsEnabled = isEnabled;
            }
        }

        public void SetFunctionalityChecked(MainFunctionality functionality, bool isChecked)
        {
            ToolbarItemVM item = Find(functionality);

            if (item != null)
            {
                item.IsChecked = isChecked;
            }
        }

        public ToolbarItemVM Find(MainFunctionality functionality)
        {
            return Items.FirstOrDefault(i => i.Functionality == functionality);
        }

        internal void OnLayoutChanged()
        {
            LayoutChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
