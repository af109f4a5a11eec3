/*
 * Paints a ProgressBar itself: a lime fill proportional to Value, a border, and centred text that
 * shows either the percentage done or CustomText, as DisplayStyle chooses.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1 {
  public enum ProgressBarDisplayText {
    Percentage,
    CustomText
  }

  /// <summary>
  /// A progress bar that draws, over the bar, its percentage or CustomText, as DisplayStyle says.
  /// </summary>
  public class CustomProgressBar : ProgressBar {
    public ProgressBarDisplayText DisplayStyle { get; set; }

    public string CustomText { get; set; }

    public CustomProgressBar() {
      // UserPaint sends all drawing to OnPaint, and double buffering keeps its clear-and-redraw
      // off screen.
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
    }

    protected override void OnPaint(PaintEventArgs e) {
      e.Graphics.Clear(BackColor);
      if (Maximum > Minimum) {
        // For Minimum 0, Maximum 200, Value 50 and Width 120, the fill is 120*50/200 = 30 pixels;
        // the guard skips an empty range so nothing is divided by zero.
        e.Graphics.FillRectangle(Brushes.LimeGreen, 0, 0, Width * (Value - Minimum) / (Maximum - Minimum), Height);
      }
      ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);

      string text = DisplayStyle == ProgressBarDisplayText.Percentage
          ? (Maximum > Minimum ? (Value - Minimum) * 100 / (Maximum - Minimum) : 0) + "%"
          : CustomText ?? "";
      TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, Color.Black,
                            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
    }
  }
}
