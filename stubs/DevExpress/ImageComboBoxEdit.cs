// Stand-in for DevExpress: an image combo box on a plain owner-drawn ComboBox, its items and its image collection.
namespace DevExpress.XtraEditors {
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>A drop-down list that draws each item's image from Properties.SmallImages before its text.</summary>
  public class ImageComboBoxEdit : ComboBox {
    private readonly ImageComboBoxProperties properties;

    public ImageComboBoxEdit() {
      properties = new ImageComboBoxProperties(this);
      this.DropDownStyle = ComboBoxStyle.DropDownList;
      this.DrawMode = DrawMode.OwnerDrawFixed;
    }

    public ImageComboBoxProperties Properties {
      get { return properties; }
    }

    protected override void OnDrawItem(DrawItemEventArgs e) {
      e.DrawBackground();
      if (e.Index >= 0) {
        object item = this.Items[e.Index];
        int x = e.Bounds.X;
        Controls.ImageComboBoxItem imageItem = item as Controls.ImageComboBoxItem;
        // Images are drawn only from an ImageCollection in this stub, so an ImageList set as
        // SmallImages shows text only; DevExpress also takes an ImageList there.
        Utils.ImageCollection images = properties.SmallImages as Utils.ImageCollection;
        if (imageItem != null && images != null && imageItem.ImageIndex >= 0 && imageItem.ImageIndex < images.Images.Count) {
          e.Graphics.DrawImage(images.Images[imageItem.ImageIndex], x, e.Bounds.Y, e.Bounds.Height, e.Bounds.Height);
          x += e.Bounds.Height + 2;
        }
        using (Brush brush = new SolidBrush(e.ForeColor)) {
          e.Graphics.DrawString(item.ToString(), e.Font, brush, x, e.Bounds.Y);
        }
      }
      e.DrawFocusRectangle();
    }
  }

  public class ImageComboBoxProperties {
    private readonly ComboBox owner;

    internal ImageComboBoxProperties(ComboBox owner) {
      this.owner = owner;
    }

    public ComboBox.ObjectCollection Items {
      get { return owner.Items; }
    }

    public object SmallImages { get; set; }
  }
}

namespace DevExpress.XtraEditors.Controls {
  /// <summary>An entry of an ImageComboBoxEdit, shown by its description.</summary>
  public class ImageComboBoxItem {
    public ImageComboBoxItem(string description, object value, int imageIndex) {
      Description = description;
      Value = value;
      ImageIndex = imageIndex;
    }

    public string Description { get; set; }

    public object Value { get; set; }

    public int ImageIndex { get; set; }

    public override string ToString() {
      return Description;
    }
  }
}

namespace DevExpress.Utils {
  using System.Collections.Generic;
  using System.Drawing;

  public class ImageCollection {
    private readonly List<Image> images = new List<Image>();

    public List<Image> Images {
      get { return images; }
    }

    public void AddImage(Image image) {
      images.Add(image);
    }
  }
}
