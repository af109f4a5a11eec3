using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using wikisearch.Diffs;

namespace twss {
  /// <summary>
  /// Reads a user's contributions and their diffs from one wiki's MediaWiki API (api.php, JSON),
  /// and keeps the edit count and the diffs in that wiki's data directory. Progress and matches
  /// are reported on the caller's thread.
  /// </summary>
  public class WikiApi {
    private static readonly HttpClient Client = new HttpClient();

    private readonly string _url;
    private readonly string _dataDirectory;

    public class DiffItem {
      public long RevisionId { get; set; }
      public string Title { get; set; }
      public DateTime TimeStamp { get; set; }
      public string EditSummary { get; set; }
      public string Text { get; set; }
    }

    /// <summary>
    /// What GetDiffsAsync reports after each contribution: the number done so far.
    /// </summary>
    public class DiffProgress {
      public int Total { get; set; }
    }

    /// <param name="url">The wiki's base, such as http://en.wikipedia.org.</param>
    /// <param name="dataDirectory">The folder where this wiki's count and diffs are kept.</param>
    public WikiApi(string url, string dataDirectory) {
      _url = url;
      _dataDirectory = dataDirectory;
    }

    public static string Sha256(string text) {
      using (var sha = SHA256.Create()) {
        return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
      }
    }

    /// <summary>
    /// The user's edit count, or 0 when there is no such user. The user name comes URL-encoded.
    /// The count is kept in the file cacheFilename, where the same query reads it again.
    /// </summary>
    public async Task<int> GetContributionsCountAsync(string user, string cacheFilename, CancellationToken token) {
      string cacheFile = Path.Combine(_dataDirectory, cacheFilename);

      if (File.Exists(cacheFile)) {
        return int.Parse(File.ReadAllText(cacheFile));
      }

      var answer = JObject.Parse(await GetAsync(
          _url + "/w/api.php?action=query&list=users&usprop=editcount&format=json&ususers=" + user, token));
      int count = (int?)answer.SelectToken("query.users[0].editcount") ?? 0;

      Directory.CreateDirectory(_dataDirectory);
      File.WriteAllText(cacheFile, count.ToString());
      return count;
    }

    /// <summary>
    /// Requests the usercontribs query, and again with each answer's continue values until there
    /// are none. Calls progress with the number of contributions so far after each answer.
    /// </summary>
    public async Task<List<DiffItem>> GetContributionsAsync(string query, Action<int> progress, CancellationToken token) {
      var items = new List<DiffItem>();
      string next = query;

      while (next != null) {
        var answer = JObject.Parse(await GetAsync(next, token));

        foreach (var contribution in answer.SelectTokens("query.usercontribs[*]")) {
          items.Add(new DiffItem {
            RevisionId = (long)contribution["revid"],
            Title = (string)contribution["title"],
            TimeStamp = (DateTime)contribution["timestamp"],
            EditSummary = (string)contribution["comment"]
          });
        }

        progress(items.Count);

        var continueValues = answer["continue"] as JObject;
        next = continueValues == null ? null : query + string.Concat(continueValues.Properties().Select(
            p => "&" + p.Name + "=" + HttpUtility.UrlEncode((string)p.Value)));
      }

      return items;
    }

    /// <summary>
    /// Looks for searchText in each contribution's added lines, edit summary or either, as target
    /// says, and calls found with each match. Only contributions to articleName are searched when
    /// it is not empty. Each diff is read from dataDirectory/Diffs/revid.json, or fetched and kept
    /// there as the API wrote it.
    /// </summary>
    public async Task GetDiffsAsync(List<DiffItem> items, Action<DiffProgress> progress, Action<DiffItem> found,
                                    CancellationToken token, string searchText, string articleName,
                                    bool ignoreCase, bool wholeWord, SearchTarget target) {
      string pattern = wholeWord ? @"\b" + Regex.Escape(searchText) + @"\b" : Regex.Escape(searchText);
      var regex = new Regex(pattern, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
      string diffDirectory = Path.Combine(_dataDirectory, "Diffs");
      int total = 0;

      Directory.CreateDirectory(diffDirectory);

      foreach (var item in items) {
        token.ThrowIfCancellationRequested();

        if (articleName.Length == 0 || string.Equals(item.Title, articleName, StringComparison.OrdinalIgnoreCase)) {
          string added = AddedText(await GetDiffAsync(item.RevisionId, diffDirectory, token));

          if (added != null && (target != SearchTarget.EditSummaryOnly && regex.IsMatch(added) ||
                                target != SearchTarget.DiffsOnly && regex.IsMatch(item.EditSummary ?? ""))) {
            found(item);
          }
        }

        progress(new DiffProgress { Total = ++total });
      }
    }

    private async Task<string> GetDiffAsync(long revisionId, string diffDirectory, CancellationToken token) {
      string file = Path.Combine(diffDirectory, revisionId + ".json");

      if (File.Exists(file)) {
        return File.ReadAllText(file);
      }

      string json = await GetAsync(
          _url + "/w/api.php?action=query&prop=revisions&rvdiffto=prev&format=json&revids=" + revisionId, token);
      File.WriteAllText(file, json);
      return json;
    }

    /// <summary>
    /// The text of the diff's added lines, a line each, or null for a revision under badrevids.
    /// </summary>
    private static string AddedText(string json) {
      var answer = JsonConvert.DeserializeObject<RootObject>(json.Replace("\"*\"", "\"XML\""));

      if (answer.Query.Pages == null) {
        return null;
      }

      var diff = answer.Query.Pages.Values.First().Revisions[0].Diff;
      var cells = Regex.Matches(diff?.Xml ?? "", "<td[^>]*class=\"[^\"]*diff-addedline[^>]*>(.*?)</td>", RegexOptions.Singleline);

      return string.Join("\n", cells.Cast<Match>().Select(
          m => HttpUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]*>", ""))));
    }

    private static async Task<string> GetAsync(string url, CancellationToken token) {
      using (var response = await Client.GetAsync(url, token)) {
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync();
      }
    }
  }
}
