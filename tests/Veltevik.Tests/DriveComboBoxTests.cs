/*
 * Checks DriveComboBox against this machine's logical drives. InitList, run twice, must list each
 * drive once in GetLogicalDrives order, each with a description and an image index inside the
 * image collection, and select the first. A filter that refuses every drive must leave the list
 * empty and SelectedDrive null.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using Veltevik.Windows.UserControls;
using Xunit;

namespace Veltevik.Tests
{
    public class DriveComboBoxTests
    {
        private class RefuseAll : DriveFilter
        {
            public bool DriveOk(string drive) { return false; }
        }

        [Fact]
        public void InitListListsEachDriveOnceWithNameAndImage()
        {
            using (Form form = new Form())
            {
                DriveComboBox combo = new DriveComboBox();
                form.Controls.Add(combo);
                form.Show();
                combo.InitList();
                // The second call makes the equality check below fail if InitList appends instead
                // of rebuilding the list.
                combo.InitList();
                string[] drives = Directory.GetLogicalDrives();
                ImageComboBoxItem[] items = combo.Properties.Items.Cast<ImageComboBoxItem>().ToArray();
                Assert.Equal(drives, items.Select(i => (string)i.Value).ToArray());
                Assert.All(items, i => Assert.False(string.IsNullOrEmpty(i.Description)));
                ImageCollection images = (ImageCollection)combo.Properties.SmallImages;
                // Drives may share an image, so the collection holds between one image and one per
                // item.
                Assert.InRange(images.Images.Count, 1, items.Length);
                Assert.All(items, i => Assert.InRange(i.ImageIndex, 0, images.Images.Count - 1));
                Assert.Equal(0, combo.SelectedIndex);
                Assert.Equal(drives[0], combo.SelectedDrive);
            }
        }

        [Fact]
        public void FilterThatRefusesAllLeavesTheListEmpty()
        {
            using (Form form = new Form())
            {
                DriveComboBox combo = new DriveComboBox();
                form.Controls.Add(combo);
                combo.InitList(new RefuseAll());
                // Nothing is listed, so no drive can be selected.
                Assert.Empty(combo.Properties.Items);
                Assert.Null(combo.SelectedDrive);
            }
        }
    }
}
