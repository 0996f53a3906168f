/*
 * A page with no load logic whose public returndata method builds the same three-row product
 * table; WebService1 calls it to feed its report.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
namespace WebApplication2_Test_
{
    public partial class WebForm2 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// It uses no page controls, so it works on an instance created outside a page request.
        /// </summary>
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
