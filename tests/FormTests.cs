/*
 * Each test queues its body onto one long-lived STA thread, which builds a fresh FrmTwss, runs the
 * body, closes the form and passes any exception back to the waiting xUnit thread. Helpers find
 * controls by name, click menu paths, fill every search input and pump messages until the form
 * reports Ready. The shared settings object, reached by reflection, lets tests reset or reload
 * saved values between windows.
 */
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace twss.Tests {
  /// <summary>
  /// Drives the window as Program starts it, under Xvfb and the stand-ins (stubs/run). A message
  /// box that opens stops the window's thread, and the test fails on its time-out.
  /// </summary>
  public class FormTests {
    // Mono's WindowsFormsSynchronizationContext posts to the first thread that used it, so every
    // window of these tests runs on this one thread. Its culture writes times as 10.15.00 and dates
    // day first, as a user's may.
    private static readonly BlockingCollection<Action> Work = StartWindowThread();

    /// <summary>
    /// Runs once, when the static Work field is initialised; the queue is served in order, so the
    /// windows of different tests never overlap.
    /// </summary>
    private static BlockingCollection<Action> StartWindowThread() {
      var work = new BlockingCollection<Action>();
      var thread = new Thread(() => {
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        Thread.CurrentThread.CurrentCulture = new CultureInfo("fi-FI");
        // Blocks while the queue is empty and ends only if CompleteAdding is called, so the thread
        // waits for work for the rest of the run.
        foreach (Action action in work.GetConsumingEnumerable()) {
          action();
        }
      });
      thread.SetApartmentState(ApartmentState.STA);
      thread.IsBackground = true;
      thread.Start();
      return work;
    }

    private static ApplicationSettingsBase Settings {
      get {
        // The class is internal to the program's assembly, so reflection fetches its Default
        // instance, which is the same object the form reads and writes.
        return (ApplicationSettingsBase)typeof(FrmTwss).Assembly.GetType("twss.Properties.Settings")
            .GetProperty("Default").GetValue(null);
      }
    }

    private static void OnWindow(Action<FrmTwss> body) {
      Exception error = null;
      var done = new ManualResetEventSlim();
      Work.Add(() => {
        try {
          // A new form on each call starts from the saved settings, not from controls that an
          // earlier test changed.
          using (var form = new FrmTwss()) {
            body(form);
            form.Close();
          }
        }
        catch (Exception e) {
          error = e;
        }
        done.Set();
      });
      // A stuck body also blocks the single window thread, so every test queued after it times out
      // as well.
      Assert.True(done.Wait(TimeSpan.FromMinutes(3)), "the window did not finish: a message box may be open");
      if (error != null) {
        // Rethrowing through ExceptionDispatchInfo keeps the window thread's stack trace in the
        // failure that xUnit reports.
        ExceptionDispatchInfo.Capture(error).Throw();
      }
    }

    /// <summary>
    /// Runs on the window thread, so DoEvents is what lets the form's posted continuations and
    /// events run; without it the condition could never change. Fails after one minute.
    /// </summary>
    private static void WaitFor(Func<bool> done) {
      DateTime end = DateTime.Now.AddMinutes(1);
      while (!done()) {
        Assert.True(DateTime.Now < end, "timed out");
        Application.DoEvents();
        Thread.Sleep(5);
      }
    }

    private static T Get<T>(Form form, string name) where T : Control {
      // Searches nested containers too; Single throws if the name is absent or found twice.
      return (T)form.Controls.Find(name, true).Single();
    }

    private static void Click(Form form, params string[] menuPath) {
      ToolStripItemCollection items = form.MainMenuStrip.Items;
      ToolStripMenuItem item = null;
      foreach (string name in menuPath) {
        // Indexes each level's items by Name and descends into that item's drop-down; the last
        // item is clicked, and an empty path leaves item null so PerformClick throws.
        item = (ToolStripMenuItem)items[name];
        items = item.DropDownItems;
      }
      item.PerformClick();
    }

    /// <summary>
    /// Sets the inputs of a search of the English wiki's whole range, in diffs and edit summaries.
    /// </summary>
    private static Button SetInputs(Form form, string user, string text, bool newestFirst = true) {
      // Every input is set because the form opens with the previous run's saved values.
      Get<ComboBox>(form, "cmbWiki").SelectedItem = "enwiki";
      Get<DateTimePicker>(form, "dtpStart").Value = new DateTime(2001, 1, 15);
      Get<DateTimePicker>(form, "dtpEnd").Value = DateTime.Today;
      Get<CheckBox>(form, "chkNewest").Checked = newestFirst;
      Get<CheckBox>(form, "chkWholeWord").Checked = false;
      Get<CheckBox>(form, "chkCaseSensitive").Checked = false;
      Get<TextBox>(form, "txtArticleName").Text = "";
      Get<TextBox>(form, "txtUser").Text = user;
      Get<TextBox>(form, "txtSearch").Text = text;
      Get<RadioButton>(form, "rdbBoth").Checked = true;
      return Get<Button>(form, "btnSearch");
    }

    /// <summary>
    /// Runs a search with those inputs and waits for Ready.
    /// </summary>
    private static DataGridView Search(Form form, string user, string text, bool newestFirst = true) {
      // PerformClick only starts the search; the results arrive through messages that WaitFor
      // pumps.
      SetInputs(form, user, text, newestFirst).PerformClick();
      WaitFor(() => Get<Button>(form, "btnSearch").Text == "Go" && Get<Label>(form, "lblStatus").Text == "Ready");
      return Get<DataGridView>(form, "dgResults");
    }

    private static long[] RevisionIds(DataGridView grid) {
      // Column 3 is the revision id, boxed as a long, so the cast fails for any other type.
      return grid.Rows.Cast<DataGridViewRow>().Select(r => (long)r.Cells[3].Value).ToArray();
    }

    [Fact]
    public void StartShowsVersionWikisAndWritesProfile() {
      // No start date is kept before the first exit.
      Settings["StartDate"] = default(DateTime);
      OnWindow(form => {
        Assert.Equal("That's what she said 1.0.0", form.Text);
        Assert.Equal(new DateTime(2001, 1, 15), Get<DateTimePicker>(form, "dtpStart").Value.Date);
        var wikis = Get<ComboBox>(form, "cmbWiki");
        Assert.Equal("--Popular Wikis--", wikis.Items[0]);
        Assert.Contains("--All Wikis--", wikis.Items.Cast<string>());

        // Choosing a separator moves on to the wiki after it.
        wikis.SelectedItem = "--All Wikis--";
        Assert.Equal("abwiki", wikis.SelectedItem);

        Assert.Contains("DataDirectory=", File.ReadAllText(FrmTwss.TwssProfile.IniFile()));
        Get<TextBox>(form, "txtUser").Text = " ";
        Assert.False(Get<Button>(form, "btnSearch").Enabled);
      });
    }

    [Fact]
    public void SettingsAreSavedOnCloseAndRestored() {
      OnWindow(form => {
        Get<TextBox>(form, "txtUser").Text = "Bob";
        Get<ComboBox>(form, "cmbWiki").SelectedItem = "dewiki";
        Get<CheckBox>(form, "chkWholeWord").Checked = true;
        Get<RadioButton>(form, "rdbEditSummaryOnly").Checked = true;
        Get<DateTimePicker>(form, "dtpStart").Value = new DateTime(2012, 3, 4);
        var talk = Get<ListBox>(form, "lstNameSpaceTalk");
        talk.SelectedItems.Add(talk.Items[1]);
        Click(form, "fileToolStripMenuItem", "exitToolStripMenuItem");
      });
      // Reload drops the in-memory values and rereads the stored ones, so the second window sees
      // only what the exit saved.
      Settings.Reload();
      OnWindow(form => {
        Assert.Equal("Bob", Get<TextBox>(form, "txtUser").Text);
        Assert.Equal("dewiki", Get<ComboBox>(form, "cmbWiki").SelectedItem);
        Assert.True(Get<CheckBox>(form, "chkWholeWord").Checked);
        Assert.True(Get<RadioButton>(form, "rdbEditSummaryOnly").Checked);
        Assert.Equal(new DateTime(2012, 3, 4), Get<DateTimePicker>(form, "dtpStart").Value.Date);
        // Items of the namespace lists are KeyValuePair<int, string>, and Value is the shown name.
        Assert.Equal("User talk", ((System.Collections.Generic.KeyValuePair<int, string>)
            Get<ListBox>(form, "lstNameSpaceTalk").SelectedItems.Cast<object>().Single()).Value);

        // Reset clears both namespace lists.
        Get<ListBox>(form, "lstNameSpace").SelectedIndex = 0;
        Get<Button>(form, "btnResetNamespace").PerformClick();
        Assert.Empty(Get<ListBox>(form, "lstNameSpace").SelectedItems);
        Assert.Empty(Get<ListBox>(form, "lstNameSpaceTalk").SelectedItems);
      });
    }

    [Fact]
    public void SearchListsMatchesShowsCopiesAndOpensDiffs() {
      OnWindow(form => {
        // Reset clears any namespaces a previous test saved, and with none chosen every namespace
        // is searched.
        Get<Button>(form, "btnResetNamespace").PerformClick();
        var grid = Search(form, "Alice", "apple");
        Assert.Equal(new long[] { 1012, 1010, 1008, 1003, 1001 }, RevisionIds(grid));
        Assert.Equal("5 matches", Get<Label>(form, "lblTotal").Text);
        Assert.Equal("http://en.wikipedia.org/w/index.php?diff=prev&oldid=1012", grid[0, 0].Value);

        // Selecting a row loads its kept diff; a failure would open a message box.
        grid.CurrentCell = grid[1, 1];
        Application.DoEvents();

        grid.SelectAll();
        Click(form, "editToolStripMenuItem", "copyToolStripMenuItem");
        Assert.Contains("Diff link\tTitle\tDate\tRevision id", Clipboard.GetText());
        Assert.Contains("\tTalk:Apple\t", Clipboard.GetText());
        Assert.Contains("\tPear\t", Clipboard.GetText());

        string log = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "browser.log");
        // OnCellContentClick is protected, so reflection raises CellContentClick for column 4 of
        // row 2, as a click on that cell would; row 2 is revision 1008 in the newest-first order.
        typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(grid, new object[] { new DataGridViewCellEventArgs(4, 2) });
        WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("oldid=1008"));

        // Main namespace only, oldest first.
        var main = Get<ListBox>(form, "lstNameSpace");
        main.SelectedItems.Add(main.Items[0]);
        // Restricting the search to the main namespace leaves out revision 1003 of the five, and
        // oldest first reverses the order.
        Assert.Equal(new long[] { 1001, 1008, 1010, 1012 }, RevisionIds(Search(form, "Alice", "apple", false)));
        Get<Button>(form, "btnResetNamespace").PerformClick();
      });
    }

    [Fact]
    public void CancelStopsASearchAndTheNextOneRuns() {
      // With the data directory gone nothing is kept, so every diff is fetched and the search
      // lasts long enough to be cancelled.
      string data = FrmTwss.TwssProfile.Read().DataDirectory;
      if (Directory.Exists(data)) {
        Directory.Delete(data, true);
      }
      OnWindow(form => {
        Get<Button>(form, "btnResetNamespace").PerformClick();
        var button = SetInputs(form, "Bulkbot", "Entry");
        button.PerformClick();
        // Rows already listed show that the cancel lands mid-search, not before the search
        // started.
        WaitFor(() => Get<Label>(form, "lblStatus").Text == "Processing diffs" && Get<DataGridView>(form, "dgResults").RowCount > 0);
        Assert.Equal("Cancel", button.Text);
        // A second click before the search has stopped only cancels again.
        button.PerformClick();
        button.PerformClick();
        WaitFor(() => button.Text == "Go");
        // More than none, yet fewer than that user's 620 contributions, shows the search stopped
        // early.
        Assert.InRange(Get<DataGridView>(form, "dgResults").RowCount, 1, 619);

        Assert.Equal(new long[] { 1010, 1003 }, RevisionIds(Search(form, "Alice", "colours")));
      });
    }
  }
}
