/*
 * Reads and writes well-log text files in LAS 2.0 layout. The constructor either parses an
 * existing file or, for any other OpenMode, creates empty section objects. SetWellInformation and
 * AddCurve or AddCurveFromArray fill those objects, and then WriteFile emits the version, well,
 * curve and data sections in that order. Reading makes three passes over the file: one records the
 * line index of each "~" header, one collects curve names and units, and one parses data rows.
 * Parsed values go only to CurveDataDic and CurveUnit, while WriteFile reads only the section
 * objects, so the two paths share no state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using VersionModel;
using WellModel;
using ParameterModel;
using CurveInfoModel;
using OtherModel;
using DataModel;

namespace WIS2ASCII
{


    public class Las20IO
    {
        string filename = null;
        OpenMode openmode = OpenMode.Open;
        VersionSection VersionInfo;
        WellSection WellInfo;
        /// <summary>
        /// CurveInfo is the ParameterSection whose Curves map becomes the curve section in
        /// WriteFile; ParamInfo and OtherInfo are created but never written.
        /// </summary>
        ParameterSection CurveInfo;
        CurveInfoSection ParamInfo;
        OtherSection OtherInfo;
        DataSection Log_ASCII;


        /// <summary>
        /// Filled only by OpenAndRead, and null for a file created for writing; maps each curve
        /// name to its values in row order. For files that WriteFile produced, the first entry is
        /// DEPT, which matches the Depth column.
        /// </summary>
        public Dictionary<string, List<float>> CurveDataDic;
        /// <summary>
        /// Units in the same positions as CurveDataDic entries: "unknown" when a curve line has no
        /// single '.', and an empty string for the "DEPT." line that WriteFile writes.
        /// </summary>
        public List<string> CurveUnit; 


        /// <summary>
        /// Open mode parses the file at once, so the file must already exist; any other mode only
        /// builds empty sections for a later WriteFile.
        /// </summary>
        public Las20IO(string filename, OpenMode openmode)
        {
            this.filename = filename;
            this.openmode = openmode;
            
            if (this.openmode == OpenMode.Open)
            {
                OpenAndRead();
            }
            else 
            {
                Initiation();
            }         
        }


        /// <summary>
        /// Replaces every section object with a fresh default one; both constructor paths call it.
        /// </summary>
        void Initiation()
        {
            VersionInfo = new VersionSection();
            WellInfo = new WellSection();
            CurveInfo = new ParameterSection();
            ParamInfo = new CurveInfoSection();
            OtherInfo = new OtherSection();
            Log_ASCII = new DataSection();
        }





        /// <summary>
        /// A duplicate curve name makes Dictionary.Add throw an ArgumentException, and a
        /// non-numeric data token makes float.Parse throw, so the read stops partway.
        /// </summary>
        void OpenAndRead()
        {
            Initiation();

            // Indices default to 0, so a missing section makes the later pass start right after
            // the file's first line.
            int VersionInfoIndex = 0;
            int WellInfoIndex = 0;
            int CurveInfoIndex = 0;
            int ParamInfoIndex = 0;
            int OtherInfoIndex = 0;
            
            int ASCIIInfoIndex = 0;

            StreamReader sr = new StreamReader(filename);

            int p = 0;
            string templine;
            while (!sr.EndOfStream)
            {
                templine = sr.ReadLine();
                // Short lines still advance p, so p stays the zero-based index of the line just
                // read.
                if (templine.Trim().Length < 2)
                {
                    p++;
                    continue;
                }
                // Only the first two characters are compared, so "~CURVE ..." counts as "~C". If a
                // marker appears twice, the last occurrence wins.
                if (templine.Trim().Substring(0, 2).Equals("~V")) VersionInfoIndex = p;
                if (templine.Trim().Substring(0, 2).Equals("~W")) WellInfoIndex = p;
                if (templine.Trim().Substring(0, 2).Equals("~C")) CurveInfoIndex = p;
                if (templine.Trim().Substring(0, 2).Equals("~P")) ParamInfoIndex = p;
                if (templine.Trim().Substring(0, 2).Equals("~O")) OtherInfoIndex = p;
                if (templine.Trim().Substring(0, 2).Equals("~A")) ASCIIInfoIndex = p;

                p++;
            }
            sr.Close();

            CurveDataDic = new Dictionary<string, List<float>>();
            CurveUnit = new List<string>();
            sr = new StreamReader(filename);
            // Reading CurveInfoIndex + 1 lines also consumes the header line, leaving the reader
            // on the first curve line.
            for (int i = 0; i < CurveInfoIndex + 1; i++) sr.ReadLine();

            while (!sr.EndOfStream)
            {
                templine = sr.ReadLine();
                // Blank and '#' lines are skipped before the first-character test, so Substring(0,
                // 1) never runs on an empty string.
                if (templine.Trim() == "" || templine.Trim().StartsWith("#")) continue;
                if (templine.Trim().Substring(0, 1).Equals("~"))
                {
                    break;
                }
                // Example: "GR             .API            : Standard Curve. GR" splits at ':'
                // first, so the dot in the description is ignored. Trimming and splitting at '.'
                // then gives "GR" and "API".
                string[] temp = templine.Split(':')[0].Trim().Split('.');
                CurveDataDic.Add(temp[0].Trim(), new List<float>());
                // A unit containing another '.' gives more than two parts and falls back to
                // "unknown".
                if (temp.Length == 2) { CurveUnit.Add(temp[1].Trim()); }
                else { CurveUnit.Add("unknown"); }
            }
            sr.Close();

            sr = new StreamReader(filename);
            // The ~A line is skipped along with any column titles on it, which WriteFile places on
            // that same line.
            for (int i = 0; i < ASCIIInfoIndex + 1; i++) sr.ReadLine();
            while (!sr.EndOfStream)
            {
                templine = sr.ReadLine();
                if (templine.Trim() == "") continue;

                // Only the space character separates tokens.
                string[] temp = templine.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                // A row whose token count differs from the number of curves is dropped without
                // notice; for example, a row split over several lines never matches.
                if (temp.Length == CurveDataDic.Count)
                {
                    for (int i = 0; i < temp.Length; i++)
                    {
                        // The i-th token goes to the i-th curve in dictionary enumeration order.
                        // LAS numbers use a decimal point, whatever the current culture.
                        CurveDataDic.ElementAt(i).Value.Add(float.Parse(temp[i], CultureInfo.InvariantCulture));
                    }
                }
            }
            sr.Close();
        }


        public void GetOtherInformation()
        {
            MessageBox.Show("暂时不考虑");
        }




        /// <summary>
        /// The parameters map to these well fields: elevation goes to WellCellar_SeaLevel (written
        /// as APD), elevation_KB to DepthLevel (EKB), location to LATI, province to LONG, and
        /// depthReferenceLocate to FAIL. String arguments must be non-null, because WriteFile pads
        /// them.
        /// </summary>
        internal void SetWellInformation(string wellname, float topdepth, float bottomdepth, float depthstep
            , float nullvalue, string company, string field, DateTime logdate, float elevation
            , float elevation_KB, string location, string province, string serviceCompany
            , string uniqueWellId, long depthReferenceLocate)
        {
            WellInfo.WellName = wellname;
            WellInfo.StartDepth = topdepth;
            WellInfo.StopDepth = bottomdepth;
            WellInfo.Step = depthstep;
            WellInfo.NullValue = nullvalue;
            WellInfo.Company = company;
            WellInfo.Field = field;
            WellInfo.Date = logdate;
            WellInfo.WellCellar_SeaLevel = elevation;
            WellInfo.DepthLevel = elevation_KB;
            WellInfo.Location = location;
            WellInfo.Province = province;
            WellInfo.ServiceCompany = serviceCompany;
            WellInfo.UniqueWellId = uniqueWellId;
            WellInfo.DepthTheStandard = depthReferenceLocate;
        }




        internal void AddCurve(string StandCurveName, string curveUnit,List<float> curvedata)
        {
            // A null or blank unit becomes "Unknown".
            if (curveUnit == null || curveUnit.Trim() == "") curveUnit = "Unknown";

            // Curves is added to first, so a duplicate name throws here before CurveData changes,
            // and the two maps keep the same keys.
            CurveInfo.Curves.Add(StandCurveName,curveUnit);
            // Stores the caller's list itself, so later changes to that list show up in the
            // written file.
            Log_ASCII.CurveData.Add(StandCurveName, curvedata);
        }

        /// <summary>
        /// Copies the array into a new list, so later changes to the array do not affect output; a
        /// null array throws at curvedata.Length.
        /// </summary>
        internal void AddCurveFromArray(string StandCurveName, string curveUnit, float[] curvedata)
        {
            List<float> curve = new List<float>();
            for (int i = 0; i < curvedata.Length; i++)
            {
                curve.Add(curvedata[i]);
            }

            if (curveUnit == null || curveUnit.Trim() == "")
            {
                curveUnit = "Unknown";
            }

            CurveInfo.Curves.Add(StandCurveName, curveUnit);
            Log_ASCII.CurveData.Add(StandCurveName, curve);
        }


        /// <summary>
        /// Overwrites the file. At least one curve must have been added, or ElementAt(0) throws.
        /// Every curve list must be at least as long as the first one, or indexing throws.
        /// </summary>
        internal void WriteFile()
        {
            StreamWriter sw = new StreamWriter(filename,false);

            //write VersionInformation
            sw.WriteLine(VersionInfo.VersionLine);
            sw.WriteLine(VersionInfo.WrapLine);
            if (VersionInfo.IsWrapped) { sw.WriteLine(VersionInfo.WrapOptions[1]); }
            else { sw.WriteLine(VersionInfo.WrapOptions[0]); }


            //write WellInfomation
            sw.WriteLine(WellInfo.HeaderText);
            // Each well line is the mnemonic padded to 15 characters, then the value padded to 15,
            // then the description. Numbers use "####0.0#" with invariant culture, so 2500 becomes
            // "2500.0" and 0.5 becomes "0.5", with at most two decimals.
            sw.WriteLine(("STRT.").PadRight(15, ' ') + WellInfo.StartDepth.ToString("####0.0#", CultureInfo.InvariantCulture).PadRight(15, ' ') + (": Top depth of log interval"));
            sw.WriteLine(("STOP.").PadRight(15, ' ') + WellInfo.StopDepth.ToString("####0.0#", CultureInfo.InvariantCulture).PadRight(15, ' ') + (": Bottom depth of log interval"));
            sw.WriteLine(("STEP.").PadRight(15, ' ') + WellInfo.Step.ToString("####0.0#", CultureInfo.InvariantCulture).PadRight(15, ' ') + (": Depth step interval"));
            sw.WriteLine(("NULL.").PadRight(15, ' ') + WellInfo.NullValue.ToString("####0.0#", CultureInfo.InvariantCulture).PadRight(15, ' ') + (": No Value"));
            sw.WriteLine(("COMP.").PadRight(15, ' ') + WellInfo.Company.PadRight(15, ' ') + (": Company"));
            sw.WriteLine(("UWI.").PadRight(15, ' ') + WellInfo.UniqueWellId.PadRight(15, ' ') + (": Unique Well Identifier"));
            sw.WriteLine(("FLD.").PadRight(15, ' ') + WellInfo.Field.PadRight(15, ' ') + (": Field"));
            sw.WriteLine(("LOGD.").PadRight(15, ' ') + WellInfo.Date.ToString("yyyy-MM-dd").PadRight(15, ' ') + (": Date of Log"));
            sw.WriteLine(("APD.").PadRight(15, ' ') + WellInfo.WellCellar_SeaLevel.ToString("####0.0#", CultureInfo.InvariantCulture).PadRight(15, ' ') + (": Above Permanent Datum"));
            sw.WriteLine(("EKB.").PadRight(15, ' ') + WellInfo.DepthLevel.ToString("####0.0#", CultureInfo.InvariantCulture).PadRight(15, ' ') + (": Elevation of Kelly Bushing"));
            sw.WriteLine(("LATI.").PadRight(15, ' ') + WellInfo.Location.PadRight(15, ' ') + (": Location"));
            sw.WriteLine(("LONG.").PadRight(15, ' ') + WellInfo.Province.PadRight(15, ' ') + (": Location"));
            sw.WriteLine(("SRVC.").PadRight(15, ' ') + WellInfo.ServiceCompany.PadRight(15, ' ') + (": Other Services"));
            sw.WriteLine(("WELL.").PadRight(15, ' ') + WellInfo.WellName.PadRight(15, ' ') + (": Well"));
            sw.WriteLine(("FAIL.").PadRight(15, ' ') + WellInfo.DepthTheStandard.ToString().PadRight(15, ' ') + (": Unavaliable"));

            sw.WriteLine(CurveInfo.CurveHeader);

            // This DEPT line gives the reader a curve entry for the Depth column, so a data row's
            // token count equals the number of curve entries.
            sw.WriteLine(("DEPT.").PadRight(31, ' ') + (": Normalized Log Depth. Standard Depth"));
            for (int i = 0; i < CurveInfo.Curves.Count; i++)
            {
                // Example: GR with unit API becomes "GR" followed by 13 spaces, then ".API"
                // followed by 12 spaces, then ": Standard Curve. GR". The name is padded before
                // the dot, and the reader trims it back.
                sw.WriteLine(CurveInfo.Curves.ElementAt(i).Key.PadRight(15, ' ') + "." + CurveInfo.Curves.ElementAt(i).Value.PadRight(15, ' ')
                + ": " + "Standard Curve. " + CurveInfo.Curves.ElementAt(i).Key);
            }


            // The ~A marker and the column titles share one line, and the reader skips that line
            // together with the marker.
            sw.Write(Log_ASCII.DataHeader + " ");
            StringBuilder sb = new StringBuilder();
            sb.Append("Depth".PadRight(15,' '));
            for (int i = 0; i < Log_ASCII.CurveData.Count; i++)
            {
                sb.Append(Log_ASCII.CurveData.ElementAt(i).Key.PadRight(15, ' '));
            }
            sw.WriteLine(sb);
            // The row count comes from the first curve only; StopDepth plays no part.
            for (int i = 0; i < Log_ASCII.CurveData.ElementAt(0).Value.Count; i++)
            {
                // Depth is computed rather than stored: StartDepth 100, Step 0.5 and i = 3 give
                // 101.5, written as "101.50".
                sw.Write((WellInfo.StartDepth + i * WellInfo.Step).ToString("####0.00", CultureInfo.InvariantCulture).PadRight(15, ' '));
                for (int j = 0; j < Log_ASCII.CurveData.Count; j++)
                {
                    // Values are written with two decimals and a decimal point, padded to 15
                    // characters, in the order CurveData enumerates, which must match the order of
                    // the curve lines above.
                    sw.Write(Log_ASCII.CurveData.ElementAt(j).Value[i].ToString("#######0.00", CultureInfo.InvariantCulture).PadRight(15, ' '));
                }
                sw.Write(Environment.NewLine);
            }
            sw.Close();
        }



    }


}
