using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CourierSetup;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CourierSetup.Tests
{
    /// <summary>
    /// FTPBrowse against pyftpdlib on 127.0.0.1 port 21, serving a small shop tree.
    /// </summary>
    public class FtpBrowseTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own uniquely named root
        /// folder.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "shop-" + Guid.NewGuid().ToString("N"));
        readonly Process server;

        public FtpBrowseTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "admin", "includes"));
            Directory.CreateDirectory(Path.Combine(root, "catalog"));
            // Files are placed next to the folders so the test can check that only folders appear
            // in the tree.
            File.WriteAllText(Path.Combine(root, "index.php"), "x");
            File.WriteAllText(Path.Combine(root, "general.js"), "x");
            File.WriteAllText(Path.Combine(root, "admin", "login.php"), "x");
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p 21 -u shop -P secret -d " + root) { UseShellExecute = false, RedirectStandardError = true });
            // Polls for up to about ten seconds (100 tries, 100 ms apart) until the server accepts
            // a connection.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", 21)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            // If the server never starts, its error output goes into the failure message.
            throw new Exception("FTP server did not start: " + server.StandardError.ReadToEnd());
        }

        public void Dispose()
        {
            // The server is killed and waited for before its root folder is deleted.
            server.Kill();
            server.WaitForExit();
            Directory.Delete(root, true);
        }

        static T Field<T>(FTPBrowse form, string name)
        {
            // Reads a private instance field by its designer name; a wrong name makes GetField
            // return null and GetValue throw NullReferenceException.
            return (T)typeof(FTPBrowse).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static FTPBrowse Open(string password)
        {
            FTPBrowse form = new FTPBrowse();
            form.FtpAddress = "127.0.0.1";
            form.Username = "shop";
            form.Password = password;
            // The tests expect the connection and the top-level listing to be done once Show
            // returns.
            form.Show();
            return form;
        }

        [Fact]
        public void ListsFoldersExpandsAndSelects()
        {
            FTPBrowse form = Open("secret");
            TreeView tree = Field<TreeView>(form, "treeView1");
            Assert.Equal(new[] { "admin", "catalog" }, Names(tree.Nodes));

            // Nodes are looked up by key, so the form is expected to key each node by its folder
            // name.
            TreeNode admin = tree.Nodes["admin"];
            admin.Expand();
            Assert.Equal(new[] { "includes" }, Names(admin.Nodes));

            tree.SelectedNode = admin.Nodes["includes"];
            Field<Button>(form, "btnSelect").PerformClick();
            // A nested selection is expected as a rooted path joined with slashes.
            Assert.Equal("/admin/includes", form.WebFolder);

            form = Open("secret");
            Field<TreeView>(form, "treeView1").SelectedNode = null;
            Field<Button>(form, "btnSelect").PerformClick();
            // With no node selected, Select gives the root "/".
            Assert.Equal("/", form.WebFolder);
        }

        [Fact]
        public void RefusedLoginLeavesTreeEmpty()
        {
            // The refusal is shown in a message box, which this timer reads and closes.
            string shown = null;
            // A Windows Forms timer ticks on the UI thread, and it keeps ticking while the message
            // box's modal loop runs inside Show, so it can find and close the box.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                    if (!(open is FTPBrowse)) { shown = open.Text; open.Close(); timer.Stop(); return; }
            };
            timer.Start();
            FTPBrowse form = Open("wrong");
            timer.Stop();
            Assert.Equal("FTP Browser", shown);
            Assert.Empty(Field<TreeView>(form, "treeView1").Nodes);
            form.Close();
            // Closing without pressing Select leaves WebFolder empty.
            Assert.Equal(string.Empty, form.WebFolder);
        }

        static string[] Names(TreeNodeCollection nodes)
        {
            string[] names = new string[nodes.Count];
            for (int i = 0; i < nodes.Count; i++) names[i] = nodes[i].Text;
            // Sorted so the comparison does not depend on the order the server lists the folders
            // in.
            Array.Sort(names);
            return names;
        }
    }
}
