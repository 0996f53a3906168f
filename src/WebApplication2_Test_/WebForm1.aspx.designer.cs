namespace WebApplication2_Test_
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.TextBox TextBox2;
        protected global::GrapeCity.ActiveReports.Web.WebViewer WebViewer1;
    }
}
