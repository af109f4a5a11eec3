namespace twss {
  /// <summary>
  /// Where a search looks for its text; the values are the Tags of the form's radio buttons.
  /// </summary>
  public enum SearchTarget {
    Both = 0,
    DiffsOnly = 1,
    EditSummaryOnly = 2
  }
}
