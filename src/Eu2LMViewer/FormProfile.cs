/*
 * Dialog that creates or edits one profile: a name, folder and file paths, and a start and end
 * year. A non-negative index loads that entry of AppManager.MyConfig.Profiles into the boxes,
 * while -1 starts blank except for the default years. On OK both years are checked. The boxes are
 * then written into the stored entry in place, or appended as a new profile. The browse buttons
 * remember the last chosen folder and file, so later dialogs open near them.
 */
using System;
using System.Windows.Forms;
using MyClass;

namespace Eu2LMViewer
{
    public partial class FormProfile : Form
    {
        /// <summary>
        /// A value type, so changes reach the stored profile only through a ref to the array
        /// element.
        /// </summary>
        public struct SProfile
        {
            public string Name;
            public string PathMonarchs;
            public string PathLeaders;
            public string PathEvents;
            public string PathDb;
            public string PathTextcsv;
            public int YearStart;
            public int YearEnd;
        }
        /// <summary>
        /// Index of the profile being edited, or -1 for a new one; set by the constructor.
        /// </summary>
        private int _index = 0;

        /// <summary>
        /// Start point for the text.csv file dialog; the folder buttons also set it to the folder
        /// they chose.
        /// </summary>
        private string BeforeOpenFile;
        /// <summary>
        /// Start point for the folder dialogs; choosing text.csv sets it to that file's directory.
        /// </summary>
        private string BeforeOpenFolder;


