/*
 * Starts the app by running FrmTwss as the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace twss {
  static class Program {
    [STAThread]
    static void Main() {
      Application.Run(new FrmTwss());
    }
  }
}
