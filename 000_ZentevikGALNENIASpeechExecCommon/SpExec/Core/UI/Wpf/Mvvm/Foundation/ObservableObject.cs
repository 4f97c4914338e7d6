using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace SpExec.Core.UI.Wpf.Mvvm.Foundation
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged with cached event arguments built from
    /// property expressions.
    /// </summary>
    public abstract partial class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event arguments naming the property the expression selects, e.g. o => o.Email.
        /// </summary>
        public static PropertyChangedEventArgs CreateArgs<T>(Expression<Func<T, object>> propertyExpression)
        {
            return new PropertyChangedEventArgs(GetPropertyName(propertyExpression));
        }

        internal static string GetPropertyName(LambdaExpression propertyExpression)
        {
            Expression body = propertyExpression.Body;
            // Value-typed properties are boxed, which wraps the member access in a conversion.
            if (body is UnaryExpression unary)
                body = unary.Operand;
            return ((MemberExpression)body).Member.Name;
        }

        protected internal virtual void RaisePropertyChanged(PropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
        }

        /// <summary>Sets the field and raises the property, when the value changes.</summary>
        protected bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value))
                return false;
            field = value;
            RaisePropertyChanged(new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }

    public static partial class ObservableObjectExtensions
    {
        /// <summary>
        /// Makes the master raise its property whenever the source raises its own, for properties
        /// of the master that are computed from the source.
        /// </summary>
        public static void AddPropertyDependecy<TMaster, TSource>(this TMaster master, TSource source,
            Expression<Func<TSource, object>> sourceProperty, Expression<Func<TMaster, object>> masterProperty)
            where TMaster : ObservableObject
            where TSource : INotifyPropertyChanged
        {
            string sourceName = ObservableObject.GetPropertyName(sourceProperty);
            var masterArgs = new PropertyChangedEventArgs(ObservableObject.GetPropertyName(masterProperty));
            source.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == sourceName)
                    master.RaisePropertyChanged(masterArgs);
            };
        }
    }
}
