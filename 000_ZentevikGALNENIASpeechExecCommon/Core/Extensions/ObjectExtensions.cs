using System;
using System.Linq.Expressions;

namespace Zentevik.GALNENIA.SpeechExec.Core.Extensions
{
    public static partial class ObjectExtensions
    {
        /// <summary>
        /// The name of the property the expression selects, e.g. this.GetPropertyName(x => x.Email).
        /// </summary>
        public static string GetPropertyName<T, TProperty>(this T obj, Expression<Func<T, TProperty>> propertyExpression)
        {
            Expression body = propertyExpression.Body;
            if (body is UnaryExpression unary)
                body = unary.Operand;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
