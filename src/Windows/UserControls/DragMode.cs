namespace Veltevik.Windows.UserControls {
  /// <summary>
  /// The border or corner being dragged to resize a DataEntryForm.
  /// </summary>
  public enum DragMode {
    NONE,
    NORTH,
    SOUTH,
    EAST,
    WEST,
    NORTHEAST,
    NORTHWEST,
    SOUTHEAST,
    SOUTHWEST
  }
}
