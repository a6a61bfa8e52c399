namespace Veltevik.Windows.UserControls {
  using System.Windows.Forms;

  /// <summary>
  ///   This is a RichTextBox whose only difference is that the "copy" message (WM_COPY)
  /// is set to do nothing.
  /// </summary>
  public class PrintableRichTextBox : RichTextBox {

    /// <summary>
    /// Dropping WM_COPY stops the copy message from reaching the base box, so the text cannot be
    /// copied that way.
    /// </summary>
    protected override void WndProc(ref System.Windows.Forms.Message m) {
      if (m.Msg == 0x0301 /* WM_COPY */) return; // do nothing
      base.WndProc(ref m);
    }
  }
}
