/*
 * Checks that ToolTipsManager records each text it is given, blanks what its inner ToolTip shows
 * while disabled, and restores every recorded text on enable.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace com.MelreZo.Utils.Tests
{
	public class ToolTipsManagerTests
	{
		[Fact]
		public void DisableHidesTooltipsAndEnableShowsEveryRecordedText()
		{
			ToolTipsManager manager = new ToolTipsManager();
			// The private _ToolTip field is read through reflection to see what is actually shown.
			ToolTip shown = (ToolTip) typeof(ToolTipsManager)
				.GetField("_ToolTip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
			Button ok = new Button();
			Button cancel = new Button();

			manager.SetToolTip(ok, "Accept");
			Assert.Equal("Accept", shown.GetToolTip(ok));

			manager.DisableToolTips();
			// A text set while tooltips are disabled is recorded but stays hidden until enabled.
			manager.SetToolTip(cancel, "Close");
			Assert.Equal("", shown.GetToolTip(ok));
			Assert.Equal("", shown.GetToolTip(cancel));

			manager.EnableToolTips();
			Assert.Equal("Accept", shown.GetToolTip(ok));
			Assert.Equal("Close", shown.GetToolTip(cancel));
		}
	}
}
