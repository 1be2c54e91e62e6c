using System.Collections.Generic;

namespace ParameterModel
{
    /// <summary>
    /// Holds the curve list. Its header text is the ~CURVE section header.
    /// </summary>
    class ParameterSection
    {
        public string OtherInformation;

        /// <summary>
        /// Curve name mapped to unit, in the order the curves were added.
        /// </summary>
        public Dictionary<string, string> Parameters;

        public ParameterSection()
        {
            OtherInformation = "~CURVE INFOMATION SECTION";

            Parameters = new Dictionary<string, string>();
        }
    }
}
