// Device stand-in: the Verifone payment terminal and its SIM SDK can't be had here, and no terminal is
// connected. Charge connects to nothing; what the terminal would show appears as small modal windows on the
// program's UI thread: SendMxCommand's message with four keys, and a signature pad whose drawing comes back
// as a base64 JPEG.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SIM
{
    public class Charge
    {
        public enum DeviceType { Device4 = 4, Device5 = 5, Device6 = 6, Device8 = 8, Device13 = 13, Device15 = 15 }

        public Charge(string ipAddress, string port, bool ssl, string sslCertificate, string timeout, DeviceType type, int loggingLevel) { }
        public Charge(string comPort, string baud, string parity, string dataBits, DeviceType type, int loggingLevel) { }

        public bool IsInitialized => true;
        public int SwipeTimeout { get; set; }
        public string ErrorCode { get; private set; } = "";
        public string ErrorDescription { get; private set; } = "";
        public string GetSignatureData { get; private set; } = "";

        public void CancelTransaction() { } // the windows are modal: nothing is left pending to cancel
        public void ClearProps() { GetSignatureData = ErrorCode = ErrorDescription = ""; }

        // command: STX "XMBX" FS title FS text FS ... ETX; returns the code of the key pressed, "1031" if the window is closed
        public string SendMxCommand(string command, bool b1, bool b2, string timeoutSeconds)
        {
            var f = command.Trim('\u0002', '\u0003').Split('\u001C');
            return OnUiThread(() =>
            {
                string code = "1031";
                using (var form = Window(f.Length > 1 ? f[1] : "", 420, 170))
                {
                    form.Controls.Add(new Label { Text = (f.Length > 2 ? f[2] : "").Replace("\n", Environment.NewLine), Bounds = new Rectangle(10, 10, 400, 110) });
                    for (int i = 0; i < 4; i++)
                    {
                        string key = (1001 + 10 * i).ToString();
                        var b = new Button { Text = $"Key {i + 1} ({key})", Bounds = new Rectangle(10 + 100 * i, 130, 95, 30) };
                        b.Click += (s, e) => { code = key; form.Close(); };
                        form.Controls.Add(b);
                    }
                    form.ShowDialog();
                }
                return code;
            });
        }

        public bool PromptForCustomerSignature()
        {
            GetSignatureData = "";
            string error = OnUiThread(() =>
            {
                string err = "Cancelled by customer";
                bool drawn = false;
                Point? last = null;
                using (var bmp = new Bitmap(300, 95))
                using (var pen = new Pen(Color.Black, 2))
                using (var timer = new Timer())
                using (var form = Window("Please sign", 320, 150))
                {
                    using (var g = Graphics.FromImage(bmp)) g.Clear(Color.White);
                    var pad = new PictureBox { Image = bmp, Bounds = new Rectangle(10, 10, 300, 95), Cursor = Cursors.Cross };
                    pad.MouseDown += (s, e) => last = e.Location;
                    pad.MouseUp += (s, e) => last = null;
                    pad.MouseMove += (s, e) =>
                    {
                        if (last == null) return;
                        using (var g = Graphics.FromImage(bmp)) g.DrawLine(pen, last.Value, e.Location);
                        last = e.Location;
                        drawn = true;
                        pad.Invalidate();
                    };
                    var ok = new Button { Text = "OK", Bounds = new Rectangle(130, 115, 85, 28) };
                    ok.Click += (s, e) => { err = drawn ? null : "No signature"; form.Close(); };
                    var cancel = new Button { Text = "Cancel", Bounds = new Rectangle(225, 115, 85, 28) };
                    cancel.Click += (s, e) => form.Close();
                    timer.Tick += (s, e) => { err = "Cancelled: timed out"; form.Close(); };
                    if (SwipeTimeout > 0) { timer.Interval = SwipeTimeout * 1000; timer.Start(); }
                    form.Controls.AddRange(new Control[] { pad, ok, cancel });
                    form.ShowDialog();
                    timer.Stop();
                    if (err == null)
                        using (var ms = new MemoryStream()) { bmp.Save(ms, ImageFormat.Jpeg); GetSignatureData = Convert.ToBase64String(ms.ToArray()); }
                }
                return err;
            });
            ErrorCode = error == null ? "" : "1031";
            ErrorDescription = error ?? "";
            return error == null;
        }

        static Form Window(string title, int w, int h) => new Form
        {
            Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false,
            ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(w, h)
        };

        // the windows belong on the program's UI thread, also when the caller is a background thread
        static T OnUiThread<T>(Func<T> show)
        {
            Form ui = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null; // indexed: no enumeration while the UI thread opens forms
            return ui != null && ui.InvokeRequired ? (T)ui.Invoke(show) : show();
        }
    }
}
