/*
 * Checks that Las20IO reads a hand-written LAS file: '#' lines and blank lines are skipped, a
 * curve line without a dot gets the unit "unknown", and a data row with too few values is dropped.
 */
using System.IO;
using WIS2ASCII;
using Xunit;

namespace LasExport.Tests
{
	public class Las20IOTests
	{
		[Fact]
		public void OpenModeReadsCurveNamesUnitsAndRows()
		{
			string path = Path.Combine(Fixtures.Folder(), "pozo.las");
			File.WriteAllLines(path, new[]
			{
				"~VERSION INFORMATION", " VERS.   2.0 : CWLS", "~WELL INFORMATION", " STRT.M  100.5 : inicio",
				"~CURVE INFORMATION", " DEPT.M     : profundidad", "# GR en API", " GR.API     : gamma", "", " RAW        : sin unidad",
				"~A", "100.5  10.25  7", "", "101  11  -8", "101.5  12",
			});
			Las20IO las = new Las20IO(path, OpenMode.Open);
			Assert.Equal(new[] { "DEPT", "GR", "RAW" }, las.CurveDataDic.Keys);
			Assert.Equal(new[] { "M", "API", "unknown" }, las.CurveUnit);
			// The last row, 101.5, has two of three values.
			Assert.Equal(new[] { 100.5f, 101f }, las.CurveDataDic["DEPT"]);
			Assert.Equal(new[] { 10.25f, 11f }, las.CurveDataDic["GR"]);
			Assert.Equal(new[] { 7f, -8f }, las.CurveDataDic["RAW"]);
		}
	}
}
