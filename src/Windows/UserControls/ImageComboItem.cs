/*
 * Holds display data for one image combo entry: text, image index, a mark flag, a fore color, a
 * tag object and a separate string value. Each constructor sets a leading run of these fields in
 * the same order and leaves the rest at their defaults. ToString returns the text, so list
 * controls show it.
 */
namespace Veltevik.Windows.UserControls {
  using System.Drawing;


  public class ImageComboItem {
    private string _itemValue;
    /// <summary>
    /// Transparent is the fore color when no constructor argument sets one.
    /// </summary>
    private Color forecolor = Color.FromKnownColor (KnownColor.Transparent);
    /// <summary>
    /// -1 stands for no image until an index is given.
    /// </summary>
    private int imageindex = -1;
    private bool mark = false;
    private object tag;
    private string text;

    public ImageComboItem () {	}


    public ImageComboItem (string Text) {
      this.text = Text;
    }

    public ImageComboItem (string Text, int ImageIndex) {
      this.text = Text;
      this.imageindex = ImageIndex;
    }

    public ImageComboItem (string Text, int ImageIndex, bool Mark) {
      this.text = Text;
      this.imageindex = ImageIndex;
      this.mark = Mark;
    }

    public ImageComboItem (string Text, int ImageIndex, bool Mark, Color ForeColor) {
      this.text = Text;
      this.imageindex = ImageIndex;
      this.mark = Mark;
      this.forecolor = ForeColor;
    }

    public ImageComboItem (string Text, int ImageIndex, bool Mark, Color ForeColor, object Tag) {
      this.text = Text;
      this.imageindex = ImageIndex;
      this.mark = Mark;
      this.forecolor = ForeColor;
      this.tag = Tag;
    }

    /// <summary>
    /// No constructor sets ItemValue; it stays null unless assigned through this property.
    /// </summary>
    public string ItemValue { get { return _itemValue; } set { _itemValue = value; } }

    public Color ForeColor {
      get { return this.forecolor; }
      set { this.forecolor = value; }
    }

    public int ImageIndex {
      get { return this.imageindex; }
      set { this.imageindex = value; }
    }

    public bool Mark {
      get { return this.mark; }
      set { this.mark = value; }
    }

    public object Tag {
      get { return this.tag; }
      set { this.tag = value; }
    }

    public string Text {
      get { return this.text; }
      set { this.text = value; }
    }

    public override string ToString() {
      return this.text;
    }
  }
}
