/*
 * Lists leave applications in a grid. On Button2 it writes each row's checkbox state back to the
 * ashishapprove table as a teamleader value, using one update and one connection per row. It then
 * rebinds the grid to show the new values.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Institute1
{
    public class TMashishapproved : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Button Button1;
        protected GridView GridView1;
        protected Button Button2;
        protected Label Label1;
        protected SqlDataSource SqlDataSource1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request lets postbacks rebuild the grid from view state,
            // so the checkboxes still hold what the user ticked when Button2_Click reads them.
            if (!this.IsPostBack)
            {
                GridView1.DataSource = SqlDataSource1;
                GridView1.DataBind();
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow gr in GridView1.Rows)
            {
                CheckBox check = (CheckBox)gr.Cells[7].FindControl("CheckBox1");
                // Cell 1 must hold the numeric empid; Convert.ToInt32 throws FormatException on
                // other text.
                int id = Convert.ToInt32(gr.Cells[1].Text);
                // Unchecked rows are written too, so every visible row is overwritten with one of
                // the two values.
                if (check.Checked)
                {
                    updaterow(id, "Approved");
                }
                else
                {
                    updaterow(id, "None Approved");

                }
            }

            Label1.Text = "Application has been approved successfully";
            SqlDataSource1.DataBind();
            GridView1.DataSource = SqlDataSource1;
            GridView1.DataBind();
        }
        private void updaterow(int empid, string teamleader)
        {
            string conn = "Data Source=networks1;Initial Catalog=myschool;Integrated Security=True";
            string query = "update ashishapprove set teamleader=@teamleader where empid=@empid";
            var sConn = new SqlConnection(conn);
            sConn.Open();
            SqlCommand myCommand = new SqlCommand();
            myCommand.CommandText = query;
            myCommand.Connection = sConn;
            myCommand.Parameters.AddWithValue("@teamleader", teamleader);
            myCommand.Parameters.AddWithValue("@empid", empid);
            myCommand.ExecuteNonQuery();
            sConn.Close();
        }
    }
}
