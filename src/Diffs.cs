using System.Collections.Generic;

namespace wikisearch.Diffs {
  /// <summary>
  /// A prop=revisions answer of the MediaWiki API with rvdiffto, after its "*" keys are renamed to
  /// "XML". Pages is null when the API lists the revision under badrevids.
  /// </summary>
  public class RootObject {
    public Query Query { get; set; }
  }

  public class Query {
    public Dictionary<string, Page> Pages { get; set; }
  }

  public class Page {
    public List<Revision> Revisions { get; set; }
  }

  public class Revision {
    public string Comment { get; set; }
    public Diff Diff { get; set; }
  }

  public class Diff {
    public string Xml { get; set; }
  }
}
