/*
 * Checks that LocaleManager returns German or English texts for the culture named, fills format
 * arguments, and falls back on an unknown culture or key.
 */
using System.Globalization;
using System.Threading;
using Xunit;

namespace com.MelreZo.Utils.Tests
{
	public class LocaleManagerTests
	{
		[Fact]
		public void MessagesComeInTheCultureNamed()
		{
			// LocaleManager changes the thread's UI culture, so the test restores it in finally to
			// keep it from leaking into other tests.
			CultureInfo before = Thread.CurrentThread.CurrentUICulture;
			try
			{
				LocaleManager german = new LocaleManager("de-DE");
				Assert.Equal("Tooltips anzeigen", german.GetMessage("ShowToolTips"));
				Assert.Equal("Die Einstellungen werden in a.xml gespeichert", german.GetFormatMessage("SettingsSavedIn", "a.xml"));
				// An unknown culture name is expected to leave the thread on en-US.
				new LocaleManager("not a culture");
				Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);

				LocaleManager english = new LocaleManager("en-US");
				Assert.Equal("Show tooltips", english.GetMessage("ShowToolTips"));
				Assert.Equal("Settings are saved in a.xml", english.GetFormatMessage("SettingsSavedIn", "a.xml"));
				// An unknown key comes back as the key itself.
				Assert.Equal("NoSuchKey", english.GetMessage("NoSuchKey"));
			}
			finally
			{
				Thread.CurrentThread.CurrentUICulture = before;
			}
		}
	}
}
