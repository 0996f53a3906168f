// Stand-in for the GrapeCity ActiveReports reporting engine, which no registry here serves.
// It holds only the members that Back end calls: a page report's data sets are asked for
// their data and written as plain HTML tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.PageReportModel;

namespace GrapeCity.ActiveReports
{
    public delegate void LocateDataSourceEventHandler(object sender, LocateDataSourceEventArgs args);

    public class LocateDataSourceEventArgs : EventArgs
    {
        internal LocateDataSourceEventArgs(string dataSourceName, string dataSetName)
        {
            DataSourceName = dataSourceName;
            DataSetName = dataSetName;
        }
        public string DataSourceName { get; }
        public string DataSetName { get; }
        public object Data { get; set; }
    }
}

namespace GrapeCity.ActiveReports.PageReportModel
{
    public class PageReport
    {
        internal readonly List<(string Source, string Name)> DataSets = new List<(string, string)>();

        // Reads the report definition (RDL XML) for its data sets.
        public PageReport(FileInfo file)
        {
            var definition = new XmlDocument();
            definition.Load(file.FullName);
            foreach (XmlElement dataSet in definition.GetElementsByTagName("DataSet"))
            {
                DataSets.Add((dataSet["Query"]["DataSourceName"].InnerText, dataSet.GetAttribute("Name")));
            }
            Document = new PageDocument(this);
        }
        public PageDocument Document { get; }
    }
}

namespace GrapeCity.ActiveReports.Document
{
    public class PageDocument
    {
        readonly PageReport report;
        public PageDocument(PageReport report)
        {
            this.report = report;
        }
        public event LocateDataSourceEventHandler LocateDataSource;

        // Raises LocateDataSource for each data set and writes the DataTable it gets as a table.
        internal void Render(TextWriter writer)
        {
            foreach (var dataSet in report.DataSets)
            {
                var args = new LocateDataSourceEventArgs(dataSet.Source, dataSet.Name);
                LocateDataSource?.Invoke(this, args);
                if (!(args.Data is DataTable table))
                {
                    continue;
                }
                writer.Write("<table><tr>");
                foreach (DataColumn column in table.Columns)
                {
                    writer.Write("<th>" + HttpUtility.HtmlEncode(column.ColumnName) + "</th>");
                }
                writer.Write("</tr>");
                foreach (DataRow row in table.Rows)
                {
                    writer.Write("<tr>");
                    foreach (object value in row.ItemArray)
                    {
                        writer.Write("<td>" + HttpUtility.HtmlEncode(value) + "</td>");
                    }
                    writer.Write("</tr>");
                }
                writer.Write("</table>");
            }
        }
    }
}

namespace GrapeCity.ActiveReports.Web
{
    public class WebViewer : WebControl
    {
        public PageReport Report { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            Report?.Document.Render(writer);
        }
    }

    public class ReportService : WebService
    {
        protected virtual object OnCreateReportHandler(string reportPath)
        {
            return new PageReport(new FileInfo(Server.MapPath(reportPath)));
        }

        // Returns the rendered HTML of the report that OnCreateReportHandler makes of report.
        [WebMethod]
        public string GetReport(string report)
        {
            var html = new StringWriter();
            ((PageReport)OnCreateReportHandler(report)).Document.Render(html);
            return html.ToString();
        }
    }
}
