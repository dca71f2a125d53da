using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using KW_ConfigTools;
using Xunit;

namespace KioskSuite.Tests.KWConfigTools
{
    /// <summary>
    /// The jobs behind the dialogs: access list editing, audit, server test, download, licence and
    /// event log, each started from the main window.
    /// </summary>
    [Collection("WinForms UI")]
    public class DialogJobsTests
    {
        static T Get<T>(Form f, string name) where T : Control
        {
            return (T)ToolUi.Find(f, name);
        }

        static void SetRow(string key, string name, object value)
        {
            SubMain.Settings[key, name][SubMain.Settings.current_value] = value;
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Starts a stand-in server (an exe beside the tests) and returns it once it listens.
        /// </summary>
        static Process StartServer(string exe, string args)
        {
            var p = Process.Start(new ProcessStartInfo("mono", exe + " " + args) { UseShellExecute = false, RedirectStandardOutput = true });
            p.StandardOutput.ReadLine();
            return p;
        }

        [Fact]
        public void AclEditorAddsRenamesAndDeletesDomainsAndPages()
        {
            ToolUi.Run(main =>
            {
                ToolUi.Modal<FormACLView>(() => ToolUi.Click(main, main.btnBrowsing_Access), acl =>
                {
                    var tree = Get<TreeView>(acl, "treeACL_View");
                    Get<ComboBox>(acl, "comboAccess_Type").SelectedIndex = 1;
                    Get<Button>(acl, "btnAdd_Domain").PerformClick();
                    // a name is changed as the label edit ends
                    MethodInfo afterEdit = typeof(TreeView).GetMethod("OnAfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance);
                    afterEdit.Invoke(tree, new object[] { new NodeLabelEditEventArgs(tree.Nodes[0], "kiosk.example") });
                    ToolUi.Modal<FormACLDomain>(() => Get<Button>(acl, "btnEdit").PerformClick(), dom =>
                    {
                        Assert.Equal("kiosk.example", Get<TextBox>(dom, "txtDomain").Text);
                        Get<Button>(dom, "btnOK").PerformClick();
                    });
                    Assert.Equal("kiosk.example", tree.Nodes[0].Text);
                    Get<Button>(acl, "btnAdd_Page").PerformClick();
                    Get<Button>(acl, "btnAdd_Page").PerformClick();
                    // a page is renamed as the label edit ends
                    TreeNode page = tree.Nodes[0].Nodes[0];
                    afterEdit.Invoke(tree, new object[] { new NodeLabelEditEventArgs(page, "/form.html") });
                    Assert.Equal("/form.html", page.Text);
                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    ToolUi.Answer(() => Get<Button>(acl, "btnDelete").PerformClick(), "Yes");
                    Get<Button>(acl, "btnAdd_Domain").PerformClick();
                    tree.Nodes[1].EndEdit(true);  // Escape on the new name
                    tree.SelectedNode = tree.Nodes[1];
                    ToolUi.Answer(() => Get<Button>(acl, "btnDelete").PerformClick(), "Yes");
                    Get<Button>(acl, "btnOK").PerformClick();
                });
                Assert.Equal(1, ToolUi.SavedValue("AccessList", "Access List Type"));
                Assert.Equal(1, ToolUi.SavedValue("AccessList", "Access List Count"));
                Assert.Equal("kiosk.example", ToolUi.SavedValue("AccessList", "Access List Entry 1"));
                Assert.Equal(1, ToolUi.SavedValue("AccessList", "Access List Entry 1 Page Count"));
                Assert.Contains(SubMain.Settings.KwSettings.Select("registry_value_name = 'Access List Entry 1 Page 1'"), r => "/form.html".Equals(r[SubMain.Settings.current_value]));

                // a protocol renamed to a name without ':' keeps its old name
                ToolUi.Modal<FormACLView>(() => ToolUi.Click(main, ToolUi.Find(main, "btnProtocol_Access")), acl =>
                {
                    var tree = Get<TreeView>(acl, "treeACL_View");
                    MethodInfo afterEdit = typeof(TreeView).GetMethod("OnAfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance);
                    Get<ComboBox>(acl, "comboAccess_Type").SelectedIndex = 1;  // Enabled
                    Get<Button>(acl, "btnAdd_Domain").PerformClick();
                    afterEdit.Invoke(tree, new object[] { new NodeLabelEditEventArgs(tree.Nodes[0], "kiosk:") });
                    Assert.Equal("Invalid Protocol Filter: Protocols must end with ':' or '://'.",
                        ToolUi.Answer(() => afterEdit.Invoke(tree, new object[] { new NodeLabelEditEventArgs(tree.Nodes[0], "kiosk") }), "OK"));
                    Assert.Equal("kiosk:", tree.Nodes[0].Text);
                    Get<Button>(acl, "btnOK").PerformClick();
                });
                Assert.Equal("kiosk:", ToolUi.SavedValue("AccessList", "Allowed Protocol1"));
            });
        }

        [Fact]
        public void DomainPageModeIsOneOfTwoAndKeptThroughSaveAndReload()
        {
            ToolUi.Run(main =>
            {
                ToolUi.Modal<FormACLView>(() => ToolUi.Click(main, main.btnBrowsing_Access), acl =>
                {
                    Get<ComboBox>(acl, "comboAccess_Type").SelectedIndex = 1;
                    Get<Button>(acl, "btnAdd_Domain").PerformClick();
                    Get<TreeView>(acl, "treeACL_View").Nodes[0].EndEdit(true);  // Escape keeps "New Entry"
                    ToolUi.Modal<FormACLDomain>(() => Get<Button>(acl, "btnEdit").PerformClick(), dom =>
                    {
                        ComboBox mode = Get<ComboBox>(dom, "comboPageMode");
                        Assert.Equal(new object[] { "Allow Listed Pages", "Revoke Listed Pages" }, mode.Items.Cast<object>());
                        mode.SelectedItem = "Allow Listed Pages";
                        Get<Button>(dom, "btnOK").PerformClick();
                    });
                    Get<Button>(acl, "btnOK").PerformClick();
                });
                Assert.Equal(1, ToolUi.SavedValue("AccessList", "Access List Entry 1 Page Type"));
                ToolUi.Answer(() => ToolUi.Menu(main, "Load from Registry").PerformClick(), "Yes");
                ToolUi.Modal<FormACLView>(() => ToolUi.Click(main, main.btnBrowsing_Access), acl =>
                {
                    var tree = Get<TreeView>(acl, "treeACL_View");
                    tree.SelectedNode = tree.Nodes[0];
                    ToolUi.Modal<FormACLDomain>(() => Get<Button>(acl, "btnEdit").PerformClick(), dom =>
                    {
                        Assert.Equal("Allow Listed Pages", Get<ComboBox>(dom, "comboPageMode").Text);
                        dom.Close();
                    });
                    acl.Close();
                });
            });
        }

        [Fact]
        public void SecurityAuditFlagsTheDefaultExitPasscode()
        {
            ToolUi.Run(main =>
            {
                ToolUi.Modal<FormSecurityAudit>(() => ToolUi.Menu(main, "Security Audit...").PerformClick(), f => f.Close());
                SecurityAuditItem item = SecurityAudit.PerformAudit().First(i => i.Summary.StartsWith("Exit passcode"));
                Assert.Equal("Exit passcode set to default value.", item.Summary);
                Assert.Equal(SecurityAuditLevel.Error, item.AuditLevel);

                SetRow("Security", "Password2", passcode.HashPassword("8642"));
                item = SecurityAudit.PerformAudit().First(i => i.Summary.StartsWith("Exit passcode"));
                Assert.Equal(SecurityAuditLevel.Information, item.AuditLevel);
                Assert.Contains("<tr class=\"info\">", item.ToHtml());
            });
        }

        [Fact]
        public void ServerTestReportsWhetherTheServersVersionIsNewEnough()
        {
            ToolUi.Run(main =>
            {
                ToolUi.ShowPanelOf(main, main.btnTestServer);
                main.comboConnType.SelectedIndex = 1;
                foreach (string version in new[] { "40705", "40704" })
                {
                    int port = FreePort();
                    using (Process server = StartServer("DormeRoServer.exe", port + " " + version))
                    {
                        try
                        {
                            SetRow("Data Transfer", "Server URL", "http://127.0.0.1:" + port + "/");
                            // the dialog reports from its worker, then closes itself
                            string shown = ToolUi.Answer(() => main.btnTestServer.PerformClick(), "OK");
                            Assert.Equal(version == "40705" ? "Success: Successfully communicated with DormeRo Server."
                                : "Failure: Failed to communicate with DormeRo Server.\r\n\r\nDetails:\r\nServer version is less than the minimum required.", shown);
                        }
                        finally { server.Kill(); server.WaitForExit(); }
                    }
                }
            });
        }

        [Fact]
        public void AsynchronousPostReportsAServerThatHangsUp()
        {
            Exception failed = null;
            var post = new KW_ConfigTools.Net.HttpPostFiles("http://127.0.0.1:" + KioskSuite.Tests.CSUtilityLib.NetCryptoLogTests.HangUpAfterTheRequest() + "/");
            post.Add(new KW_ConfigTools.Net.PostFile("ProcName", "0"));
            post.PostAsyncError += (s, e) => failed = e.exc;
            post.PostAsync(10000);
            SpinWait.SpinUntil(() => failed != null, 10000);
            Assert.IsType<WebException>(failed);
        }

        [Fact]
        public void DownloadWithAWrongMd5IsRefused()
        {
            int port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                ctx.Response.AddHeader("x-goog-hash", "md5=" + Convert.ToBase64String(new byte[16]));
                ctx.Response.OutputStream.Write(new byte[] { 1, 2, 3 }, 0, 3);
                ctx.Response.Close();
            }) { IsBackground = true }.Start();
            string installPath = SubMain.install_path;
            SubMain.install_path = Path.GetTempPath();
            try
            {
                ToolUi.Run(main =>
                {
                    SetRow("ConfigTool", "HelpDeskURL", "http://127.0.0.1:" + port + "/DormeRo_Help_Desk.exe");
                    Assert.Contains("appears to be corrupt", ToolUi.Answer(() => ToolUi.Menu(main, "Help Desk Tool...").PerformClick(), "OK"));
                    Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "DormeRo_Help_Desk.exe")));
                });
            }
            finally { SubMain.install_path = installPath; listener.Close(); File.Delete(Path.Combine(Path.GetTempPath(), "DormeRo_Help_Desk.exe")); }
        }

        [Fact]
        public void LicenceDialogRefusesAKey()
        {
            ToolUi.Run(main =>
            {
                ToolUi.Modal<FormKWLicense>(() => ToolUi.Menu(main, "License...").PerformClick(), lic =>
                {
                    Get<TextBox>(lic, "txtSingle_Lic_Key").Text = "ABCD-EFGH-IJKL-MNOP";
                    Assert.Equal("Invalid License", ToolUi.Answer(() => Get<Button>(lic, "btnSave_License").PerformClick(), "OK").Split(':')[0]);
                    lic.Close();
                });
                Assert.NotEqual("ABCD-EFGH-IJKL-MNOP", SubMain.Settings["License", "Key"][SubMain.Settings.current_value]);
            });
        }

        [Fact]
        public void EventLogViewerListsAnEntryTheToolLogged()
        {
            string message = "config tool test entry " + Guid.NewGuid().ToString("N");
            CS_Utility_Lib.Utils.LogEvent("DormeRo Config Tool", message, EventLogEntryType.Information);
            ToolUi.Run(main =>
            {
                ToolUi.Modal<FormEventLog>(() => ToolUi.Menu(main, "Event Log...").PerformClick(), f =>
                {
                    ListView list = Get<ListView>(f, "listLogs");
                    // the entries are read after the window first paints
                    ToolUi.WaitFor(() => list.Items.Count > 0);
                    Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text == message));
                    f.Close();
                });
            });
        }
    }
}
