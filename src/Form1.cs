/*
 * Checks every pass on a background thread when the button is pressed. Detection.GetAllMemo
 * supplies the passes and Detection.Go checks each one, and each finished ID or the first error
 * message is added to the list. The checkbox state is kept in IsJC on the window held in caozuo.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace LinkArtifactSocket
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 主窗口
        /// </summary>
        public static Form1 caozuo;
        /// <summary>
        /// 为true时无法抓取的地址不写入Error.txt
        /// </summary>
        public bool IsJC;

        public Form1()
        {
            InitializeComponent();
            // Each new window replaces the static reference, so caozuo is always the last Form1
            // built.
            caozuo = this;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            IsJC = checkBox1.Checked;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            listBox1.Items.Clear();
            new Thread(() =>
            {
                // An exception ends the run at that pass, so later passes go unchecked and only
                // its message is listed.
                try
                {
                    foreach (PassInfo pi in Detection.GetAllMemo())
                    {
                        Detection.Go(pi.ID);
                        AddLine(pi.ID + " 检测完成");
                    }
                }
                catch (Exception ex)
                {
                    AddLine(ex.Message);
                }
            }) { IsBackground = true }.Start();
        }

        private void AddLine(string line)
        {
            // BeginInvoke queues the add on the UI thread, which owns the ListBox, and returns
            // without waiting.
            listBox1.BeginInvoke(new MethodInvoker(() => listBox1.Items.Add(line)));
        }
    }
}
