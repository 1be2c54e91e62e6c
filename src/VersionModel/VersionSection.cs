/*
 * Holds the version-section header, the version line and two wrap lines. IsWrapped chooses which
 * WrapOptions entry Las20IO.WriteFile writes: index 1 when true, index 0 when false.
 */
namespace VersionModel
{
    class VersionSection
    {
        public string VersionLine;
        public string WrapLine;
        public bool IsWrapped;
        public string[] WrapOptions;

        public VersionSection()
        {
            VersionLine = "~VERSION INFOMATION SECTION";
            WrapLine = "VERS.                  2.0:              CWLS Log ASCII Standard. -VERSION 2.0";
            IsWrapped = false;
            WrapOptions = new string[]{"WRAP.                  NO:               One Line Per Depth Step",
                                       "WRAP.                  YES:              Multiple lines per depth step"};        
        }
    }
        
    
}
