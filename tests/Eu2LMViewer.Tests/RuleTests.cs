/*
 * Checks the reading and comparing rules beneath FormMain's lists. Two tests load the shared
 * TestData profile and read single ListView rows to see how unusual monarch and leader entries
 * become cells. The rest call ListViewItemComparer and MyStrConv directly, with no form.
 */
using System.Linq;
using System.Windows.Forms;
using MyClass;
using MyLibrary;
using Xunit;

namespace Eu2LMViewer.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: how the history files are read, and how rows are compared.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void MonarchFileKeysDatesAndComments()
        {
            TestData.Config(0, TestData.Profile("Test"));
            using (FormMain form = Ui.ShowMain())
            {
                // Charles VII's reign cell 661 is 1461 - 800. His total is 0 because no stats are
                // given, even though the stat cells themselves are left empty.
                ListView list = Ui.List(form, "フランス", true);
                // "idtype" lands in the id branch; the commented name is skipped; enddate steers the
                // date keys to the death date; a short year is padded, an unknown month is 01.
                Assert.Equal(new[] { "フランス", "monarchs.fra", "", "7", "Charles VII", "0800/06/05", "1461/01/01", "661", "", "", "", "0", "", "" },
                    Ui.Row(list, 0));
                // No dates at all.
                Assert.Equal(new[] { "3", "9", "Jean", "0001/01/01", "9999/01/01", "9998" },
                    new[] { 2, 3, 4, 5, 6, 7 }.Select(i => list.Items[1].SubItems[i].Text));
            }
        }

        [Fact]
        public void LeaderFileWithYearsOnlyAndMissingStats()
        {
            TestData.Config(0, TestData.Profile("Test"));
            using (FormMain form = Ui.ShowMain())
            {
                // Drake's row: a year with no month or day becomes the first of January, giving
                // 1596 - 1540 = 56. Location, rank and dormant are absent and come out empty,
                // while the total is still 3 + 2 + 2 + 0 = 7.
                ListView list = Ui.List(form, "イングランド", false);
                Assert.Equal(new[] { "イングランド", "leaders.eng", "4", "11", "Drake", "explorer", "", "1540/01/01", "1596/01/01", "56", "", "3", "2", "2", "0", "7", "", "" },
                    Ui.Row(list, 1));
            }
        }

        [Fact]
        public void EmptyCellsSortLastInBothOrders()
        {
            ListViewItem empty = new ListViewItem(new[] { "" });
            ListViewItem five = new ListViewItem(new[] { "5" });
            ListViewItem twelve = new ListViewItem(new[] { "12" });
            ListViewItemComparer comparer = new ListViewItemComparer();

            // Calling SetComparerMode again on the same column flips the direction, and in Integer
            // mode the first call sorts descending.
            comparer.SetComparerMode(0, ListViewItemComparer.ComparerMode.Integer); // descending
            Assert.True(comparer.Compare(empty, five) > 0);
            Assert.True(comparer.Compare(five, empty) < 0);
            // 12 and 5 are compared as numbers, so 12 comes before 5 when sorting descending.
            Assert.True(comparer.Compare(twelve, five) < 0);

            comparer.SetComparerMode(0, ListViewItemComparer.ComparerMode.Integer); // ascending
            Assert.True(comparer.Compare(empty, five) > 0);
            Assert.True(comparer.Compare(five, empty) < 0);
            Assert.True(comparer.Compare(twelve, five) > 0);

            comparer.SetComparerMode(0, ListViewItemComparer.ComparerMode.String); // text, ascending
            // In String mode "12" sorts before "5" because '1' sorts before '5' as a character.
            Assert.True(comparer.Compare(twelve, five) < 0);
        }

        [Fact]
        public void TextHelpers()
        {
            // Null input gives null rather than an empty string.
            Assert.Null(MyStrConv.ToNumNarrow(null));
            Assert.Equal("", MyStrConv.TexttoNumText(""));
            Assert.Equal("12a", MyStrConv.ToNumNarrow("１２a"));
            Assert.Equal("a１", MyStrConv.ToNumWide("a1"));
            Assert.Equal("Ab1", MyStrConv.ToLetterNarrow("Ａｂ1"));
            Assert.Equal("Ａｂ1", MyStrConv.ToLetterWide("Ab1"));
            // Narrowing maps "―" to "-", but widening maps "-" to "－", so the two calls are not
            // exact inverses.
            Assert.Equal("(-) \\a", MyStrConv.ToSymbolNarrow("（―）　￥a"));
            Assert.Equal("（－）　￥a", MyStrConv.ToSymbolWide("(-) \\a"));
            // Keeps digits of either width as they are and drops everything else.
            Assert.Equal("１23", MyStrConv.NumSubstring("a１2b3"));
            Assert.Equal("12", MyStrConv.NumSubstringOneValue("ab12c34"));
            Assert.Equal("", MyStrConv.NumSubstringOneValue("abc"));
            // The digits are narrowed and joined into "012", and the leading zero is dropped,
            // giving "12"; the phone-style case below drops its leading 0 the same way.
            Assert.Equal("12", MyStrConv.TexttoNumText("No.０１2"));
            // Only the first run of digits, "05", is taken, which gives "5".
            Assert.Equal("5", MyStrConv.TexttoNumTextOneValue("A０5-12"));
            Assert.Equal("9012345678", MyStrConv.TexttoNumText("090-1234-5678"));
            // The first run is the 12 digits "012345678901"; without its leading zero it becomes
            // the 11-digit "12345678901".
            Assert.Equal("12345678901", MyStrConv.TexttoNumTextOneValue("No.012345678901-2"));
        }
    }
}
