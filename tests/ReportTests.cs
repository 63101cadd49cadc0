/*
 * Drives the three report screens reached from the main window's menu: the non-picked-up list, the
 * picked-up list with signatures and the HIPAA remark list. Each test starts from Ui.Esign and
 * opens a screen by menu index through FromMenu. It then searches in each mode of the screen's
 * search combo, checking the sorted Rx numbers in the grid, the printed report's rows and
 * parameters, and the messages for empty or invalid searches. Two tests first pass Ui.Esign's
 * result to EsignTests.SignOnTopaz for one patient, so the picked-up and HIPAA lists have a signed
 * Rx to show.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AdvancedEsign.Controls;
using CrystalDecisions.CrystalReports.Engine;
using Xunit;
using Rx_Esign = global::Esign.Rx_Esign;

namespace AdvancedEsign.Tests
{
    public class ReportTests
    {
        static string[] Column(DataGridView grid, string column)
        {
            // Values are sorted so assertions don't depend on the grid's row order; every cell in
            // the column must hold a value for ToString to succeed.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).OrderBy(x => x).ToArray();
        }

        /// <summary>Opens a screen from E-Sign's menu (as the main window shows it) and works it while it is open.</summary>
        static void FromMenu<T>(int item, Action<T> work) where T : Form
        {
            // Single requires exactly one main window to be open; item is the top-level menu
            // index, as used below: 0 for HIPAA remarks, 1 for non-picked-up, 2 for picked-up.
            MenuStrip menu = Application.OpenForms.OfType<MDIEsign>().Single().MainMenuStrip;
            Ui.Modal(() => menu.Items[item].PerformClick(), work);
        }

        static object Parameter(ReportDocument report, string name)
        {
            // Single throws if the named parameter is missing or listed twice, so a renamed
            // parameter fails loudly.
            return Ui.Get<List<KeyValuePair<string, object>>>(report, "parameters").Single(p => p.Key == name).Value;
        }

        [Fact]
        public void NonPickedUpListsFilledRxsByAllPatientAndPlan()
        {
            Ui.Run(messages =>
            {
                Ui.Esign();
                FromMenu<global::Esign.NonPickedUpReport>(1, report =>
                {
                    DataGridView grid = Ui.Get<DataGridView>(report, "dgvSearch");
                    ComboBox mode = Ui.Get<ComboBox>(report, "cmbSearch");
                    // With the default mode and no filter picked, every filled but unpicked Rx is
                    // listed.
                    Ui.Click(report, "btnGetList_Click");
                    Assert.Equal(new[] { "100001", "100002", "100003" }, Column(grid, "Rx#"));

                    // The printed document must carry all three rows, and its DateRange parameter
                    // must run from one month before today to today, both in MM/dd/yyyy.
                    Ui.Modal<Reportview>(() => Ui.Click(report, "btnPrint_Click"), view =>
                    {
                        var document = (ReportDocument)view.Rpt.ReportSource;
                        Assert.Equal(3, Ui.Get<DataSet>(document, "data").Tables["Rxv_NonPickedUp"].Rows.Count);
                        Assert.Equal("Report Date : " + DateTime.Today.AddMonths(-1).ToString("MM/dd/yyyy") + " to " + DateTime.Today.ToString("MM/dd/yyyy"), Parameter(document, "DateRange"));
                    });

                    // Mode 1 filters by the patient picked in txtSearch2.
                    mode.SelectedIndex = 1;
                    Ui.Pick(Ui.Get<SearchCombo>(report, "txtSearch2"), "SMITH");
                    Ui.Click(report, "btnGetList_Click");
                    Assert.Equal(new[] { "100001", "100002" }, Column(grid, "Rx#"));

                    // Mode 2 filters by the plan picked in txtSearch1, leaving only the Rx on that
                    // plan.
                    mode.SelectedIndex = 2;
                    Ui.Pick(Ui.Get<SearchCombo>(report, "txtSearch1"), "MEDCD");
                    Ui.Click(report, "btnGetList_Click");
                    Assert.Equal(new[] { "100003" }, Column(grid, "Rx#"));

                    // Moving To back 20 days leaves no Rx in range, so the grid hides and the
                    // not-found message shows; setting From 10 days back then puts it after To,
                    // which is refused before searching.
                    Ui.Get<DateTimePicker>(report, "dtpTo").Value = DateTime.Today.AddDays(-20);
                    Ui.Click(report, "btnGetList_Click");
                    Assert.Equal("Record not found..", messages.Last);
                    Assert.False(grid.Visible);
                    Ui.Get<DateTimePicker>(report, "dtpFrom").Value = DateTime.Today.AddDays(-10);
                    Ui.Click(report, "btnGetList_Click");
                    Assert.Equal("From Date should be less than To Date", messages.Last);
                });
            });
        }

        [Fact]
        public void PickedUpListsSignedRxsWithTheirSignatures()
        {
            Ui.Run(messages =>
            {
                EsignTests.SignOnTopaz(Ui.Esign(), "SMITH, A");
                FromMenu<global::Esign.PickedUpReport>(2, report =>
                {
                    DataGridView grid = Ui.Get<DataGridView>(report, "dgvPickedup");
                    ComboBox mode = Ui.Get<ComboBox>(report, "cmbSearch");
                    Ui.Click(report, "btnSearch_Click");
                    // 100005 is picked up but unsigned, so its image cell must be the shared
                    // noSign bitmap instance (reference equality), while the signed Rxs get their
                    // own Bitmap.
                    Assert.Equal(new[] { "100001", "100002", "100005" }, Column(grid, "Rx#"));
                    Bitmap noSign = (Bitmap)ClsGeneral.AllImagesBitmap["noSign"];
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        Assert.IsType<Bitmap>(row.Cells["img"].Value);
                        Assert.Equal(row.Cells["Rx#"].Value.ToString() == "100005", row.Cells["img"].Value == noSign);
                    }

                    Ui.Modal<Reportview>(() => Ui.Click(report, "btnPrint_Click"), view =>
                    {
                        // Every printed row must carry non-empty image bytes, including the
                        // unsigned Rx, so its placeholder is printed as an image too.
                        DataTable rows = Ui.Get<DataSet>((ReportDocument)view.Rpt.ReportSource, "data").Tables["Rxv_PickedUpReport"];
                        Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.NotEmpty((byte[])r["Image"]));
                    });

                    // Each mode first refuses a search with nothing chosen, then filters by the
                    // pick.
                    mode.SelectedIndex = 1;
                    Ui.Click(report, "btnSearch_Click");
                    Assert.Equal("Invalid Patient", messages.Last);
                    Ui.Pick(Ui.Get<SearchCombo>(report, "txtSearch2"), "GARCIA");
                    Ui.Click(report, "btnSearch_Click");
                    Assert.Equal(new[] { "100005" }, Column(grid, "Rx#"));

                    mode.SelectedIndex = 2;
                    Ui.Click(report, "btnSearch_Click");
                    Assert.Equal("Invalid Insurance Plan", messages.Last);
                    SearchCombo plan = Ui.Get<SearchCombo>(report, "txtInsPlan");
                    Ui.Pick(plan, "BCBS");
                    Ui.Click(report, "btnSearch_Click");
                    Assert.Equal(new[] { "100001", "100005" }, Column(grid, "Rx#"));
                    // Picking another plan on the same combo replaces the previous filter rather
                    // than adding to it.
                    Ui.Pick(plan, "CASH");
                    Ui.Click(report, "btnSearch_Click");
                    Assert.Equal(new[] { "100002" }, Column(grid, "Rx#"));

                    // Mode 3 searches by the typed Rx number; an Rx that exists but isn't picked
                    // up hides the grid and shows the not-found message.
                    mode.SelectedIndex = 3;
                    Ui.Click(report, "btnSearch_Click");
                    Assert.Equal("Invalid Rx#", messages.Last);
                    Ui.Get<TextBox>(report, "txtRxId").Text = "100002";
                    Ui.Click(report, "btnSearch_Click");
                    Assert.Equal(new[] { "100002" }, Column(grid, "Rx#"));
                    Ui.Get<TextBox>(report, "txtRxId").Text = "100003";
                    Ui.Click(report, "btnSearch_Click");
                    Assert.Equal("Record not Found", messages.Last);
                    Assert.False(grid.Visible);
                });
            });
        }

        [Fact]
        public void PickedUpDirectPrintReportsAFailedPrinterAndAsksAgain()
        {
            Ui.Run(messages =>
            {
                Ui.Esign();
                FromMenu<global::Esign.PickedUpReport>(2, report =>
                {
                    Ui.Click(report, "btnSearch_Click");
                    // A WinForms timer polls every 100 ms on the UI thread for the modal Print
                    // dialog that the click below opens and presses its OK button, so the test
                    // doesn't wait on a user.
                    var dialogs = new Timer { Interval = 100 };
                    dialogs.Tick += (s, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Text == "Print");
                        if (dialog == null) return;
                        // Stopping before clicking keeps a later tick from finding the closing
                        // dialog and pressing OK again.
                        dialogs.Stop();
                        dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    };
                    dialogs.Start();
                    Ui.Click(report, "btnPrint1_Click");
                    // Disposed once the click returns, so no tick fires after this test's print
                    // step.
                    dialogs.Dispose();
                    // A failed print is shown and its printer forgotten (as here, with no printer installed); a good one keeps it.
                    Assert.Equal(messages.Messages.Count > 0, Ui.Get<string>(report, "PrinterName") == "");
                });
            });
        }

        [Fact]
        public void HipaaRemarksListTheSavedAcknowledgement()
        {
            Ui.Run(messages =>
            {
                EsignTests.SignOnTopaz(Ui.Esign(), "SMITH, A");
                FromMenu<global::Esign.Hipaa_Remark>(0, screen =>
                {
                    DataGridView grid = Ui.Get<DataGridView>(screen, "dgvSearch");
                    SearchCombo patient = Ui.Get<SearchCombo>(screen, "txtSearch2");
                    Ui.Pick(patient, "SMITH");
                    Ui.Click(screen, "btnGetList_Click");
                    // The signed patient appears once, with today's sign date as MM/dd/yyyy, the
                    // short code of the pharmacist in the RPH column and the saved signature
                    // image.
                    Assert.Equal(new[] { "SMITH, ALICE" }, Column(grid, "PatientName"));
                    Assert.Equal(DateTime.Today.ToString("MM/dd/yyyy"), grid.Rows[0].Cells["SignDate"].Value);
                    Assert.Equal("JS", grid.Rows[0].Cells["RPH"].Value);
                    Assert.Equal(300, ((Bitmap)grid.Rows[0].Cells["img"].Value).Width);   // the saved signature, not the noSign placeholder

                    // A patient with no saved acknowledgement hides the grid and shows the
                    // not-found message.
                    Ui.Pick(patient, "JONES");
                    Ui.Click(screen, "btnGetList_Click");
                    Assert.Equal("Record not found..", messages.Last);
                    Assert.False(grid.Visible);
                });
            });
        }
    }
}
