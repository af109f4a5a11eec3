/*
 * Exercises WikiApi's two stages: GetContributionsAsync lists a user's edits for a query, and
 * GetDiffsAsync fetches each diff and calls back for every match under the case, whole-word,
 * article and target options. What is fetched is kept in a temporary data directory, and later
 * calls, even to a host that does not answer, can be served from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xunit;

namespace twss.Tests {
  /// <summary>
  /// Runs against the wiki stand-in (stubs/run), whose data is stubs/wikis.json.
  /// </summary>
  public class WikiApiTests {
    private const string En = "http://en.wikipedia.org";
    /// <summary>
    /// One user's contributions, 500 per page, newest to oldest between two timestamps; the other
    /// tests derive their queries from it by string replacement.
    /// </summary>
    private const string AliceQuery = En + "/w/api.php?action=query&list=usercontribs&ucuser=Alice&format=json&uclimit=500"
                                      + "&ucstart=2019-01-01 00:00:00&ucend=2001-01-15 00:00:00&ucdir=older&titles";
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own empty data directory
    /// and no kept file carries over.
    /// </summary>
    private readonly string _dataDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    /// <summary>
    /// The progress callbacks do nothing; matches are collected by revision id in the order the
    /// callback fires.
    /// </summary>
    private async Task<long[]> Search(WikiApi api, string text, string article, bool ignoreCase, bool wholeWord, SearchTarget target) {
      var contributions = await api.GetContributionsAsync(AliceQuery, total => { }, CancellationToken.None);
      var found = new List<long>();

      await api.GetDiffsAsync(contributions, progress => { }, item => found.Add(item.RevisionId), CancellationToken.None,
                              text, article, ignoreCase, wholeWord, target);
      return found.ToArray();
    }

    [Theory]
    [InlineData("apple", "", true, false, SearchTarget.Both, new long[] { 1012, 1010, 1008, 1003, 1001 })]
    [InlineData("apple", "", true, false, SearchTarget.DiffsOnly, new long[] { 1012, 1010, 1008, 1001 })]
    [InlineData("apple", "", true, false, SearchTarget.EditSummaryOnly, new long[] { 1012, 1003 })]
    [InlineData("Apple", "", false, false, SearchTarget.Both, new long[] { 1010, 1003, 1001 })]
    [InlineData("apple", "", true, true, SearchTarget.Both, new long[] { 1008, 1003, 1001 })]
    [InlineData("apple", "pear", true, false, SearchTarget.Both, new long[] { 1012, 1008 })]
    [InlineData("fruit & trees", "", false, false, SearchTarget.DiffsOnly, new long[] { 1002 })]
    public async Task MatchesByTargetCaseWholeWordAndArticle(string text, string article, bool ignoreCase, bool wholeWord,
                                                             SearchTarget target, long[] expected) {
      Assert.Equal(expected, await Search(new WikiApi(En, _dataDirectory), text, article, ignoreCase, wholeWord, target));
    }

    [Fact]
    public async Task KeptCountAndDiffsServeTheSameSearchAgain() {
      // Each call uses a new WikiApi, so all that carries from one call to the next is what sits
      // in the data directory.
      Assert.Equal(6, await new WikiApi(En, _dataDirectory).GetContributionsCountAsync("Alice", "count", CancellationToken.None));
      Assert.Equal(0, await new WikiApi(En, _dataDirectory).GetContributionsCountAsync("Nobody", "other", CancellationToken.None));
      long[] first = await Search(new WikiApi(En, _dataDirectory), "apple", "", true, false, SearchTarget.Both);

      // The diff file is read as RowChanged reads it.
      string json = File.ReadAllText(Path.Combine(_dataDirectory, "Diffs", "1010.json")).Replace("\"*\"", "\"XML\"");
      var kept = JsonConvert.DeserializeObject<wikisearch.Diffs.RootObject>(json).Query.Pages.Values.First().Revisions[0];
      Assert.Equal("colours", kept.Comment);
      Assert.Contains("diff-addedline\"><div>Apples can be red, yellow or green.</div>", kept.Diff.Xml);

      // A wiki that does not answer: only what was kept can serve the count and the diffs.
      var kept2 = new WikiApi("http://nowhere.invalid", _dataDirectory);
      Assert.Equal(6, await kept2.GetContributionsCountAsync("Alice", "count", CancellationToken.None));
      // The contribution list still comes from the answering wiki; only the diffs are requested
      // from the one that does not answer.
      var contributions = await new WikiApi(En, _dataDirectory).GetContributionsAsync(AliceQuery, total => { }, CancellationToken.None);
      var again = new List<long>();
      await kept2.GetDiffsAsync(contributions, p => { }, item => again.Add(item.RevisionId), CancellationToken.None,
                                "apple", "", true, false, SearchTarget.Both);
      // Equal ids in the same order show that every diff was read back from the Diffs folder.
      Assert.Equal(first, again);
    }

    [Fact]
    public async Task BadRevisionNeverMatches() {
      // A revision the wiki has no diff for is dropped, even though its edit summary holds the
      // search text.
      var item = new WikiApi.DiffItem { RevisionId = 999999, Title = "Gone", EditSummary = "apple" };
      var found = new List<WikiApi.DiffItem>();

      await new WikiApi(En, _dataDirectory).GetDiffsAsync(new List<WikiApi.DiffItem> { item }, p => { }, found.Add,
          CancellationToken.None, "apple", "", true, false, SearchTarget.Both);
      Assert.Empty(found);
    }

    [Fact]
    public async Task ContributionsFollowContinuation() {
      var counts = new List<int>();
      var items = await new WikiApi(En, _dataDirectory).GetContributionsAsync(
          AliceQuery.Replace("Alice", "Bulkbot").Replace("2019-01-01", "2022-01-01"), counts.Add, CancellationToken.None);

      // The callback gets the running total after each page: 500 from the first page, and 620 once
      // the continuation brings the rest.
      Assert.Equal(new[] { 500, 620 }, counts);
      Assert.Equal(620, items.Select(i => i.RevisionId).Distinct().Count());
    }

    [Fact]
    public async Task CancelledTokenStopsEachStep() {
      var api = new WikiApi(En, _dataDirectory);
      // The token is cancelled from the start, so each call must throw before returning, whatever
      // it had requested.
      var token = new CancellationToken(true);
      var items = new List<WikiApi.DiffItem> { new WikiApi.DiffItem { RevisionId = 1001 } };

      await Assert.ThrowsAnyAsync<OperationCanceledException>(() => api.GetContributionsCountAsync("Alice", "c", token));
      await Assert.ThrowsAnyAsync<OperationCanceledException>(() => api.GetContributionsAsync(AliceQuery, t => { }, token));
      await Assert.ThrowsAnyAsync<OperationCanceledException>(() => api.GetDiffsAsync(
          items, p => { }, i => { }, token, "apple", "", true, false, SearchTarget.Both));
    }
  }
}
