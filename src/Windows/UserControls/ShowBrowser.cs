namespace Veltevik.Windows.UserControls {
  using System;
  using System.Diagnostics;

  public class ShowBrowser {
    /// <summary>
    /// Hands the URL to the shell, which opens it in the default browser. Mono on Linux finds
    /// xdg-open for a URL but does not start it, so there the URL goes to xdg-open directly.
    /// </summary>
    public static void OpenBrowser(string url) {
      if (Environment.OSVersion.Platform == PlatformID.Unix)
        Process.Start("xdg-open", "\"" + url + "\"");
      else
        Process.Start(url);
    }
  }
}
