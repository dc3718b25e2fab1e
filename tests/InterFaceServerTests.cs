using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using BussinessTool;
using Model;
using Model.login;
using Xunit;

namespace Tests
{
    public class InterFaceServerTests
    {
        private LoginInfo info = TestEnv.Login();

        /// <summary>
        /// 第三方开票软件：按 GBK 发一个请求，读回应答；等待时界面线程继续处理消息
        /// </summary>
        private static string Send(string body, string encoding = "GBK", int pause = 0)
        {
            // The request bytes are always GB2312, whatever `encoding` says; `encoding` only
            // changes the XML header. Declaring "UTF-8" over these bytes is how the 1001 case is
            // produced.
            Encoding gbk = Encoding.GetEncoding("GB2312");
            // The client runs on a pool thread so this thread can keep pumping messages while the
            // page hosting the server works.
            Task<string> client = Task.Run(() =>
            {
                using (TcpClient tcp = new TcpClient("127.0.0.1", 9527))
                {
                    NetworkStream stream = tcp.GetStream();
                    byte[] req = gbk.GetBytes("<?xml version=\"1.0\" encoding=\"" + encoding + "\"?><Service>" + body + "</Service>");
                    // pause > 0：请求分两段到达
                    stream.Write(req, 0, pause > 0 ? 40 : req.Length);
                    System.Threading.Thread.Sleep(pause);
                    if (pause > 0) stream.Write(req, 40, req.Length - 40);
                    MemoryStream reply = new MemoryStream();
                    // CopyTo returns only when the server closes the connection, so a reply counts
                    // as complete only after the server hangs up.
                    stream.CopyTo(reply);
                    return gbk.GetString(reply.ToArray());
                }
            });
            Stopwatch watch = Stopwatch.StartNew();
            // After 20 s the loop stops pumping and Result waits for the task. A failure on the
            // client thread surfaces here as an AggregateException.
            while (!client.IsCompleted && watch.ElapsedMilliseconds < 20000)
            {
                Ui.Pump();
            }
            return client.Result;
        }

        private static string Query(string sid, string fpdm, string fphm)
        {
            return Send("<Sid>" + sid + "</Sid><" + sid + "><Fpzl>90</Fpzl><Fpdm>" + fpdm + "</Fpdm><Fphm>" + fphm + "</Fphm></" + sid + ">");
        }

        [Fact]
        public void LicenceServerRefusesSoTheServiceDoesNotStart()
        {
            UserControlInterFaceServer.UserControlInterFaceServer page = new UserControlInterFaceServer.UserControlInterFaceServer(ref info, "接口服务");
            Ui.Host(page);
            Ui.Click(page, "btnStart_Click");
            RichTextBox res = Ui.Find<RichTextBox>(page, "txtServerRes");
            Stopwatch watch = Stopwatch.StartNew();
            // Wait only while the text still shows the connecting message, for at most 20 s.
            while (res.Text == "授权服务器连接中..." && watch.ElapsedMilliseconds < 20000)
            {
                Ui.Pump();
            }
            Assert.Equal("连接授权服务器失败，请联系管理员", res.Text);
        }

        [Fact]
        public void EachSidBehindTheLicenceCheck()
        {
            UserControlInterFaceServer.UserControlInterFaceServer page = new UserControlInterFaceServer.UserControlInterFaceServer(ref info, "接口服务");
            Ui.Host(page);
            // 授权通过之后的启动过程
            page.GetType().GetMethod("startTax", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, null);

            // These requests need the service started above; the licence check is bypassed.
            string issued = Send("<Sid>SID22</Sid><SID22><Fpzl>90</Fpzl><Hy>服务业</Hy><Fkdw>接口客户</Fkdw><Fkdwsbh>500103000000009</Fkdwsbh>"
                + "<Bz>接口</Bz><Kpr>接口</Kpr><Pmxx><Pmh><Xh>1</Xh><Pm>接口服务费</Pm><Ggxh></Ggxh><Jldw></Jldw><Szsm></Szsm><Dj>20</Dj><Sl>3</Sl><Je>60</Je></Pmh></Pmxx></SID22>");
            Assert.Contains("<Err_code>0000</Err_code>", issued);
            // Takes the text between <Fpdm> and the next '<'. It throws if the reply has no such
            // tag.
            string fpdm = issued.Split(new[] { "<Fpdm>" }, StringSplitOptions.None)[1].Split('<')[0];
            string fphm = issued.Split(new[] { "<Fphm>" }, StringSplitOptions.None)[1].Split('<')[0];
            WLFP_FPK fpk = AccessBLL.SelectFPKByFPDMAndFPHM(fpdm, fphm, info.Nsr_SBH);
            Assert.Equal("接口客户", fpk.FKFMC);
            // 20 × 3 = 60 from the line above, stored with two decimals.
            Assert.Equal("60.00", fpk.HJJE);

            Assert.Contains("<Err_code>0000</Err_code>", Query("SID23", fpdm, fphm));
            Assert.Contains("<Err_code>2002</Err_code>", Query("SID23", fpdm, "99999999"));
            Assert.Contains("<Err_code>0000</Err_code>", Query("SID24", fpdm, fphm));
            // The print log holds one tab-separated line per invoice: code, number, buyer, total.
            Assert.Contains(fpdm + "\t" + fphm + "\t接口客户\t60.00", File.ReadAllText(TestEnv.Bin + "Print.log"));
            Assert.Contains("<Err_code>0000</Err_code>", Query("SID25", fpdm, fphm));
            // SID25 changes the stored status to "20", so a second SID25 on the same invoice is
            // refused with 2004. The order of these calls matters.
            Assert.Equal("20", AccessBLL.SelectFPKByFPDMAndFPHM(fpdm, fphm, info.Nsr_SBH).FPZT_DM);
            Assert.Contains("<Err_code>2004</Err_code>", Query("SID25", fpdm, fphm));

            string qx = Send("<Sid>SID04</Sid>");
            Assert.Contains("<Fpzl>53</Fpzl><Hysq><HysqMx>商业</HysqMx><HysqMx>道路货物运输</HysqMx>", qx);
            Assert.Contains("<Err_code>1000</Err_code>", Send("<Sid>SID99</Sid>"));
            Assert.Contains("<Err_code>1001</Err_code>", Send("<Sid>SID04</Sid>", "UTF-8"));
            // 300 ms between the two parts checks that a request arriving in pieces is still read
            // whole.
            Assert.Contains("<Err_code>0000</Err_code>", Send("<Sid>SID04</Sid>", "GBK", 300));

            // 保持与金税盘的连接：定时发送 SID12
            MethodInfo sendJsp = page.GetType().GetMethod("SendJSP", BindingFlags.NonPublic | BindingFlags.Instance);
            object docJspCon = page.GetType().GetField("docJspCon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            // SendJSP takes a SID and the page's own docJspCon object.
            Assert.Contains("<Err_code>0000</Err_code>", (string)sendJsp.Invoke(page, new[] { "SID12", docJspCon }));
        }
    }
}
