/*
 * Dialog that edits a Recurrence through an embedded RecurringControl. Callers construct it, pass
 * the recurrence to Init, show it, then read the result with GetRecurrence. OK saves the control
 * before closing. Remove clears the control's recurrence before closing. Cancel only closes. Each
 * button also carries a DialogResult, so a modal caller gets OK, Abort or Cancel back.
 */
namespace Veltevik.Util.Recurring {
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using DevExpress.XtraEditors;
  using Veltevik.Util.Logging;

  /// <summary>
  ///    Summary description for RecurringForm.
  /// </summary>
  public class RecurringForm : DevExpress.XtraEditors.XtraForm {
    private System.ComponentModel.IContainer components = null;
    private RecurringControl recurringControl1;
    protected DevExpress.XtraEditors.SimpleButton btnRemoveRecurrence;
    protected DevExpress.XtraEditors.SimpleButton btnCancel;
    protected DevExpress.XtraEditors.SimpleButton btnOk;
    /// <summary>
    ///    Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing && components != null )
        components.Dispose();
      base.Dispose( disposing );
    }

    #region Designer generated code

    /// <summary>
    ///    Required method for Designer support - do not modify
    ///    the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecurringForm));
      this.recurringControl1 = new Veltevik.Util.Recurring.RecurringControl();
      this.btnRemoveRecurrence = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.btnOk = new DevExpress.XtraEditors.SimpleButton();
      this.SuspendLayout();
      // 
      // recurringControl1
      // 
      this.recurringControl1.Location = new System.Drawing.Point(3, 2);
      this.recurringControl1.Name = "recurringControl1";
      this.recurringControl1.Recurrence = null;
      this.recurringControl1.Size = new System.Drawing.Size(464, 288);
      this.recurringControl1.TabIndex = 0;
      // 
      // btnRemoveRecurrence
      // 
      this.btnRemoveRecurrence.DialogResult = System.Windows.Forms.DialogResult.Abort;
      this.btnRemoveRecurrence.Location = new System.Drawing.Point(182, 260);
      this.btnRemoveRecurrence.Name = "btnRemoveRecurrence";
      this.btnRemoveRecurrence.Size = new System.Drawing.Size(120, 23);
      this.btnRemoveRecurrence.TabIndex = 40;
      this.btnRemoveRecurrence.Text = "&Remove Recurrence";
      this.btnRemoveRecurrence.Click += new System.EventHandler(this.btnRemoveRecurrence_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(94, 260);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 39;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Location = new System.Drawing.Point(6, 260);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 38;
      this.btnOk.Text = "OK";
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // RecurringForm
      // 
      this.ClientSize = new System.Drawing.Size(467, 290);
      this.Controls.Add(this.btnRemoveRecurrence);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.recurringControl1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.LookAndFeel.SkinName = "The Asphalt World";
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.Name = "RecurringForm";
      this.Text = "Recurring Task";
      this.ResumeLayout(false);

    }
    #endregion

    public RecurringForm() {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }
    public void Init(Recurrence recur) {
      if (Logger.LOGGING_ON) Logger.SInfo("RecurringForm.Init()");
      this.recurringControl1.Init(recur);
    }

    /// <summary>
    /// Returns whatever the control holds now, which is null after Remove Recurrence.
    /// </summary>
    public Recurrence GetRecurrence() {
      return this.recurringControl1.Recurrence;
    }


    /// <summary>
    /// Nulling the control's Recurrence before Close makes a later GetRecurrence return null, and
    /// the button's Abort result lets the caller tell removal apart from cancel.
    /// </summary>
    private void btnRemoveRecurrence_Click(object sender, System.EventArgs e) {
      this.recurringControl1.Recurrence = null;
      this.Close();
    }

    private void btnCancel_Click(object sender, System.EventArgs e) {
      this.Close();
    }

    private void btnOk_Click(object sender, System.EventArgs e) {
      if (Logger.LOGGING_ON) Logger.SInfo("RecurringForm.btnOk_Click()");
      // Save is called before Close, while the control is still live.
      this.recurringControl1.Save();
      this.Close();
    }
  }
}
