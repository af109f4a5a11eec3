/*
 * Collects a user name, date range, namespaces, wiki and search text, and runs a search over that
 * user's contributions through WikiApi. Each input change calls QueryChanged, which rebuilds the
 * usercontribs API URL into _mQuery. btnSearch_Click then works in three awaited stages: it gets
 * the contribution count, then fetches the contributions, then scans their diffs, adding matches
 * to dgResults in batches. _cts is non-null while a search is in progress, and the same button
 * cancels it. Selecting a result row loads that revision's cached diff JSON into the web browser.
 * Settings are restored on Load and saved on FormClosing, and the constructor takes the data
 * directory from an ini profile.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using twss.Properties;
using wikisearch.Diffs;
using System.Linq;

namespace twss {
  public partial class FrmTwss : Form {
    /// <summary>
    /// The latest query URL built by QueryChanged. btnSearch_Click copies it once at the start, so
    /// a running search keeps the inputs as they were at the last change event.
    /// </summary>
    private string _mQuery = "";

    /// <summary>
    /// Set when a search starts and reset to null when it completes, is cancelled or fails. The
    /// delete-history and closing handlers use it to tell whether a search is running.
    /// </summary>
    private CancellationTokenSource _cts;

    /// <summary>
    /// Keys are namespace ids, and each even id is paired with the next odd id. LoadSettings splits
    /// the entries by parity: even keys go to lstNameSpace and odd keys to lstNameSpaceTalk.
    /// </summary>
    private readonly ReadOnlyDictionary<int, string> _wikiNamespace =
        new ReadOnlyDictionary<int, string>(new Dictionary<int, string>
        {
            {0, "(Main/Article)"},
            {1, "Talk"},
            {2, "User"},
            {3, "User talk"},
            {4, "Wikipedia"},
            {5, "Wikipedia talk"},
            {6, "File"},
            {7, "File talk"},
            {8, "MediaWiki"},
            {9, "MediaWiki talk"},
            {10, "Template"},
            {11, "Template talk"},
            {12, "Help"},
            {13, "Help talk"},
            {14, "Category"},
            {15, "Category talk"},
            {100, "Portal"},
            {101, "Portal talk"},
            {108, "Book"},
            {109, "Book talk"},
            {118, "Draft"},
            {119, "Draft talk"},
            {446, "Education Program"},
            {447, "Education Program talk"},
            {710, "TimedText"},
            {711, "TimedText talk"},
            {828, "Module"},
            {829, "Module talk"},
        });

    /// <summary>
    /// Listed first in cmbWiki under their own header entry. LoadSettings leaves these names out of
    /// the full list below, so each appears only once.
    /// </summary>
    private readonly List<string> _popularWikis = new List<string>
            {
                "enwiki",
                "dewiki",
                "eswiki",
                "frwiki",
                "itwiki",
                "nlwiki",
                "jawiki",
                "plwiki",
                "ptwiki",
                "ruwiki",
                "zhwiki",
                "commonswiki"
            };

    /// <summary>
    /// Names follow the same pattern as above. SelectedWikiSite removes "wiki" to get the host
    /// prefix, so "bat_smgwiki" becomes "bat_smg".
    /// </summary>
    private readonly List<string> _allWikis = new List<string>
            {
                "abwiki",
                "acewiki",
                "afwiki",
                "akwiki",
                "alswiki",
                "amwiki",
                "angwiki",
                "anwiki",
                "arcwiki",
                "arwiki",
                "arzwiki",
                "astwiki",
                "aswiki",
                "avwiki",
                "aywiki",
                "azwiki",
                "barwiki",
                "bat_smgwiki",
                "bawiki",
                "bclwiki",
                "be_x_oldwiki",
                "bewiki",
                "bgwiki",
                "bhwiki",
                "biwiki",
                "bjnwiki",
                "bmwiki",
                "bnwiki",
                "bowiki",
                "bpywiki",
                "brwiki",
                "bswiki",
                "bugwiki",
                "bxrwiki",
                "cawiki",
                "cbk_zamwiki",
                "cdowiki",
                "cebwiki",
                "cewiki",
                "chrwiki",
                "chwiki",
                "chywiki",
                "ckbwiki",
                "commonswiki",
                "cowiki",
                "crhwiki",
                "crwiki",
                "csbwiki",
                "cswiki",
                "cuwiki",
                "cvwiki",
                "cywiki",
                "dawiki",
                "dewiki",
                "diqwiki",
                "dsbwiki",
                "dvwiki",
                "dzwiki",
                "eewiki",
                "elwiki",
                "emlwiki",
                "enwiki",
                "eowiki",
                "eswiki",
                "etwiki",
                "euwiki",
                "extwiki",
                "fawiki",
                "ffwiki",
                "fiu_vrowiki",
                "fiwiki",
                "fjwiki",
                "foundationwiki",
                "fowiki",
                "frpwiki",
                "frrwiki",
                "frwiki",
                "furwiki",
                "fywiki",
                "gagwiki",
                "ganwiki",
                "gawiki",
                "gdwiki",
                "glkwiki",
                "glwiki",
                "gnwiki",
                "gotwiki",
                "guwiki",
                "gvwiki",
                "hakwiki",
                "hawiki",
                "hawwiki",
                "hewiki",
                "hifwiki",
                "hiwiki",
                "hrwiki",
                "hsbwiki",
                "htwiki",
                "huwiki",
                "hywiki",
                "iawiki",
                "idwiki",
                "iewiki",
                "igwiki",
                "ikwiki",
                "ilowiki",
                "incubatorwiki",
                "iowiki",
                "iswiki",
                "itwiki",
                "iuwiki",
                "jawiki",
                "jbowiki",
                "jvwiki",
                "kaawiki",
                "kabwiki",
                "kawiki",
                "kbdwiki",
                "kgwiki",
                "kiwiki",
                "kkwiki",
                "klwiki",
                "kmwiki",
                "knwiki",
                "koiwiki",
                "kowiki",
                "krcwiki",
                "kshwiki",
                "kswiki",
                "kuwiki",
                "kvwiki",
                "kwwiki",
                "kywiki",
                "ladwiki",
                "lawiki",
                "lbewiki",
                "lbwiki",
                "lgwiki",
                "lijwiki",
                "liwiki",
                "lmowiki",
                "lnwiki",
                "lowiki",
                "ltgwiki",
                "ltwiki",
                "lvwiki",
                "map_bmswiki",
                "mdfwiki",
                "mediawikiwiki",
                "metawiki",
                "mgwiki",
                "mhrwiki",
                "miwiki",
                "mkwiki",
                "mlwiki",
                "mnwiki",
                "mrjwiki",
                "mrwiki",
                "mswiki",
                "mtwiki",
                "mwlwiki",
                "myvwiki",
                "mywiki",
                "mznwiki",
                "nahwiki",
                "napwiki",
                "nawiki",
                "nds_nlwiki",
                "ndswiki",
                "newiki",
                "newwiki",
                "nlwiki",
                "nnwiki",
                "novwiki",
                "nowiki",
                "nrmwiki",
                "nvwiki",
                "nywiki",
                "ocwiki",
                "omwiki",
                "orwiki",
                "oswiki",
                "outreachwiki",
                "pagwiki",
                "pamwiki",
                "papwiki",
                "pawiki",
                "pcdwiki",
                "pdcwiki",
                "pflwiki",
                "pihwiki",
                "piwiki",
                "plwiki",
                "pmswiki",
                "pnbwiki",
                "pntwiki",
                "pswiki",
                "ptwiki",
                "quwiki",
                "rmwiki",
                "rmywiki",
                "rnwiki",
                "roa_rupwiki",
                "roa_tarawiki",
                "rowiki",
                "ruewiki",
                "ruwiki",
                "rwwiki",
                "sahwiki",
                "sawiki",
                "scnwiki",
                "scowiki",
                "scwiki",
                "sdwiki",
                "sewiki",
                "sgwiki",
                "shwiki",
                "simplewiki",
                "siwiki",
                "skwiki",
                "slwiki",
                "smwiki",
                "snwiki",
                "sourceswiki",
                "sowiki",
                "specieswiki",
                "sqwiki",
                "srnwiki",
                "srwiki",
                "sswiki",
                "stqwiki",
                "strategywiki",
                "stwiki",
                "suwiki",
                "svwiki",
                "swwiki",
                "szlwiki",
                "tawiki",
                "tenwiki",
                "testwiki",
                "tetwiki",
                "tewiki",
                "tgwiki",
                "thwiki",
                "tiwiki",
                "tkwiki",
                "tlwiki",
                "tnwiki",
                "towiki",
                "tpiwiki",
                "trwiki",
                "tswiki",
                "ttwiki",
                "tumwiki",
                "twwiki",
                "tywiki",
                "udmwiki",
                "ugwiki",
                "ukwiki",
                "urwiki",
                "uzwiki",
                "vecwiki",
                "vewiki",
                "viwiki",
                "vlswiki",
                "vowiki",
                "warwiki",
                "wawiki",
                "wowiki",
                "wuuwiki",
                "xalwiki",
                "xhwiki",
                "xmfwiki",
                "yiwiki",
                "yowiki",
                "zawiki",
                "zeawiki",
                "zh_classicalwiki",
                "zh_min_nanwiki",
                "zh_yuewiki",
                "zhwiki",
                "zuwiki"
        };

    /// <summary>
    /// Only switches the search button between its "Go" and "Cancel" captions in SetSearchStatus.
    /// </summary>
    private enum SearchStatus {
      Ready,
      Running
    }

    /// <summary>
    /// Handles RowEnter. Column 3 holds the revision id, and the cached diff is read from &lt;data
    /// directory&gt;/&lt;site&gt;/Diffs/&lt;revision id&gt;.json.
    /// </summary>
    private void RowChanged(object sender, DataGridViewCellEventArgs e) {
      try {
        if (dgResults[3, e.RowIndex].Value != null) {
          string dataDirectory = System.IO.Path.Combine(_dataDirectory, SelectedWikiSite());
          string diffDirectory = System.IO.Path.Combine(dataDirectory, "Diffs");
          string filePath = System.IO.Path.Combine(diffDirectory, dgResults[3, e.RowIndex].Value + ".json");
          // When no file exists the text stays empty. Json.NET deserializes empty text to null, so
          // the access below throws and the catch shows the exception.
          string jsonContents = "";

          if (File.Exists(filePath)) {
            jsonContents = File.ReadAllText(filePath);
          }

          // Renames every "*" key to "XML". "*" cannot be a C# property name, so this gives the
          // diff body a key a property can bind to.
          jsonContents = jsonContents.Replace("\"*\"", "\"XML\"");

          var obj = JsonConvert.DeserializeObject<wikisearch.Diffs.RootObject>(jsonContents);
          WikiApi.DiffItem item = new WikiApi.DiffItem();

          // Only the first page and its first revision are read. If the response has no pages,
          // both fields are set to "badrevids".
          if (obj.Query.Pages != null) {
            item.EditSummary = obj.Query.Pages[obj.Query.Pages.Keys.First()].Revisions[0].Comment;
            if (obj.Query.Pages[obj.Query.Pages.Keys.First()].Revisions[0].Diff == null) {
              item.Text = "<unknown>";
            }
            else {
              item.Text = obj.Query.Pages[obj.Query.Pages.Keys.First()].Revisions[0].Diff.Xml;
            }
          }
          else {
            item.EditSummary = "badrevids";
            item.Text = "badrevids";
          }

          // Only the diff markup is rendered. The edit summary is filled in but not shown here.
          webBrowser.DocumentText = item.Text;
        }
      }
      catch (Exception ee) {
        MessageBox.Show(ee.ToString());
      }
    }

    /// <summary>
    /// Handles CellContentClick. A RowIndex of -1 is the header row. The button column is found by
    /// its header text, and column 0 holds the diff URL, which the shell opens.
    /// </summary>
    private void DiffClicked(object sender, DataGridViewCellEventArgs e) {
      if (e.RowIndex >= 0 && dgResults.Columns[e.ColumnIndex].HeaderText == "Open Diff")
      {
        Process.Start(dgResults[0, e.RowIndex].Value.ToString());
      }
    }

    private void btnResetNamespace_Click(object sender, EventArgs e) {
      lstNameSpace.SelectedItems.Clear();
      lstNameSpaceTalk.SelectedItems.Clear();
    }

    /// <summary>
    /// Entries containing "--" are headers, and this moves to the next item. For example, picking
    /// "--Popular Wikis--" at index 0 selects index 1, "enwiki". Setting SelectedIndex raises this
    /// event again, and that second call finds no header.
    /// </summary>
    private void cmbWiki_SelectedIndexChanged(object sender, EventArgs e) {
      // Use a arbitary index because a blank entry isnt
      // permitted for some reason
      if (cmbWiki.Text.Contains("--")) cmbWiki.SelectedIndex++;
      QueryChanged(null, null);
    }

    private async void btnSearch_Click(object sender, EventArgs e) {
      try {
        // The radio buttons' Tags, set in the designer, are 0 for both, 1 for diffs only and 2 for
        // edit summary only. The checked one's Tag is cast to SearchTarget.
        var searchType = (SearchTarget)groupTarget.Controls.OfType<RadioButton>().FirstOrDefault(x => x.Checked).Tag;

        // While a search runs, the same button acts as Cancel. The running search then leaves
        // through its OperationCanceledException handler, which resets the form and clears _cts.
        if (_cts != null) {
          _cts.Cancel();
          return;
        }
        else {
          int contribCount = 0;
          int matches = 0;
          // From here the button reads "Cancel". Clicking it again takes the _cts branch above.
          SetSearchStatus(SearchStatus.Running);

          if (_cts != null) {
            _cts.Dispose();
          }

          _cts = new CancellationTokenSource();
          lblTotal.Text = "";
          pBar.Visible = true;
          dgResults.Rows.Clear();
          dgResults.Refresh();

          // Each site gets its own cache folder under the data directory, the same one RowChanged
          // reads from.
          WikiApi api = new WikiApi(string.Format("http://{0}.wikipedia.org", SelectedWikiSite()), System.IO.Path.Combine(_dataDirectory, SelectedWikiSite()));
          string query = _mQuery;
          // The key is derived from the full query URL, so changing any input also changes the
          // cache name used for the count.
          string cacheFilename = WikiApi.Sha256(query);

          lblStatus.Text = "Getting contribution count";

          try {
            contribCount = await api.GetContributionsCountAsync(HttpUtility.UrlEncode(txtUser.Text), cacheFilename, _cts.Token);
          }
          catch (OperationCanceledException) {
            SearchCancelled();
            return;
          }

          // A zero count ends the search here. SearchCancelled resets the button and _cts, and the
          // status is then set back to "Ready".
          if (contribCount == 0) {
            MessageBox.Show(
                string.Format("No contributions found for '{0}'.  Make sure you have spelled the name correctly.",
                              txtUser.Text), "No contributions found", MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
            SearchCancelled();
            lblStatus.Text = "Ready";
            return;
          }

          pBar.Minimum = 0;
          pBar.Value = 0;
          // The first stage's progress is measured against the contribution count. Stage three
          // sets the maximum again to the number of diffs.
          pBar.Maximum = contribCount;

          List<WikiApi.DiffItem> diffsFound = new List<WikiApi.DiffItem>();
          lblStatus.Text = "Getting contributions";

          try {
            diffsFound = await api.GetContributionsAsync(query, total => {
              pBar.Value = total;
              pBar.CustomText = string.Format("{0} of {1}", total, contribCount);
              pBar.Refresh();
            }, _cts.Token);
          }
          catch (OperationCanceledException) {
            SearchCancelled();
            return;
          }

          pBar.Refresh();
          matches = 0;
          int max = diffsFound.Count;
          pBar.Maximum = max;

          var dgStore = new List<DataGridValue>();
          // How many matches are buffered before being added to the grid. The progress callback
          // below switches it between 1 and 100.
          int chunk = 1;

          lblStatus.Text = "Processing diffs";

          try {
            {
              // A ring buffer of the time between progress callbacks, in ticks (100 ns units). It
              // has one slot per diff, and sum always equals the total of the slots.
              var values = new double[max];
              double sum = 0;
              double tickDiff = 0;
              long start = DateTime.Now.Ticks;
              int c = 0;

              await api.GetDiffsAsync(diffsFound, cbItem => {
                long tickNow = DateTime.Now.Ticks;
                tickDiff = tickNow - start;
                start = DateTime.Now.Ticks;
                AddValue(values, ref sum, ref c, tickDiff);

                var avg = Average(values, sum);

                // Average divides by the full buffer length, so empty slots count as zero. Below
                // 20000 ticks (2 ms) per callback, for example when diffs come quickly, rows are
                // added 100 at a time to cut redraws. Otherwise each match is added at once.
                if (avg < 20000) {
                  chunk = 100;
                }
                else {
                  chunk = 1;
                }

                pBar.Value = cbItem.Total;
                pBar.CustomText = String.Format("{0}/{1}", cbItem.Total, max);
              }, found => {
                try {
                  matches++;
                  string diffUrlFormat = String.Format("http://{0}.wikipedia.org", SelectedWikiSite()) +
                                 "/w/index.php?diff=prev&oldid={0}";
                  string diffUrl = String.Format(diffUrlFormat, found.RevisionId);

                  lblTotal.Text = MatchString(matches);

                  var dgResult = new DataGridValue(diffUrl, found.Title, found.TimeStamp, found.RevisionId);

                  dgStore.Add(dgResult);

                  // Once the buffer reaches chunk it goes to the grid and a fresh list replaces
                  // it. Anything left is added after the await.
                  if (dgStore.Count >= chunk) {
                    FillDg(dgStore);
                    dgStore = new List<DataGridValue>();
                  }
                }
                catch (Exception fe) {
                  throw fe;
                }
              }, _cts.Token, txtSearch.Text, txtArticleName.Text, !chkCaseSensitive.Checked, chkWholeWord.Checked, searchType);

              FillDg(dgStore);
              pBar.Refresh();
              SetSearchStatus(SearchStatus.Ready);
              // Setting the current cell to the first row raises RowEnter, so the first diff is
              // shown. With no rows, Rows[0] throws and the empty catch ignores it.
              try {
                dgResults.Focus();
                dgResults.CurrentCell = dgResults.Rows[0].Cells[0];
              }
              catch {

              }
              _cts = null;
            }
          }
          catch (OperationCanceledException) {
            SearchCancelled();
            return;
          }
        }

        _cts = null;
        lblStatus.Text = "Ready";
      }
      catch (Exception ex) {
        MessageBox.Show(ex.ToString());
        // A failed search has stopped, so the button starts the next one again.
        _cts = null;
        SetSearchStatus(SearchStatus.Ready);
      }
    }


    /// <summary>
    /// Returns only "major.minor" from the file's product version. The title bar uses
    /// getLocalVersion instead.
    /// </summary>
    public static string Version {
      get {
        Assembly assembly = Assembly.GetExecutingAssembly();
        FileVersionInfo item = FileVersionInfo.GetVersionInfo(assembly.Location);

        return string.Format("{0}.{1}", item.ProductMajorPart, item.ProductMinorPart);
      }
    }

    /// <summary>
    /// LoadSettings runs before SetupHandlers, so setting controls while loading does not call
    /// QueryChanged. QueryChanged is then called once directly to build the first query.
    /// </summary>
    private void frmTWSS_Load(object sender, EventArgs e) {
      lblTotal.Text = "";
      LoadSettings();
      SetupHandlers();
      AcceptButton = btnSearch;
      ToggleQueryView(true);
      QueryChanged(null, null);
      txtUser.Select();
    }

    private const string updateUrl = "https://updates.example/thats-what-she-said/downloads";

    /// <summary>
    /// The search button is enabled only when the user name has text other than whitespace.
    /// </summary>
    private void QueryChanged(object sender, EventArgs e) {
      if (txtUser.Text.Trim().Length == 0) {
        btnSearch.Enabled = false;
      }
      else {
        btnSearch.Enabled = true;
      }

      string namespaces = "";

      // Items are KeyValuePair<int, string> entries from _wikiNamespace. Selecting Main (0), User
      // (2) and Talk (1) gives "0|2|1|".
      foreach (var item in lstNameSpace.SelectedItems) {
        KeyValuePair<int, string> keyPair = (KeyValuePair<int, string>)item;
        namespaces += keyPair.Key.ToString() + "|";
      }

      foreach (var item in lstNameSpaceTalk.SelectedItems) {
        KeyValuePair<int, string> keyPair = (KeyValuePair<int, string>)item;
        namespaces += keyPair.Key.ToString() + "|";
      }

      // Removes the trailing separator, so "0|2|1|" becomes "0|2|1".
      namespaces = namespaces.Trim().TrimEnd('|');

      if (namespaces.Length > 0) {
        namespaces = namespaces + "&ucnamespace=" + namespaces;
      }

      var startDate = dtpStart.Value;
      var endDate = dtpEnd.Value;

      // Ensures start is not later than end before the end is stretched.
      if (startDate > endDate) {
        var tmp = startDate;
        startDate = endDate;
        endDate = tmp;
      }

      // Moves the end bound to the end of its day, so a value at 00:00:00 becomes 23:59:59.099.
      endDate = endDate.AddHours(23);
      endDate = endDate.AddMinutes(59);
      endDate = endDate.AddSeconds(59);
      endDate = endDate.AddMilliseconds(99);

      // The usercontribs list starts at ucstart. For newest-first (ucdir=older), start must
      // therefore be the later bound, so the bounds are swapped after the stretch.
      if (chkNewest.Checked) {
        var tmp = startDate;
        startDate = endDate;
        endDate = tmp;
      }

      // Asks for up to 500 contributions per request in JSON. The placeholders are filled in just
      // below.
      string query = string.Format("http://{0}.wikipedia.org", SelectedWikiSite()) +
                             "/w/api.php?action=query&list=usercontribs&ucuser={0}&format=json&uclimit=500"
                             + "&ucstart={1}&ucend={2}&ucdir={3}&titles{4}";

      // The user name is URL-encoded, and both bounds use SqlDate's fixed format.
      query = string.Format(query, HttpUtility.UrlEncode(txtUser.Text), SqlDate(startDate), SqlDate(endDate),
                                  chkNewest.Checked ? "older" : "newer", namespaces);

      _mQuery = query;
    }

    /// <summary>
    /// Shared reset for a cancelled search and a zero count. Clearing _cts lets the button start a
    /// new search.
    /// </summary>
    private void SearchCancelled() {
      SetSearchStatus(SearchStatus.Ready);
      lblStatus.Text = "Ready";
      pBar.CustomText = "Cancelled";
      pBar.Value = 0;
      _cts = null;
    }

    /// <summary>
    /// Appends rows at the end of the grid. Columns 0 to 3 are URL, Title, Date and RevisionId, in
    /// the designer's order, and the OpenDiff button column is left alone.
    /// </summary>
    private void FillDg(List<DataGridValue> dgStore) {
      foreach (var dgValue in dgStore)
      {
        dgResults.Rows.Add();
        int cell = dgResults.Rows.Count - 1;

        dgResults[0, cell].Value = dgValue.Url;
        dgResults[1, cell].Value = dgValue.Title;
        dgResults[2, cell].Value = dgValue.TimeStamp;
        dgResults[3, cell].Value = dgValue.RevisionId;
      }
    }

    /// <summary>
    /// Wires the input handlers after the settings are loaded. The designer wires only the menu
    /// items and the form events, so each handler here is attached once.
    /// </summary>
    private void SetupHandlers() {
      dgResults.CellContentClick += DiffClicked;
      dgResults.RowEnter += RowChanged;
      btnResetNamespace.Click += btnResetNamespace_Click;
      chkNewest.CheckedChanged += QueryChanged;
      cmbWiki.SelectedIndexChanged += cmbWiki_SelectedIndexChanged;
      dtpEnd.ValueChanged += QueryChanged;
      dtpStart.ValueChanged += QueryChanged;
      lstNameSpaceTalk.SelectedIndexChanged += QueryChanged;
      lstNameSpace.SelectedIndexChanged += QueryChanged;
      txtUser.TextChanged += QueryChanged;
      btnSearch.Click += btnSearch_Click;

      ContextMenuStrip cms = new ContextMenuStrip();
      ToolStripMenuItem copyItem = new ToolStripMenuItem("Copy");

      // The same handler serves the Edit > Copy menu item set up in the designer.
      copyItem.Click += copyToClipboard_Click;
      cms.Items.AddRange(new ToolStripItem[] {
                copyItem
            });

      dgResults.ContextMenuStrip = cms;
    }

    /// <summary>
    /// Replaces the oldest slot and keeps sum in step. With three slots [0,0,0], pos 0 and v=5, the
    /// slots become [5,0,0], sum is 5 and pos is 1. The slot after the last is 0 again.
    /// </summary>
    private void AddValue(double[] values, ref double sum, ref int pos, double v) {
      sum -= values[pos];
      sum += v;
      values[pos] = v;
      pos = (pos + 1) % values.Length;
    }

    /// <summary>
    /// Divides by the whole array length, not by how many values have been added. One value of 5 in
    /// three slots averages about 1.67.
    /// </summary>
    private double Average(double[] values, double sum) {
      return sum / values.Length;
    }

    private void LoadSettings() {
      System.Console.WriteLine(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);

      // In each window state the saved location and size are applied. FormClosing saves
      // RestoreBounds when the window is maximized or minimized, so these are the normal bounds.
      if (Settings.Default.Maximised) {
        this.WindowState = FormWindowState.Maximized;
        this.Location = Settings.Default.Location;
        this.Size = Settings.Default.Size;
      }
      else if (Settings.Default.Minimized) {
        this.WindowState = FormWindowState.Minimized;
        this.Location = Settings.Default.Location;
        this.Size = Settings.Default.Size;
      }
      else {
        this.Location = Settings.Default.Location;
        this.Size = Settings.Default.Size;
      }

      txtUser.Text = Settings.Default.User;
      txtSearch.Text = Settings.Default.SearchText;
      txtArticleName.Text = Settings.Default.ArticleName;
      splitContainer1.SplitterDistance = Settings.Default.SplitDistance;
      chkNewest.Checked = Settings.Default.NewestFirst;
      // MultiSimple makes each click toggle one item, so several namespaces can be picked without
      // modifier keys.
      lstNameSpace.SelectionMode = SelectionMode.MultiSimple;
      lstNameSpaceTalk.SelectionMode = lstNameSpace.SelectionMode;
      // Shows the pair's name. The list items stay KeyValuePair values, which QueryChanged and
      // FormClosing cast back to read the ids.
      lstNameSpace.DisplayMember = "Value";
      lstNameSpaceTalk.DisplayMember = "Value";
      chkWholeWord.Checked = Settings.Default.WholeWord;
      chkCaseSensitive.Checked = Settings.Default.CaseSensitive;
      groupTarget.Controls.OfType<RadioButton>().FirstOrDefault(
          n => (int)n.Tag == Settings.Default.SearchTarget).Checked = true;

      foreach (var i in _wikiNamespace) {
        if (i.Key % 2 == 0) {
          lstNameSpace.Items.Add(i);

          if (Settings.Default.Namespace != null) {
            // StringCollection.Contains compares whole strings, so a saved "10" does not select
            // "1".
            if (Settings.Default.Namespace.Contains(i.Key.ToString())) {
              lstNameSpace.SelectedItems.Add(lstNameSpace.Items[lstNameSpace.Items.Count - 1]);
            }
          }
        }
        else {
          lstNameSpaceTalk.Items.Add(i);

          if (Settings.Default.Namespace != null) {
            if (Settings.Default.NamespaceTalk.Contains(i.Key.ToString())) {
              lstNameSpaceTalk.SelectedItems.Add(lstNameSpaceTalk.Items[lstNameSpace.Items.Count - 1]);
            }
          }
        }
      }

      try {
        // Setting a value outside the picker's allowed range throws, and the catch then sets a
        // fixed default.
        dtpStart.Value = Settings.Default.StartDate;
      }
      catch (Exception) {
        dtpStart.Value = Convert.ToDateTime("1/15/2001", System.Globalization.CultureInfo.InvariantCulture);
      }

      try {
        dtpEnd.Value = Settings.Default.EndDate;
      }
      catch (Exception) {
        dtpEnd.Value = DateTime.Today;
      }

      // Header entries. cmbWiki_SelectedIndexChanged steps past them when they are selected.
      cmbWiki.Items.Add("--Popular Wikis--");
      foreach (var i in _popularWikis) {
        cmbWiki.Items.Add(i);
      }

      cmbWiki.Items.Add("--All Wikis--");
      foreach (var i in _allWikis)
      {
        if (!_popularWikis.Contains(i))
        {
          cmbWiki.Items.Add(i);
        }
      }

      // The wiki is saved as an index into this list. Reordering _popularWikis or _allWikis, or
      // adding to them, makes a saved index point at a different wiki.
      cmbWiki.SelectedIndex = Settings.Default.SelectedWiki;
      // Called directly because the event handler is not attached yet. It skips a header and
      // builds the first query.
      cmbWiki_SelectedIndexChanged(null, null);
    }

    /// <summary>
    /// Shows the help text in the about box with {0} replaced by the ini file's path.
    /// </summary>
    private void OpenHelp()
    {
      AboutBox about = new AboutBox();

      about.Description = Resources.HelpFile.Replace("{0}", TwssProfile.IniFile());
      about.Description = about.Description.Replace("{0}", TwssProfile.IniFile());
      about.ShowDialog();
    }

    /// <summary>
    /// Row 1 of the main layout is either collapsed to 0 or set to 31. With forceHidden it always
    /// collapses, and otherwise each call switches it to the other height.
    /// </summary>
    private void ToggleQueryView(bool forceHidden = false) {
      if (forceHidden || Convert.ToInt16(tbLayOutMain.RowStyles[1].Height) > 0) {
        tbLayOutMain.RowStyles[1].Height = 0;
      }
      else {
        tbLayOutMain.RowStyles[1].Height = 31;
      }
    }

    /// <summary>
    /// Gives "1 match" for one, and "N matches" for any other count, including "0 matches".
    /// </summary>
    private static string MatchString(int matches) {
      string match;

      if (matches == 1) {
        match = "1 match";
      }
      else {
        match = matches + " matches";
      }

      return match;
    }

    private string SelectedWikiSite() {
      // Replace removes every "wiki" in the name: "enwiki" becomes "en", and "mediawikiwiki"
      // becomes "media".
      return cmbWiki.SelectedItem.ToString().Replace("wiki", "");
    }

    /// <summary>
    /// Formats with a fixed pattern in the invariant culture, so neither the separators nor the
    /// calendar vary with the user's culture.
    /// </summary>
    private static string SqlDate(DateTime dt) {
      // The pattern has no fractional seconds, so the milliseconds QueryChanged adds to the end
      // bound do not reach the query.
      return dt.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
      Close();
    }

    private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
      OpenHelp();
    }

    private void copyToClipboard_Click(object sender, EventArgs e) {
      // Copies the grid's selected cells with their column headers included.
      dgResults.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      DataObject dataObj = dgResults.GetClipboardContent();

      Clipboard.SetDataObject(dataObj);
    }

    private void showQueryTextbox_Click(object sender, EventArgs e) {
      ToggleQueryView();
    }

    /// <summary>
    /// Refresh repaints the button now, so the caption changes before the next awaited stage.
    /// </summary>
    private void SetSearchStatus(SearchStatus status) {
      switch (status) {
        case SearchStatus.Running:
          btnSearch.Text = "Cancel";
          break;
        case SearchStatus.Ready:
          btnSearch.Text = "Go";
          break;
      }

      btnSearch.Refresh();
    }

    /// <summary>
    /// Deleting is refused while a search is running, because the running search writes to this
    /// directory.
    /// </summary>
    private void deleteDiffHistoryToolStripMenuItem_Click(object sender, EventArgs e) {
      if (_cts != null) {
        MessageBox.Show(
            "Cannot perform operation while a search is in progress.  Please cancel the search and try again.",
            "Cannot perform operation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        return;
      }

      // The default button is No. On Yes the whole data directory is removed recursively, with
      // every site's cached diffs.
      var rtn = MessageBox.Show("Peforming this operation will delete every diff you have downloaded to your machine.  Are you sure?", "Delete all diffs", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

      if (rtn == DialogResult.Yes) {
        if (Directory.Exists(_dataDirectory)) {
          Directory.Delete(_dataDirectory, true);
        }
      }
    }
    private System.Version getLocalVersion() {
      Assembly assembly = Assembly.GetExecutingAssembly();
      FileVersionInfo item = FileVersionInfo.GetVersionInfo(assembly.Location);
      // Uses the file's product version string, so it must have a form System.Version accepts,
      // such as "1.2.3".
      return new System.Version(item.ProductVersion);
    }

    /// <summary>
    /// The startup check. It stays silent when the remote version cannot be read or is not newer,
    /// and asks before opening the download page.
    /// </summary>
    private void checkForUpdate() {
      System.Version remotever = Twss.VersionParse(Twss.GetVersionFileContents("https://updates.example/thats-what-she-said/README.md"));
      System.Version thisver = getLocalVersion();

      if (remotever != null && remotever > thisver) {
        // Shows only major.minor.build of the remote version.
        var dialogResult = MessageBox.Show(String.Format("Version {0} is available. Would you like to download the update?", String.Format("{0}.{1}.{2}", remotever.Major, remotever.Minor, remotever.Build)), "Download update?", MessageBoxButtons.YesNo);

        if (dialogResult == DialogResult.Yes) {
          System.Diagnostics.Process.Start(updateUrl);
        }
      }
    }

    /// <summary>
    /// The manual check always reports back. If the remote version can't be read it opens the
    /// download page, otherwise it says whether a newer version exists.
    /// </summary>
    private void checkForUpdateToolStripMenuItem_Click(object sender, EventArgs e) {
      System.Version remotever = Twss.VersionParse(Twss.GetVersionFileContents("https://updates.example/thats-what-she-said/README.md"));
      System.Version thisver = getLocalVersion();

      if (remotever == null) {
        MessageBox.Show("There was an issue checking for a newer version.  A browser will now open directing you to the latest download page.", "Problem encountered.", MessageBoxButtons.OK);
        System.Diagnostics.Process.Start(updateUrl);
        return;
      }

      if (remotever > thisver) {
        var dialogResult = MessageBox.Show(String.Format("Version {0} is available. Would you like to download the update?", String.Format("{0}.{1}.{2}", remotever.Major, remotever.Minor, remotever.Build)), "Download update?", MessageBoxButtons.YesNo);

        if (dialogResult == DialogResult.Yes) {
          System.Diagnostics.Process.Start(updateUrl);
        }
      }
      else {
        MessageBox.Show("You have the latest version.", "Version Check", MessageBoxButtons.OK);
      }
    }

    private void frmTWSS_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Cancels any running search before the settings are saved.
      if (this._cts != null)
      {
        this._cts.Cancel();
      }

      twss.Properties.Settings.Default.RunOnce = true;

      // When the window is maximized or minimized, RestoreBounds gives the normal bounds, so the
      // next start reopens at its normal size. Only the state flags record the maximized or
      // minimized state.
      if (this.WindowState == FormWindowState.Maximized)
      {
        twss.Properties.Settings.Default.Location = this.RestoreBounds.Location;
        twss.Properties.Settings.Default.Size = this.RestoreBounds.Size;
        twss.Properties.Settings.Default.Maximised = true;
        twss.Properties.Settings.Default.Minimized = false;
      }
      else if (this.WindowState == FormWindowState.Normal)
      {
        twss.Properties.Settings.Default.Location = this.Location;
        twss.Properties.Settings.Default.Size = this.Size;
        twss.Properties.Settings.Default.Maximised = false;
        twss.Properties.Settings.Default.Minimized = false;
      }
      else
      {
        twss.Properties.Settings.Default.Location = this.RestoreBounds.Location;
        twss.Properties.Settings.Default.Size = this.RestoreBounds.Size;
        twss.Properties.Settings.Default.Maximised = false;
        twss.Properties.Settings.Default.Minimized = true;
      }

      twss.Properties.Settings.Default.User = this.txtUser.Text.Trim();
      twss.Properties.Settings.Default.SearchText = this.txtSearch.Text.Trim();
      twss.Properties.Settings.Default.ArticleName = this.txtArticleName.Text.Trim();
      twss.Properties.Settings.Default.SelectedWiki = this.cmbWiki.SelectedIndex;
      twss.Properties.Settings.Default.NewestFirst = this.chkNewest.Checked;
      twss.Properties.Settings.Default.StartDate = this.dtpStart.Value;
      twss.Properties.Settings.Default.EndDate = this.dtpEnd.Value;
      twss.Properties.Settings.Default.SplitDistance = this.splitContainer1.SplitterDistance;

      // The selected namespace ids are saved as strings. LoadSettings matches them whole against
      // each key.
      var value = new System.Collections.Specialized.StringCollection();

      foreach (var item in lstNameSpace.SelectedItems)
      {
        KeyValuePair<int, string> keyPair = (KeyValuePair<int, string>)item;
        value.Add(keyPair.Key.ToString());
      }

      twss.Properties.Settings.Default.Namespace = value;
      value = new System.Collections.Specialized.StringCollection();

      foreach (var item in lstNameSpaceTalk.SelectedItems)
      {
        KeyValuePair<int, string> keyPair = (KeyValuePair<int, string>)item;
        value.Add(keyPair.Key.ToString());
      }

      twss.Properties.Settings.Default.NamespaceTalk = value;
      twss.Properties.Settings.Default.WholeWord = this.chkWholeWord.Checked;
      twss.Properties.Settings.Default.CaseSensitive = this.chkCaseSensitive.Checked;
      // Saves the checked radio's Tag, and LoadSettings checks the radio whose Tag equals it.
      twss.Properties.Settings.Default.SearchTarget = (int)this.groupTarget.Controls.OfType<RadioButton>().FirstOrDefault(n => n.Checked).Tag;
      twss.Properties.Settings.Default.Save();
    }
    /// <summary>
    /// The one profile value read from the ini file. An empty DataDirectory is how the constructor
    /// sees that no directory is set.
    /// </summary>
    public class TwssProfileInformation
    {
      public string DataDirectory { get; set; }

      public TwssProfileInformation()
      {
        this.DataDirectory = string.Empty;
      }
    }

    public static class TwssProfile
    {
      const string iniName = "twss.ini";

      /// <summary>
      /// The ini file sits directly in the user's profile folder.
      /// </summary>
      public static string IniFile()
      {
        return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), iniName);
      }

      /// <summary>
      /// If the profile cannot be read, returns a new instance with an empty DataDirectory, so the
      /// constructor writes the default path.
      /// </summary>
      public static TwssProfileInformation Read(string section = "default")
      {
        TwssProfileInformation information = new TwssProfileInformation();

        try
        {
          information = (TwssProfileInformation)INIFileParser.Profile.ReadProfile(IniFile(), typeof(TwssProfileInformation), section);
        }
        catch
        {
          // Fail gracefully. Paths will be set accordingly.
        }

        return information;
      }

      /// <summary>
      /// Any error is swallowed, so the data directory still works for this session even if it
      /// cannot be saved.
      /// </summary>
      public static void Write(TwssProfileInformation profile, string section = "default")
      {
        try
        {
          INIFileParser.Profile.WriteProfile(IniFile(), profile, section);
        }
        catch
        {
          // Silent fail since this data is not essential.
        }
      }
    }


    /// <summary>
    /// One buffered match waiting to be added by FillDg. The properties map to grid columns 0 to 3.
    /// </summary>
    public class DataGridValue {
      public string Url { get; set; }
      public string Title { get; set; }
      public DateTime TimeStamp { get; set; }
      public long RevisionId { get; set; }

      public DataGridValue(string url, string title, DateTime timeStamp, long revisionId) {
        Url = url;
        Title = title;
        TimeStamp = timeStamp;
        RevisionId = revisionId;
      }
    }

    /// <summary>
    /// Used only to form the default data directory.
    /// </summary>
    private readonly string _localAppDirectory;
    /// <summary>
    /// The root for every cached file. Per-site folders sit below it, and delete-history removes
    /// all of it.
    /// </summary>
    private readonly string _dataDirectory;

    public FrmTwss() {
      InitializeComponent();
      _localAppDirectory = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
                                      "twss");
      // Uses the ini's directory if one is set. Otherwise it uses
      // <LocalApplicationData>\twss\Data\ and writes that back so later starts use the same path.
      TwssProfileInformation tpi = TwssProfile.Read("default");

      if (tpi.DataDirectory == string.Empty) {
        tpi.DataDirectory = System.IO.Path.Combine(_localAppDirectory, "Data\\");
        TwssProfile.Write(tpi, "default");
      }

      _dataDirectory = tpi.DataDirectory;

      System.Version ver = getLocalVersion();
      this.Text = "That's what she said " + ver.Major + "." + ver.Minor + "." + ver.Build;
      // Overrides the designer's Percentage style, so the progress bar shows the "n of m" text set
      // during a search.
      pBar.DisplayStyle = WindowsFormsApplication1.ProgressBarDisplayText.CustomText;
      // The form is shown before the update check, so any update prompt appears over a visible
      // window.
      this.Show();
      checkForUpdate();
    }
  }
}
