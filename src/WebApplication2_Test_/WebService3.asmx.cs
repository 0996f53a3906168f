/*
 * Serves a page report whose orders are filtered by shipper name and city, both passed in together
 * with the report name. OnCreateReportHandler splits the incoming string, stores the two filters
 * in fields, loads the report and subscribes DataSource1. When the report asks for data,
 * DataSource1 reads those fields, picks one of four queries and runs it through MVC.Access against
 * the NWind_CHS database.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using GrapeCity.ActiveReports.PageReportModel;
using GrapeCity.ActiveReports.Document;
using System.Data.OleDb;
using GrapeCity.ActiveReports.Web;

using GrapeCity.ActiveReports;
namespace WebApplication2_Test_
{
    /// <summary>
    /// WebService3 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WebService3 : ReportService
    {
        PageDocument _pageDocument;
        PageReport definition;
        public string name = "";
        public string city = "";
        [WebMethod]
        protected override object OnCreateReportHandler(string reportAndParams)
        {
            // The input must look like "report;name;city" with at least three parts. For example,
            // "R.rdlx;;X" gives the report "R.rdlx", an empty name and the city "X". A string with
            // fewer than two semicolons throws IndexOutOfRangeException.
            string reportName = reportAndParams.Split(new char[] { ';' })[0];
            name = reportAndParams.Split(new char[] { ';' })[1];
            city = reportAndParams.Split(new char[] { ';' })[2];
            definition = (PageReport)base.OnCreateReportHandler(reportName);
            _pageDocument = new PageDocument(definition);
            definition.Document.LocateDataSource += new GrapeCity.ActiveReports.LocateDataSourceEventHandler(this.DataSource1);
            return definition;
        }
        /// <summary>
        /// The data source and data set names are ignored, so every data request from the report
        /// gets the result of the order query.
        /// </summary>
        private void DataSource1(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            string path = Server.MapPath(@"/Data/NWind_CHS.mdb");//确定数据源位置
            DataTable orderDt = new DataTable();
            MVC.Access access = new MVC.Access(path);
            string selectedname = name;
            string selectedcity = city;
            // Exactly one of the four branches runs, because each tests a different
            // empty/non-empty combination; an empty string means that filter is left out of the
            // query.
            if (selectedcity != "" && selectedname != "")
            {
                string productSql = "select 订单.* from 订单 where 货主名称=? and 货主城市=?";//定义sql 
                // The values are bound by position, so the name must come before the city to match
                // the order of the ? marks.
                args.Data = access.ExecuteDataset(productSql, selectedname, selectedcity);
            }
            if (selectedname != "" && selectedcity == "")
            {
                string productSql = "select 订单.* from 订单 where 货主名称=? ";//定义sql 
                orderDt = access.ExecuteDataset(productSql, selectedname);
                args.Data = orderDt;

            }
            if (selectedname == "" && selectedcity != "")
            {
                string productSql = "select 订单.* from 订单 where 货主城市=? ";//定义sql 
                orderDt = access.ExecuteDataset(productSql, selectedcity);
                args.Data = orderDt;

            }
            if (selectedname == "" && selectedcity == "")
            {
                string productSql = "select 订单.* from 订单 ";//定义sql 
                orderDt = access.ExecuteDataset(productSql);
                args.Data = orderDt;

            }



        }
    }
}
