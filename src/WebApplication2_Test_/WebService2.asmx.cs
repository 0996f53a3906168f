/*
 * Serves page reports to the web viewer and answers their data requests with a fixed in-memory
 * product table. When a report is created, the handler loads the definition through the base
 * service and subscribes DataSource1 to the document's data lookup. That callback borrows
 * WebForm2's table builder.
 */
using System.Data;
using System.Web;
using System.Web.Services;
using GrapeCity.ActiveReports.Document;
using System.Data.OleDb;
using GrapeCity.ActiveReports.Web;
using GrapeCity.ActiveReports.PageReportModel;
using GrapeCity.ActiveReports;

namespace WebApplication2_Test_
{
    /// <summary>
    /// WebService1 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WebService1 : ReportService
    {
        /// <summary>
        /// Each OnCreateReportHandler call overwrites these fields, so they hold only the most
        /// recently created report.
        /// </summary>
        PageDocument _pageDocument;
        PageReport definition;
        [WebMethod]
        protected override object OnCreateReportHandler(string reportPath)
        {
            // The cast assumes that the path names a page report; if the base returns any other
            // kind of report, this line throws InvalidCastException.
            definition = (PageReport)base.OnCreateReportHandler(reportPath);
            _pageDocument = new PageDocument(definition);
            definition.Document.LocateDataSource += new GrapeCity.ActiveReports.LocateDataSourceEventHandler(this.DataSource1);
            return definition;
        }
        private void DataSource1(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            if (args.DataSourceName == "DataSource1")
            {
                if (args.DataSetName == "DataSet1")
                {
                    // The page object is created here only to reach its table builder; no request
                    // runs for it.
                    WebForm2 webForm2 = new WebForm2();
                    args.Data = webForm2.returndata();
                }
            }
        }
        public DataTable returndata()
        {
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
    }
}
