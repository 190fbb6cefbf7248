/*
 * Builds reports from small templates written to temporary files and compares the text that comes
 * back. The cases cover plain markers, markers split across Word XML runs, the Loop, In,
 * IfContains, Format and IIF formulas, null values and the template's encoding. Person and Order
 * are the entities that markers read. Ann and Order1 are shared with the formula tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Prisavia.Report
{
    public class Item
    {
        public string Name { get; set; }

        public static List<Item> List(params string[] names)
        {
            return names.Select(n => new Item { Name = n }).ToList();
        }
    }

    public class Person
    {
        public string Name { get; set; }
        public int Age { get; set; }
        public bool Done { get; set; }
        public DateTime Born { get; set; }
        public DayOfWeek Day { get; set; }
        public List<Item> Items { get; set; }
    }

    public class Order
    {
        public string No { get; set; }
        public List<Item> Lines { get; set; }
    }

    public class ReportHelperTest
    {
        /// <summary>
        /// Day is left unset, so it holds DayOfWeek's zero value, Sunday, and Day==Monday is false.
        /// </summary>
        internal static readonly Person Ann = new Person { Name = "Ann", Age = 30, Done = true, Born = new DateTime(2020, 1, 2), Items = Item.List("a", "b", "c") };
        internal static readonly Order Order1 = new Order { No = "O-1", Lines = Item.List("x", "y") };

        /// <summary>Builds the report of a template saved as UTF-8, and reads it back as text.</summary>
        private static string Build(string template, params object[] entities)
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, template);
                // A leading byte-order mark is trimmed because the report keeps the template's
                // encoding and may begin with one.
                return Encoding.UTF8.GetString(new ReportHelper().ReportBuild(path, entities).ToArray()).TrimStart('\uFEFF');
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void PlainMarkersReadTheFirstEntity()
        {
            // Marker names match properties regardless of case, and an unknown name gives an empty
            // value. The XML comment, the lone dash and the trailing !-- are copied unchanged.
            // Only the first entity is read.
            Assert.Equal("<!-- note -->Hi Ann, Ann [] a-b !--", Build("<!-- note -->Hi --name--, --NAME-- [--Missing--] a-b !--", Ann, Order1));
            Assert.Equal("a-bAnn", Build("a-b--Name--", Ann));
        }

        [Fact]
        public void MarkerSplitByWordRunsKeepsTheTagsBalanced()
        {
            // The value goes into the first run. Tags that open and close inside the marker leave
            // with its text, while the unmatched closing and opening tags stay after the value, so
            // the XML stays balanced.
            Assert.Equal("<w:p><w:r><w:t>Ann</w:t></w:r><w:r><w:t></w:t></w:r></w:p>",
                Build("<w:p><w:r><w:t>--</w:t></w:r><w:r><w:t>Name</w:t></w:r><w:r><w:t>--</w:t></w:r></w:p>", Ann));
        }

        [Fact]
        public void TypeNamedMarkersAndFormulasReadThatEntity()
        {
            Assert.Equal("Ann O-1 x/y", Build("--Name-- --Order.No-- --=Loop(Order.Lines,Name,-1,\"/\")--", Ann, Order1));
        }

        [Fact]
        public void LoopListsFromStartForLength()
        {
            // Start is 1-based and is followed by the length: starting at item 2 for 2 items gives
            // b and c, and -1 lists every item.
            Assert.Equal("b/c", Build("--=Loop(Items,Name,2,2,\"/\")--", Ann));
            Assert.Equal("a/b/c", Build("--=loop(Items,Name,-1,\"/\")--", Ann));
            // A null item adds an empty entry, not an error.
            Assert.Equal("/a", Build("--=Loop(Items,Name,-1,\"/\")--", new Person { Items = new List<Item> { null, new Item { Name = "a" } } }));
        }

        [Fact]
        public void InGivesThePositionsOfTheMatchedValues()
        {
            // Gives the 1-based positions, within the brace list, of the values found among the
            // item names, separated by a space. c is 1 and a is 2; z is left out.
            Assert.Equal("1 2", Build("--=In(Items,Name,{c,a,z})--", Ann));
            Person gaps = new Person { Items = new List<Item> { null, new Item { Name = "a" }, new Item() } };
            Assert.Equal("2", Build("--=In(Items,Name,{z,a})--", gaps));
        }

        [Fact]
        public void IfContainsChoosesByTheListsValues()
        {
            Assert.Equal("yes|no", Build("--=IfContains(Items,Name,b,yes,no)--|--=IfContains(Items,Name,z,yes,no)--", Ann));
            Person gaps = new Person { Items = new List<Item> { null, new Item(), new Item { Name = "b" } } };
            // Null items and items without a name are passed over without error.
            Assert.Equal("yes|no", Build("--=IfContains(Items,Name,b,yes,no)--|--=IfContains(Items,Name,z,yes,no)--", gaps));
        }

        [Fact]
        public void FormatUsesTheFormatString()
        {
            Assert.Equal("2020-01-02", Build("--=Format(Born,\"yyyy-MM-dd\")--", Ann));
        }

        [Fact]
        public void IIFChoosesByTheCondition()
        {
            Assert.Equal("adult ok", Build("--=IIF(Age==30&&Name==Ann,\"adult ok\",minor)--", Ann));
            Assert.Equal("no yes", Build("--=IIF(Day==Monday,yes,no)-- --=iif(Day!=Monday,yes,no)--", Ann));
        }

        [Fact]
        public void NullValuesGiveBlanks()
        {
            // A null Name, Items or Lines gives a blank. The exception is IIF, whose condition is
            // then false, so it picks its else value.
            Assert.Equal("[][no][][]", Build("[--=Format(Name,\"x\")--][--=IIF(Name==Ann,yes,no)--][--=In(Items,Name,{a})--][--Order.Lines.Count--]", new Person(), new Order()));
        }

        [Fact]
        public void ReportKeepsTheTemplatesEncoding()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "名字:--Name--", Encoding.Unicode);
            MemoryStream stream = new ReportHelper().ReportBuild(path, Ann);
            File.Delete(path);
            // Writing with Encoding.Unicode puts a UTF-16 mark in the template, and the report is
            // expected to carry the same mark and encoding.
            Assert.Equal(Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes("名字:Ann")), stream.ToArray());
            Assert.Equal("名字:Ann", new StreamReader(stream, Encoding.Unicode).ReadToEnd());
        }

        [Fact]
        public void MissingTemplateThrows()
        {
            Assert.Throws<FileNotFoundException>(() => new ReportHelper().ReportBuild(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), Ann));
        }

        [Fact]
        public void UnknownFormulaAndEmptyLoopGiveTheirValues()
        {
            Person nobody = new Person { Name = "Bob", Items = Item.List() };
            // An unknown formula name comes back as a message instead of a value, and Loop over an
            // empty list gives an empty string.
            Assert.Equal("[公式 Foo 不存在!][]", Build("[--=Foo(Name)--][--=Loop(Items,Name)--]", nobody));
        }
    }
}
