// Stand-in for DevExpress: UserLookAndFeel only keeps the skin settings it is given; nothing is skinned.
namespace DevExpress.LookAndFeel {
  public class UserLookAndFeel {
    private readonly object owner;

    public UserLookAndFeel(object owner) {
      this.owner = owner;
    }

    public string SkinName { get; set; }

    public bool UseDefaultLookAndFeel { get; set; } = true;
  }
}
