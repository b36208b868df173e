/*
 * Holds the helpers the tests share. Ui reaches private fields and handlers by reflection and
 * answers modal dialogs with polling timers. TestData writes a small set of Shift-JIS game files
 * into a fresh temp folder the first time it is used, builds profiles that point at them and
 * installs a new AppConfig in AppManager. Tests call TestData.Config before Ui.ShowMain so that
 * the form starts from that config. Each Answer timer must exist before the call that opens its
 * dialog, because a modal dialog blocks the test until a tick closes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;

namespace Eu2LMViewer.Tests
{
    /// <summary>
    /// Reaches FormMain's private parts the way its own menus and buttons do.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Includes instance and static, public and private members, so one lookup finds both
        /// designer fields and private handlers.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                // The method is looked up by name alone, so a name shared by overloads would make
                // the lookup ambiguous.
                return target.GetType().GetMethod(method, Any).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception with its stack trace, so that a test sees
                // the real failure instead of TargetInvocationException.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static T Get<T>(object target, string field)
        {
            // Reads fields only, not properties, and the cast must match the field's actual type.
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        public static void Set(object target, string field, string text)
        {
            Get<TextBox>(target, field).Text = text;
        }

        /// <summary>
        /// While the returned timer lives, every modal form of the named type that opens gets answered.
        /// </summary>
        public static Timer Answer(string formType, Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread, so it only fires while messages are
            // pumped: inside a modal dialog's loop or a DoEvents call.
            Timer timer = new Timer { Interval = 50 };
            // Remembers the last form it answered, so a dialog still closing is not answered
            // twice. An answer that leaves the form open must also do the follow-up clicks itself,
            // as the profile edit test does.
            Form answered = null;
            timer.Tick += (s, e) =>
            {
                // Matches on the short type name and visibility only, so any visible form of that
                // type qualifies.
                Form form = Application.OpenForms.Cast<Form>()
                    .FirstOrDefault(f => f.GetType().Name == formType && f.Visible && f != answered);
                if (form != null)
                {
                    answered = form;
                    answer(form);
                }
            };
            timer.Start();
            // The caller owns the timer; disposing it, usually through using, stops the answering.
            return timer;
        }

        public static FormMain ShowMain()
        {
            FormMain form = new FormMain();
            form.Show();
            // Pumps the messages that showing the form queued, so startup work and the dialogs it
            // raises finish before the test checks anything.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Opens one of the three profile menus and clicks its entry for a profile.
        /// </summary>
        public static void ClickProfileMenu(FormMain form, string menu, int index)
        {
            ToolStripMenuItem owner = Get<ToolStripMenuItem>(form, menu);
            // Runs the drop-down handler with the menu as sender so that its entries exist before
            // one is clicked; the index is the profile's position.
            Call(form, "ToolStripMenuItem_DropDownOpening", owner, EventArgs.Empty);
            owner.DropDownItems[index].PerformClick();
        }

        public static ToolStripComboBox Countries(FormMain form)
        {
            return Get<ToolStripComboBox>(form, "countryToolStripComboBox");
        }

        /// <summary>
        /// Chooses a country as shown in the box and presses 君主 or 指揮官.
        /// </summary>
        public static ListView List(FormMain form, string country, bool monarchs)
        {
            ToolStripComboBox box = Countries(form);
            // Selects the item by its displayed text, and First throws if no item shows that text.
            box.SelectedItem = box.Items.Cast<object>().First(c => c.ToString() == country);
            Call(form, monarchs ? "viewMToolStripButton_Click" : "viewLToolStripButton_Click", null, EventArgs.Empty);
            return Get<ListView>(form, "listView1");
        }

        public static string[] Row(ListView list, int index)
        {
            // Includes sub-item 0, the item's own text, so the array starts with the country
            // column.
            return list.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }
    }

    /// <summary>
    /// A small profile written as Shift-JIS files, and a fresh config that points at it.
    /// </summary>
    internal static class TestData
    {
        /// <summary>
        /// A new GUID-named folder for each run keeps runs from reading each other's files.
        /// </summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "eu2lm-tests-" + Guid.NewGuid().ToString("N"));

        static TestData()
        {
            // Only ENG, FRA, CAS, TXT and NOF are expected to survive this file. LONG and AB have
            // the wrong length, and the XYZ line has no ';'.
            Write("Db/country.csv", "ENG;x;\nFRA;x;\nCAS;x;\nTXT;x;\nNOF;x;\nLONG;x;\nAB;x;\nXYZ\n");
            // The lower-case eng key must still name ENG. CASTILE is too long to name CAS, and the
            // NOF line has no trailing field.
            Write("text.csv", "eng;イングランド;x\nFRA;フランス;x\nCASTILE;カスティーリャ;x\nNOF;ノーファイル\n");
            Write("Db/province.csv", "1;London;x\n2;Paris;x\n");
            Write("Monarchs/monarchs.eng",
                "# England\n" +
                "historicalmonarch = {\n\tid = { type = 6 id = 1 }\n\tname = \"Henry V\"\n" +
                "\tstartdate = { day = 1 month = march year = 1413 }\n\tdeathdate = { day = 31 month = august year = 1422 }\n" +
                "\tDIP = 6\n\tADM = 7\n\tMIL = 9\n\tdormant = no\n\tremark = \"Agincourt\"\n}\n" +
                "historicalmonarch = {\n\tid = { type = 6 id = 2 }\n\tname = \"Henry VI\"\n" +
                "\tstartdate = { day = 1 month = september year = 1422 }\n\tdeathdate = { day = 4 month = march year = 1461 }\n" +
                "\tDIP = 3 ADM = 2 MIL = 1\n\tdormant = yes\n}\n");
            // France's first entry uses the flat idtype key, a commented-out name, a
            // two-digit-short year, an unknown month and an enddate in place of deathdate. The
            // second entry has no dates at all.
            Write("Monarchs/monarchs.fra",
                "historicalmonarch = {\n\tidtype = 7\n\tname = \"Charles VII\"\n\t# name = \"Louis\"\n" +
                "\tstartdate = { day = 5 month = june year = 800 }\n\tenddate = { month = foo year = 1461 }\n}\n" +
                "historicalmonarch = {\n\tid = { type = 3 id = 9 }\n\tname = \"Jean\"\n}\n");
            // An upper-case extension still has to count as CAS's file.
            Write("Monarchs/monarchs.CAS", "historicalmonarch = {\n\tname = \"Juan\"\n}\n");
            Write("Leaders/leaders.eng",
                "historicalleader = {\n\tid = { type = 4 id = 10 }\n\tname = \"Edward Black Prince\"\n\tcategory = general\n\tlocation = 236\n" +
                "\tstartdate = { day = 1 month = january year = 1419 }\n\tdeathdate = { day = 8 month = june year = 1476 }\n" +
                "\trank = 2\n\tmovement = 4 fire = 3 shock = 5 siege = 1\n\tdormant = no\n}\n" +
                "historicalleader = {\n\tid = { type = 4 id = 11 }\n\tname = \"Drake\"\n\tcategory = explorer\n" +
                "\tstartdate = { year = 1540 }\n\tdeathdate = { year = 1596 }\n\tmovement = 3 fire = 2 shock = 2 siege = 0\n}\n");
            Write("Leaders/leaders.fra",
                "historicalleader = {\n\tid = { type = 5 id = 20 }\n\tname = \"La Hire\"\n\tcategory = admiral\n" +
                "\tstartdate = { year = 1420 }\n\tdeathdate = { year = 1443 }\n\tmovement = 1 fire = 1 shock = 1 siege = 1\n\tdormant = yes\n}\n");
            // The txt extension is expected not to give the TXT tag a file.
            Write("Leaders/leaders.txt", "historicalleader = {\n\tname = \"Ghost\"\n}\n");
        }

        static void Write(string file, string text)
        {
            string path = Path.Combine(Root, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Code page 932 is Shift-JIS; the readers are expected to decode the Japanese names
            // from it.
            File.WriteAllText(path, text, Encoding.GetEncoding(932));
        }

        /// <summary>
        /// Every profile points at the same files under Root, with the years 1419 to 1819 that the
        /// chart and edit tests rely on.
        /// </summary>
        public static FormProfile.SProfile Profile(string name)
        {
            FormProfile.SProfile p = new FormProfile.SProfile();
            p.Name = name;
            p.PathMonarchs = Path.Combine(Root, "Monarchs");
            p.PathLeaders = Path.Combine(Root, "Leaders");
            p.PathEvents = Root;
            p.PathDb = Path.Combine(Root, "Db");
            p.PathTextcsv = Path.Combine(Root, "text.csv");
            p.YearStart = 1419;
            p.YearEnd = 1819;
            return p;
        }

        /// <summary>
        /// Replaces AppManager's config with a new one holding these profiles, the given one open.
        /// </summary>
        public static AppConfig Config(int opened, params FormProfile.SProfile[] profiles)
        {
            // The true flag lets the instance be built even if AppConfig's parameterless
            // constructor is not public.
            AppConfig config = (AppConfig)Activator.CreateInstance(typeof(AppConfig), true);
            config.Profiles = profiles;
            config.OpenedProfile = opened;
            // Replaces the shared static config that FormMain reads when it starts, so every test
            // begins from just these profiles.
            AppManager.MyConfig = config;
            return config;
        }
    }
}
