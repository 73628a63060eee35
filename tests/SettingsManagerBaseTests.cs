/*
 * Exercises SettingsManagerBase, an XML store addressed by dotted keys. Loading creates a missing
 * file; values and lists are set, replaced, appended and removed; and saving writes them out so a
 * fresh instance can read them back. Each test works on a store already loaded from settings.xml
 * in its own temporary folder, because Save before any Load fails.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;

namespace com.MelreZo.Utils.Tests
{
	/// <summary>
	/// Tests of the XML settings store, each on its own file in a temp folder.
	/// </summary>
	public class SettingsManagerBaseTests : IDisposable
	{
		private string _Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		private SettingsManagerBase _Settings = new SettingsManagerBase();

		/// <summary>
		/// xUnit builds a new instance for each test and calls Dispose after it, so every fact gets
		/// its own folder, which is then deleted with its files.
		/// </summary>
		public SettingsManagerBaseTests()
		{
			Directory.CreateDirectory(_Dir);
			Assert.True(_Settings.Load(Path.Combine(_Dir, "settings.xml")));
		}

		public void Dispose()
		{
			Directory.Delete(_Dir, true);
		}

		[Fact]
		public void LoadCreatesMissingFileAndSaveWritesEveryValueBack()
		{
			// The Load in the constructor created the missing file, and that file holds a Document
			// element.
			Assert.Contains("<Document", File.ReadAllText(Path.Combine(_Dir, "settings.xml")));
			_Settings.SetValue("Window.Size.Width", 640);
			_Settings.SetValues("Recent", new string[] { "a.txt", "b.txt" });
			string saved = Path.Combine(_Dir, "saved.xml");
			Assert.True(_Settings.Save(saved));

			SettingsManagerBase read = new SettingsManagerBase();
			Assert.True(read.Load(saved));
			Assert.Equal(640, read.GetIntValue("Window.Size.Width"));
			// Lists come back as an ArrayList and are compared item by item.
			Assert.Equal(new ArrayList { "a.txt", "b.txt" }, read.GetStringValues("Recent"));
		}

		[Fact]
		public void LoadOfMalformedXmlAndSaveBeforeLoadReturnFalse()
		{
			string bad = Path.Combine(_Dir, "bad.xml");
			File.WriteAllText(bad, "<Document><Open></Document>");
			// The unclosed Open element makes the XML malformed, and Load reports false instead of
			// throwing.
			Assert.False(new SettingsManagerBase().Load(bad));
			// Save on a store that was never loaded returns false.
			Assert.False(new SettingsManagerBase().Save(Path.Combine(_Dir, "none.xml")));
		}

		[Fact]
		public void SetValueCreatesDottedPathsAndReplacesValues()
		{
			_Settings.SetValue("Window.Title", "Old");
			_Settings.SetValue("Window.Title", "New");
			_Settings.SetValue("Window.Size.Width", 640);
			_Settings.SetValue("Window.Size.Width", 800);
			_Settings.SetValue("Window.Zoom", 1.5f);
			_Settings.SetValue("Window.Zoom", 2.25f);
			Assert.Equal("New", _Settings.GetStringValue("Window.Title"));
			Assert.Equal(800, _Settings.GetIntValue("Window.Size.Width"));
			Assert.Equal(2.25f, _Settings.GetFloatValue("Window.Zoom"));
			// Reading a non-numeric value as an int gives int.MaxValue rather than an exception.
			Assert.Equal(int.MaxValue, _Settings.GetIntValue("Window.Title"));
		}

		[Fact]
		public void KeysWhoseLastPartAlsoStandsDeeperAreSetAtTheirOwnLevel()
		{
			// A dotted key is a path from the root. So Name and Font.Name, Width and
			// Window.Size.Width, and Item and Toolbar.Items.Item are separate values. Setting the
			// short key must not change the deeper element whose last part has the same name.
			_Settings.SetValue("Font.Name", "Arial");
			_Settings.SetValue("Name", "Report");
			_Settings.SetValue("Window.Size.Width", 10);
			_Settings.SetValue("Window.Width", 1.5f);
			_Settings.SetValue("Width", 7);
			_Settings.SetValue("Toolbar.Items.Item", "Cut");
			// Two AddValue calls on Item build a root-level list of a and b. Items.Item at the
			// root stays apart from Toolbar.Items.Item.
			_Settings.AddValue("Item", "a");
			_Settings.AddValue("Item", "b");
			_Settings.AddValue("Items.Item", "c");
			Assert.Equal("Report", _Settings.GetStringValue("Name"));
			Assert.Equal("Arial", _Settings.GetStringValue("Font.Name"));
			Assert.Equal(1.5f, _Settings.GetFloatValue("Window.Width"));
			Assert.Equal(10, _Settings.GetIntValue("Window.Size.Width"));
			Assert.Equal(7, _Settings.GetIntValue("Width"));
			Assert.Equal(new ArrayList { "a", "b" }, _Settings.GetStringValues("Item"));
			Assert.Equal("Cut", _Settings.GetStringValue("Toolbar.Items.Item"));
			Assert.Equal("c", _Settings.GetStringValue("Items.Item"));
		}

		[Fact]
		public void SetValuesWritesListsThatReplaceEarlierContent()
		{
			_Settings.SetValue("Lists.Names", "single");
			// SetValues replaces the earlier single value instead of adding to it.
			_Settings.SetValues("Lists.Names", new ArrayList { "x", "y" });
			_Settings.SetValues("Lists.Ints", new int[] { 1, 2, 3 });
			_Settings.SetValues("Lists.Floats", new float[] { 0.5f, 1.25f });
			Assert.Equal(new ArrayList { "x", "y" }, _Settings.GetStringValues("Lists.Names"));
			Assert.Equal(new ArrayList { 1, 2, 3 }, _Settings.GetIntValues("Lists.Ints"));
			Assert.Equal(new ArrayList { 0.5f, 1.25f }, _Settings.GetFloatValues("Lists.Floats"));

			// A bad item or a missing key gives an empty list.
			Assert.Empty(_Settings.GetIntValues("Lists.Names"));
			Assert.Empty(_Settings.GetFloatValues("Lists.Names"));
			Assert.Empty(_Settings.GetStringValues("Lists.Missing"));

			// RemoveAll clears only the key it names, and the sibling list keeps its two items.
			_Settings.RemoveAll("Lists.Ints");
			Assert.Empty(_Settings.GetIntValues("Lists.Ints"));
			Assert.Equal(2, _Settings.GetFloatValues("Lists.Floats").Count);
		}

		[Fact]
		public void AddValueAndRemoveValueTurnValuesIntoListsAndBack()
		{
			_Settings.AddValue("Play.Song", "a");
			_Settings.AddValue("Play.Song", "b");
			// The repeated b is dropped, so the list ends with three items.
			_Settings.AddValue("Play.Song", "b");
			_Settings.AddValue("Play.Song", "c");
			Assert.Equal(new ArrayList { "a", "b", "c" }, _Settings.GetStringValues("Play.Song"));

			// Each RemoveValue drops the last item. When one item is left, the key reads as a
			// single value, and removing that one leaves nothing.
			_Settings.RemoveValue("Play.Song");
			Assert.Equal(new ArrayList { "a", "b" }, _Settings.GetStringValues("Play.Song"));
			_Settings.RemoveValue("Play.Song");
			Assert.Equal("a", _Settings.GetStringValue("Play.Song"));
			_Settings.RemoveValue("Play.Song");
			Assert.Empty(_Settings.GetStringValues("Play.Song"));
		}
	}
}
