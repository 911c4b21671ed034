using System;

namespace LogParser.Domain
{
    /// <summary>
    /// A numeric option whose value names a member of the enum T, such as the language.
    /// </summary>
    public class EnumOption<T> : NumericOption where T : struct
    {
        public EnumOption(string name, int index, bool isReadOnly)
            : base(name, index)
        {
            IsReadOnly = isReadOnly;
        }

        public bool IsReadOnly { get; private set; }

        public override string ToString()
        {
            return Enum.ToObject(typeof(T), Value).ToString();
        }
    }
}
