/*
 * Fills a DevExpress image combo box with the machine's logical drives, each shown with its shell
 * display name and small shell icon, and exposes the selected drive's path. InitList asks the
 * filter about each drive and queries the shell once per accepted drive. Drives that share a
 * system icon index share one image.
 */
namespace Veltevik.Windows.UserControls {
  using System;
  using System.IO;
  using Veltevik.Windows.UserControls.Win32;
  using System.Collections.Specialized;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using DevExpress.XtraEditors;

  public class DriveComboBox : ImageComboBoxEdit {

    private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

    public DriveComboBox() {
    }

    public string SelectedDrive {
      get {
        // The item's Value is the drive string from GetLogicalDrives, so this returns that string,
        // or null when nothing is selected.
        if (this.SelectedIndex != -1)
          return (this.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem).Value.ToString();
        return null;
      }
    }
    public void InitList() { InitList(new DriveFilterImpl()); }

    public void InitList(DriveFilter filter) {
      // A fresh image collection plus cleared items lets InitList run again without leftover
      // images.
      DevExpress.Utils.ImageCollection images = new DevExpress.Utils.ImageCollection();
      this.Properties.SmallImages = images;
      this.Properties.Items.Clear();
      ShellAPI.SHFILEINFO shinfo = new ShellAPI.SHFILEINFO();
      ShellAPI.SHGFI flags = ShellAPI.SHGFI.SHGFI_ICON | ShellAPI.SHGFI.SHGFI_DISPLAYNAME | ShellAPI.SHGFI.SHGFI_SYSICONINDEX | ShellAPI.SHGFI.SHGFI_SMALLICON; 
      ListDictionary iconDict = new ListDictionary();
      foreach(string d in Directory.GetLogicalDrives()) {
        if (filter.DriveOk(d)) {
          IntPtr reference = ShellAPI.SHGetFileInfo( d, FILE_ATTRIBUTE_NORMAL, ref shinfo, (uint)Marshal.SizeOf(shinfo), flags);
          // Drives for which SHGetFileInfo returns zero are left out of the list.
          if (!reference.Equals(IntPtr.Zero)) {
            int index = 0;
            // iconDict maps a system icon index to its position in the image collection. Two
            // drives with the same iIcon both get the position added by the first, e.g. 0.
            if (!iconDict.Contains(shinfo.iIcon)) {
              System.Drawing.Icon toinsert = System.Drawing.Icon.FromHandle(shinfo.hIcon);
              ((DevExpress.Utils.ImageCollection)this.Properties.SmallImages).AddImage(toinsert.ToBitmap());
              // The shell's icon handle is destroyed in both branches, after its bitmap copy has
              // been taken when needed.
              User32API.DestroyIcon(shinfo.hIcon);
              iconDict.Add(shinfo.iIcon, iconDict.Count);
              index = iconDict.Count - 1; 
            }
            else {
              index = Convert.ToInt32(iconDict[shinfo.iIcon]);
              User32API.DestroyIcon(shinfo.hIcon);
            }
            DevExpress.XtraEditors.Controls.ImageComboBoxItem add = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(shinfo.szDisplayName, d, index);
            this.Properties.Items.Add(add);
          }
        }
      }
      // With no items SelectedIndex stays -1, so SelectedDrive returns null.
      if (this.Properties.Items.Count != 0) this.SelectedIndex = 0;
    }
  }

  /// <summary>
  /// Default filter that accepts every drive, used by the parameterless InitList.
  /// </summary>
  internal class DriveFilterImpl : DriveFilter {
    public bool DriveOk(string drive) {
      return true;
    }
  }
}
