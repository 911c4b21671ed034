namespace LogParser.Utilities
{
    public static class ByteArrayExtensions
    {
        /// <summary>
        /// Returns the index at which the occurrence-th match of pattern (counting from 1, matches
        /// not overlapping) begins, searching from startIndex; -1 when there are fewer matches.
        /// </summary>
        public static int IndexOfArray(this byte[] data, byte[] pattern, int startIndex, int occurrence)
        {
            int found = 0;
            int i = startIndex;
            while (i <= data.Length - pattern.Length)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j < pattern.Length)
                {
                    i++;
                    continue;
                }
                found++;
                if (found == occurrence)
                {
                    return i;
                }
                i += pattern.Length;
            }
            return -1;
        }
    }
}
