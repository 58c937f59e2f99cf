using System;
using System.Diagnostics;

namespace System.Linq.Expressions
{
    /// <summary>
    /// Expression extensions
    /// </summary>
    public static class ExpressionExtensions
    {
        /// <summary>
        /// Get the name of the property in the given expression.
        /// </summary>
        /// <param name="expression">The expression containing the property</param>
        /// <typeparam name="T">The return type of the expression</typeparam>
        /// <returns>The name of the property</returns>
        [DebuggerStepThrough]
        public static string GetPropertyName<T>(this Expression<Func<T>> expression)
        {
            MemberExpression body;
            var lambda = expression as LambdaExpression;

            // Value-type properties inside Func<object> expressions get wrapped in a Convert node,
            // so the member sits under the operand.
            if (lambda.Body is UnaryExpression)
            {
                var ue = (UnaryExpression)(lambda.Body);
                body = ((MemberExpression)ue.Operand);
            }
            else
            {
                // Anything other than a member access, such as a method call, throws
                // InvalidCastException.
                body = (MemberExpression)lambda.Body;
            }

            return body.Member.Name;
        }
    }
}
