namespace Veltevik.Windows.UserControls.com.synoza.www {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void LogMessageCompletedEventHandler(object sender, LogMessageCompletedEventArgs e);
}
