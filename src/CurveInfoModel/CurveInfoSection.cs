/*
 * Holds a parameter-section header string and an empty name-to-description map, both set when
 * constructed.
 */
using System.Collections.Generic;

namespace CurveInfoModel
{
    class CurveInfoSection
    {
        public string ParameterHeader;
        public Dictionary<string, string> ParameterDescriptions;

        public CurveInfoSection()
        {
            ParameterHeader = "~PARAMETER INFOMATION SECTION";
            ParameterDescriptions = new Dictionary<string, string>();

        }

    }
}
