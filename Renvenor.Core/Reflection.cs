namespace Renvenor
{
    public static class Reflection
    {
        /// <summary>
        /// Copies every readable public property of the source into the writable property of the
        /// same name and type on the target.
        /// </summary>
        public static void CopyPropertiesFrom(this object target, object source)
        {
            foreach (var sourceProperty in source.GetType().GetProperties())
            {
                var targetProperty = target.GetType().GetProperty(sourceProperty.Name);
                if (sourceProperty.CanRead && sourceProperty.GetIndexParameters().Length == 0
                    && targetProperty != null && targetProperty.CanWrite
                    && targetProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
                {
                    targetProperty.SetValue(target, sourceProperty.GetValue(source));
                }
            }
        }
    }
}
