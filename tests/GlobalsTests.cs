/*
 * Round-trips Globals through settings.ini under dataDir, then drives IniFile directly on
 * temporary files.
 */
using System.IO;
using System.Linq;

using BLSoft;
using Xunit;

namespace dummyReader.Tests
{
	// Globals is static and shares one settings.ini, so every test of it stays in this one class.
	public class GlobalsTests
	{
		[Fact]
		public void SavedSettingsLoadBack()
		{
			Globals.season = "2026-27";
			Globals.clockInterval = 5;
			Globals.uat = true;
			Globals.apikey = "key-1";
			Globals.WritePreferences();

			// Overwriting the fields first means the asserts pass only if ReadPreferences restored
			// them from the file.
			Globals.season = "changed";
			Globals.clockInterval = 9;
			Globals.uat = false;
			Globals.apikey = "changed";
			Globals.ReadPreferences();

			Assert.Equal("2026-27", Globals.season);
			Assert.Equal(5, Globals.clockInterval);
			Assert.True(Globals.uat);
			Assert.Equal("key-1", Globals.apikey);
		}

		[Fact]
		public void FirstRunCreatesTheFileAndAMissingKeyKeepsItsValue()
		{
			string settings = Path.Combine(Globals.dataDir, "settings.ini");
			// With no file, ReadPreferences must create it, writing the current leagueCode under
			// Datafeed.
			File.Delete(settings);
			Globals.leagueCode = "12";

			Globals.ReadPreferences();

			Assert.Equal("12", new IniFile(settings).ReadValue("Datafeed", "League Code", ""));

			// Removing only that line keeps the section, so the read finds the key missing and
			// leaves 34 in place.
			File.WriteAllLines(settings, File.ReadAllLines(settings).Where(line => !line.StartsWith("League Code=")));
			Globals.leagueCode = "34";
			Globals.ReadPreferences();

			Assert.Equal("34", Globals.leagueCode);
		}

		[Fact]
		public void WriteValueRewritesOrAddsOnlyItsOwnLine()
		{
			string path = Path.GetTempFileName();
			File.WriteAllLines(path, new[] { "[A]", "Key=1", "; note", "", "[B]", "Key=2" });
			IniFile ini = new IniFile(path);

			// Section a matches [A] regardless of case; New lands after the note, the section's
			// last non-blank line, and C is appended as a new section.
			ini.WriteValue("a", "Key", 3);
			ini.WriteValue("A", "New", true);
			ini.WriteValue("C", "Key", "x");

			Assert.Equal(new[] { "[A]", "Key=3", "; note", "New=True", "", "[B]", "Key=2", "[C]", "Key=x" }, File.ReadAllLines(path));
			File.Delete(path);
		}

		[Fact]
		public void ReadValueGivesTheStoredTextOrTheDefault()
		{
			string path = Path.GetTempFileName();
			File.WriteAllLines(path, new[] { "[A]", " Url = a=b ", "Number=ten", "Flag=yes" });
			IniFile ini = new IniFile(path);

			// Key and value are trimmed and only the first = splits them; ten and yes fail to
			// parse, so 7 and true come from the defaults.
			Assert.Equal("a=b", ini.ReadValue("a", "URL", "d"));
			Assert.Equal("d", ini.ReadValue("A", "Missing", "d"));
			Assert.Equal("d", ini.ReadValue("B", "Url", "d"));
			Assert.Equal(7, ini.ReadValue("A", "Number", 7));
			Assert.True(ini.ReadValue("A", "Flag", true));
			File.Delete(path);
			Assert.Equal("d", new IniFile(path).ReadValue("A", "Url", "d"));
		}
	}
}
