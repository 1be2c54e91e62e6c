/*
 * Runs the message loop on a new MainForm until that form closes.
 */
namespace LasExport
{
	using System;
	using System.Windows.Forms;

	internal static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm("LasExport"));
		}
	}
}
