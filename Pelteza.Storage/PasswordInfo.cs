/*
 * Describes a password record for a property grid, with "-" in text fields meaning "not set".
 * RecordProvider is registered as the type's description provider, so the grid's requests for a
 * record's properties pass through it first. That lets the ConfirmPassword state follow the record
 * being shown. PasswordMode changes Password's masking on the same type-level descriptors, so its
 * effect is not tied to one record. The Group choices come from a static list on
 * PasswordGroupListConverter, which PasswordGroups replaces for all records.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Pelteza.Storage  {
    /// <summary>
    /// Makes TypeDescriptor route property requests for this type, and for its instances, through
    /// RecordProvider.
    /// </summary>
    [TypeDescriptionProvider(typeof(PasswordInfo.RecordProvider))]
    public class PasswordInfo {
        
        private DateTime _createDate = DateTime.Now;
        /// <summary>
        /// Starts as "" rather than "-", so a new record's confirm field is editable and masked: ""
        /// == "-" is false, so ReadOnly is false, and "" != "-" is true, so masking is on.
        /// </summary>
        private string _confirmPassword = "";
        private string _resource = "-";
        private string _id = "-";
        private string _phrase = "-";
        private string _question = "-";
        private string _answer = "-";
        private string _comment = "-";
        private string _group = "None";

        
        [Category("Resource Data"), Description("Resource name or URL"), ReadOnly(false), DisplayName("Resource (URL)")]
        public string Resource
        {
            get { return _resource; }
            set { _resource = value; }
        }

        [Category("Resource Data"), Description("Resource Identifier"), ReadOnly(false), DisplayName("Identifiier")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Auto-property, so it starts as null, unlike the "-" placeholders of the other fields.
        /// PasswordMode can switch its masking.
        /// </summary>
        // The display name differs from the category's: Mono's property grid drops a category
        // that holds a property shown under the category's own name.
        [Category("Password"), Description("Password"), ReadOnly(false), DisplayName("Password value"), PasswordPropertyText(true)]
        public string Password
{ get; set; }

        [Category("Password"), Description("Confirm password"), ReadOnly(false), DisplayName("Password confirm"), PasswordPropertyText(true)]
        public string ConfirmPassword
        {
            get { return _confirmPassword; }
            set { 
                _confirmPassword = value;
                // Rewrites private fields of the attribute objects by name through reflection,
                // under the .NET Framework's field names or else Mono's. The attributes belong to
                // the type's cached descriptors; RecordProvider sets them again from each record
                // whose properties are asked for, so every record shows its own state.
                PropertyDescriptor confirmProperty = TypeDescriptor.GetProperties(GetType())["ConfirmPassword"];

                ReadOnlyAttribute readOnlyAttribute = (ReadOnlyAttribute)confirmProperty.Attributes[typeof(ReadOnlyAttribute)];
                PasswordPropertyTextAttribute passwordAttribute = (PasswordPropertyTextAttribute)confirmProperty.Attributes[typeof(PasswordPropertyTextAttribute)];

                // The first name is tried, and the ?? falls back to the second. If neither field
                // exists, the result is null and the SetValue call below throws.
                System.Reflection.FieldInfo readOnlyField = readOnlyAttribute.GetType().GetField("isReadOnly", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) ?? readOnlyAttribute.GetType().GetField("<IsReadOnly>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                System.Reflection.FieldInfo passwordField = passwordAttribute.GetType().GetField("_password", System.Reflection.BindingFlags.NonPublic| System.Reflection.BindingFlags.Instance) ?? passwordAttribute.GetType().GetField("<Password>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

                // Only the exact value "-" marks "no confirmation". It makes the field read-only
                // and shows it unmasked. Any other value, including "" or null, leaves it editable
                // and masked.
                readOnlyField.SetValue(readOnlyAttribute, _confirmPassword == "-");
                passwordField.SetValue(passwordAttribute, _confirmPassword != "-");
              }
        }

        [Category("Identification Data"), Description("Check phrase"), ReadOnly(false), DisplayName("Check phrase")]
        public string Phrase
        {
            get { return _phrase; }
            set { _phrase = value; }
        }

        [Category("Identification Data"), Description("Control question"), ReadOnly(false), DisplayName("Control question")]
        public string Question
        {
            get { return _question; }
            set { _question = value; }
        }

        [Category("Identification Data"), Description("Control answer"), ReadOnly(false), DisplayName("Control Answer")]
        public string Answer
        {
            get { return _answer; }
            set { _answer = value; }
        }

        [Category("Record Data"), Description("Comment"), ReadOnly(false), DisplayName("Comment")]
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        [Category("Record Data"), Description("Create date"), ReadOnly(true), DisplayName("Create Date")]
        public DateTime CreateDate
        { 
            get { return _createDate; }
            set { _createDate = value;}
        }

        [Category("Record Data"), Description("Password group"), ReadOnly(false), DisplayName("Group Name")]
        [TypeConverter(typeof(PasswordGroupListConverter))]
        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }

        /// <summary>
        /// Write-only and hidden from the grid. Assigning it replaces the converter's static list
        /// for every PasswordInfo.
        /// </summary>
        [Browsable(false)]
        public List<string> PasswordGroups
        {
            set { PasswordGroupListConverter.value = value; }
        }


        /// <summary>
        /// True masks Password and false shows it in plain text. The attribute lives on the type's
        /// cached descriptor, so the choice holds for every PasswordInfo until set again.
        /// RecordProvider does not restore it per record.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public bool PasswordMode
        {
            set
            {
                PropertyDescriptor passwordProperty = TypeDescriptor.GetProperties(GetType())["Password"];
                PasswordPropertyTextAttribute passwordAttribute = (PasswordPropertyTextAttribute)passwordProperty.Attributes[typeof(PasswordPropertyTextAttribute)];
                System.Reflection.FieldInfo passwordField = passwordAttribute.GetType().GetField("_password", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) ?? passwordAttribute.GetType().GetField("<Password>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                passwordField.SetValue(passwordAttribute, value);
            }
        }

        /// <summary>
        /// Sets the ConfirmPassword attributes from the record before its properties are handed
        /// out, as a property grid asks for them when it shows the record.
        /// </summary>
        private class RecordProvider : TypeDescriptionProvider
        {
            /// <summary>
            /// The parent is the default provider for object, so everything except the
            /// ConfirmPassword refresh keeps the standard reflection-based behavior.
            /// </summary>
            public RecordProvider() : base(TypeDescriptor.GetProvider(typeof(object))) { }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                PasswordInfo record = instance as PasswordInfo;
                // The self-assignment leaves the value unchanged and only runs the setter's
                // attribute update. Requests with no PasswordInfo instance, such as type-only
                // queries, skip it and see the state last set.
                if (record != null) record.ConfirmPassword = record.ConfirmPassword;
                return base.GetTypeDescriptor(objectType, instance);
            }
        }
    }
}
