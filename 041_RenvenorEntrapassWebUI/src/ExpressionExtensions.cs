using System.Linq.Expressions;
using System.Reflection;

namespace Renvenor.Entrapass.Web.UI
{
    public static class ExpressionExtensions
    {
        /// <summary>
        /// The property that a path such as x => x.A.B names: its last one (B), or else its first
        /// one (A).
        /// </summary>
        public static PropertyInfo GetPropertyInfo(this LambdaExpression expression, bool lastMember)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            var member = (MemberExpression)body;
            while (!lastMember && member.Expression is MemberExpression parent)
            {
                member = parent;
            }

            return (PropertyInfo)member.Member;
        }
    }
}
