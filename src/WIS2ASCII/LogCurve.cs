/*
 * Holds six public scalar fields, set from the constructor arguments curvename through sample,
 * plus Data, a list of float lists that both constructors leave empty.
 */
using System.Collections.Generic;

namespace WIS2ASCII
{
    public class LogCurve
    {
        public string aCurve;
        public string bUnit;
        public int cDimNum;
        public float dTopDep;
        public int fNumLev;

        public int gSample;
        /// <summary>
        /// Data
        /// </summary>
        public List<List<float>> Data;

        /// <summary>
        /// Defaults are empty strings, cDimNum 1, dTopDep 0, fNumLev 0 and gSample 1.
        /// </summary>
        public LogCurve()
        {
            aCurve = "";
            bUnit = "";
            cDimNum = 1;
            dTopDep = 0;
            fNumLev = 0;
            gSample = 1;
            Data = new List<List<float>>();
        }

        /// <summary>
        /// Sets the same defaults first and then overwrites all six scalar fields from the
        /// arguments, so only Data keeps its default.
        /// </summary>
        public LogCurve(string curvename, string curveunit, int dimnum, float topdep, int numlev, int sample)
        {
            aCurve = "";
            bUnit = "";
            cDimNum = 1;
            dTopDep = 0.0F;
            fNumLev = 0;
            gSample = 1;
            Data = new List<List<float>>();

            aCurve = curvename;
            bUnit = curveunit;
            cDimNum = dimnum;
            dTopDep = topdep;
            fNumLev = numlev;
            gSample = sample;
        }

    }

    
}
