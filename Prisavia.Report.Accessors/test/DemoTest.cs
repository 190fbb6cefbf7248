/*
 * Runs the demo web app through its start script and drives it over HTTP. It waits for the default
 * page, copies the page's hidden form fields and posts the button click. It then checks that the
 * answer is a Word download whose XML text holds the expected fields. APP_PATH carries each theory
 * value, so the site is tried both at the root and under a sub-path. The process is killed in
 * finally so that the fixed ports are free for the next case.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Xunit;

namespace Prisavia.Report
{
    public class DemoTest
    {
        [Theory]
        [InlineData("/")]
        [InlineData("/demo/")]
        public void ButtonAnswersWithTheHealthReport(string appPath)
        {
            // The script path is resolved from this test's source file through SourcePath, two
            // directories up. UseShellExecute has to be false for the environment variables below
            // to reach the script.
            ProcessStartInfo info = new ProcessStartInfo("bash", Path.GetFullPath(Path.Combine(Path.GetDirectoryName(SourcePath()), "../../ReportHelperDemo/start.sh")));
            info.UseShellExecute = false;
            info.EnvironmentVariables["PORT"] = "18080";
            info.EnvironmentVariables["FASTCGI_PORT"] = "19000";
            info.EnvironmentVariables["APP_PATH"] = appPath;
            Process demo = Process.Start(info);
            try
            {
                string url = "http://127.0.0.1:18080" + appPath + "_Default.aspx";
                WebClient client = new WebClient { Encoding = Encoding.UTF8 };
                string page = null;
                // Polls once a second while the server starts. The filter lets a WebException
                // through only at i = 120, the 121st try, so the wait ends after about two
                // minutes.
                for (int i = 0; page == null; i++)
                {
                    try { page = client.DownloadString(url); }
                    catch (WebException) when (i < 120) { Thread.Sleep(1000); }
                }
                NameValueCollection form = new NameValueCollection();
                // Collects the ASP.NET hidden fields, view state and event validation among them,
                // which the post back has to send again for the button event to be accepted.
                foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"(\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
                    form[m.Groups[1].Value] = m.Groups[2].Value;
                Assert.NotNull(form["__VIEWSTATE"]);
                Assert.NotNull(form["__EVENTVALIDATION"]);
                form["Button1"] = "健康报表";
                byte[] report = client.UploadValues(url, form);

                // The file name is URL-escaped in the header, so it is unescaped before the check.
                // Header lookup ignores case.
                Assert.StartsWith("application/msword", client.ResponseHeaders["Content-Type"]);
                Assert.Contains("健康报表.doc", Uri.UnescapeDataString(client.ResponseHeaders["content-Disposition"]));
                XmlDocument doc = new XmlDocument();
                doc.Load(new MemoryStream(report));
                Assert.Contains("户主姓名：李小三", doc.InnerText);
                Assert.Contains("职业：快乐服务业、高兴行业", doc.InnerText);
                Assert.Contains("出生日期：" + DateTime.Now.ToString("yyyy-MM-dd"), doc.InnerText);
            }
            finally
            {
                Process.Start("kill", demo.Id.ToString()).WaitForExit();
                demo.WaitForExit();
            }
        }

        private static string SourcePath([CallerFilePath] string path = "")
        {
            return path;
        }
    }
}
