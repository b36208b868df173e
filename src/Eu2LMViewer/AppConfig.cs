/*
 * Holds the settings kept between runs: main and bar-graph window sizes and positions, the last
 * CSV path, the open profile index and the profile list. GetInstance creates one shared instance
 * on first call and returns it after that.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Eu2LMViewer
{
    public class AppConfig
    {
        public Size FormMainSize;
        public Point FormMainPoint;
        public FormWindowState FormMainState;
        public Size FormBarGraphSize;
        public Point FormBarGraphPoint;

        public string BeforeOpenCSVPath;

        /// <summary>
        /// Stays -1 unless a value is set or restored from the saved XML.
        /// </summary>
        public int OpenedProfile = -1;

        public FormProfile.SProfile[] Profiles;

        private AppConfig()
        {
        }

        static AppConfig instance;

        public static AppConfig GetInstance()
        {
            if (instance == null)
            {
                instance = new AppConfig();
            }
            return instance;
        }

    }
}
