/*
 * Lists the rows of the AC1LOGS table in a read-only grid and lets the user delete selected rows
 * through the context menu. The Shown handler loads every row with Dapper, binds the list and puts
 * the count in the title. Deleting collects the UID of each selected row, removes them all in one
 * statement and closes the form.
 */
using Dapper;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AC1Play
{
    public partial class FormUser : Form
    {
        private readonly string connString = Properties.Settings.Default.ConnString;
        public FormUser()
        {
            InitializeComponent();
        }
        //--------------------------------------
        private List<SysInfo> Get_SysInfo()
        {
            List<SysInfo> lstRes = new List<SysInfo>();
            using (MySqlConnection connection = new MySqlConnection(connString))
            {
                try
                {
                    connection.Open();

                    // Dapper maps each result column to the SysInfo property with the matching
                    // name.
                    lstRes = connection.Query<SysInfo>("SELECT * FROM AC1LOGS ORDER BY CONN DESC").ToList();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // On failure the message was shown and the empty list is returned, so the grid still
            // binds and the title reads User (0).
            return lstRes;
        }
        //-------------------------------------
        private void DeleteItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count < 1)
            {
                return;
            }
            if (MessageBox.Show("Xác nhận xóa dòng dữ liệu đã chọn ?", "confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            using (MySqlConnection connection = new MySqlConnection(connString))
            {
                try
                {
                    List<string> uids = new List<string>();
                    foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                    {
                        // Each row is bound to a SysInfo from the list set in FormUser_Shown, so
                        // DataBoundItem yields that record and its UID.
                        if (row.DataBoundItem is SysInfo si)
                        {
                            uids.Add(si.UID);
                        }
                    }

                    connection.Open();
                    // Dapper expands the uids list into one parameter per value inside IN, so
                    // every selected row goes in a single statement.
                    connection.Execute("DELETE FROM AC1LOGS WHERE UID IN @uids", new { uids });
                    // The form closes after deleting instead of reloading the grid.
                    Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        //--------------------------------------
        private void FormUser_Shown(object sender, EventArgs e)
        {
            var lst = Get_SysInfo();
            dataGridView1.DataSource = lst;
            Text = string.Format("User ({0})", lst.Count);
        }
    }
}
