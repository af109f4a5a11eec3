/*
 * Displays help text in a read-only, vertically scrolling text box above an OK button; clicking
 * the button or pressing Enter closes the form with DialogResult.OK.
 */
using System.Windows.Forms;

namespace twss {
  /// <summary>
  /// Shows the help text that OpenHelp puts in Description, and closes with OK.
  /// </summary>
  public class AboutBox : Form {
    private readonly TextBox txtDescription = new TextBox();
    private readonly Button btnOk = new Button();

    public AboutBox() {
      txtDescription.Multiline = true;
      txtDescription.ReadOnly = true;
      txtDescription.ScrollBars = ScrollBars.Vertical;
      txtDescription.Dock = DockStyle.Fill;
      btnOk.Text = "OK";
      btnOk.Dock = DockStyle.Bottom;
      btnOk.DialogResult = DialogResult.OK;
      Controls.Add(txtDescription);
      Controls.Add(btnOk);
      AcceptButton = btnOk;
      ClientSize = new System.Drawing.Size(520, 400);
      StartPosition = FormStartPosition.CenterParent;
      Text = "About";
    }

    public string Description {
      get { return txtDescription.Text; }
      // Lone \n and \r\n both become \r\n, which a multiline TextBox needs to break lines;
      // collapsing \r\n to \n first keeps an existing pair from turning into \r\r\n.
      set { txtDescription.Text = value.Replace("\r\n", "\n").Replace("\n", "\r\n"); }
    }
  }
}
