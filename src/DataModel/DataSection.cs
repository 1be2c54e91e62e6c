using System.Collections.Generic;

namespace DataModel
{
    /// <summary>
    /// Holds the ~A section header and the curve values, keyed by curve name.
    /// </summary>
    class DataSection
    {
        public string DataHeader;

        /// <summary>
        /// Entries must be in the same order as the curves in ParameterSection.Curves.
        /// </summary>
        public Dictionary<string, List<float>> CurveData;

        public DataSection()
        {
            DataHeader = "~A";

            CurveData = new Dictionary<string, List<float>>();
        }


    }
}
