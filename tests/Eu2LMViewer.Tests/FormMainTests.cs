/*
 * Drives FormMain end to end. Each test first installs a fresh AppManager config through
 * TestData.Config and opens the window with Ui.ShowMain. It then calls private menu and button
 * handlers by reflection, while Ui.Answer timers fill in and close the modal dialogs those
 * handlers raise. The config, country list and open forms are static and shared, so the assembly
 * turns off parallel test runs. Results are read back from the title bar, the country box, the
 * ListView rows, the chart form's private arrays and the saved XML config.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Eu2LMViewer.Tests
{
    /// <summary>
    /// One test a job of the program, through FormMain as its menus and buttons join the code.
    /// </summary>
    public class FormMainTests
    {
        [Fact]
        public void StartReopensTheStoredProfile()
        {
            // Index 0 is marked open, so starting the form reopens it, and the title takes the
            // form "name - EU2LMViewer".
            TestData.Config(0, TestData.Profile("Test"));
            using (FormMain form = Ui.ShowMain())
            {
                Assert.Equal("Test - EU2LMViewer", form.Text);
                Assert.True(Ui.Countries(form).Enabled);
            }
        }

        [Fact]
        public void StartWithABrokenProfileClosesIt()
        {
            FormProfile.SProfile broken = TestData.Profile("Broken");
            // A Db folder that does not exist makes loading the stored profile fail during start.
            broken.PathDb = Path.Combine(TestData.Root, "NoSuchFolder");
            TestData.Config(0, broken);
            // Counts every message box and closes each with OK; the failed load is expected to
            // raise exactly two before the profile is dropped.
            int answered = 0;
            using (Ui.Answer("MessageBoxForm", f => { answered++; f.DialogResult = DialogResult.OK; }))
            using (FormMain form = Ui.ShowMain())
            {
                Assert.Equal(2, answered);
                Assert.Equal("EU2LMViewer", form.Text);
                // -1 is the value used throughout for no open profile.
                Assert.Equal(-1, AppManager.MyConfig.OpenedProfile);
                Assert.False(Ui.Countries(form).Enabled);
            }
        }

        [Fact]
        public void NewProfileIsAdded()
        {
            // Nothing is open here, so adding a profile must leave the title bare (checked below).
            TestData.Config(-1, TestData.Profile("First"));
            FormProfile.SProfile p = TestData.Profile("Second");
            // Fills every box from p, with the years typed as the same 1419 and 1819 that Profile
            // sets, so the stored entry can be compared with p as a whole.
            using (Ui.Answer("FormProfile", f =>
            {
                Ui.Set(f, "tBName", p.Name);
                Ui.Set(f, "tBMonarchs", p.PathMonarchs);
                Ui.Set(f, "tBLeaders", p.PathLeaders);
                Ui.Set(f, "tBEvents", p.PathEvents);
                Ui.Set(f, "tBDb", p.PathDb);
                Ui.Set(f, "tBtextcsv", p.PathTextcsv);
                Ui.Set(f, "tBGameStart", "1419");
                Ui.Set(f, "tBGameEnd", "1819");
                Ui.Get<Button>(f, "buttonOK").PerformClick();
            }))
            using (FormMain form = Ui.ShowMain())
            {
                // Handlers are called directly with a null sender, so they must not depend on it.
                Ui.Call(form, "fileNewProfToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "First", "Second" }, AppManager.MyConfig.Profiles.Select(x => x.Name));
                Assert.Equal(p, AppManager.MyConfig.Profiles[1]);
                Assert.Equal("EU2LMViewer", form.Text);
            }
        }

        [Fact]
        public void EditedProfileIsStoredAndReopened()
        {
            // Profile "B" at index 1 is open, so editing it must also change the title.
            TestData.Config(1, TestData.Profile("A"), TestData.Profile("B"));
            string shown = null, afterBadYear = null;
            using (Ui.Answer("MessageBoxForm", f => f.DialogResult = DialogResult.OK))
            using (Ui.Answer("FormProfile", f =>
            {
                // Records what the dialog shows before any edit: name, Db path and end year,
                // checked later as "B|...|1819".
                shown = Ui.Get<TextBox>(f, "tBName").Text + "|" + Ui.Get<TextBox>(f, "tBDb").Text + "|" + Ui.Get<TextBox>(f, "tBGameEnd").Text;
                Ui.Set(f, "tBName", "Renamed");
                // An empty start year must be refused; the outer answerer closes any message box
                // that this raises.
                Ui.Set(f, "tBGameStart", "");
                Ui.Get<Button>(f, "buttonOK").PerformClick();
                // "True|B" means the dialog stayed open and the config was not touched by the
                // refused click.
                afterBadYear = f.Visible + "|" + AppManager.MyConfig.Profiles[1].Name;
                Ui.Set(f, "tBGameStart", "1419");
                Ui.Set(f, "tBGameEnd", "1700");
                Ui.Get<Button>(f, "buttonOK").PerformClick();
            }))
            using (FormMain form = Ui.ShowMain())
            {
                // Entry 1 of the edit menu is profile "B".
                Ui.ClickProfileMenu(form, "fileProfRenewToolStripMenuItem", 1);
                Assert.Equal("B|" + TestData.Profile("B").PathDb + "|1819", shown);
                Assert.Equal("True|B", afterBadYear);
                Assert.Equal("Renamed", AppManager.MyConfig.Profiles[1].Name);
                Assert.Equal(1700, AppManager.MyConfig.Profiles[1].YearEnd);
                Assert.Equal("A", AppManager.MyConfig.Profiles[0].Name);
                // The open profile was the edited one, so the title follows its new name.
                Assert.Equal("Renamed - EU2LMViewer", form.Text);
            }
        }

        [Fact]
        public void DeletingTheOpenProfileClosesIt()
        {
            // B, the middle of three profiles, is open; the message box answerer presses OK on any
            // prompt the delete shows.
            TestData.Config(1, TestData.Profile("A"), TestData.Profile("B"), TestData.Profile("C"));
            using (Ui.Answer("MessageBoxForm", f => f.DialogResult = DialogResult.OK))
            using (FormMain form = Ui.ShowMain())
            {
                Assert.Equal("B - EU2LMViewer", form.Text);
                Ui.ClickProfileMenu(form, "fileProfDeleteToolStripMenuItem", 1);
                // Deleting index 1 shifts C down to index 1, and the open profile is closed rather
                // than moved to another entry.
                Assert.Equal(new[] { "A", "C" }, AppManager.MyConfig.Profiles.Select(x => x.Name));
                Assert.Equal(-1, AppManager.MyConfig.OpenedProfile);
                Assert.Equal("EU2LMViewer", form.Text);
                Assert.False(Ui.Countries(form).Enabled);
            }
        }

        [Fact]
        public void OpenProfileListsTheCountriesThatHaveFiles()
        {
            TestData.Config(-1, TestData.Profile("A"), TestData.Profile("B"));
            using (FormMain form = Ui.ShowMain())
            {
                // Opening index 1 loads that profile's files and fills the country data that the
                // asserts below read.
                Ui.ClickProfileMenu(form, "fileProfOpenToolStripMenuItem", 1);
                Assert.Equal("B - EU2LMViewer", form.Text);
                Assert.Equal(1, AppManager.MyConfig.OpenedProfile);
                // Three-letter tags only; text.csv keys upper-cased; CASTILE is not a three-letter key,
                // and NOF's name has no closing ';'.
                Assert.Equal(new[] { "ENG", "FRA", "CAS", "TXT", "NOF" }, AppManager.Countries.Select(c => c.Tag));
                Assert.Equal(new[] { "イングランド", "フランス", null, null, null }, AppManager.Countries.Select(c => c.Name));
                // Province names come from the second field of each province.csv line.
                Assert.Equal(new[] { "London", "Paris" }, AppManager.Provinces);
                // leaders.txt is skipped, so TXT has no file; NOF has none either.
                Assert.Equal(new[] { "CAS", "イングランド", "フランス", "-全て開く-" },
                    Ui.Countries(form).Items.Cast<object>().Select(c => c.ToString()));
            }
        }

        /// <summary>
        /// Each monarch row has 14 cells. In the Henry V row below, the reign cell 9 is 1422 -
        /// 1413, a plain year difference, and the total 22 is 6 + 7 + 9. For Henry VI, 1461 - 1422
        /// gives 39 even though the dates span less than 39 full years, and the total is 3 + 2 + 1
        /// = 6. That row's stats are read from a single line.
        /// </summary>
        [Fact]
        public void MonarchListShowsTheRows()
        {
            TestData.Config(0, TestData.Profile("Test"));
            using (FormMain form = Ui.ShowMain())
            {
                ListView list = Ui.List(form, "イングランド", true);
                Assert.Equal(14, list.Columns.Count);
                Assert.Equal(2, list.Items.Count);
                Assert.Equal(new[] { "イングランド", "monarchs.eng", "6", "1", "Henry V", "1413/03/01", "1422/08/31", "9", "6", "7", "9", "22", "no", "Agincourt" },
                    Ui.Row(list, 0));
                Assert.Equal(new[] { "イングランド", "monarchs.eng", "6", "2", "Henry VI", "1422/09/01", "1461/03/04", "39", "3", "2", "1", "6", "yes", "" },
                    Ui.Row(list, 1));
            }
        }

        /// <summary>
        /// Choosing the all-countries entry joins the leader files in order, England's two and then
        /// France's one. In Edward's row the lifespan is 1476 - 1419 = 57, and the total 13 is
        /// movement, fire, shock and siege (4 + 3 + 5 + 1), leaving out rank 2.
        /// </summary>
        [Fact]
        public void LeaderListOfAllCountries()
        {
            TestData.Config(0, TestData.Profile("Test"));
            using (FormMain form = Ui.ShowMain())
            {
                ListView list = Ui.List(form, "-全て開く-", false);
                Assert.Equal(18, list.Columns.Count);
                Assert.Equal(new[] { "Edward Black Prince", "Drake", "La Hire" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text));
                Assert.Equal(new[] { "イングランド", "leaders.eng", "4", "10", "Edward Black Prince", "general", "236", "1419/01/01", "1476/06/08", "57", "2", "4", "3", "5", "1", "13", "no", "" },
                    Ui.Row(list, 0));
                Assert.Equal("フランス", list.Items[2].Text);
            }
        }

        /// <summary>
        /// Column 11 holds the totals 22 and 6. The first click sorts the largest first, and a
        /// second click on the same column reverses the order. Clicking the text column 4 then
        /// sorts A to Z, which puts "Henry V" before "Henry VI".
        /// </summary>
        [Fact]
        public void HeaderClickSorts()
        {
            TestData.Config(0, TestData.Profile("Test"));
            using (FormMain form = Ui.ShowMain())
            {
                ListView list = Ui.List(form, "イングランド", true);
                Func<string> first = () => list.Items[0].SubItems[4].Text;
                Ui.Call(form, "listView1_ColumnClick", list, new ColumnClickEventArgs(11)); // Total
                Assert.Equal("Henry V", first());
                Ui.Call(form, "listView1_ColumnClick", list, new ColumnClickEventArgs(11));
                Assert.Equal("Henry VI", first());
                Ui.Call(form, "listView1_ColumnClick", list, new ColumnClickEventArgs(4)); // Name
                Assert.Equal("Henry V", first());
            }
        }

        [Fact]
        public void ListIsSavedAsCsv()
        {
            TestData.Config(0, TestData.Profile("Test"));
            string path = Path.Combine(TestData.Root, "list.csv");
            using (FormMain form = Ui.ShowMain())
            {
                ListView list = Ui.List(form, "イングランド", true);
                // Puts quotes into Henry VI's remark, so the export must double them inside a
                // quoted field.
                list.Items[1].SubItems[13].Text = "say \"hi\"";
                // The export method returns true on success; the file is read only after the form
                // is disposed.
                Assert.True((bool)Ui.Call(form, "ListViewExportCsvSave", path));
            }
            // The file is read as code page 932 (Shift-JIS), so the Japanese country name must
            // come back unchanged; three lines means one header line and two rows.
            string[] lines = File.ReadAllLines(path, Encoding.GetEncoding(932));
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("\"Country\",\"File\",\"IDType\",", lines[0]);
            Assert.Equal("\"イングランド\",\"monarchs.eng\",\"6\",\"2\",\"Henry VI\",\"1422/09/01\",\"1461/03/04\",\"39\",\"3\",\"2\",\"1\",\"6\",\"yes\",\"say \"\"hi\"\"\"", lines[2]);
        }

        /// <summary>
        /// The chart takes its rows from whatever the list currently shows, so each section first
        /// fills the list and then opens the chart.
        /// </summary>
        [Fact]
        public void ChartOpensForMonarchsAndLeaders()
        {
            TestData.Config(0, TestData.Profile("Test"));
            using (FormMain form = Ui.ShowMain())
            {
                Ui.List(form, "イングランド", true);
                FormBarGraph chart = OpenChart(form);
                Assert.Equal(new[] { "Henry V", "Henry VI" }, Ui.Get<string[]>(chart, "_texts"));
                RectangleF[] bars = Ui.Get<RectangleF[]>(chart, "barRectanglesF");
                Assert.Equal(2, bars.Length);
                // Henry VI reigns 1422 to 1461 of 1419 to 1819.
                Assert.Equal(bars[1].Width / 39f, (bars[1].X - 10f) / 3f, 2);
                // Draws the chart's first control into a bitmap so that bar colours can be sampled
                // at pixel level.
                using (Bitmap image = new Bitmap(chart.Controls[0].Width, chart.Controls[0].Height))
                {
                    chart.Controls[0].DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
                    // A monarch total of 22 is green, 6 is red.
                    Assert.Equal(Color.Green.ToArgb(), Centre(image, bars[0]));
                    Assert.Equal(Color.Red.ToArgb(), Centre(image, bars[1]));
                }
                // Closing matters because OpenChart expects exactly one chart form to be open.
                chart.Close();

                Ui.List(form, "-全て開く-", false);
                chart = OpenChart(form);
                // Drake is the explorer and appears as "[e] Drake". Both he and the admiral La
                // Hire are flagged in _admirals, and only La Hire, marked dormant = yes, is
                // flagged in _dormants.
                Assert.Equal(new[] { "Edward Black Prince", "[e] Drake", "La Hire" }, Ui.Get<string[]>(chart, "_texts"));
                Assert.Equal(new[] { false, true, true }, Ui.Get<bool[]>(chart, "_admirals"));
                Assert.Equal(new[] { false, false, true }, Ui.Get<bool[]>(chart, "_dormants"));
                chart.Close();
            }
        }

        static FormBarGraph OpenChart(FormMain form)
        {
            // DoEvents lets the chart form show before it is looked up; Single fails if none, or
            // more than one, is open.
            Ui.Call(form, "toolGraphtoolStripMenuItem_Click", null, EventArgs.Empty);
            Application.DoEvents();
            return Application.OpenForms.OfType<FormBarGraph>().Single();
        }

        /// <summary>
        /// Samples the pixel at the bar's centre; bar rectangles are in the drawn control's own
        /// coordinates, the same as the bitmap's.
        /// </summary>
        static int Centre(Bitmap image, RectangleF bar)
        {
            return image.GetPixel((int)(bar.X + bar.Width / 2), (int)(bar.Y + bar.Height / 2)).ToArgb();
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            // No profiles are given, so the About dialog is checked without any loaded data.
            TestData.Config(-1);
            string text = null;
            using (Ui.Answer("FormVersion", f =>
            {
                // The label text is captured inside the answerer, because the dialog is gone once
                // OK is pressed.
                text = Ui.Get<Label>(f, "labelMessage").Text;
                Ui.Get<Button>(f, "buttonOK").PerformClick();
            }))
            using (FormMain form = Ui.ShowMain())
            {
                Ui.Call(form, "helpVersionToolStripMenuItem_Click", null, EventArgs.Empty);
            }
            Assert.Contains(typeof(AppManager).Assembly.GetName().Version.ToString(), text);
        }

        [Fact]
        public void ExitSavesTheSettings()
        {
            TestData.Config(0, TestData.Profile("Kept"));
            Size size;
            using (FormMain form = Ui.ShowMain())
            {
                // The size is read back after setting it, so the comparison uses whatever size the
                // form actually took.
                form.Size = new Size(700, 500);
                size = form.Size;
                Ui.Call(form, "fileExittoolStripMenuItem_Click", null, EventArgs.Empty);
            }
            // PathConfig is a private static field of AppManager that names the file the exit
            // handler writes.
            string path = (string)typeof(AppManager).GetField("PathConfig", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            AppConfig saved;
            using (FileStream fs = new FileStream(path, FileMode.Open))
            {
                saved = (AppConfig)new XmlSerializer(typeof(AppConfig)).Deserialize(fs);
            }
            // The file is deleted before the asserts run, so a failed check does not leave it
            // behind for later tests.
            File.Delete(path);
            Assert.Equal(TestData.Profile("Kept"), saved.Profiles.Single());
            Assert.Equal(0, saved.OpenedProfile);
            Assert.Equal(size, saved.FormMainSize);
            Assert.Equal(FormWindowState.Normal, saved.FormMainState);
        }
    }
}
