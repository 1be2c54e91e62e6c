/*
 * Holds the curve-section header and a curve name to unit map that Las20IO.AddCurve fills and
 * WriteFile prints.
 */
using System.Collections.Generic;

namespace ParameterModel
{
    class ParameterSection
    {
        public string CurveHeader;

        public Dictionary<string, string> Curves;

        public ParameterSection()
        {
            CurveHeader = "~CURVE INFOMATION SECTION";

            Curves = new Dictionary<string, string>();
        }
    }
}
