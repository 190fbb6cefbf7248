/*
 * Checks formula markers one by one against the shared person and order. Each case compares either
 * the value a formula yields or the message text it returns instead of a value on bad input;
 * errors come back as strings, not exceptions. Two smaller checks cover how a parameter list is
 * split and how a text file's encoding is chosen.
 */
using System.IO;
using System.Text;
using Xunit;

namespace Prisavia.Report
{
    public class FormulaRulesTest
    {
        /// <summary>
        /// With Age 30, = and == both test equality, and &lt;&gt; and != both test inequality. The
        /// mixed case expects no, which is what (true||false)&amp;&amp;false gives when the
        /// operators are applied left to right. &amp;amp; stands for &amp;, and curly quotes keep
        /// their text's spaces.
        /// </summary>
        [Theory]
        [InlineData("=IIF(Age>29,yes,no)", "yes")]
        [InlineData("=IIF(Age<30,yes,no)", "no")]
        [InlineData("=IIF(Age>=30,yes,no)", "yes")]
        [InlineData("=IIF(Age<=29,yes,no)", "no")]
        [InlineData("=IIF(Age!=30,yes,no)", "no")]
        [InlineData("=IIF(Age<>31,yes,no)", "yes")]
        [InlineData("=IIF(Age=30,yes,no)", "yes")]
        [InlineData("=IIF(Name==Bob,yes,no)", "no")]
        [InlineData("=IIF(Done,yes,no)", "yes")]
        [InlineData("=IIF(Age==30||Age==1&&Name==Bob,yes,no)", "no")]
        [InlineData("=IIF(Age==30&amp;&amp;Name==Ann,yes,no)", "yes")]
        [InlineData("=IIF(Age==30,“ a b ”,no)", " a b ")]
        [InlineData("=IIF(Age==x,yes,no)", "条件表达式不正确!")]
        [InlineData("=IIF(Name,yes,no)", "条件表达式不正确!")]
        [InlineData("=IIF(Age==30,yes)", "IIF 公式的参数设置不对!")]
        [InlineData("=Loop(Items,Name,1)", "a")]
        [InlineData("=Loop(Items,Name,5,1,\"/\")", "")]
        [InlineData("=Loop(Items,Name,x)", "参数 x 必需为数字!")]
        [InlineData("=Loop(Items,Nope)", "Nope 解释出错!")]
        [InlineData("=Loop(Age)", "非集合类型数据，不能使用Loop公式!")]
        [InlineData("=Loop(Items,Name,1,2,3,4)", "Loop 公式的参数设置不对!")]
        [InlineData("=In(Items,Name,{z},\"/\",none)", "none")]
        [InlineData("=In(Items,Name)", "In 公式的参数设置不对!")]
        [InlineData("=IfContains(Items,Name,b)", "IfContains 公式的参数设置不对!")]
        [InlineData("=Format(Born)", "Format 公式的参数设置不对!")]
        [InlineData("=f(Name)", "空的方法名称!")]
        [InlineData("Order.Lines.Count", "2")]
        public void FormulaGivesItsValueOrItsMessage(string marker, string expected)
        {
            // Both entities are passed so that the marker without '=' can reach the order by its
            // type name; Order.Lines.Count reads 2 from Order1.
            Assert.Equal(expected, WordAnalyzer.WordAnalyseAndExecute(marker, new object[] { ReportHelperTest.Ann, ReportHelperTest.Order1 }));
        }

        [Fact]
        public void BraceListIsOneArgument()
        {
            // Commas inside braces stay in their argument, so a brace list reaches a formula as
            // one parameter.
            Assert.Equal(new[] { "Items", "Name", "{b,c}", "/", "none" }, WordAnalyzer_Accessor.SplitNestedParameters("Items,Name,{b,c},/,none"));
        }

        [Fact]
        public void EncodingComesFromTheMarkOrTheBytes()
        {
            // A mark is checked before the default is used. EF BB without BF is no mark, so the
            // default comes back.
            Assert.Equal(Encoding.BigEndianUnicode, TxtFileEncoding_Accessor.GetEncoding(Encoding.ASCII, 0xFE, 0xFF, 0x00));
            Assert.Equal(Encoding.Unicode, TxtFileEncoding_Accessor.GetEncoding(Encoding.ASCII, 0xFF, 0xFE, 0x00));
            Assert.Equal(Encoding.UTF8, TxtFileEncoding_Accessor.GetEncoding(Encoding.ASCII, 0xEF, 0xBB, 0xBF));
            Assert.Equal(Encoding.ASCII, TxtFileEncoding_Accessor.GetEncoding(Encoding.ASCII, 0xEF, 0xBB, 0x00));

            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, Encoding.UTF8.GetBytes("名字"));
            // Encoding.UTF8.GetBytes writes no mark, so this file is recognised as UTF-8 only
            // because all of its bytes decode.
            Assert.Equal(Encoding.UTF8, TxtFileEncoding_Accessor.GetEncoding(path, Encoding.ASCII));
            // "你" in GB2312 is not valid UTF-8, so the default passed in is kept.
            File.WriteAllBytes(path, new byte[] { 0xC4, 0xE3 });
            Assert.Equal(Encoding.ASCII, TxtFileEncoding_Accessor.GetEncoding(path, Encoding.ASCII));
            File.Delete(path);
        }
    }
}
