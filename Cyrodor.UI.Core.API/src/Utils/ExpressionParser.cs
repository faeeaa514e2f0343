using System;
using System.Linq.Expressions;

namespace Cyrodor.UI.Core.API.Utils
{
    public static class ExpressionParser<TSource>
    {
    	/// <summary>
		/// Extracts the property name from the provided expression
		/// </summary>
		/// <param name="expression">The lambda expression describing the property</param>
		/// <returns>Returns the name of the property in code</returns>
		public static string GetPropertyName(Expression<Func<TSource, object>> expression)
        {
            LambdaExpression t = expression;
            // Boxing a value-type property to object wraps the member in a Convert node, which is
            // unwrapped here. Any other body shape throws InvalidCastException.
            MemberExpression memberExpression = t.Body is UnaryExpression ? (MemberExpression) ((UnaryExpression) t.Body).Operand : (MemberExpression) t.Body;
            return memberExpression.Member.Name;
        }
    }
}
