using System.Net;
using System.Text.RegularExpressions;

namespace twss {
  /// <summary>
  /// The update check's parts: reading the remote version file and finding its version.
  /// </summary>
  public static class Twss {
    /// <summary>
    /// The text at the URL, or null when it cannot be had.
    /// </summary>
    public static string GetVersionFileContents(string url) {
      try {
        using (var client = new WebClient()) {
          return client.DownloadString(url);
        }
      }
      catch (WebException) {
        return null;
      }
    }

    /// <summary>
    /// The first version number, such as 1.2.3, in the text, or null when there is none.
    /// </summary>
    public static System.Version VersionParse(string text) {
      Match match = Regex.Match(text ?? "", @"\d+(\.\d+){1,3}");

      return match.Success ? new System.Version(match.Value) : null;
    }
  }
}
