/*
 * Paints the panel background as a linear gradient from BackColor to BackColor2 in the
 * GradientMode direction. It repaints whenever either property changes or the panel is resized.
 */
namespace Veltevik.Windows.UserControls {
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Windows.Forms;

  /// <summary>
  /// A panel whose background runs as a linear gradient from BackColor to BackColor2.
  /// </summary>
  public class GradientPanel : Panel {
    private Color _backColor2 = Color.White;
    private LinearGradientMode _gradientMode = LinearGradientMode.Vertical;

    public GradientPanel() {
      // ResizeRedraw repaints the whole panel on resize, so the gradient stretches to the new size
      // instead of only the newly exposed strip being painted.
      this.SetStyle(ControlStyles.ResizeRedraw, true);
    }

    public Color BackColor2 {
      get { return _backColor2; }
      set { _backColor2 = value; this.Invalidate(); }
    }

    public LinearGradientMode GradientMode {
      get { return _gradientMode; }
      set { _gradientMode = value; this.Invalidate(); }
    }

    protected override void OnPaintBackground(PaintEventArgs e) {
      // LinearGradientBrush throws on a zero-width or zero-height rectangle, so an empty panel
      // paints nothing.
      if (this.ClientRectangle.Width == 0 || this.ClientRectangle.Height == 0) return;
      using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, this.BackColor, _backColor2, _gradientMode)) {
        e.Graphics.FillRectangle(brush, this.ClientRectangle);
      }
    }
  }
}
