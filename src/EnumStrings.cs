using System;

namespace LogParser.Domain
{
    public static class EnumStrings
    {
        /// <summary>
        /// None gives an empty string, so callers append a status only when there is one.
        /// </summary>
        public static string ToString(EventStatus status)
        {
            return status == EventStatus.None ? String.Empty : status.ToString();
        }
    }
}
