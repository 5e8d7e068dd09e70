/*
 * Drives FormUser against the test database: rows are seeded through Db, and the form is shown on
 * the UI thread from Ui.Run. The tests then check the grid, the title count and the delete menu,
 * with Ui.OnDialog answering the confirmation box. The last test checks that a database that
 * cannot be reached shows one message and leaves an empty grid.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AC1Play.Tests
{
    public class FormUserTests
    {
        /// <summary>
        /// Rows 0 and 2 of the grid are B and A, so answering Yes leaves only C in the table, and
        /// No leaves all three.
        /// </summary>
        private static void Show_Three_Rows_And_Delete(string answer, string[] uidsLeft)
        {
            Db.Reset();
            Db.AddLog("A", "10.0.0.1", "2026-12-01 08:00:00", "an");
            Db.AddLog("B", "10.0.0.2", "2026-12-03 08:00:00", "binh");
            Db.AddLog("C", "10.0.0.3", "2026-12-02 08:00:00", "chi");
            Ui.Run(() =>
            {
                var form = new FormUser();
                form.Show();
                var grid = Ui.Find<DataGridView>(form, "dataGridView1");
                Ui.WaitFor(() => grid.Rows.Count == 3);
                Assert.Equal("User (3)", form.Text);
                // The CONN dates are out of UID order, so this order shows the grid is sorted
                // newest first: B (12-03), C (12-02), A (12-01).
                Assert.Equal(new[] { "B", "C", "A" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((SysInfo)r.DataBoundItem).UID));

                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                grid.Rows[2].Selected = true;
                var messages = new List<string>();
                // The timer must be running before the click: the confirmation box is modal, and
                // the click returns only after OnDialog has answered it.
                using (Ui.OnDialog(messages, answer))
                {
                    grid.ContextMenuStrip.Items["DeleteItem"].PerformClick();
                }
                Assert.Single(messages);
                // Answering Yes also closes and disposes the form; with No it stays open and is
                // disposed on the next line.
                Assert.Equal(answer == "Yes", form.IsDisposed);
                form.Dispose();
            });
            Assert.Equal(uidsLeft, Db.Logs().Select(l => l.UID));
        }

        [Fact]
        public void Lists_Rows_Newest_First_And_Yes_Deletes_The_Selected()
        {
            Show_Three_Rows_And_Delete("Yes", new[] { "C" });
        }

        [Fact]
        public void No_Deletes_Nothing()
        {
            Show_Three_Rows_And_Delete("No", new[] { "A", "B", "C" });
        }

        [Fact]
        public void Unreachable_Database_Shows_The_Error_And_An_Empty_Grid()
        {
            string connString = Properties.Settings.Default.ConnString;
            // Port 1 on the loopback address is expected to refuse the connection, so loading the
            // rows fails.
            Properties.Settings.Default["ConnString"] = "Server=127.0.0.1;Port=1;Uid=nobody;Database=app_logs_db";
            try
            {
                Ui.Run(() =>
                {
                    var messages = new List<string>();
                    using (var form = new FormUser())
                    using (Ui.OnDialog(messages, "OK"))
                    {
                        form.Show();
                        Ui.WaitFor(() => messages.Count == 1);
                        Assert.Equal(0, Ui.Find<DataGridView>(form, "dataGridView1").Rows.Count);
                        Assert.Equal("User (0)", form.Text);
                    }
                });
            }
            finally
            {
                // The setting is restored in finally, so later tests reach the real database even
                // when an assertion fails.
                Properties.Settings.Default["ConnString"] = connString;
            }
        }
    }
}
