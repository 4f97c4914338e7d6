using System;
using System.Linq.Expressions;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace Zentevik.GALNENIA.SpeechExec.Core.Extensions
{
    public static partial class ObjectExtensions
    {
        /// <summary>
        /// The name of the property the expression selects, e.g. this.GetPropertyName(x => x.Email).
        /// </summary>
        public static string GetPropertyName<T, TProperty>(this T obj, Expression<Func<T, TProperty>> propertyExpression)
        {
            return ObservableObject.GetPropertyName(propertyExpression);
        }
    }
}
