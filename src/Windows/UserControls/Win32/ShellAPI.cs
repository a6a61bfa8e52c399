/*
 * P/Invoke declarations for shell32's SHGetFileInfo and user32's DestroyIcon. SHGetFileInfo fills
 * an SHFILEINFO with a path's icon handle, system icon index or display name, as the SHGFI flags
 * ask. DestroyIcon frees an icon handle returned that way.
 */
namespace Veltevik.Windows.UserControls.Win32 {
  using System;
  using System.Runtime.InteropServices;

  public class ShellAPI {
    public const int MAX_PATH = 260;

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHFILEINFO {
      public IntPtr hIcon;
      public int iIcon;
      public uint dwAttributes;
      /// <summary>
      /// Fixed-length inline character buffers, so the struct size matches the native layout passed
      /// as cbFileInfo.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
      public string szDisplayName;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
      public string szTypeName;
    }

    [Flags]
    public enum SHGFI : uint {
      SHGFI_ICON = 0x000000100,
      SHGFI_DISPLAYNAME = 0x000000200,
      SHGFI_SYSICONINDEX = 0x000004000,
      SHGFI_SMALLICON = 0x000000001
    }

    [DllImport("shell32.dll", CharSet = CharSet.Auto)]
    public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags);
  }

  public class User32API {
    [DllImport("user32.dll")]
    public static extern bool DestroyIcon(IntPtr hIcon);
  }
}
