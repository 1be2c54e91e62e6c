/*
 * Checks that building the main form shows one notice, answered with Dialogs.Ok, and takes its
 * title from the constructor argument. Afterwards every action button, open included, stays
 * disabled while close stays enabled.
 */
using System.Windows.Forms;
using Xunit;

namespace LasExport.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsTheExpiryNoticeAndLeavesTheActionsDisabled()
		{
			MainForm form = null;
			Dialogs.Run(() => form = new MainForm("LasExport"), Dialogs.Ok);
			Assert.StartsWith("Esta aplicación ya no funciona.", Assert.Single(Dialogs.Messages));
			Assert.Equal("LasExport", form.Text);
			foreach (string name in new[] { "openButton", "exportButton", "selectAllButton", "selectNoneButton", "resultTableButton" })
				Assert.False(((Button)Dialogs.Field(form, name)).Enabled, name);
			Assert.True(((Button)Dialogs.Field(form, "closeButton")).Enabled);
			form.Dispose();
		}
	}
}
