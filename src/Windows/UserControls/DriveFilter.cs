namespace Veltevik.Windows.UserControls {
  /// <summary>
  /// Decides which drives DriveComboBox.InitList lists.
  /// </summary>
  public interface DriveFilter {
    bool DriveOk(string drive);
  }
}
