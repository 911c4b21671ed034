/*
 * A named flag that option parsing sets from one bit of a sensor's flag word; ToString prints one
 * of two labels, which are "On" and "Off" unless custom texts are passed.
 */
using LogParser.Interfaces;

namespace LogParser.Domain
{
    /// <summary>
    /// One bit of a sensor's flag word; its text is onText when set, else offText.
    /// </summary>
    public class FlagOption : IFlagOption
    {
        private readonly string _offText;
        private readonly string _onText;

        public FlagOption(string name, int bit)
            : this(name, bit, false)
        {
        }

        /// <summary>
        /// Sets the default labels, which the four-argument constructor then replaces.
        /// </summary>
        public FlagOption(string name, int bit, bool isReadOnly)
        {
            Name = name;
            Bit = bit;
            IsReadOnly = isReadOnly;
            _offText = "Off";
            _onText = "On";
        }

        /// <summary>
        /// Chains to the three-argument constructor first and then overwrites both labels, so a
        /// flag built this way is never read-only.
        /// </summary>
        public FlagOption(string name, int bit, string offText, string onText)
            : this(name, bit, false)
        {
            _offText = offText;
            _onText = onText;
        }

        public string Name { get; private set; }

        public int Bit { get; private set; }

        public bool Value { get; set; }

        public bool IsReadOnly { get; private set; }

        public override string ToString()
        {
            return Value ? _onText : _offText;
        }
    }
}
