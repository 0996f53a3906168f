/*
 * Runs end-to-end checks against the web site and its data layer. SiteFixture starts the whole
 * site once for SiteTests and stops it afterwards, so all of those tests talk to one running
 * server at Site. SiteTests fetch pages or post forms and web-service calls, then look for
 * expected table rows in the HTML. AccessTests skip the server and query the sample database file
 * through MVC.Access.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class SiteFixture : IDisposable
{
    /// <summary>
    /// Four levels above the test binaries' folder, taken as the root that holds start.sh and src.
    /// </summary>
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
    public const string Site = "http://127.0.0.1:8080/";
    readonly Process site;

    // Starts the site with start.sh in a session of its own, and waits until it answers.
    public SiteFixture()
    {
        // setsid makes the script lead a new session, so its process id also names the process
        // group that Dispose ends.
        site = Process.Start(new ProcessStartInfo("setsid", Path.Combine(Root, "start.sh")) { UseShellExecute = false });
        // The exception filter retries a refused request once a second for 60 tries; after that
        // the WebException escapes and the fixture fails.
        for (int tries = 0; ; tries++)
        {
            try
            {
                new WebClient().DownloadString(Site + "WebForm2.aspx");
                return;
            }
            catch (WebException) when (tries < 60)
            {
                System.Threading.Thread.Sleep(1000);
            }
        }
    }

    // Ends nginx and fastcgi-mono-server4 with the session they run in.
    public void Dispose()
    {
        // The negative id after -- sends TERM to every process in that group.
        Process.Start("kill", "-TERM -- -" + site.Id).WaitForExit();
    }
}

public class SiteTests : IClassFixture<SiteFixture>
{
    readonly WebClient client = new WebClient { Encoding = Encoding.UTF8 };

    string Post(string page, NameValueCollection form)
    {
        // The bytes are decoded as UTF-8 here so the Chinese text in answers compares correctly.
        return Encoding.UTF8.GetString(new WebClient().UploadValues(SiteFixture.Site + page, form));
    }

    string Report(string service, string report)
    {
        return Post(service + "/GetReport", new NameValueCollection { { "report", report } });
    }

    [Fact]
    public void WebForm2ShowsItsTwoTextBoxes()
    {
        string page = client.DownloadString(SiteFixture.Site + "WebForm2.aspx");
        Assert.Contains("name=\"TextBox1\"", page);
        Assert.Contains("name=\"TextBox2\"", page);
    }

    [Fact]
    public void WebForm1SearchShowsTheProducts()
    {
        string page = client.DownloadString(SiteFixture.Site + "WebForm1.aspx");
        Assert.DoesNotContain("<table>", page);
        // Reads a hidden input's value, because the postback must send view state and event
        // validation back for the button event to run.
        string Hidden(string name) => Regex.Match(page, "id=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value;
        page = Post("WebForm1.aspx", new NameValueCollection
        {
            { "__VIEWSTATE", Hidden("__VIEWSTATE") },
            { "__EVENTVALIDATION", Hidden("__EVENTVALIDATION") },
            { "TextBox1", "" },
            { "TextBox2", "" },
            { "Button1", "查询" },
        });
        Assert.Contains("<tr><td>A001</td><td>苹果</td><td>10</td><td>300</td></tr>", page);
        Assert.Contains("<tr><td>A002</td><td>葡萄</td><td>20</td><td>200</td></tr>", page);
        Assert.Contains("<tr><td>A003</td><td>香蕉</td><td>30</td><td>400</td></tr>", page);
    }

    [Fact]
    public void WebService2ReturnsTheProducts()
    {
        // The web service wraps the returned string in XML, so its tags arrive encoded and are
        // decoded before matching.
        string answer = WebUtility.HtmlDecode(Report("WebService2.asmx", "Reports/RdlReport1.rdlx"));
        Assert.Contains("<tr><td>A001</td><td>苹果</td><td>10</td><td>300</td></tr>", answer);
        Assert.Contains("<tr><td>A003</td><td>香蕉</td><td>30</td><td>400</td></tr>", answer);
    }

    [Fact]
    public void WebService3FiltersOrdersByNameAndCity()
    {
        string[] Orders(string nameAndCity)
        {
            string answer = Report("WebService3.asmx", "Reports/RdlReport1.rdlx;" + nameAndCity);
            // Lists which of the four known order ids appear in the answer, kept in this order.
            return new[] { "10248", "10249", "10250", "10251" }.Where(answer.Contains).ToArray();
        }
        // The report argument carries name and city after the path, and an empty part leaves that
        // filter off, as the four cases show.
        Assert.Equal(new[] { "10248" }, Orders("王先生;北京"));
        Assert.Equal(new[] { "10248", "10249" }, Orders("王先生;"));
        Assert.Equal(new[] { "10248", "10250" }, Orders(";北京"));
        Assert.Equal(new[] { "10248", "10249", "10250", "10251" }, Orders(";"));
        // Requests that come at the same time keep their own name and city.
        Assert.All(Enumerable.Range(0, 100).AsParallel().WithDegreeOfParallelism(8).Select(i => i % 2 == 0
            ? new[] { "10248" }.SequenceEqual(Orders("王先生;北京"))
            : new[] { "10249" }.SequenceEqual(Orders(";上海"))), Assert.True);
    }
}

public class AccessTests
{
    [Fact]
    public void ExecuteDatasetBindsValuesByPositionAndAddsToEarlierRows()
    {
        var access = new MVC.Access(Path.Combine(SiteFixture.Root, "src/WebApplication2_Test_/Data/NWind_CHS.mdb"));
        // The two ? marks are filled in the order the values follow.
        var orders = access.ExecuteDataset("select 订单.* from 订单 where 货主名称=? and 货主城市=?", "王先生", "上海");
        Assert.Equal("Products", orders.TableName);
        // Exactly one order matches, 10249, with its number read back as a long.
        Assert.Equal(new object[] { 10249L, "TOMSP", "王先生", "上海" }, orders.Rows.Cast<System.Data.DataRow>().Single().ItemArray);
        orders = access.ExecuteDataset("select 订单.* from 订单");
        Assert.Equal(5, orders.Rows.Count);
    }
}
