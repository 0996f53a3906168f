/*
 * Shows a page report in the page's web viewer once the search button is clicked, and feeds it a
 * fixed in-memory product table instead of database rows. The click handler loads the report file
 * and attaches locatedate. The report then calls locatedate to get its rows.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.PageReportModel;
using GrapeCity.ActiveReports;
using System.Data.OleDb;

namespace WebApplication2_Test_
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Only the DataSource1/DataSet1 pair gets data here; for any other name, args.Data is left
        /// unset.
        /// </summary>
        private void locatedate(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {

            if (args.DataSourceName == "DataSource1")
            {
                if (args.DataSetName == "DataSet1")
                {
                    args.Data = returndata();
                }
            }
        }
        private DataTable returndata()
        {
            string selectedname = TextBox1.Text;
            // The columns are added without a type, so they are string columns, and the prices and
            // stock counts are stored as text such as "10".
            DataTable dataModel = new DataTable();

            //定义数据源
            dataModel.Columns.Add("产品编号");
            dataModel.Columns.Add("产品名称");
            dataModel.Columns.Add("单价");
            dataModel.Columns.Add("库存量");

            dataModel.Rows.Add("A001", "苹果", 10, 300);
            dataModel.Rows.Add("A002", "葡萄", 20, 200);
            dataModel.Rows.Add("A003", "香蕉", 30, 400);

            return dataModel;
        }
        protected void Search_Button(object sender, EventArgs e)
        {
            var report = new PageReport(new System.IO.FileInfo(Server.MapPath("Reports/RdlReport1.rdlx")));
            // The handler is attached before the report is handed to the viewer, so that
            // locatedate can supply DataSet1 when the report looks up its data.
            report.Document.LocateDataSource += new GrapeCity.ActiveReports.LocateDataSourceEventHandler(this.locatedate);
            WebViewer1.Report = report;
        }
    }
}
