/*
 * Static helpers shared by the E-Sign screens: focus and button colours, moving focus into
 * composite controls, user rights and server time from the database, random keys, mail, and the
 * standard grid look and printing. The colour helpers read Theme and use default colours until it
 * is set. DgvPrinting keeps a DataGridViewPrinter in MyDataGridViewPrinter; because that printer
 * remembers its next row, the same instance must draw every page of one print job. SendMyMail
 * reports failure through its return value and Errorlog, never by throwing.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using AdvancedEsign.BLL;
using AdvancedEsign.Controls;
using GlobalData;

namespace AdvancedEsign
{
    /// <summary>Helpers shared by the screens: focus and colours, grids, printing, mail, rights and keys.</summary>
    public static class ClsGeneral
    {
        #region Members
        public static string MandatioryCtlName;
        public static CuurentTheme Theme;
        public static DateTime CurrentDateTime;
        public static DataGridViewPrinter MyDataGridViewPrinter;
        public static Color GridSNoColor = Color.LightGreen;
        public static Color GridSNoEmptyColor = Color.White;
        public static Hashtable AllImagesBitmap = new Hashtable();

        /// <summary>
        /// While Theme is null, each read creates a fresh default theme and does not store it, so
        /// the colour helpers work before any theme is assigned.
        /// </summary>
        private static CuurentTheme CurrentTheme
        {
            get { return Theme ?? new CuurentTheme(); }
        }
        #endregion

        #region Focus and colours
        public static void setctrlbackcoloronCurrentControl(Control ctrl)
        {
            ctrl.BackColor = CurrentTheme.FocusedControlBackColor;
        }

        public static void setctrlbackcoloronControl(Control ctrl)
        {
            ctrl.BackColor = CurrentTheme.ControlBackColor;
        }

        /// <summary>Moves the focus to "to"; search and numeric boxes take it in their inner text box.</summary>
        public static void setctrlfocus(Control from, Control to)
        {
            // SearchCombo and NumHLSCtrl wrap a text box, so focus goes to that inner box; any
            // other control takes the focus itself.
            Control target = to is SearchCombo ? ((SearchCombo)to).TextBox1 : to is NumHLSCtrl ? ((NumHLSCtrl)to).textBox1 : to;
            target.Focus();
            target.Select();
        }

        public static void MouseHoverSelect(Button btn)
        {
            btn.BackColor = CurrentTheme.ButtonHoverColor;
        }

        public static void EnabledButton(Button[] buttons, bool enabled)
        {
            foreach (Button btn in buttons)
            {
                btn.Enabled = enabled;
                // Enabling or disabling also resets the back colour, which clears any hover colour
                // left by MouseHoverSelect.
                btn.BackColor = CurrentTheme.ButtonColor;
            }
        }
        #endregion

        #region Forms
        public static void BackGroundPopup(Form frm)
        {
            // Blocks until the form closes.
            frm.ShowDialog();
        }

        /// <summary>Prepares a screen opened from E-Sign to be shown as a dialog.</summary>
        public static void MDIFormSetting(Form frm)
        {
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowInTaskbar = false;
        }
        #endregion

        #region Database
        public static DateTime ServerDate()
        {
            // The time comes from getdate() in SQL, so it is the database server's clock, not this
            // machine's.
            return Convert.ToDateTime(DB.GetData("select getdate()").Rows[0][0]);
        }

        /// <summary>The Rights text (e.g. "FullAccess", "ReadOnly") of the logged-in user for a screen code; "" when none.</summary>
        public static string GetUserRights(string code)
        {
            // If several rows match, only the first is read.
            DataTable dt = DB.GetData("select Rights from rx_userrights where UserID = @p0 and ScreenCode = @p1", GlobalVariables.UserRID, code);
            return GetDataField(dt, "Rights", 0).Trim();
        }

        public static string GetDataField(DataTable dt, string column, int row)
        {
            // A null table, a missing column or an out-of-range row gives "". A DBNull cell also
            // gives "" through Convert.ToString.
            if (dt == null || !dt.Columns.Contains(column) || row < 0 || row >= dt.Rows.Count) return "";
            return Convert.ToString(dt.Rows[row][column]);
        }
        #endregion

        #region Keys and text
        /// <summary>A random string of capital letters.</summary>
        public static string GetUniqueKey()
        {
            // Twelve random bytes give a 12-letter key.
            byte[] bytes = new byte[12];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            // Each byte is reduced mod 26 onto A..Z; for example, byte 27 gives 'B' and byte 0
            // gives 'A'.
            return new string(bytes.Select(b => (char)('A' + b % 26)).ToArray());
        }

        public static string GenerateUniqueStringId()
        {
            // The "N" format gives 32 hex digits with no hyphens.
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>The stored e-mail password is the Base64 of its UTF-8 text.</summary>
        public static string DecodePassword(string encoded)
        {
            // Null or empty gives "". Text that is not valid Base64 makes FromBase64String throw a
            // FormatException.
            return string.IsNullOrEmpty(encoded) ? "" : Encoding.UTF8.GetString(Convert.FromBase64String(encoded));
        }

        public static bool IsNumeric(string text)
        {
            double d;
            // Null or empty text gives false. Parsing follows the current culture.
            return double.TryParse(text, out d);
        }
        #endregion

        #region Mail
        /// <summary>
        /// Returns true once Send completes; any exception, including a bad address or an
        /// unreachable server, is logged and turned into false. cc and bcc may each hold several
        /// comma-separated addresses.
        /// </summary>
        public static bool SendMyMail(string to, string from, string subject, string cc, string bcc, string body, bool isHtml,
            string password, string smtpServer, string port, string enableSsl, string[] attachments)
        {
            try
            {
                using (MailMessage mail = new MailMessage(from, to, subject, body))
                {
                    mail.IsBodyHtml = isHtml;
                    if (!string.IsNullOrEmpty(cc)) mail.CC.Add(cc);
                    if (!string.IsNullOrEmpty(bcc)) mail.Bcc.Add(bcc);
                    // A null attachments array means none, and empty paths are skipped.
                    foreach (string file in attachments ?? new string[0])
                    {
                        if (!string.IsNullOrEmpty(file)) mail.Attachments.Add(new Attachment(file));
                    }
                    using (SmtpClient smtp = new SmtpClient(smtpServer))
                    {
                        int portNo;
                        // Port text that is not a number leaves the SmtpClient default port.
                        if (int.TryParse(port, out portNo)) smtp.Port = portNo;
                        // SSL is on only for "1" or "true" in any case; anything else, null
                        // included, turns it off.
                        smtp.EnableSsl = enableSsl == "1" || string.Equals(enableSsl, "true", StringComparison.OrdinalIgnoreCase);
                        // The sender address doubles as the login name, and credentials are set
                        // only when a password is given.
                        if (!string.IsNullOrEmpty(password)) smtp.Credentials = new NetworkCredential(from, password);
                        smtp.Send(mail);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Errorlog.WriteError("ClsGeneral", "SendMyMail", ex.Message, ex);
                return false;
            }
        }
        #endregion

        #region Grids
        /// <summary>A copy of dt with an Int32 "SNo" column first, holding 1..n.</summary>
        public static DataTable AutoNumberedTable(DataTable dt)
        {
            // The caller's table is left untouched, and any existing SNo column is replaced rather
            // than duplicated.
            DataTable copy = dt.Copy();
            if (copy.Columns.Contains("SNo")) copy.Columns.Remove("SNo");
            copy.Columns.Add("SNo", typeof(int)).SetOrdinal(0);
            // For example, three rows get SNo 1, 2 and 3 in their current order.
            for (int i = 0; i < copy.Rows.Count; i++) copy.Rows[i]["SNo"] = i + 1;
            // Accepting changes marks the rows unchanged, so the numbering does not show up as
            // edits.
            copy.AcceptChanges();
            return copy;
        }

        /// <summary>The common look of the list grids; the column lists are comma separated names.</summary>
        public static void DgvSetting(DataGridView dgv, bool addSelectColumn, string rightAlignedColumns, string centredColumns)
        {
            // The name check stops a repeated call from adding a second select column.
            if (addSelectColumn && !dgv.Columns.Contains("select"))
            {
                dgv.Columns.Insert(0, new DataGridViewCheckBoxColumn { Name = "select", HeaderText = "" });
            }
            string[] right = SplitNames(rightAlignedColumns), centre = SplitNames(centredColumns);
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // Names match regardless of case; a name in both lists ends up right-aligned,
                // because that list is checked first.
                if (right.Contains(col.Name, StringComparer.OrdinalIgnoreCase)) col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                else if (centre.Contains(col.Name, StringComparer.OrdinalIgnoreCase)) col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.AliceBlue;
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font(dgv.Font, FontStyle.Bold);
        }

        public static void DgvPrinting(DataGridView dgv, PrintDocument doc, string title)
        {
            // Each call replaces the previous printer, so a new print job starts from the grid's
            // first row.
            MyDataGridViewPrinter = new DataGridViewPrinter(dgv, doc, title);
        }

        private static string[] SplitNames(string names)
        {
            return (names ?? "").Split(',').Select(n => n.Trim()).Where(n => n != "").ToArray();
        }
        #endregion
    }
}
