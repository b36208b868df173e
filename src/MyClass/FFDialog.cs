/*
 * Static wrappers for the open-file, folder and save-file dialogs. Each one starts its dialog from
 * the ref path and shows it modally. On OK it writes the chosen path back and returns true;
 * otherwise it leaves path unchanged and returns false. The dialog is disposed after the choice.
 */
using System.Windows.Forms;

namespace MyClass
{
  /// <summary>
  /// 権限必要ない
  /// </summary>
  internal static class FFDialog
  {
    public static bool MyOpenFileDialog(ref string path, string filter, string title)
    {
      bool flag;
      OpenFileDialog dialog = new OpenFileDialog();
      dialog.Filter = filter;
      // FilterIndex is 1-based, so this preselects the first pair in the filter string.
      dialog.FilterIndex = 1;
      dialog.InitialDirectory = path;
      dialog.Title = title;
      if (dialog.ShowDialog() == DialogResult.OK)
      {
        // On OK the ref argument, which came in as a starting directory, now holds the full chosen
        // file name.
        path = dialog.FileName;
        flag = true;
      }
      else
      {
        flag = false;
      }
      dialog.Dispose();
      return flag;
    }

    public static bool MyOpenFolderDialog(ref string path, string caption)
    {
      bool flag;
      FolderBrowserDialog dialog = new FolderBrowserDialog();
      // The folder dialog opens at path, with the new-folder button hidden so only existing
      // folders can be chosen.
      dialog.SelectedPath = path;
      dialog.Description = caption;
      dialog.ShowNewFolderButton = false;
      if (dialog.ShowDialog() == DialogResult.OK)
      {
        path = dialog.SelectedPath;
        flag = true;
      }
      else
      {
        flag = false;
      }
      dialog.Dispose();
      return flag;
    }

    public static bool MySaveFileDialog(ref string path, string filter, string title)
    {
      bool flag;
      SaveFileDialog dialog = new SaveFileDialog();
      dialog.Filter = filter;
      dialog.FilterIndex = 1;
      dialog.InitialDirectory = path;
      dialog.Title = title;
      if (dialog.ShowDialog() == DialogResult.OK)
      {
        path = dialog.FileName;
        flag = true;
      }
      else
      {
        flag = false;
      }
      dialog.Dispose();
      return flag;
    }
  }
}
