/*
 * About dialog that, on load, replaces the designer text with the program name,
 * AppManager.MyVersion and a site address. Clicking the address opens it, and OK closes the
 * dialog.
 */
using System;
using System.Windows.Forms;

namespace Eu2LMViewer
{
  public partial class FormVersion : Form
  {
    public FormVersion()
    {
      InitializeComponent();
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    #region form

    private void FormVersion_Load(object sender, EventArgs e)
    {
      string version = "EU2LMViewer\nVesion ";
      version += AppManager.MyVersion;
      version += "\nCopyright (C) 2007 alrania All Rights Reserved.";
      
      labelMessage.Text = version;
      labelURL.Text = "http://viewer.example/";
    }

    private void labelURL_Click(object sender, EventArgs e)
    {
      // Opens whatever text the label holds, which was set in FormVersion_Load.
      MyLibrary.MyProcess.UrlOpen(labelURL.Text);
    }

    #endregion

  }
}
