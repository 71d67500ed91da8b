using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CourierSetup.Tools;
using System.Text.RegularExpressions;
using ErrorReporting;

namespace CourierSetup
{
    public partial class FTPBrowse : Form
    {
        /// <summary>
        /// Stays empty unless Select Folder is clicked, so closing the window another way leaves
        /// WebFolder empty.
        /// </summary>
        private string webFolder = string.Empty;
        public string WebFolder
        {
            get { return webFolder; }
        }

        public string line
        {
            set { lblLine5.Text = value; }
        }

        private string username = string.Empty;
        public string Username
        {
            set { username = value; }
        }

        private string password = string.Empty;
        public string Password
        {
            set { password = value; }
        }

        private string ftpAddress = string.Empty;
        public string FtpAddress
        {
            set { ftpAddress = value; }

        }

        public FTPBrowse()
        {
            InitializeComponent();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // TreeView.FullPath joins node texts with a backslash by default; it is changed to
                // the forward slash FTP paths use, e.g. "admin\includes" becomes
                // "/admin/includes".
                webFolder = @"/" + Regex.Replace(treeView1.SelectedNode.FullPath, @"\\", "/");
            }
            else
            {
                // With no node selected, the FTP root is picked.
                webFolder = "/";
            }
            this.Close();
        }

        private void FTPBrowse_Load(object sender, EventArgs e)
        {
            try
            {

                FtpClient ftpClient1 = new FtpClient();
                ftpClient1.Username = username;
                ftpClient1.Password = password;
                ftpClient1.Port = 21;
                ftpClient1.Server = ftpAddress;
                //instruct your FtpClient component to login to the FTP server and get the file listing

                string[] FileList;
                try
                {
                    ftpClient1.Login();

                    FileList = ftpClient1.GetFileList();
                }
                finally
                {
                    //remember to close your connection, also when the login or the listing fails

                    ftpClient1.Close();
                }

                //Loop through the content of FileList string array and populate the treeView
                //The fileter is set to add only the directories and exclude the files in the list (This works only for this FTP parser, may not work for all)

                foreach (string s in FileList)
                {
                    try
                    {
                        // Blank listing lines are skipped.
                        if (s != string.Empty)
                        {
                            // Keeps directory names and drops file names: a dot followed by two
                            // or more characters marks a file.
                            if (!Regex.Match(s, ".*?\\....").Success && !Regex.Match(s, ".*?\\...").Success)
                            {
                                treeView1.Nodes.Add(s, s);
                                // A placeholder child makes the node show an expand arrow;
                                // expanding it loads the real children.
                                treeView1.Nodes[s].Nodes.Add(s + "loading", "Loading...");
                            }

                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // A refused login or a lost connection is shown to the user.
                MessageBox.Show(ex.Message, this.Text);
            }
        }

        private void getDirectoryListing(string path, TreeNode node)
        {
            try
            {

                FtpClient ftpClient1 = new FtpClient();
                ftpClient1.Username = username;
                ftpClient1.Password = password;
                ftpClient1.Port = 21;
                ftpClient1.Server = ftpAddress;
                ftpClient1.RemotePath = path;
                //instruct your FtpClient component to login to the FTP server and get the file listing

                string[] FileList;
                try
                {
                    ftpClient1.Login();

                    FileList = ftpClient1.GetFileList();
                }
                finally
                {
                    //remember to close your connection, also when the login or the listing fails

                    ftpClient1.Close();
                }

                //Loop through the content of FileList string array and populate the treeView
                //The fileter is set to add only the directories and exclude the files in the list (This works only for this FTP parser, may not work for all)

                try
                {
                    // The placeholder key is the node name plus "loading", matching how it was
                    // added, so the node's key must equal its listed name.
                    node.Nodes[node.Name + "loading"].Remove();
                    foreach (string s in FileList)
                    {
                        try
                        {
                            if (s != string.Empty)
                            {
                                if (!Regex.Match(s, ".*?\\....").Success && !Regex.Match(s, ".*?\\...").Success)
                                {
                                    node.Nodes.Add(s, s);
                                    node.Nodes[s].Nodes.Add(s + "loading", "Loading...");
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorReportHandler.errorReporter.submitLog(ex, Constants.LOGEXTENDED);
                }
            }
            catch (Exception ex)
            {
                // A refused login or a lost connection is shown to the user.
                MessageBox.Show(ex.Message, this.Text);
            }
        }

        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {

            //format the node path
            string frmt = @"/" + e.Node.FullPath;
            frmt = Regex.Replace(frmt, @"\\", "/");

            // The listing is fetched on every expand, not only the first, over a new FTP
            // connection each time.
            getDirectoryListing(frmt, e.Node);
        }
    }
}
