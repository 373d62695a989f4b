/*
 * Type converters for the property grid. BoolTextConverter shows a bool as one of two texts and
 * parses either text back, and each subclass supplies its own pair of resource strings.
 * GroupListConverter makes a string property offer a drop-down of group names while still
 * accepting typed text. Its two subclasses take their names from public static lists, which every
 * property using that converter shares.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Pelteza.Storage
{
    /// <summary>
    /// Shows a bool in the property grid as one of two texts and reads either text back.
    /// </summary>
    public class BoolTextConverter : BooleanConverter
    {
        private string _true;
        private string _false;

        protected BoolTextConverter(string trueText, string falseText)
        {
            _true = trueText;
            _false = falseText;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if ((destinationType == typeof(string)) && (value is bool))
            {
                // For example, with RevokedClassConverter, true becomes the revoked text and false
                // the OK text.
                return (bool)value ? _true : _false;
            }
            // Conversions to other types, or of values that are not bool, go to BooleanConverter.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The input must match one of the two texts exactly; any other input is passed to
            // BooleanConverter, which parses the usual boolean strings or throws.
            if ((value as string) == _true) return true;
            if ((value as string) == _false) return false;
            return base.ConvertFrom(context, culture, value);
        }
    }

    public class AutoregistryClassConverter : BoolTextConverter
    {
        public AutoregistryClassConverter() : base(Resource.CONVERTER_REG, Resource.CONVERTER_NONEREG) { }
    }

    public class PrivateKeyClassConverter : BoolTextConverter
    {
        public PrivateKeyClassConverter() : base(Resource.CONVERTER_KEY_EXIST, Resource.CONVERTER_KEY_NONEXIST) { }
    }

    public class RevokedClassConverter : BoolTextConverter
    {
        public RevokedClassConverter() : base(Resource.CONVERTER_REVOKED, Resource.CONVERTER_OK) { }
    }

    public class PasswordListClassConverter : BoolTextConverter
    {
        public PasswordListClassConverter() : base(Resource.CONVERTER_YES, Resource.CONVERTER_NO) { }
    }

    public class ReadOnlyClassConverter : BoolTextConverter
    {
        public ReadOnlyClassConverter() : base(Resource.CONVERTER_READONLY, Resource.CONVERTER_WRITTEN) { }
    }

    /// <summary>
    /// Offers the groups in the static value list as choices; any other name may be typed.
    /// </summary>
    public class GroupListConverter : StringConverter
    {
        /// <summary>
        /// The base class offers an empty list, built anew on each read.
        /// </summary>
        protected virtual List<string> Groups { get { return new List<string>(); } }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the grid show a drop-down for the property.
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning false lets the user type a group name that is not in the list.
            return false;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Groups);
        }
    }

    public class CertificateGroupListConverter : GroupListConverter
    {
        /// <summary>
        /// Static and public, so any code that fills or replaces this list changes the choices for
        /// every property using this converter.
        /// </summary>
        public static List<string> value = new List<string>();

        protected override List<string> Groups { get { return value; } }
    }

    public class PasswordGroupListConverter : GroupListConverter
    {
        public static List<string> value = new List<string>();

        protected override List<string> Groups { get { return value; } }
    }
}
