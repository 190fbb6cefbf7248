/*
 * Turns a button click into a downloadable Word-type document. The handler clears the response,
 * sets inline download headers, and gathers 24 sample resident values into an anonymous object. It
 * passes that object and an XML template from the application root to ReportBuild, then writes the
 * returned stream's bytes as the entire response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;

using Prisavia.Report;

namespace ReportHelperDemo
{
    public partial class _Default : System.Web.UI.Page
    {
        /// <summary>
        /// Left empty, so the page does no work until Button1_Click runs on postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {       
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            
            // Clearing discards any page markup already buffered, so the body holds only the
            // report bytes.
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Buffer = true;
            HttpContext.Current.Response.Charset = "GB2312";
            // The file name is URL-encoded as UTF-8 so its non-ASCII characters survive inside the
            // header value.
            Response.AddHeader("content-Disposition", "inline;filename=" + System.Web.HttpUtility.UrlEncode("健康报表.doc", System.Text.Encoding.UTF8));
            Response.ContentType = "application/msword";

            ReportHelper reportHelper = new ReportHelper();

            // One timestamp feeds both id010, as a short date string, and id014, so the two fields
            // share the same moment.
            DateTime now = DateTime.Now;

            //居民编号
            string id001 = "001-1103-22-123456789";
            //户主姓名
            string id002 = "李小三";
            //家庭住址
            string id003 = "佛山市某A小区";
            //市
            string id004 = "广东佛山";
            //镇
            string id005 = "龙门镇";
            //村
            string id006 = "皇宫村委会";
            //专科机构
            string id007 = "今生健康医院";
            //责任医生
            string id008 = "查医生";
            //所长
            string id009 = "高教授";
            //创表时间
            string id010 = now.ToShortDateString();
            //户编号即宾馆名
            string id011 = "001";
            //性别
            string id012 = "女";
            //个人编号
            int id013 = 1;
            //出生日期
            DateTime id014 = now;
            //身份证号
            string id015 = "440102111985234562014";
            //工作单位
            string id016 = "天庭快乐公司";
            //联系电话
            string id017 = "12654978888";
            //医疗号
            string id018 = "333333333333";
            //户口地址类型
            string id019 = "城镇居民";
            //民族
            string id020 = "少数人族";
            //血型
            string id021 = "K 型";
            //rh阴性
            string id022 = "级级高";
            //职业
            string[] id023 = new string[2]{"快乐服务业","高兴行业"};
            //婚姻状况
            string id024 = "已婚";

            //各种资料
            var report001 = new
            {
                id001,
                id002,
                id003,
                id004,
                id005,
                id006,
                id007,
                id008,
                id009,
                id010,
                id011,
                id012,
                id013,
                id014,
                id015,
                id016,
                id017,
                id018,
                id019,
                id020,
                id021,
                id022,
                id023,
                id024
            };

            // MapPath of ApplicationPath resolves the template from the application's physical
            // root folder. The anonymous object's property names are the local variable names
            // id001 to id024.
            MemoryStream stream = reportHelper.ReportBuild(Path.Combine(Server.MapPath(HttpContext.Current.Request.ApplicationPath), "居民健康档案.xml"), report001);

            // MemoryStream.ToArray copies the stream's entire contents whatever its current
            // Position.
            Response.BinaryWrite(stream.ToArray());
            Response.Flush();
            // End stops the page pipeline after the flush, so no page output is appended after the
            // document bytes.
            Response.End();

        }
    }
}
