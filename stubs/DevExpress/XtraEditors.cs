// Stand-in for DevExpress: XtraForm, SimpleButton and XtraMessageBox on plain Windows Forms.
namespace DevExpress.XtraEditors {
  using System.Windows.Forms;
  using DevExpress.LookAndFeel;

  /// <summary>A plain Form that carries a LookAndFeel.</summary>
  public class XtraForm : Form {
    private readonly UserLookAndFeel lookAndFeel;

    public XtraForm() {
      lookAndFeel = new UserLookAndFeel(this);
    }

    public UserLookAndFeel LookAndFeel {
      get { return lookAndFeel; }
    }
  }

  /// <summary>A plain Button.</summary>
  public class SimpleButton : Button {
  }

  /// <summary>Shows a standard MessageBox and returns the button pressed; the look and feel is ignored.</summary>
  public static class XtraMessageBox {
    public static bool AllowCustomLookAndFeel { get; set; }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
      return MessageBox.Show(text, caption, buttons, icon);
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
      return MessageBox.Show(owner, text, caption, buttons, icon);
    }

    public static DialogResult Show(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
      return MessageBox.Show(owner, text, caption, buttons, icon);
    }

    public static DialogResult Show(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) {
      return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }
  }
}
