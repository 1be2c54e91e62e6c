/*
 * Holds the well header values that Las20IO.SetWellInformation fills and Las20IO.WriteFile prints
 * as the well section, with defaults set on construction.
 */
using System;

namespace WellModel
{
    class WellSection
    {
        public string HeaderText;

        public string WellName;
        public float StartDepth;
        public float StopDepth;
        public float Step;
        public float NullValue;

        public string Company;
        public string Field;
        public DateTime Date;
        public float WellCellar_SeaLevel;
        public float DepthLevel;
        public string Location;
        public string Province;
        public string ServiceCompany;
        public string UniqueWellId;
        public long DepthTheStandard;

        public WellSection()
        {
            HeaderText = "~WELL INFOMATION SECTION";

            // The defaults cover 0 to 10000 in steps of 0.125, which is 80000 steps, with -9999 as
            // the null value.
            WellName = "Unknown";
            StartDepth = 0;
            StopDepth = 10000;
            Step = 0.125F;
            NullValue = -9999;

            // Text fields start empty rather than null, since WriteFile calls PadRight on each of
            // them.
            Company = "";
            Field = "";
            // Convert.ToDateTime parses this string using the current culture.
            Date = Convert.ToDateTime("1999-11-30");
            WellCellar_SeaLevel = 0;
            DepthLevel = 0;
            Location = "";
            Province = "";
            ServiceCompany = "";
            UniqueWellId = "";
            DepthTheStandard = 0;
        }
    }
}
