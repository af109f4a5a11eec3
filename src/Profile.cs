using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace INIFileParser {
  /// <summary>
  /// Keeps an object's public properties as the key=value lines of one [section] of an ini file.
  /// </summary>
  public static class Profile {
    /// <summary>
    /// Creates an object of the given type and sets its public properties from the section's
    /// lines. Throws when the file cannot be read.
    /// </summary>
    public static object ReadProfile(string file, Type type, string section) {
      object profile = Activator.CreateInstance(type);
      string current = null;

      foreach (string line in File.ReadAllLines(file).Select(l => l.Trim())) {
        if (line.StartsWith("[") && line.EndsWith("]")) {
          current = line.Substring(1, line.Length - 2);
        }
        else if (current == section && line.Contains("=")) {
          var property = type.GetProperty(line.Substring(0, line.IndexOf('=')).Trim());

          if (property != null && property.CanWrite) {
            property.SetValue(profile, Convert.ChangeType(line.Substring(line.IndexOf('=') + 1).Trim(), property.PropertyType));
          }
        }
      }

      return profile;
    }

    /// <summary>
    /// Writes the object's public properties into the section, in place of its old lines, and
    /// keeps the file's other sections.
    /// </summary>
    public static void WriteProfile(string file, object profile, string section) {
      var lines = new List<string>();
      bool inSection = false;

      if (File.Exists(file)) {
        foreach (string line in File.ReadAllLines(file)) {
          string trimmed = line.Trim();

          if (trimmed.StartsWith("[") && trimmed.EndsWith("]")) {
            inSection = trimmed == "[" + section + "]";
          }
          if (!inSection) {
            lines.Add(line);
          }
        }
      }

      lines.Add("[" + section + "]");
      foreach (var property in profile.GetType().GetProperties().Where(p => p.CanRead)) {
        lines.Add(property.Name + "=" + property.GetValue(profile));
      }

      File.WriteAllLines(file, lines);
    }
  }
}
