/*
 * Converts values across a binding: ConvertTo turns a source value into the control property's
 * type, and ConvertFrom turns a control value into the source property's type. Each tries the
 * BindingModel's own converter first, then a pass-through for matching types, then a Nullable<T>
 * case, then the TypeDescriptor converter of the target type, and finally Convert.ChangeType.
 * AddConverter registers converters for that lookup, and TypeDescriptorContext gives converters
 * the source object and its property. Truncate is a separate string helper.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public static class BindingOperations
    {
        public static void AddConverter(Type type, Type typeConverterType)
        {
            // Registers the converter as a TypeConverterAttribute at run time, so
            // TypeDescriptor.GetConverter for that type returns it, including in the fallback
            // steps below.
            TypeDescriptor.AddAttributes(type, new TypeConverterAttribute(typeConverterType));
        }

        public static object ConvertTo(object valueToConvert, BindingModel model)
        {
            // A custom converter receives every value, null included, and an unsupported control
            // type throws rather than falling back to the other steps.
            if (model.Converter != null)
            {
                var context = new TypeDescriptorContext(model.Source, model.SourceProperty.Property);
                if (!model.Converter.CanConvertTo(context, model.ControlProperty.PropertyType))
                {
                    throw new NotSupportedException($"The TypeConverter '{model.Converter.GetType().Name}' cannot convert to '{model.ControlProperty.PropertyType}'");
                }

                return model.Converter.ConvertTo(context, CultureInfo.CurrentCulture,
                    valueToConvert, model.ControlProperty.PropertyType);
            }

            // With no custom converter, null reaches the control property unchanged.
            if (valueToConvert == null)
            {
                return null;
            }

            if (model.SourceProperty.Property.PropertyType == model.ControlProperty.PropertyType
                || model.SourceProperty.Property.PropertyType.IsSubclassOf(model.ControlProperty.PropertyType))
            {
                return valueToConvert;
            }

            // A Nullable<T> source whose T is the control type passes too, because a non-null
            // nullable value boxes as a plain T.
            if (model.SourceProperty.Property.PropertyType.IsGenericType &&
                typeof(Nullable<>) == model.SourceProperty.Property.PropertyType.GetGenericTypeDefinition() &&
                model.SourceProperty.Property.PropertyType.GenericTypeArguments[0] == model.ControlProperty.PropertyType)
            {
                return valueToConvert;
            }

            var descriptor = new TypeDescriptorContext(model.Source, model.SourceProperty.Property);
            // Example: an int 42 bound to a string property gets the string type's converter,
            // which can convert to string and returns "42".
            var typeConverter = TypeDescriptor.GetConverter(model.ControlProperty.PropertyType);

            if (typeConverter.CanConvertTo(descriptor, model.ControlProperty.PropertyType))
            {
                return typeConverter.ConvertTo(descriptor, CultureInfo.CurrentCulture,
                    valueToConvert, model.ControlProperty.PropertyType);
            }

            // Reached when that converter declines; ChangeType throws if the value cannot become
            // the control type.
            return Convert.ChangeType(valueToConvert, model.ControlProperty.PropertyType);
        }

        public static object ConvertFrom(object valueToConvert, BindingModel model)
        {
            // This follows the same rule as ConvertTo, except that the check is made against the
            // source property's type.
            if (model.Converter != null)
            {
                var context = new TypeDescriptorContext(model.Source, model.SourceProperty.Property);

                if (!model.Converter.CanConvertFrom(context, model.SourceProperty.Property.PropertyType))
                {
                    throw new NotSupportedException($"The TypeConverter '{model.Converter.GetType().Name}' cannot convert from '{model.SourceProperty.Property.PropertyType}'");
                }

                return model.Converter.ConvertFrom(context, CultureInfo.CurrentCulture,
                    valueToConvert);
            }

            if (model.SourceProperty.Property.PropertyType == model.ControlProperty.PropertyType)
            {
                return valueToConvert;
            }

            var propertyType = model.SourceProperty.Property.PropertyType;
            if (model.SourceProperty.Property.PropertyType.IsGenericType &&
                ((typeof(Nullable<>)) == (model.SourceProperty.Property.PropertyType.GetGenericTypeDefinition())))
            {
                propertyType = model.SourceProperty.Property.PropertyType.GenericTypeArguments[0];
                if (propertyType == model.ControlProperty.PropertyType)
                {
                    return valueToConvert;
                }

                // Empty or null text from a string control becomes null, so clearing a box bound
                // to int? sets the source to null. A non-nullable int instead sends the empty
                // string on to its converter.
                if (typeof(string) == model.ControlProperty.PropertyType
                    && string.IsNullOrEmpty(Convert.ToString(valueToConvert)))
                {
                    return null;
                }
            }

            var descriptor = new TypeDescriptorContext(model.Source, model.SourceProperty.Property);
            // Example: an int? source with a string control holding "7" gives propertyType int;
            // Int32Converter accepts strings, and the result is 7.
            var typeConverter = TypeDescriptor.GetConverter(propertyType);

            // The check is against the control's type, the type of the value passed in.
            if (typeConverter.CanConvertFrom(descriptor, model.ControlProperty.PropertyType))
            {
                return typeConverter.ConvertFrom(descriptor, CultureInfo.CurrentCulture, valueToConvert);
            }

            return Convert.ChangeType(valueToConvert, propertyType);
        }

        /// <summary>
        /// Truncates the string so that it holds at most maxLength - 1 characters.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="maxLength">Example 32 keeps at most 31 characters.</param>
        /// <returns></returns>
        public static string Truncate(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // For "abcdef" with maxLength 4 the result is "abc". A maxLength below 1 with a
            // non-empty value gives Substring a negative length, which throws.
            return value.Length > maxLength - 1 ? value.Substring(0, maxLength - 1) : value;
        }
    }

    /// <summary>
    /// Bare ITypeDescriptorContext for converters: only Instance and PropertyDescriptor carry data,
    /// it offers no container or services, and its change callbacks do nothing.
    /// </summary>
    public class TypeDescriptorContext : ITypeDescriptorContext
    {
        public TypeDescriptorContext(object instance, PropertyInfo propertyInfo)
        {
            Instance = instance;
            PropertyDescriptor = TypeDescriptor.GetProperties(propertyInfo.DeclaringType)[propertyInfo.Name];
        }

        public IContainer Container { get; }

        public object Instance { get; }

        public PropertyDescriptor PropertyDescriptor { get; }

        public object GetService(Type serviceType)
        {
            return null;
        }

        public bool OnComponentChanging()
        {
            return false;
        }

        public void OnComponentChanged()
        {
        }
    }
}
