/*
 * Collects a registration form of text boxes and two drop-down lists. On Button2 it inserts one
 * row of ten values into tmRegisterDetails, then shows a confirmation and resets every input. All
 * ten values are sent as strings taken straight from the controls. The shared connection is opened
 * only for the insert.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Institute1
{
    public class TmRegister : System.Web.UI.Page
    {
        /// <summary>
        /// One connection per page instance; it stays closed except during the insert in
        /// Button2_Click.
        /// </summary>
        SqlConnection con = new SqlConnection("Data Source=NETWORKS1;Initial Catalog=myschool;Integrated Security=True");
        SqlCommand cmd;

        protected HtmlForm form1;
        protected Image Image1;
        protected TextBox txtfname;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtlname;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected DropDownList DropDownList2;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtmobileno;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox txtaddress1;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected TextBox txtaddress2;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected DropDownList DropDownList1;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected TextBox txtqualification;
        protected RequiredFieldValidator RequiredFieldValidator8;
        protected TextBox txtdate;
        protected RequiredFieldValidator RequiredFieldValidator9;
        protected TextBox txtemail;
        protected RequiredFieldValidator RequiredFieldValidator10;
        protected Label Label1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // No column list is given, so the ten parameters must match the table's column order
            // exactly.
            string query = "insert into tmRegisterDetails values(@firstname,@lastname,@city,@mobileno,@address1,@Address2,@Country," +
                "@Qualification," +
                "@dateofbirth,@Email)";
            cmd = new SqlCommand(query, con);
            cmd.Parameters.AddWithValue("@firstname", txtfname.Text);
            cmd.Parameters.AddWithValue("@lastname", txtlname.Text);
            // The list item's display text, not its value, is stored; SelectedItem is null when
            // the list has no items, which makes .Text throw.
            cmd.Parameters.AddWithValue("@city", DropDownList2.SelectedItem.Text);
            cmd.Parameters.AddWithValue("@mobileno", txtmobileno.Text);
            cmd.Parameters.AddWithValue("@address1", txtaddress1.Text);
            cmd.Parameters.AddWithValue("@Address2", txtaddress2.Text);
            cmd.Parameters.AddWithValue("@Country", DropDownList1.SelectedItem.Text);
            cmd.Parameters.AddWithValue("@Qualification", txtqualification.Text);
            // The date is passed as the raw typed text; AddWithValue types it as a string, so any
            // date conversion is left to the database.
            cmd.Parameters.AddWithValue("@dateofbirth", txtdate.Text);
            cmd.Parameters.AddWithValue("@Email", txtemail.Text);
            con.Open();
            // When the insert throws, the finally block closes the connection, and the message and
            // resets below do not run.
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                con.Close();
            }
            Label1.Text = "Record Successfully";
            txtfname.Text = "";
            txtlname.Text = "";
            // ClearSelection unselects all items, so the list falls back to showing its first
            // item.
            DropDownList2.ClearSelection();
            txtmobileno.Text = "";
            txtaddress1.Text = "";
            txtaddress2.Text = "";
            DropDownList1.ClearSelection();
            txtqualification.Text = "";
            txtdate.Text = "";
            txtemail.Text = "";

        
        }
    }
}
