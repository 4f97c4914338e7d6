/*
 * Holds the state of one toolbar button and is also that button's ICommand. Visibility combines
 * two flags. IsShown is the user's choice and belongs to the saved layout, so changing it notifies
 * the owning ToolbarVM. IsAvailable is set by the program and does not touch the layout. IsEnabled
 * drives CanExecute and raises CanExecuteChanged so bound buttons query it again.
 */
using System;
using System.Windows.Input;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Functionality.Main;

namespace SpExec.Controls.Wpf.Toolbar
{
    /// <summary>
    /// One button of the main toolbar, and its command: clicking runs the bound function while the
    /// button is enabled. It is visible when the user has it shown (IsShown) and the program has not
    /// hidden it (IsAvailable).
    /// </summary>
    public partial class ToolbarItemVM : ObservableObject, ICommand
    {
        private readonly ToolbarVM _toolbar;
        private bool _isShown;
        private bool _isAvailable = true;
        private bool _isEnabled = true;
        private bool _isChecked;

        public ToolbarItemVM(ToolbarVM toolbar, string groupName, MainFunctionality functionality, FunctionalityBinding binding, bool isShown)
        {
            _toolbar = toolbar;
            GroupName = groupName;
            Functionality = functionality;
            Binding = binding;
            _isShown = isShown;
        }

        public event EventHandler CanExecuteChanged;

        public string GroupName { get; }

        public MainFunctionality Functionality { get; }

        public FunctionalityBinding Binding { get; }

        public string Caption
        {
            // The function's enum name is the resource key; when no caption is found for the
            // culture, the name itself is shown, e.g. "HelpContents".
            get { return ToolbarStrings.ResourceManager.GetString(Functionality.ToString(), ToolbarStrings.Culture) ?? Functionality.ToString(); }
        }

        public ToolbarVM Toolbar
        {
            get { return _toolbar; }
        }

        public bool IsShown
        {
            get { return _isShown; }
            set
            {
                if (Set(ref _isShown, value))
                {
                    // IsVisible has no setter, so its change is raised by hand. The layout event
                    // follows only a real change, because Set returns false for an equal value.
                    RaisePropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(IsVisible)));
                    _toolbar.OnLayoutChanged();
                }
            }
        }

        public bool IsAvailable
        {
            get { return _isAvailable; }
            set
            {
                if (Set(ref _isAvailable, value))
                {
                    // OnLayoutChanged is not called here, because availability is not part of the
                    // saved layout.
                    RaisePropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(IsVisible)));
                }
            }
        }

        public bool IsVisible
        {
            get { return _isShown && _isAvailable; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (Set(ref _isEnabled, value))
                {
                    CanExecuteChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set { Set(ref _isChecked, value); }
        }

        public bool CanExecute(object parameter)
        {
            return _isEnabled;
        }

        public void Execute(object parameter)
        {
            // The check is repeated because Execute can be called without a CanExecute query
            // first; a binding with no handler does nothing.
            if (_isEnabled && Binding.Handler != null)
            {
                Binding.Handler();
            }
        }
    }
}
