/*
 * UI tests drive the Rx_Esign form as a user would, then check the grid, the messages shown and
 * the saved database rows. Each test runs inside Ui.Run, whose argument records every message
 * shown (Last, Messages) and can answer questions through Answer. Controls and handlers are
 * reached by their private names, so renaming one in the form breaks these tests. Tests that sign
 * wait for btn__Save to enable, because the signature device is readied in the background. In the
 * data used, SMITH, ALICE's two Rxs are RecordIDs 1 and 2, and JONES, ROBERT's Rx 100003 is
 * RecordID 3.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AdvancedEsign.BLL;
using AdvancedEsign.Controls;
using CrystalDecisions.CrystalReports.Engine;
using Xunit;
using Rx_Esign = global::Esign.Rx_Esign;

namespace AdvancedEsign.Tests
{
    public class EsignTests
    {
        /// <summary>
        /// Reads the form's private grid by its control name.
        /// </summary>
        static DataGridView Grid(Rx_Esign esign) { return Ui.Get<DataGridView>(esign, "dgvSearch"); }

        /// <summary>
        /// The Rx# cells as text, in grid order, so assertions also check the order rows are listed
        /// in.
        /// </summary>
        static string[] RxNumbers(DataGridView grid) { return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Rx#"].Value.ToString()).ToArray(); }

        /// <summary>Searches as the user does: picks the patient (or types an Rx#) and presses Search; the pad is readied in the background.</summary>
        static void Search(Rx_Esign esign, string patientOrRx)
        {
            SearchCombo box = Ui.Get<SearchCombo>(esign, "txtSearch2");
            // patientOrRx must not be empty. A leading digit means an Rx# typed as text, such as
            // "100001"; anything else is picked from the patient list, such as "SMITH, A".
            if (char.IsDigit(patientOrRx[0])) box.TextBox1.Text = patientOrRx; else Ui.Pick(box, patientOrRx);
            // The search handler is invoked by its method name, the same way the other buttons are
            // pressed.
            Ui.Click(esign, "btnGetList_Click_1");
        }

        static Control Pad(Rx_Esign esign) { return Ui.Get<Control>(esign, "sigPlusNET1"); }

        // The pad is 307x98 on screen for the device's 240x128 LCD.
        static Point Lcd(int x, int y) { return new Point(x * 307 / 240, y * 98 / 128); }

        /// <summary>Lists the patient's Rxs, selects them all, ticks the HIPAA box, taps Next, signs on the pad and saves.</summary>
        internal static void SignOnTopaz(Rx_Esign esign, string patient)
        {
            Search(esign, patient);
            // An enabled Save button is the sign that the pad is ready; the second argument names
            // what is awaited.
            Ui.WaitFor(() => Ui.Get<Button>(esign, "btn__Save").Enabled, "the pad");
            Ui.Click(esign, "btnSelectAll_Click");
            Control pad = Pad(esign);
            // Taps use LCD coordinates scaled by Lcd with integer division, e.g. (18, 67) lands at
            // (23, 51) on the control.
            Ui.Tap(pad, Lcd(18, 67).X, Lcd(18, 67).Y);   // the HIPAA box
            Ui.Tap(pad, Lcd(85, 108).X, Lcd(85, 108).Y);  // Next
            // The stroke must come after Next: SaveRefusesNoSelectionAndNoSignature draws before
            // Next and gets Invalid Signature.
            Ui.Draw(pad, Lcd(40, 30), Lcd(80, 70), Lcd(120, 40), Lcd(160, 75));
            Ui.Click(esign, "btnSave_Click");
        }

        [Fact]
        public void SearchListsThePatientsUnsignedRxsInTheRange()
        {
            Ui.Run(messages =>
            {
                Rx_Esign esign = Ui.Esign();
                Search(esign, "SMITH, A");
                // The expected order is as the search returns it, with 100002 first.
                Assert.Equal(new[] { "100002", "100001" }, RxNumbers(Grid(esign)));
                Assert.Equal("SMITH, ALICE", Grid(esign).Rows[0].Cells["PatientName"].Value);
                Assert.True(Grid(esign).Columns["select"].Visible);
                // Waiting for the pad before checking messages means an error raised while
                // readying it also fails the test.
                Ui.WaitFor(() => Ui.Get<Button>(esign, "btn__Save").Enabled, "the pad");
                Assert.Empty(messages.Messages);
            });
        }

        [Fact]
        public void SearchRefusesEmptyBackwardRangeAndRxInAnotherStatus()
        {
            Ui.Run(messages =>
            {
                Rx_Esign esign = Ui.Esign();
                // With nothing typed or picked, Search is refused; the expected text must match
                // the form's message character for character.
                Ui.Click(esign, "btnGetList_Click_1");
                Assert.Equal("Invaild Patient.", messages.Last);

                // From is moved to tomorrow, so the Rx# search that follows is refused on the
                // dates.
                Ui.Get<DateTimePicker>(esign, "dtpFrom").Value = DateTime.Today.AddDays(1);
                Search(esign, "100001");
                Assert.Equal("From Date should be less than To Date", messages.Last);
                // Cancel puts the default dates back (see the From check at the end of the next
                // test), so the later searches run with a valid range.
                Ui.Click(esign, "btnCancel_Click_1");

                // Rx 100004 is on hold, so it is refused and the grid stays hidden.
                Search(esign, "100004");
                Assert.Equal("Invalid Rx#..!!\r\n\r\nSince Rx# is in  ' On Hold '  Status", messages.Last);
                Assert.False(Grid(esign).Visible);

                // Answering No to the question about the patient's other Rxs limits the list to
                // the typed Rx.
                messages.Answer = DialogResult.No;
                Search(esign, "100001");
                Assert.StartsWith("This patient has more then 1 Rx", messages.Last);
                Assert.Equal(new[] { "100001" }, RxNumbers(Grid(esign)));
            });
        }

        [Fact]
        public void RowsAreMarkedBySelectAllUnselectAllAndClicksAndCancelClearsTheSearch()
        {
            Ui.Run(messages =>
            {
                Rx_Esign esign = Ui.Esign();
                Search(esign, "SMITH, A");
                DataGridView grid = Grid(esign);
                // Reads each row's select cell as a bool, in row order.
                Func<bool[]> marked = () => grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToBoolean(r.Cells["select"].Value)).ToArray();
                Ui.Click(esign, "btnSelectAll_Click");
                Assert.Equal(new[] { true, true }, marked());
                Ui.Click(esign, "btnUnselectAll_Click");
                Assert.Equal(new[] { false, false }, marked());
                // A click on a cell of row 1 marks only the second row.
                Ui.Call(esign, "dgvSearch_CellClick", grid, new DataGridViewCellEventArgs(3, 1));
                Assert.Equal(new[] { false, true }, marked());
                Ui.Click(esign, "btnCancel_Click_1");
                Assert.False(grid.Visible);
                // From is compared by date only, because the picker value also carries a time of
                // day.
                Assert.Equal(DateTime.Today.AddMonths(-1), Ui.Get<DateTimePicker>(esign, "dtpFrom").Value.Date);
            });
        }

        [Fact]
        public void SignatureDrawnOnTheTopazPadIsSavedForTheSelectedRxs()
        {
            Ui.Run(messages =>
            {
                Rx_Esign esign = Ui.Esign();
                SignOnTopaz(esign, "SMITH, A");

                Assert.Equal("Signature saved successfully..!!", messages.Last);
                // RecordIDs 1 and 2 are SMITH, ALICE's two Rxs signed above.
                DataTable rxs = DB.GetData("select RecordID, EsignImage, IsEsigned, Dispense_Status, PickupDate from rx_process where RecordID in (1, 2) order by RecordID");
                string image = rxs.Rows[0]["EsignImage"].ToString();
                // The saved key is 8 characters long, and the image file sits under
                // EsignData\EsignImage relative to the working directory.
                Assert.Equal(8, image.Length);
                Assert.True(File.Exists("EsignData\\EsignImage\\" + image + ".jpg"));
                // One signature image is shared by every Rx saved together.
                Assert.All(rxs.Rows.Cast<DataRow>(), r => Assert.Equal(image, r["EsignImage"]));
                Assert.All(rxs.Rows.Cast<DataRow>(), r => Assert.True((bool)r["IsEsigned"]));
                // Each Rx gets its own Dispense_Status: 1 for RecordID 1 and 3 for RecordID 2.
                Assert.Equal(new[] { 1, 3 }, rxs.Rows.Cast<DataRow>().Select(r => (int)r["Dispense_Status"]));
                Assert.Equal(DateTime.Today, ((DateTime)rxs.Rows[0]["PickupDate"]).Date);
                // One Esigned transaction row is written per Rx, so two here.
                Assert.Equal(2, DB.GetData("select * from ttransactions where TransID = 33 and [Desc] = 'Esigned' and CreatedBy = '1'").Rows.Count);
                // A single HIPAA row per save carries the same image key; these are the rows the
                // Hipaa_Remark screen lists.
                DataRow hipaa = Ui.Row("select * from rx_rphinfo");
                Assert.Equal(image, hipaa["EsignImage"]);
                Assert.Equal(1, hipaa["PatientId"]);
                Assert.Equal("1", hipaa["Rph"]);
                // After a save the grid is unbound and the search box emptied.
                Assert.Null(Grid(esign).DataSource);
                Assert.Equal("", Ui.Get<SearchCombo>(esign, "txtSearch2").TextBox1.Text);
            });
        }

        [Fact]
        public void SaveRefusesNoSelectionAndNoSignature()
        {
            Ui.Run(messages =>
            {
                Rx_Esign esign = Ui.Esign();
                Search(esign, "SMITH, A");
                Ui.WaitFor(() => Ui.Get<Button>(esign, "btn__Save").Enabled, "the pad");
                Ui.Click(esign, "btnSave_Click");
                // Save checks the selection before the signature.
                Assert.Equal("No Record Selected..!!", messages.Last);
                Ui.Click(esign, "btnSelectAll_Click");
                Ui.Draw(Pad(esign), Lcd(40, 30), Lcd(120, 40));   // before Next: not in the signature window
                Ui.Click(esign, "btnSave_Click");
                Assert.Equal("Invalid Signature..!!", messages.Last);
                // Neither refused save marks any Rx as signed.
                Assert.Equal(0, DB.GetData("select * from rx_process where IsEsigned = 1 and RecordID in (1, 2)").Rows.Count);
            });
        }

        [Fact]
        public void ReadOnlyRightListsAndSignsButSavesNothing()
        {
            Ui.Run(messages =>
            {
                // ReadOnly is set for screen code 48; the Hipaa_Remark screen checks code 49
                // instead.
                DB.GetData("update rx_userrights set Rights = 'ReadOnly' where UserID = 1 and ScreenCode = '48'");
                SignOnTopaz(Ui.Esign(), "SMITH, A");
                // Listing and signing still work; only the save is refused, with the same wording
                // CheckUserRights uses.
                Assert.Equal("You are not Authorized. \n\r Please contact your Administrator", messages.Last);
                Assert.Equal(0, DB.GetData("select * from rx_process where IsEsigned = 1 and RecordID in (1, 2)").Rows.Count);
                // A refused save writes no HIPAA row either.
                Assert.Equal(0, DB.GetData("select * from rx_rphinfo").Rows.Count);
            });
        }

        [Fact]
        public void PageDownOnOneRowAndPadClearAfterAnEmptySearchKeepTheScreenUp()
        {
            Ui.Run(messages =>
            {
                Rx_Esign esign = Ui.Esign();
                Search(esign, "100003");
                Assert.Equal(new[] { "100003" }, RxNumbers(Grid(esign)));
                // Page Down (Keys.Next) with a single row is reported as handled and leaves that
                // row first on screen.
                Assert.True((bool)Ui.Call(esign, "ProcessCmdKey", Message.Create(IntPtr.Zero, 0x100, IntPtr.Zero, IntPtr.Zero), Keys.Next));
                Assert.Equal(0, Grid(esign).FirstDisplayedScrollingRowIndex);

                // Waiting for the pad's Clear button first keeps the next search from overlapping
                // the pad's setup.
                Ui.WaitFor(() => Ui.Get<Button>(esign, "btn__clear").Enabled, "the pad");
                // GARCIA has no Rxs in the range, so the list comes back empty.
                Search(esign, "GARCIA");
                Assert.Equal("No Record Found.", messages.Last);
                Ui.Click(esign, "btnclear_Click");   // the pad's worker finds no list to show: its error is reported, not fatal
                // The message is only recorded once LoadSigThread has finished, so the test waits
                // for it to end.
                Ui.WaitFor(() => !Ui.Get<System.Threading.Thread>(esign, "LoadSigThread").IsAlive, "the pad");
                // The worker's failure on the empty list is shown as a message and the form stays
                // open.
                Assert.Equal("There is no row at position 0.", messages.Last);
            });
        }

        [Fact]
        public void SignatureFromTheVerifoneTerminalIsSavedWithTheHipaaAnswer()
        {
            Ui.Run(messages =>
            {
                // Setting every DeviceID to 4 makes the form ask for the signature through
                // terminal windows instead of the pad, as the rest of this test shows.
                DB.GetData("update pos_devicesetting set DeviceID = 4");
                Rx_Esign esign = Ui.Esign();
                // Finds the one button in a terminal window whose text contains the given code.
                Func<Form, string, Button> key = (window, code) => window.Controls.OfType<Button>().Single(b => b.Text.Contains(code));
                // The three handlers answer three terminal windows in turn: the first shows the
                // patient's name and takes 1001, the second takes 1021, and the third takes the
                // drawn signature and OK.
                Ui.Dialogs<Form>(() => Search(esign, "100003"), terminal =>
                {
                    Assert.Contains("Name : JONES, ROBERT", terminal.Controls.OfType<Label>().Single().Text);
                    key(terminal, "1001").PerformClick();
                },
                terminal => key(terminal, "1021").PerformClick(),
                terminal =>
                {
                    Ui.Draw(terminal.Controls.OfType<PictureBox>().Single(), new Point(20, 20), new Point(120, 60), new Point(200, 30));
                    key(terminal, "OK").PerformClick();
                });
                Ui.WaitFor(() => Ui.Get<Button>(esign, "btn__Save").Enabled, "the signature");
                Ui.Click(esign, "btnSelectAll_Click");
                Ui.Click(esign, "btnSave_Click");

                Assert.Equal("Signature saved successfully..!!", messages.Last);
                DataRow rx = Ui.Row("select EsignImage, IsEsigned, Dispense_Status from rx_process where RecordID = 3");
                Assert.True(File.Exists("EsignData\\EsignImage\\" + rx["EsignImage"] + ".jpg"));
                // RecordID 3 is saved with Dispense_Status 3.
                Assert.Equal(3, rx["Dispense_Status"]);
                DataRow hipaa = Ui.Row("select * from rx_rphinfo");
                Assert.Equal(rx["EsignImage"], hipaa["EsignImage"]);
                // The remark is stored exactly as this text, spelling included.
                Assert.Equal("Patient Assigned For HIPPA", hipaa["Remark"]);
                Assert.Equal(2, hipaa["PatientId"]);
            });
        }

        [Fact]
        public void PreviewShowsTheListInTheReportView()
        {
            Ui.Run(messages =>
            {
                Rx_Esign esign = Ui.Esign();
                Search(esign, "SMITH, A");
                // Clicking Print must show no message; joining them all puts any unexpected one in
                // the failure output.
                Ui.Modal<Reportview>(() => { Ui.Click(esign, "btnPrint_Click"); Assert.Equal("", string.Join("|", messages.Messages)); }, view =>
                {
                    var report = (ReportDocument)view.Rpt.ReportSource;
                    Assert.Equal("RptEsign", report.Title);
                    // The report's private data and parameters fields are read by name.
                    var data = Ui.Get<DataSet>(report, "data");
                    Assert.Equal(new[] { "100002", "100001" }, data.Tables["Rxv_Esign"].Rows.Cast<DataRow>().Select(r => r["Rx#"]));
                    var parameters = Ui.Get<System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>>>(report, "parameters");
                    Assert.Equal("MAIN STREET PHARMACY", parameters.Single(p => p.Key == "PharmacyName").Value);
                });
            });
        }

        [Fact]
        public void MenuOpensTheThreeScreens()
        {
            Ui.Run(messages =>
            {
                Rx_Esign esign = Ui.Esign();
                MenuStrip menu = Application.OpenForms.OfType<MDIEsign>().Single().MainMenuStrip;
                // The three menu items must appear in this order, because the calls below use
                // their positions.
                Assert.Equal(new[] { "HIPAA Remarks", "Non Picked Up", "Picked Up" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                // For the first item to give a Hipaa_Remark form, the test user needs FullAccess
                // or ReadOnly on screen code 49, which that form's constructor checks.
                Ui.Modal<global::Esign.Hipaa_Remark>(() => menu.Items[0].PerformClick(), f => { });
                Ui.Modal<global::Esign.NonPickedUpReport>(() => menu.Items[1].PerformClick(), f => { });
                Ui.Modal<global::Esign.PickedUpReport>(() => menu.Items[2].PerformClick(), f => { });
            });
        }
    }
}
