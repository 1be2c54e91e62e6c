using System.Collections.Generic;

namespace CurveInfoModel
{
    /// <summary>
    /// Holds the header text for the ~PARAMETER section and a dictionary of descriptions.
    /// </summary>
    class CurveInfoSection
    {
        public string CurveHeader;
        public Dictionary<string, string> CurveDescriptions;

        public CurveInfoSection()
        {
            CurveHeader = "~PARAMETER INFOMATION SECTION";
            CurveDescriptions = new Dictionary<string, string>();

        }

    }
}
