/*
 * Shows a reachability table for a list of address and user pairs and pings them again every few
 * seconds. LstIP must be assigned before the form is shown; the Shown handler turns it into one
 * list row per entry, sizes MyTask to match, pings once and starts the 3000 ms timer. Each tick
 * pings every row again until the twentieth tick closes the form. Closing stops the timer and
 * empties LstIP, the same list object the caller assigned.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AC1Play
{
    public partial class FormPing : Form
    {
        public List<IPsInfo> LstIP;
        /// <summary>
        /// One slot per list row, reused by every ping round; its length is fixed when the rows are
        /// built.
        /// </summary>
        private Task[] MyTask;
        /// <summary>
        /// Counts timer ticks and is never reset, so the form closes on the 20th tick, about 60
        /// seconds after being shown.
        /// </summary>
        private int Loops;

        //------------------------------------
        public FormPing()
        {
            InitializeComponent();
        }
        //------------------------------------
        private void FormPing_Shown(object sender, EventArgs e)
        {
            InitializeListView();
            Text = String.Format("Online ({0})", listViewResults.Items.Count);
            StartPing();
            Timer_Auto.Start();
        }
        //------------------------------------
        private void FormPing_FormClosing(object sender, FormClosingEventArgs e)
        {
            Timer_Auto.Stop();
            LstIP.Clear();
        }
        //------------------------------------
        private void Timer_Auto_Tick(object sender, EventArgs e)
        {
            // Tick 20 closes instead of pinging: the round from Shown plus ticks 1 to 19 make
            // twenty rounds in all.
            if (++Loops == 20)
            {
                Close();
                return;
            }
            StartPing();
        }
        //------------------------------------
        private void InitializeListView()
        {
            foreach (var item in LstIP)
            {
                var row = new ListViewItem(new[] { item.IPv4.ToString(), item.User, "???" });
                listViewResults.Items.Add(row);
            }
            MyTask = new Task[listViewResults.Items.Count];
        }
        //--------------------------------------
        private async Task PingAndUpdate(ListViewItem item, string ipa)
        {
            using (Ping pingSender = new Ping())
            {
                try
                {
                    // The 2000 ms reply wait is shorter than the 3000 ms timer interval.
                    var reply = await pingSender.SendPingAsync(ipa, 2000);
                    string result;
                    if (reply.Status == IPStatus.Success)
                    {
                        // Bands the round trip by upper bounds of under 20, then 50, 100 and 200
                        // ms; for example 35 ms fails the first test and takes the second band,
                        // and anything above 200 ms takes the last.
                        if (reply.RoundtripTime < 20)
                            result = String.Format("Rất tốt: {0}ms", reply.RoundtripTime);
                        else if (reply.RoundtripTime <= 50)
                            result = String.Format("Tốt: {0}ms", reply.RoundtripTime);
                        else if (reply.RoundtripTime <= 100)
                            result = String.Format("Trung bình: {0}ms", reply.RoundtripTime);
                        else if (reply.RoundtripTime <= 200)
                            result = String.Format("Kém: {0}ms", reply.RoundtripTime);
                        else result = String.Format("Rất kém: {0}ms", reply.RoundtripTime);
                    }
                    else result = String.Format("Thất bại: {0}", reply.Status);
                    Update_Item(item, result);
                }
                catch (Exception ex)
                {
                    // Any exception is written into the row instead of escaping the task, so
                    // Task.WhenAll in StartPing sees no failure from here.
                    Update_Item(item, "Ngoại lệ: " + ex.Message);
                }
            }
        }
        //-------------------------------------
        private void Update_Item(ListViewItem item, string result)
        {
            // Invoke runs the change on the thread that owns the list view, since control
            // properties must be set from that thread.
            listViewResults.Invoke(new MethodInvoker(() =>
            {
                // Sub-item 2 is the third column, the connection status.
                item.SubItems[2].Text = result;
            }));
        }
        //-------------------------------------
        private async void StartPing()
        {
            try
            {
                for (int i = 0; i < listViewResults.Items.Count; i++)
                {
                    var item = listViewResults.Items[i];
                    // The first column holds the address text, so item.Text is what gets pinged.
                    string ipAddress = item.Text;
                    MyTask[i] = PingAndUpdate(item, ipAddress);
                }
                await Task.WhenAll(MyTask);
            }
            catch { }
        }
        //------------------------------------
    }
}
