namespace Veltevik.Windows.UserControls {
  using System.Diagnostics;

  public class ShowBrowser {
    /// <summary>
    /// Hands the URL to the shell, which opens it in the default browser.
    /// </summary>
    public static void OpenBrowser(string url) {
      Process.Start(url);
    }
  }
}
