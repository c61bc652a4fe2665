/*
 * Handles an account registration form. On button click it reads six text boxes, derives PBKDF2
 * hashes for the password and its confirmation, inserts one row into EmployeeRegister through the
 * shared connection field, and then clears the form. The connection is opened and closed within
 * the click handler.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Institute1
{
    public class Register : System.Web.UI.Page
    {
        /// <summary>
        /// Created once per page instance, which ASP.NET makes per request, and opened only inside
        /// Button1_Click.
        /// </summary>
        SqlConnection con = new SqlConnection("Data Source=networks1;Initial Catalog=myschool;Integrated Security=True");
        SqlCommand cmd;

        protected HtmlForm form1;
        protected Image Image1;
        protected TextBox txtusername;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtname;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtmobileno;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtEmail;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox txtpassword;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected TextBox txtconpass;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected CompareValidator CompareValidator1;
        protected Button Button1;
        protected Label Label2;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // With no column list, the six values must line up with the table's columns in the
            // order written.
            string query = "insert into EmployeeRegister values(@username,@name,@mobileno,@emailid,@password,@conformpassword)";
            cmd = new SqlCommand(query, con);
            // PBKDF2 with SHA-256, a fresh random 16-byte salt and 100000 iterations.
            var kdf = new Rfc2898DeriveBytes(txtpassword.Text, 16, 100000, HashAlgorithmName.SHA256);
            // Reuses the first salt, so a confirmation equal to the password yields the identical
            // stored string.
            var conkdf = new Rfc2898DeriveBytes(txtconpass.Text, kdf.Salt, 100000, HashAlgorithmName.SHA256);
            cmd.Parameters.AddWithValue("@username", txtusername.Text);
            cmd.Parameters.AddWithValue("@name", txtname.Text);
            cmd.Parameters.AddWithValue("@mobileno", txtmobileno.Text);
            cmd.Parameters.AddWithValue("@emailid", txtEmail.Text);
            // Stored as Base64 of the 16 salt bytes followed by a 32-byte key: 48 bytes, which
            // encode to 64 characters.
            cmd.Parameters.AddWithValue("@password", Convert.ToBase64String(kdf.Salt.Concat(kdf.GetBytes(32)).ToArray()));
            cmd.Parameters.AddWithValue("@conformpassword", Convert.ToBase64String(kdf.Salt.Concat(conkdf.GetBytes(32)).ToArray()));
            con.Open();
            // If ExecuteNonQuery throws, finally still closes the connection, and the exception
            // skips the success message and field clearing below.
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                con.Close();
            }
            Label2.Text = "record successfully";
            txtusername.Text = "";
            txtname.Text = "";
            txtmobileno.Text = "";
            txtEmail.Text = "";
            txtpassword.Text = "";
            txtconpass.Text = "";
        }
    }
}
