/*
 * Keeps application-wide state in static fields and saves the AppConfig settings as
 * EU2LMViewer.xml in the application's startup folder. The static constructor runs before any
 * member is first used and loads that file when it exists. MyClose writes the current settings
 * back over it. ProfileAdd and ProfileDelete rebuild the Profiles array, which the constructor
 * makes non-null at start.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;

namespace Eu2LMViewer
{
    public static class AppManager
    {
        public const string AppTitle = "EU2LMViewer";
        static string PathConfig;
        public static AppConfig MyConfig;
        public static string MyVersion;
        public static FormMain.CCountry[] Countries;
        public static string[] Provinces;


        static AppManager()
        {
            MyConfig = AppConfig.GetInstance();
            PathConfig = Application.StartupPath + @"\EU2LMViewer.xml";

            Assembly myAssembly = Assembly.GetExecutingAssembly();
            MyVersion = myAssembly.GetName().Version.ToString();

            // With no saved file, MyConfig stays the new instance from GetInstance, with its field
            // defaults.
            if (File.Exists(PathConfig))
            {
                XmlSerializer xs = new XmlSerializer(typeof(AppConfig));
                FileStream fs = new FileStream(PathConfig, FileMode.Open);
                try
                {
                    MyConfig = (AppConfig)xs.Deserialize(fs);
                }
                finally
                {
                    fs.Close();
                    fs.Dispose();
                }
            }

            if (MyConfig.Profiles == null)
            {
                //もし,保存されていなかったら新規作成
                MyConfig.Profiles = new FormProfile.SProfile[0];
            }
        }

        public static void MyClose()
        {
            XmlSerializer xs = new XmlSerializer(typeof(AppConfig));
            // FileMode.Create replaces any existing file, so the XML holds only the current
            // settings.
            FileStream fs = new FileStream(PathConfig, FileMode.Create);
            xs.Serialize(fs, MyConfig);
            fs.Close();
            fs.Dispose();
        }

        /// <summary>
        /// プロファイル名,その他をProfileクラスに追加
        /// </summary>
        public static void ProfileAdd(FormProfile.SProfile prof)
        {
            // The array grows by one and prof goes last: with two stored profiles there are now
            // three, and prof is at index 2.
            FormProfile.SProfile[] temps = (FormProfile.SProfile[])MyConfig.Profiles.Clone();

            MyConfig.Profiles = new FormProfile.SProfile[temps.Length + 1];
            temps.CopyTo(MyConfig.Profiles, 0);
            MyConfig.Profiles[MyConfig.Profiles.Length - 1] = prof;
        }

        /// <summary>
        /// 指定したIndexのプロファイルを削除する
        /// </summary>
        public static void ProfileDelete(int index)
        {
            FormProfile.SProfile[] temps = (FormProfile.SProfile[])MyConfig.Profiles.Clone();

            // Copies every profile except the one at index into an array one shorter, in the same
            // order: deleting index 1 of three leaves the old 0 and 2 at positions 0 and 1. index
            // must be a valid position in the current array.
            MyConfig.Profiles = new FormProfile.SProfile[temps.Length - 1];
            int c = 0;
            for (int i = 0; i < temps.Length; i++)
            {
                if (i != index)
                {
                    MyConfig.Profiles[c] = temps[i];
                    c++;
                }
            }
        }

    }
}
