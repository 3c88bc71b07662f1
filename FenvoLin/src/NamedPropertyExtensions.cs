namespace FenvoLin
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    public static class NamedPropertyExtensions
    {
        /// <summary>
        /// The value of the first property with that name, converted to the default's type; the
        /// default when there is no such property. Enums are read by name or by number.
        /// </summary>
        public static T GetPropertyByName<T>(this List<NamedProperty> properties, string name, T defaultValue)
        {
            NamedProperty property = properties.FirstOrDefault(c => c.Name == name);
            if (property == null || property.Value == null)
                return defaultValue;
            if (property.Value is T)
                return (T)property.Value;
            if (typeof(T).IsEnum)
                return (T)Enum.Parse(typeof(T), Convert.ToString(property.Value, CultureInfo.InvariantCulture), true);
            return (T)Convert.ChangeType(property.Value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
