// Stand-in for the XNA Framework 4.0 design-time converter of the math types: a property grid
// shows a vector, point, rectangle or colour as "a, b, c" and expands it into its fields.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Microsoft.Xna.Framework.Design
{
    public class MathTypeConverter : ExpandableObjectConverter
    {
        private readonly Type type;

        public MathTypeConverter(Type type)
        {
            this.type = type;
        }

        /// <summary>
        /// The public fields, or else the settable properties, in declaration order.
        /// </summary>
        private MemberInfo[] Members()
        {
            MemberInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
            if (fields.Length > 0)
                return fields;
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite).OrderBy(p => p.MetadataToken).ToArray();
        }

        private static Type TypeOf(MemberInfo m)
        {
            return m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType;
        }

        private static object Get(MemberInfo m, object o)
        {
            return m is FieldInfo ? ((FieldInfo)m).GetValue(o) : ((PropertyInfo)m).GetValue(o, null);
        }

        private static void Set(MemberInfo m, object o, object value)
        {
            if (m is FieldInfo)
                ((FieldInfo)m).SetValue(o, value);
            else
                ((PropertyInfo)m).SetValue(o, value, null);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            string[] parts = text.Split(new[] { ';', ',' });
            MemberInfo[] members = Members();
            if (parts.Length != members.Length)
                throw new FormatException(string.Format("{0} values expected", members.Length));
            object result = Activator.CreateInstance(type);
            for (int i = 0; i < members.Length; i++)
                Set(members[i], result, Convert.ChangeType(parts[i].Trim(), TypeOf(members[i]), CultureInfo.InvariantCulture));
            return result;
        }

        /// <summary>
        /// XNA's converters join the values with the given culture's list separator and format them
        /// in that culture. When reading a string, they split it on that same separator. This stub
        /// always joins with "; " and formats with the invariant culture, whatever culture is
        /// passed. ConvertFrom splits on either ';' or ','.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && value.GetType() == type)
                return string.Join("; ", Members().Select(m => Convert.ToString(Get(m, value), CultureInfo.InvariantCulture)));
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            object result = Activator.CreateInstance(type);
            foreach (MemberInfo m in Members())
                Set(m, result, propertyValues[m.Name]);
            return result;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            return new PropertyDescriptorCollection(Members().Select(m => (PropertyDescriptor)new MemberDescriptor(m, type)).ToArray());
        }

        private class MemberDescriptor : PropertyDescriptor
        {
            private readonly MemberInfo member;
            private readonly Type owner;

            public MemberDescriptor(MemberInfo member, Type owner) : base(member.Name, null)
            {
                this.member = member;
                this.owner = owner;
            }

            public override Type ComponentType { get { return owner; } }
            public override Type PropertyType { get { return TypeOf(member); } }
            public override bool IsReadOnly { get { return false; } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) { return true; }
            public override object GetValue(object component) { return Get(member, component); }
            public override void SetValue(object component, object value) { Set(member, component, value); }
        }
    }
}
