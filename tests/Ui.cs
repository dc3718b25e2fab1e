using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BussinessTool.form;

namespace Tests
{
    /// <summary>
    /// 界面测试：把页面放进窗口显示，模拟输入和点击；提示框由定时器记录内容后按预定回答关闭
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// These are shared by every test; Host resets them.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        public static readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        /// <summary>下一个弹出的其他模态窗口交给它处理</summary>
        public static Action<Form> OnForm;
        private static System.Windows.Forms.Timer closer;
        private static Form last;

        public static Form Host(Control page)
        {
            if (closer == null)
            {
                // A Forms timer ticks on the UI thread only while messages are processed, inside a
                // modal loop or Pump, every 50 ms.
                closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += CloseDialogs;
                closer.Start();
            }
            Messages.Clear();
            Answers.Clear();
            OnForm = null;
            // Only one hosted page stays open at a time.
            if (last != null) last.Dispose();
            Form form = last = new Form { ClientSize = new Size(1024, 720) };
            form.Controls.Add(page);
            form.Show();
            form.Activate();
            Pump();
            return form;
        }

        private static void CloseDialogs(object sender, EventArgs e)
        {
            // ToList takes a snapshot, because setting DialogResult closes the dialog and changes
            // OpenForms.
            foreach (FormChooseDialog dialog in Application.OpenForms.OfType<FormChooseDialog>().Where(d => d.Visible).ToList())
            {
                Messages.Add(dialog.lblMsg.Text);
                // With no queued answer, a dialog is answered OK.
                dialog.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
            }
            // Without a handler, another modal form stays open until the test's 20 s waits or its
            // own handling close it.
            Form other = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && !(f is FormChooseDialog));
            if (other != null && OnForm != null)
            {
                Action<Form> handle = OnForm;
                // The handler is cleared before use, so each one handles exactly one form.
                OnForm = null;
                // BeginInvoke runs the handler after this tick returns, so dialogs the handler
                // opens can still be closed by later ticks.
                other.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        handle(other);
                    }
                    catch (Exception ex)
                    {
                        Messages.Add(ex.ToString());
                        // A failing handler is recorded and the form aborted, so the modal call
                        // returns instead of hanging.
                        other.DialogResult = DialogResult.Abort;
                    }
                }));
            }
        }

        public static void Pump()
        {
            // About 50 ms of processing, roughly one timer interval.
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Find<T>(Control page, string name) where T : Control
        {
            // Searches nested controls. Throws if the name is absent or the control has another
            // type.
            return (T)page.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// 进入输入框并输入文字，再离开
        /// </summary>
        public static void Type(Control page, string name, string text)
        {
            Control box = page.Controls.Find(name, true)[0];
            box.Focus();
            Pump();
            box.Text = text;
            Pump();
        }

        /// <summary>
        /// 点击页面上的按钮（调用页面自己的事件处理方法）
        /// </summary>
        public static void Click(object page, string handler, object sender = null)
        {
            page.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .Invoke(page, new object[] { sender ?? page, EventArgs.Empty });
            Pump();
        }
    }
}
