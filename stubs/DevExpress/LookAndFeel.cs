// Stand-in for DevExpress: UserLookAndFeel only keeps the skin settings it is given; nothing is skinned.
namespace DevExpress.LookAndFeel {
  public class UserLookAndFeel {
    public UserLookAndFeel(object owner) {
    }

    public string SkinName { get; set; }

    public bool UseDefaultLookAndFeel { get; set; } = true;
  }
}
