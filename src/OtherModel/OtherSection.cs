/*
 * Holds an other-information header string and an empty key-to-text map of entries, both set when
 * constructed.
 */
using System.Collections.Generic;

namespace OtherModel
{
    class OtherSection
    {
        public string OtherHeader;
        public Dictionary<string, string> OtherEntries;

        public OtherSection()
        {
            OtherHeader = "~OTHER INFOMATION SECTION";

            OtherEntries = new Dictionary<string, string>();
        }

    }
}
