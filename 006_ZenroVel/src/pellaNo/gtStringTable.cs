using System.Collections.Generic;

namespace pellaNo
{
    /// <summary>
    /// The string table of a blData file: the file stores strings as indices into it, and
    /// gtBuffer.GetStringFromTable maps them back.
    /// </summary>
    public class gtStringTable
    {
        private List<string> strings;

        public gtStringTable(IEnumerable<string> strings)
        {
            this.strings = new List<string>(strings);
        }

        /// <summary>
        /// Null for an index outside the table.
        /// </summary>
        public string RemapString(int index)
        {
            if (index < 0 || index >= strings.Count)
            {
                return null;
            }
            return strings[index];
        }
    }
}
