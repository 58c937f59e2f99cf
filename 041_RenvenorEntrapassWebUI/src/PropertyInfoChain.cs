using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// The properties of a path such as x => x.A.B, read and written from the root object. A null
    /// object on the way gives a null value and drops a written one.
    /// </summary>
    public class PropertyInfoChain
    {
        private readonly List<PropertyInfo> chain;

        private PropertyInfoChain(List<PropertyInfo> chain)
        {
            this.chain = chain;
        }

        /// <summary>
        /// The path made of the given properties, the first one read on the root object.
        /// </summary>
        public PropertyInfoChain(IEnumerable<PropertyInfo> chain)
            : this(new List<PropertyInfo>(chain))
        {
        }

        /// <summary>
        /// The last property of the path.
        /// </summary>
        public PropertyInfo Property => chain[chain.Count - 1];

        public int Count => chain.Count;

        public static PropertyInfoChain FromExpression(LambdaExpression expression)
        {
            var chain = new List<PropertyInfo>();
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            for (var member = body as MemberExpression; member != null; member = member.Expression as MemberExpression)
            {
                chain.Insert(0, (PropertyInfo)member.Member);
            }

            return new PropertyInfoChain(chain);
        }

        public static PropertyInfoChain FromPropertyInfo(PropertyInfo property)
        {
            return new PropertyInfoChain(new List<PropertyInfo> { property });
        }

        /// <summary>
        /// The object that holds the last property.
        /// </summary>
        public object GetLastObjectInstance(object source)
        {
            for (int i = 0; i < chain.Count - 1 && source != null; i++)
            {
                source = chain[i].GetValue(source);
            }

            return source;
        }

        public object GetValue(object source)
        {
            var owner = GetLastObjectInstance(source);
            return owner == null ? null : Property.GetValue(owner);
        }

        public void SetValue(object source, object value)
        {
            var owner = GetLastObjectInstance(source);
            if (owner != null)
            {
                Property.SetValue(owner, value);
            }
        }

        /// <summary>
        /// The name of the last property, as its owner reports it in PropertyChanged.
        /// </summary>
        public override string ToString()
        {
            return Property.Name;
        }
    }
}
