/*
 * Checks that the INI profile writer replaces one section while leaving the others alone, that
 * reading a missing file throws, and that VersionParse finds the first version number in a text.
 */
using System;
using System.IO;
using twss;
using Xunit;

namespace twss.Tests {
  public class RulesTests {
    public class Information {
      public string DataDirectory { get; set; }
    }

    [Fact]
    public void ProfileRoundTripKeepsOtherSections() {
      string file = Path.GetTempFileName();
      // Both sections hold DataDirectory, so a write to default that leaked into other would show
      // up in the second read.
      File.WriteAllText(file, "[other]\nDataDirectory=/elsewhere\n[default]\nDataDirectory=/old\n");

      INIFileParser.Profile.WriteProfile(file, new Information { DataDirectory = "/new" }, "default");

      var read = (Information)INIFileParser.Profile.ReadProfile(file, typeof(Information), "default");
      Assert.Equal("/new", read.DataDirectory);
      Assert.Equal("/elsewhere", ((Information)INIFileParser.Profile.ReadProfile(file, typeof(Information), "other")).DataDirectory);
    }

    [Fact]
    public void ProfileReadOfAMissingFileThrows() {
      // A Guid file name makes sure the path does not exist.
      Assert.ThrowsAny<IOException>(() => INIFileParser.Profile.ReadProfile(
          Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini"), typeof(Information), "default"));
    }

    [Fact]
    public void VersionParseFindsTheFirstVersion() {
      Assert.Equal(new Version(1, 2, 3), Twss.VersionParse("# Title\n\nVersion 1.2.3, after 0.9.1"));
      Assert.Null(Twss.VersionParse("no version here"));
      Assert.Null(Twss.VersionParse(null));
    }
  }
}
