/*
 * Stores at most one error and one warning per key, in two dictionaries, and exposes them three
 * ways: INotifyDataErrorInfo for WPF binding validation, HasErrors and IsInvalid for the whole
 * object, and the HasError, ErrorText and WarningText indexers for views. Derived classes change
 * texts only through SetError, ClearError, SetWarning and ClearWarning, which all go through the
 * private Set. Set updates the dictionary under a lock, then raises notifications outside it, and
 * only when the text really changed. Each dictionary is its own lock object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace SpExec.Core.UI.Wpf.Mvvm.Validation
{
    /// <summary>
    /// A view model holding one error and one warning text per property (or per rule id). Errors
    /// make it invalid and reach bindings through INotifyDataErrorInfo; views show the texts
    /// through ErrorText[name] and WarningText[name].
    /// </summary>
    public abstract partial class ValidationObservableObject : ObservableObject, INotifyDataErrorInfo
    {
        /// <summary>
        /// Maps a key to its text. An absent key means no text; a key is never mapped to null,
        /// because Set removes it instead.
        /// </summary>
        private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _warnings = new Dictionary<string, string>();

        protected ValidationObservableObject()
        {
            // These delegates read the dictionaries live, so the lookups keep no copy that would
            // need syncing.
            HasError = new PropertyLookup<bool>(name => Find(_errors, name) != null);
            ErrorText = new PropertyLookup<string>(name => Find(_errors, name));
            WarningText = new PropertyLookup<string>(name => Find(_warnings, name));
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>HasError[name] tells whether that property has an error.</summary>
        public PropertyLookup<bool> HasError { get; }

        public PropertyLookup<string> ErrorText { get; }

        public PropertyLookup<string> WarningText { get; }

        public bool HasErrors
        {
            // Read under the same lock that Set takes.
            get { lock (_errors) return _errors.Count != 0; }
        }

        public bool IsInvalid => HasErrors;

        public IEnumerable GetErrors(string propertyName)
        {
            // A null name asks for errors of the whole object; none are kept, so the result is
            // empty. A property with an error yields a one-element array.
            string error = propertyName == null ? null : Find(_errors, propertyName);
            return error == null ? new string[0] : new[] { error };
        }

        protected void SetError(string propertyName, string error) => Set(_errors, propertyName, error);

        protected void ClearError(string propertyName) => Set(_errors, propertyName, null);

        protected void SetWarning(string propertyName, string warning) => Set(_warnings, propertyName, warning);

        protected void ClearWarning(string propertyName) => Set(_warnings, propertyName, null);

        private static string Find(Dictionary<string, string> texts, string propertyName)
        {
            lock (texts)
                return texts.TryGetValue(propertyName, out string text) ? text : null;
        }

        private void Set(Dictionary<string, string> texts, string propertyName, string text)
        {
            lock (texts)
            {
                // Find takes the same lock again, and Monitor locks are reentrant, so this does
                // not block. Equal text, or clearing an absent key (null == null), returns without
                // raising anything.
                if (Find(texts, propertyName) == text)
                    return;
                if (text == null)
                    texts.Remove(propertyName);
                else
                    texts[propertyName] = text;
            }

            // Which dictionary changed decides the notifications. Errors reach the validation
            // binding, both error indexers and the two whole-object flags; warnings refresh only
            // WarningText.
            if (texts == _errors)
            {
                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
                HasError.RaiseChanged();
                ErrorText.RaiseChanged();
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(HasErrors)));
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(IsInvalid)));
            }
            else
            {
                WarningText.RaiseChanged();
            }
        }

        /// <summary>
        /// A read-only indexer over the texts, telling bindings when they change.
        /// </summary>
        public sealed class PropertyLookup<T> : INotifyPropertyChanged
        {
            private readonly Func<string, T> _get;

            internal PropertyLookup(Func<string, T> get)
            {
                _get = get;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public T this[string propertyName] => _get(propertyName);

            /// <summary>
            /// "Item[]" is the name WPF bindings watch for an indexer, so every binding on this
            /// lookup reads again, whichever key changed.
            /// </summary>
            internal void RaiseChanged() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
        }
    }
}
