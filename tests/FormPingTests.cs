/*
 * Shows FormPing over two loopback addresses and waits until both rows are listed and the first
 * one has a reply. It then checks the title count, the row texts and the reply label, and checks
 * that closing the form empties the list it was given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace AC1Play.Tests
{
    public class FormPingTests
    {
        [Fact]
        public void Pings_Each_Address_And_Empties_The_List_On_Close()
        {
            var list = new List<IPsInfo> { new IPsInfo(IPAddress.Loopback, "an"), new IPsInfo(IPAddress.Parse("127.0.0.2"), "binh") };
            Ui.Run(() =>
            {
                var form = new FormPing { LstIP = list };
                form.Show();
                var view = Ui.Find<ListView>(form, "listViewResults");
                Ui.WaitFor(() => view.Items.Count == 2 && view.Items[0].SubItems[2].Text != "???");
                Assert.Equal("Online (2)", form.Text);
                Assert.Equal(new[] { "127.0.0.1 an", "127.0.0.2 binh" }, view.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
                Assert.Matches(@"^Rất tốt: \d+ms$", view.Items[0].SubItems[2].Text);
                form.Close();
            });
            // This runs after Run returns, so the form has finished closing on the UI thread
            // before the list is checked.
            Assert.Empty(list);
        }
    }
}
