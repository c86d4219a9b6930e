/*
 * Gives an enum value a display label taken from its DescriptionAttribute, which the value-type
 * lists use for their labels.
 */
using System;
using System.ComponentModel;

namespace MelroLix.Extensions
{
    public static class EnumExt
    {
        public static string ToDescription(this Enum value)
        {
            var attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
            {
                // For a member without a Description, the member name is used, so
                // AlarmLevel.Warning yields "Warning".
                return value.ToString();
            }
            else
            {
                return attributes[0].Description;
            }
        }
    }
}