        /// <summary>
        /// コンストラクタ(-1で新規作成,それ以外は変更)
        /// </summary>
        /// <param name="index"></param>
        public FormProfile(int index)
        {
            InitializeComponent();

            _index = index;
            if (index > -1)
            {
                this.Text = "プロファイル(" + AppManager.MyConfig.Profiles[index].Name + ")の内容変更";
                tBName.Text = AppManager.MyConfig.Profiles[index].Name;
                tBMonarchs.Text = AppManager.MyConfig.Profiles[index].PathMonarchs;
                tBLeaders.Text = AppManager.MyConfig.Profiles[index].PathLeaders;
                tBEvents.Text = AppManager.MyConfig.Profiles[index].PathEvents;
                tBDb.Text = AppManager.MyConfig.Profiles[index].PathDb;
                tBtextcsv.Text = AppManager.MyConfig.Profiles[index].PathTextcsv;
                tBGameStart.Text = AppManager.MyConfig.Profiles[index].YearStart.ToString();
                tBGameEnd.Text = AppManager.MyConfig.Profiles[index].YearEnd.ToString();
            }
            else
            {
                this.Text = "新しいプロファイル";
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            //フォームをクラスに保存する
            // Both years are checked before anything is written, so a bad year keeps the form
            // open and leaves the stored profile as it was.
            int year;
            // year only receives the parse results; FormtoProf parses both boxes again.
            if (!int.TryParse(tBGameStart.Text, out year) || !int.TryParse(tBGameEnd.Text, out year))
            {
                MessageBox.Show("年は数字で入力してください。", this.Text);
                // buttonOK has DialogResult.OK in the designer, so setting None here is what stops
                // the dialog from closing.
                this.DialogResult = DialogResult.None;
                return;
            }
            if (_index > -1)
            {
                // Passing the array element by ref changes the stored struct directly; a local
                // copy would leave the profile unchanged.
                FormtoProf(ref AppManager.MyConfig.Profiles[_index]);
            }
            else
            {
                SProfile work = new SProfile();
                FormtoProf(ref work);
                // ProfileAdd appends, so the new profile gets the last index.
                AppManager.ProfileAdd(work);
            }
            this.Close();
        }

        /// <summary>
        /// buttonOK_Click has already checked that both year boxes hold numbers.
        /// </summary>
        private void FormtoProf(ref SProfile prof)
        {
            prof.Name = tBName.Text;
            prof.PathMonarchs = tBMonarchs.Text;
            prof.PathLeaders = tBLeaders.Text;
            prof.PathEvents = tBEvents.Text;
            prof.PathDb = tBDb.Text;
            prof.PathTextcsv = tBtextcsv.Text;
            prof.YearStart = int.Parse(tBGameStart.Text);
            prof.YearEnd = int.Parse(tBGameEnd.Text);
        }

        private void buttonMonarchs_Click(object sender, EventArgs e)
        {
            // The start folder is the current box value if there is one, else the last chosen
            // folder, else the startup folder.
            string fol = BeforeOpenFolder;
            if (!string.IsNullOrEmpty(tBMonarchs.Text))
            {
                fol = tBMonarchs.Text;
            }
            if (string.IsNullOrEmpty(fol))
            {
                fol = Application.StartupPath;
            }

            // When the dialog returns true, fol holds the chosen path, and it also becomes the
            // start point for later browse buttons.
            if (FFDialog.MyOpenFolderDialog(ref fol, "Monarchsフォルダを選択してください。"))
            {
                tBMonarchs.Text = fol;
                BeforeOpenFile = fol;
                BeforeOpenFolder = fol;
            }
        }
        private void buttonLeaders_Click(object sender, EventArgs e)
        {
            // Same start-folder order and remembering as the Monarchs button, for the Leaders box.
            string fol = BeforeOpenFolder;
            if (!string.IsNullOrEmpty(tBLeaders.Text))
            {
                fol = tBLeaders.Text;
            }
            if (string.IsNullOrEmpty(fol))
            {
                fol = Application.StartupPath;
            }

            if (FFDialog.MyOpenFolderDialog(ref fol, "Leadersフォルダを選択してください。"))
            {
                tBLeaders.Text = fol;
                BeforeOpenFile = fol;
                BeforeOpenFolder = fol;
            }
        }
        private void buttonEvents_Click(object sender, EventArgs e)
        {
            // Same start-folder order and remembering, for the Events box.
            string fol = BeforeOpenFolder;
            if (!string.IsNullOrEmpty(tBEvents.Text))
            {
                fol = tBEvents.Text;
            }
            if (string.IsNullOrEmpty(fol))
            {
                fol = Application.StartupPath;
            }

            if (FFDialog.MyOpenFolderDialog(ref fol, "Eventsフォルダを選択してください。"))
            {
                tBEvents.Text = fol;
                BeforeOpenFile = fol;
                BeforeOpenFolder = fol;
            }
        }

        private void buttonDb_Click(object sender, EventArgs e)
        {
            // Same start-folder order and remembering, for the Db box.
            string fol = BeforeOpenFolder;
            if (!string.IsNullOrEmpty(tBDb.Text))
            {
                fol = tBDb.Text;
            }
            if (string.IsNullOrEmpty(fol))
            {
                fol = Application.StartupPath;
            }

            if (FFDialog.MyOpenFolderDialog(ref fol, "Dbフォルダを選択してください。"))
            {
                tBDb.Text = fol;
                BeforeOpenFile = fol;
                BeforeOpenFolder = fol;
            }
        }


        private void buttonTextcsv_Click(object sender, EventArgs e)
        {
            // Unlike the folder buttons, this starts from the last file, which may be a folder
            // chosen earlier.
            string fol = BeforeOpenFile;
            if (!string.IsNullOrEmpty(tBtextcsv.Text))
            {
                fol = tBtextcsv.Text;
            }
            if (string.IsNullOrEmpty(fol))
            {
                fol = Application.StartupPath;
            }

            if (FFDialog.MyOpenFileDialog(ref fol,
                "text.csv (text.csv)|*.csv",
                "text.cxvを選択してください。"))
            {
                tBtextcsv.Text = fol;
                BeforeOpenFile = fol;
                BeforeOpenFolder = System.IO.Path.GetDirectoryName(fol);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Leaves the profiles untouched; the designer gives this button DialogResult.Cancel.
            this.Close();
        }


    }
}
