/*
 * Turns a text template into a report stream by copying it character by character and replacing
 * each mark written between "--" pairs with a value computed from the data objects. ReportBuild
 * loads the whole template, reads it with the encoding that TxtFileEncoding.GetEncoding gives for
 * the file, and passes the reader and writer to CreateReport. GetReplaceValue strips tags from
 * each mark, evaluates the remaining text through WordAnalyzer, and writes back the tags that did
 * not pair up.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Prisavia.Report
{
    public class ReportHelper
    {
        /// <summary>
        /// 报表生成器，使用模板方式创建报表
        /// </summary>
        /// <param name="templateAbsolutePath">
        /// 采用绝对路径，可以考虑报表存放在应用程序配置文件内，采用配置方式获取
        /// </param>
        /// <param name="dataEntity">传入一个实体对象用于报表呈现</param>
        /// <returns></returns>
        public MemoryStream ReportBuild(string templateAbsolutePath, object dataEntity)
        {
            // The single entity is the only array element, so it serves unqualified names and is
            // also the one found by its type name.
            return ReportBuild(templateAbsolutePath, new object[] { dataEntity });
        }

        /// <summary>
        /// 报表生成器，使用模板方式创建报表
        /// </summary>
        /// <param name="templateAbsolutePath">
        /// 采用绝对路径，可以考虑报表存放在应用程序配置文件内，采用配置方式获取
        /// </param>
        /// <param name="dataEntities">传入一组数据实体对象用于报表呈现,数组第一项为模板的主数据源</param>
        /// <returns></returns>
        public MemoryStream ReportBuild(string templateAbsolutePath, object[] dataEntities)
        {
            if (!File.Exists(templateAbsolutePath)) throw new FileNotFoundException("不存在指定的报表模板文件!");

            // The output is written with this same encoding, so the report keeps the template's
            // text encoding.
            Encoding encode = TxtFileEncoding.GetEncoding(templateAbsolutePath, Encoding.Default);
           
            MemoryStream input = new MemoryStream(File.ReadAllBytes(templateAbsolutePath));
            StreamReader sr = new StreamReader(input, encode);

            MemoryStream resultStream = new MemoryStream(1024);
            StreamWriter sw2 = new StreamWriter(resultStream, encode, 1024, true);

            CreateReport(dataEntities, sr, sw2);
            sw2.Flush();
            // The writer leaves resultStream open, and the caller reads it from its start.
            sw2.Close();
            resultStream.Position = 0;
            sr.Close();
            return resultStream;
        }

        /// <summary>
        /// Reads up to len characters, or fewer when the stream ends first. Example: with only "K"
        /// left, GetString(sr, 2) returns "K".
        /// </summary>
        private static string GetString(StreamReader sr, int len)
        {
            string result = string.Empty;
            int k = 0;
            while (sr.Peek() >= 0 && k < len)
            {
                result += ((char)sr.Read());
                k++;
            }
            return result;
        }
       
        /// <summary>
        /// Collects mark text up to the closing "--" and consumes that pair. isMatch stays false
        /// when the stream ends first, and everything read is still returned. Example: "Name--rest"
        /// returns "Name" with isMatch true and leaves "rest" unread. A single '-' followed by
        /// another character is kept as text.
        /// </summary>
        private static string ReadMark(StreamReader sr,out bool isMatch)
        {
            isMatch = false;
            StringBuilder str = new StringBuilder();
            while (sr.Peek() >= 0)
            {
                char code = (char)sr.Read();
                if (code == '-')
                {
                    string s = GetString(sr, 1);
                    if (s == "-")
                    {
                        isMatch = true;
                        break;
                    }
                    else
                    {
                        str.Append(code);
                        str.Append(s);
                    }
                }
                else
                    str.Append(code);
            }
            return str.ToString();
        }

        /// <summary>
        /// Copies the template to the writer and switches to mark handling when "--" appears.
        /// dataEntities is only passed on to GetReplaceValue.
        /// </summary>
        private static void CreateReport(object[] dataEntities, StreamReader sr, StreamWriter sw)
        {
            while (sr.Peek() >= 0)
            {
                char code = (char)sr.Read();
                //标记了转义符时，!- or !!
                if (code == '!')
                {
                    // The '!' is written together with the next two characters unread, so "!--"
                    // does not open a mark and "!!" does not start another escape.
                    sw.Write(code);
                    sw.Write(GetString(sr, 2));
                    continue;
                }
                else if (code == '-')
                {
                    // Two characters are read ahead when the next is '-', else one. "->" passes
                    // through, "--" is skipped, and "-" plus anything else is copied as it is.
                    string tmp = GetString(sr, sr.Peek() == '-' ? 2 : 1);
                    //1.tmp是 -> ,则原样输出
                    if (tmp == "->")
                    {
                        sw.Write(code);
                        sw.Write(tmp);
                        continue;
                    }
                    //2.开始 -K 格式的小括号 (-K........-)
                    if (tmp.Length >= 2 && tmp[0] == '-')
                    {
                        bool isMatch = false;
                        // The second character read ahead is the first character of the mark, so
                        // "--Name--" gives s = "Name".
                        string s= tmp[1] + ReadMark(sr, out isMatch);
                        if (isMatch)
                        {
                            sw.Write(GetReplaceValue(dataEntities, s));
                        }
                        else
                        {
                            // Without a closing "--", the text is copied out without its opening
                            // "--".
                            sw.Write(s);
                        }
                        continue;
                    }
                    else
                    {
                        sw.Write(code);
                        sw.Write(tmp);
                        continue;
                    }

                }
                sw.Write(code);
            }
        }
        /// <summary>
        /// 移除内部的格式元素,如 <key1>xx</key1>
        /// </summary>
        /// <param name="func"></param>
        /// <returns></returns>
        private static string RemoveMarkElement(string func)
        {
            return System.Text.RegularExpressions.Regex.Replace(func, @"\<[^\<\>]*\>", string.Empty);
        }
        private static string GetReplaceValue(object[] dataEntities, string sourceFunc)
        {
            //remove format element
            string func = RemoveMarkElement(sourceFunc);
            // A mark made only of tags produces nothing, and those tags are dropped as well.
            if (string.IsNullOrEmpty(func)) return string.Empty;

            string replaceString = string.Empty;
            // GetSingleMarkString returns the tags that its stack matching leaves unpaired. It
            // fills replaceString only when the mark had text outside its tags.
            StringBuilder finallyString = WordAnalyzer.GetSingleMarkString(sourceFunc, ref replaceString);
            if (!string.IsNullOrEmpty(replaceString))
            {
                // When the mark had text, the value goes in front of the leftover tags; otherwise
                // only the tags are written.
                finallyString.Insert(0, AnalyseMark(func, dataEntities));
            }
            return finallyString.ToString(); 
        }

        /// <summary>
        /// Analyse the  Mark Content
        /// </summary>
        /// <param name="func"></param>
        /// <returns></returns>
        private static string AnalyseMark(string func, object[] dataEntities)
        {
            return WordAnalyzer.WordAnalyseAndExecute(func, dataEntities);
        }
    }
}
