using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.customControl;
using Xunit;

namespace Tests
{
    public class CommonTests
    {
        [Fact]
        public void IniFileReadsThroughKernel32StandIn()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ini" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The reader is given a backslash path while the file was written through
            // Path.Combine.
            string path = dir.Replace('/', '\\') + "\\Version.ini";
            File.WriteAllText(Path.Combine(dir, "Version.ini"), "[Common]\nIsCopy = 5 # note\n");
            // Section and key lookups ignore case, and the trailing "# note" is not part of the
            // value.
            Assert.Equal("5", IniFile.ReadValue("common", "iscopy", path));
            Assert.Equal("0", IniFile.ReadIntValue("common", "IsDownLoad", path));
            // Writing a new key must keep the existing IsCopy entry.
            IniFile.IniWriteValue("common", "IsDownLoad", "1", path);
            Assert.Equal("1", AutoInvokeUpdate.GetVersion("common", "IsDownLoad", path));
            Assert.Equal("5", IniFile.ReadValue("common", "IsCopy", path));
        }

        [Fact]
        public void StringUtilityInitialsAndIndustry()
        {
            Assert.Equal("BJSM1", StringUtility.str_Chinese("北京商贸1"));
            Assert.True(StringUtility.ValiContainsStr(MyEnumType.HY_Arr, "道路货物运输"));
            Assert.False(StringUtility.ValiContainsStr(MyEnumType.HY_Arr, "道路"));
        }

        [Fact]
        public void LayoutSavedAndLoadedAndNodesEdited()
        {
            string dir = Path.Combine(Path.GetTempPath(), "xml" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "fp.xml");
            Panel panel = new Panel();
            panel.Controls.Add(new TextBox { Name = "FKFMC" });
            panel.Controls.Add(new ListView { Name = "mylv", MultiSelect = false });
            panel.Controls.Add(new Label { Name = "lblTitle", Text = "标题" });
            new MyXml(file).SaveControl(panel);
            // 单选按钮没有 Tag 时保存失败，原来的票面文件保留
            panel.Controls.Add(new RadioButton { Name = "rad1" });
            new MyXml(file).SaveControl(panel);
            Panel loaded = new Panel();
            new MyXml(file).LoadCustomControl(loaded);
            // Controls come back in the order they were saved, and the failed second save added
            // nothing.
            Assert.Equal(new[] { "FKFMC", "mylv", "lblTitle" }, new[] { loaded.Controls[0].Name, loaded.Controls[1].Name, loaded.Controls[2].Name });
            Assert.Equal(3, loaded.Controls.Count);

            // Two kpy nodes share kpybm 1 and are not adjacent; Delete must remove every match,
            // leaving only kpybm 2, whose zt was set to 1 before the delete.
            File.WriteAllText(file, "<root><kpy kpybm=\"1\" zt=\"0\"/><kpy kpybm=\"1\" zt=\"0\"/><kpy kpybm=\"2\" zt=\"0\"/><kpy kpybm=\"1\" zt=\"0\"/></root>");
            MyXml xml = new MyXml(file);
            Assert.True(xml.SetXmlListNodeAttByNodeAtt("kpy", "zt", "1"));
            Assert.True(xml.Delete("kpy", "", "", "kpybm", "1"));
            Assert.Equal(new[] { "2" }, new MyXml(file).GetXmlNodeAttributesList("kpy", "kpybm"));
            Assert.Equal(new[] { "1" }, new MyXml(file).GetXmlNodeAttributesList("kpy", "zt"));
        }

        [Fact]
        public void NoticeRowMadeByTheDesignerLoads()
        {
            ucTzgg row = new ucTzgg { SFYD = "1", XXBT = "系统升级通知", XXFBRQ = "2026年12月13日" };
            Ui.Host(row);
            Assert.Equal("系统升级通知", Ui.Find<Label>(row, "lbltitle").Text);
            Assert.Equal("【已读】", Ui.Find<Label>(row, "lblsfyd").Text);
        }

        [Fact]
        public void AutoUpdateDownloadsNewerFileAndCloses()
        {
            // The updater runs from a private copy of the binaries so its downloads and version
            // files do not touch the test directory.
            string bin = AppDomain.CurrentDomain.BaseDirectory + "/";
            string work = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            foreach (string f in Directory.GetFiles(bin))
            {
                File.Copy(f, Path.Combine(work, Path.GetFileName(f)));
            }
            // The local list has a.txt and b.txt at version 1; the server lists a.txt at 2, so
            // only a.txt is fetched.
            File.WriteAllText(Path.Combine(work, "Libinfo.xml"), "<filesinfo><file name=\"a.txt\" version=\"1\" relpath=\"doc\"/><file name=\"b.txt\" version=\"1\" relpath=\"doc\"/></filesinfo>");
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:8765/");
            server.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext c = server.GetContext();
                        // Any path other than Libinfo.xml gets "new " plus the path, so a
                        // downloaded file shows which URL was requested.
                        string body = c.Request.Url.AbsolutePath == "/Libinfo.xml"
                            ? "<filesinfo><file name=\"a.txt\" version=\"2\" relpath=\"doc\"/><file name=\"b.txt\" version=\"1\" relpath=\"doc\"/></filesinfo>"
                            : "new " + c.Request.Url.AbsolutePath;
                        byte[] b = Encoding.UTF8.GetBytes(body);
                        c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo("mono", "AutoUpdate.exe autoUpdate=true,autoClose=true");
                psi.WorkingDirectory = work;
                psi.UseShellExecute = false;
                // MONO_IOMAP=all makes Mono ignore case and accept backslashes in paths.
                psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                // The updater sets its labels from its worker thread; Mono's X11 driver now and
                // then crashes or hangs on that (a hung run may leave a file half written), so a
                // run that does not end cleanly within 60 s is tried again.
                void Update()
                {
                    for (int i = 0; i < 3; i++)
                    {
                        Process run = Process.Start(psi);
                        // After three failed tries the loop just returns; the assertions below
                        // then report the failure.
                        if (run.WaitForExit(60000) && run.ExitCode == 0) return;
                        if (!run.HasExited) run.Kill();
                    }
                }
                Update();
                Assert.Equal("new /doc/a.txt", File.ReadAllText(Path.Combine(work, "gswlfptp/doc/a.txt")));
                Assert.False(File.Exists(Path.Combine(work, "gswlfptp/doc/b.txt")));
                Assert.Contains("name=\"a.txt\" version=\"2\"", File.ReadAllText(Path.Combine(work, "Libinfo.xml")));
                // A finished update sets IsDownLoad back to 0 and IsCopy to 1.
                Assert.Equal("0", IniFile.ReadValue("common", "IsDownLoad", work + "/Version.ini"));
                Assert.Equal("1", IniFile.ReadValue("common", "IsCopy", work + "/Version.ini"));

                // 版本文件损坏：下载全部文件，重建版本文件
                File.WriteAllText(Path.Combine(work, "Libinfo.xml"), "<filesinfo><file name=");
                Update();
                // b.txt is fetched now because the broken list forces every file to be downloaded.
                Assert.Equal("new /doc/b.txt", File.ReadAllText(Path.Combine(work, "gswlfptp/doc/b.txt")));
                Assert.Contains("name=\"b.txt\" version=\"1\"", File.ReadAllText(Path.Combine(work, "Libinfo.xml")));
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
