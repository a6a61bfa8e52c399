/*
 * Shows DevExpress message boxes in place of the standard ones, through static methods. The Show
 * overloads pass the shared _look, which stays null until SetLook runs, while ShowError uses the
 * default look.
 */
using System.Windows.Forms;



namespace Veltevik.Windows.UserControls
{
	// "CustomMessageBox"
	//
	// A more powerful replacement for the default OS MessageBox.
	//
	public class CustomMessageBox
	{
        private static DevExpress.LookAndFeel.UserLookAndFeel _look;

        public static void SetLook()
        {
            // Created with no owner control. The look is kept in _look for the Show overloads, and
            // AllowCustomLookAndFeel is switched on for XtraMessageBox as a whole.
            _look = new DevExpress.LookAndFeel.UserLookAndFeel(null);
            _look.SkinName = "Lilian";
            _look.UseDefaultLookAndFeel = false;
            DevExpress.XtraEditors.XtraMessageBox.AllowCustomLookAndFeel = true;
        }
		
		public static DialogResult ShowError( string text, string caption )
		{
            // The first open form becomes the owner when one exists. With no open forms the index
            // throws, the catch swallows it, and the box below is shown without an owner.
            try
            {
                if (Application.OpenForms != null && Application.OpenForms[0] != null)
                    return DevExpress.XtraEditors.XtraMessageBox.Show(Application.OpenForms[0], text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch
            {
            }
            return DevExpress.XtraEditors.XtraMessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
		public static DialogResult Show( Control owner, string text, string caption )
		{
			// Defaults to an OK button and the exclamation icon, and goes through the overload
			// that applies _look.
			return CustomMessageBox.Show( owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
		}
		
		
		public static DialogResult Show( Control owner, string text, string caption, MessageBoxButtons butns, MessageBoxIcon icons )
		{
            return DevExpress.XtraEditors.XtraMessageBox.Show(_look, owner, text, caption, butns, icons);
		}
	

		public static DialogResult Show( Control owner, string text, string caption, MessageBoxButtons butns, MessageBoxIcon icons, MessageBoxDefaultButton dflt )
		{
            return DevExpress.XtraEditors.XtraMessageBox.Show(_look, owner, text, caption, butns, icons, dflt);
		}
	}
}
