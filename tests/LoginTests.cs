/*
 * Drives the login form end to end: showing it, logging in, refusing bad credentials, resetting a
 * forgotten password by mail, and gating screens by user rights. Every test runs its body inside
 * Ui.Run and checks four things: the messages object it receives, the form's controls, database
 * rows and the global values left after a login. Several tests change database rows first, such as
 * user status, the SMTP port or the whole miscellaneous settings table. Each step's outcome
 * therefore depends on the rows as they stand at that point in the test.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AdvancedEsign.BLL;
using AdvancedEsign.Controls;
using AdvancedPOS.Utils;
using GlobalData;
using Xunit;

namespace AdvancedEsign.Tests
{
    public class LoginTests
    {
        [Fact]
        public void StartShowsLoginWithClockAndListsPharmacistsAsOneTypes()
        {
            Ui.Run(messages =>
            {
                var login = new Login();
                login.Show();
                Assert.NotNull(login.BackgroundImage);
                // Only the first four characters of the two times are compared, so the label and
                // the server clock may differ in seconds; e.g. "12:34:56 PM" and "12:34:59 PM"
                // both give "12:3".
                Assert.Equal(ClsGeneral.ServerDate().ToLongTimeString().Substring(0, 4), Ui.Get<Label>(login, "lblTime").Text.Substring(0, 4));
                SearchCombo user = Ui.Get<SearchCombo>(login, "txtUsername");
                // Typing a partial name is expected to open the drop-down grid of matches.
                user.TextBox1.Text = "SMI";
                Application.DoEvents();
                Assert.True(user.SetCtr.Visible);
                // Only visible columns are compared, so hidden key columns in the drop-down grid
                // don't affect the assertion.
                Assert.Equal(new[] { "User Name" }, user.SetCtr.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name));
                Assert.Equal("JS : SMITH,JOHN", user.SetCtr.Rows[0].Cells["User Name"].Value);
                // The technician combo is checked through its DataTable source and must hold
                // exactly one Username row, so the users matched above are kept out of it.
                Assert.Equal(new[] { "TLEE" }, ((System.Data.DataTable)Ui.Get<ComboBox>(login, "cmbTech").DataSource).Rows.Cast<System.Data.DataRow>().Select(r => r["Username"]));
            });
        }

        [Fact]
        public void LoginOpensMainWindowWithEsignAndSetsTheGlobals()
        {
            Ui.Run(messages =>
            {
                // Logging in by short code and password must hide the login form rather than leave
                // it showing, and open one main window holding one e-sign child.
                Login login = Ui.LogIn("JS", "RPH123");
                Assert.False(login.Visible);
                MDIEsign main = Application.OpenForms.OfType<MDIEsign>().Single();
                Assert.Single(main.MdiChildren.OfType<global::Esign.Rx_Esign>());
                // The record id, user id and technician id are compared as strings, not numbers.
                Assert.Equal("1", GlobalVariables.UserRID);
                Assert.Equal("JSMITH", GlobalVariables.UserId);
                Assert.Equal("3", GlobalVariables.TechId);
                Assert.Equal("MAIN STREET PHARMACY", GlobalVariables.PharmacyName);
                Assert.StartsWith("12 Main St , Albany , NY , 12207", GlobalVariables.PharmacyInfo);
                Assert.Equal("EsignData", GlobalVariables.BarcodededRxPath);
                // A clean login may show no message at all.
                Assert.Empty(messages.Messages);
            });
        }

        [Fact]
        public void LoginRefusesEmptyUnpickedUnknownAndWrongPassword()
        {
            Ui.Run(messages =>
            {
                var login = new Login();
                login.Show();
                SearchCombo user = Ui.Get<SearchCombo>(login, "txtUsername");
                TextBox password = Ui.Get<TextBox>(login, "txtPassword");
                // Clicking with nothing entered gives the combined message for both fields.
                Ui.Click(login, "btnLogin_Click");
                Assert.Equal("Invaild username & password.", messages.Last);

                // The full user id typed without a pick is refused as an unknown username even
                // with the right password, so the user must come from the list.
                user.TextBox1.Text = "JSMITH";
                password.Text = "RPH123";
                Ui.Click(login, "btnLogin_Click");
                Assert.Equal("Invaild username.", messages.Last);

                // Picking the user but giving a wrong password isolates the password check.
                Ui.Pick(user, "JS");
                password.Text = "WRONG";
                Ui.Click(login, "btnLogin_Click");
                Assert.Equal("Invaild password.", messages.Last);

                // With the user's status set to 0, the right password is still refused, with the
                // username message this time lacking its trailing period; the assertion depends on
                // that exact text.
                DB.GetData("update rx_user set status = 0 where Username = @p0", "JSMITH");
                password.Text = "RPH123";
                Ui.Click(login, "btnLogin_Click");
                Assert.Equal("Invaild username", messages.Last);

                // None of the refusals may close the login form or open the main window.
                Assert.True(login.Visible);
                Assert.Empty(Application.OpenForms.OfType<MDIEsign>());
            });
        }

        [Fact]
        public void ForgottenPasswordIsResetMailedAndLogsIn()
        {
            Ui.Run(messages =>
            {
                // The sink is disposed only when the using block ends, after the second login, so
                // it listens through the whole flow.
                using (var sink = new SmtpSink())
                {
                    // Pointing the stored SMTP port at the sink sends the reset mail here, to a
                    // local listener.
                    DB.GetData("update RX_Miscellaneous set SMTPPort = @p0", sink.Port.ToString());
                    var login = new Login();
                    login.Show();
                    Ui.Pick(Ui.Get<SearchCombo>(login, "txtUsername"), "JS");
                    // The success message can come before the mail has been received, so the test
                    // waits on the sink below.
                    Ui.Click(login, "btnForgetPass_Click");
                    Assert.Equal("Password has been reset and the same has been sent to your email - jsmith@pharmacy.local", messages.Last);
                    Ui.WaitFor(() => sink.Message != "", "the mail");
                    // Removing "=\r\n" joins quoted-printable soft line breaks, so the greeting
                    // and the bold password are not split across lines.
                    string mail = sink.Message.Replace("=\r\n", "");
                    Assert.Contains("Dear JSMITH,", mail);
                    // The new password is expected as five capital letters in bold; e.g. a body
                    // holding <b>ABCDE</b> yields ABCDE.
                    string newPassword = Regex.Match(mail, "<b>([A-Z]{5})</b>").Groups[1].Value;
                    // The stored Pass must equal the encrypted mailed password, which ties the
                    // mail to the database update.
                    Assert.Equal(Encrypt.encryptPassword(newPassword), Ui.Row("select Pass from rx_user where RecordID = 1")["Pass"]);
                    // The first login form is disposed before logging in again with the mailed
                    // password.
                    login.Dispose();

                    Ui.LogIn("JS", newPassword);
                    Assert.Single(Application.OpenForms.OfType<MDIEsign>());
                }
            });
        }

        [Fact]
        public void ForgottenPasswordStaysWhenNoMailGoesOut()
        {
            Ui.Run(messages =>
            {
                // Binding to port 0 lets the system pick a free loopback port; stopping the
                // listener right away leaves a port with nothing answering, so the send fails.
                var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                closed.Start();
                DB.GetData("update RX_Miscellaneous set SMTPPort = @p0", ((System.Net.IPEndPoint)closed.LocalEndpoint).Port.ToString());
                closed.Stop();   // nothing listens there now
                var login = new Login();
                login.Show();
                Ui.Pick(Ui.Get<SearchCombo>(login, "txtUsername"), "JS");
                // The stored password is captured first so each failed reset can be shown to leave
                // it unchanged.
                object password = Ui.Row("select Pass from rx_user where RecordID = 1")["Pass"];
                Ui.Click(login, "btnForgetPass_Click");
                Assert.Equal("Mail send fail.due to some network issue.", messages.Last);
                Assert.Equal(password, Ui.Row("select Pass from rx_user where RecordID = 1")["Pass"]);

                // Renaming the template away makes the reset fail at the template step; the
                // finally puts it back even if the click throws, so later tests still find the
                // file.
                System.IO.File.Move("ResetPassword.htm", "ResetPassword.away");
                try { Ui.Click(login, "btnForgetPass_Click"); }
                finally { System.IO.File.Move("ResetPassword.away", "ResetPassword.htm"); }
                Assert.Equal("Password reset template ResetPassword.htm not found.", messages.Last);
                Assert.Equal(password, Ui.Row("select Pass from rx_user where RecordID = 1")["Pass"]);

                // Deleting every settings row leaves no mail setting to read.
                DB.GetData("delete from RX_Miscellaneous");
                // The count is taken before the click so the assertion below measures only what
                // this click adds.
                int shown = messages.Messages.Count;
                Ui.Click(login, "btnForgetPass_Click");
                Assert.Equal("Invalid Email Setting, Please Contact your Adminstrator", messages.Last);
                Assert.Equal(shown + 2, messages.Messages.Count);   // the question, then this message alone
                // The cursor must be back to the arrow even though the reset stopped early.
                Assert.Equal(Cursors.Arrow, login.Cursor);
            });
        }

        [Fact]
        public void UserRightsGateEachScreen()
        {
            Ui.Run(messages =>
            {
                // This user lacks the rights, so login opens the main window with no child screen
                // and shows the not-authorized message.
                Ui.LogIn("MB", "RPH456");
                Assert.Empty(Application.OpenForms.OfType<MDIEsign>().Single().MdiChildren);
                Assert.Equal("You are not Authorized. \n\r Please contact your Administrator", messages.Last);
                // Constructing the HIPAA remark screen for this user sets its Tag false and adds a
                // second message, while both report screens get a true Tag.
                Assert.False((bool)new global::Esign.Hipaa_Remark().Tag);
                Assert.Equal(2, messages.Messages.Count);
                Assert.True((bool)new global::Esign.NonPickedUpReport().Tag);
                Assert.True((bool)new global::Esign.PickedUpReport().Tag);
            });
        }
    }
}
