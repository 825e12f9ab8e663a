using TalbeDor._ServiceClient;
using TalbeDor._SharedObjects.Payment;
using TalbeDor._SheardObjects.Observer;
using TalbeDor._SheardObjects.Settings;
using System;
using System.Windows.Forms;

namespace TalbeDor._Forms {
    /// <summary>
    /// Shows the status lines of a running transaction. Closes when the transaction completes,
    /// which ends the Application.Run that shows it.
    /// </summary>
    public partial class ProgressForm : Form, IObserver {
        private PaymentServiceClient client;
        private bool completed;
        private MenuForm menu;

        public ProgressForm(PaymentServiceClient client, bool asynchronous) {
            InitializeComponent();
            this.client = client;
            Text += Settings.AssemblyVersion();
            if (Settings.HideCursor()) { Cursor.Hide(); }
            // In asynchronous mode the POS has its answer already, so the form does not stay on top.
            TopMost = !asynchronous;
            // The service may call back before Application.Run shows the form; with the handle in
            // place those calls are queued to this thread by BeginInvoke.
            CreateHandle();
        }

        #region IObserver

        public void OnNext(string value) {
            AddToOutput(value);
        }

        public void OnProgress() {
        }

        public void OnMenu(string[] content, string[] options) {
            if (InvokeRequired) {
                BeginInvoke((Action)(() => { OnMenu(content, options); }));
                return;
            }
            (menu = new MenuForm(result => client.SetMenuResult(result), content, options)).ShowDialog(this);
            // Completed while the menu was open: the form closes now, outside the menu's message loop.
            if (completed) { Close(); }
        }

        public void OnPrint(string[] lines) {
        }

        public void OnCompleted(PaymentResponse response) {
            completed = true;
            SafeClose();
        }

        #endregion

        private void AddToOutput(string value) {
            if (InvokeRequired) {
                BeginInvoke((Action)(() => { AddToOutput(value); }));
                return;
            }
            output.Items.Add(value);
            if (output.Items.Count > 8) {
                output.Items.RemoveAt(0);
            }
        }

        private void SafeClose() {
            if (InvokeRequired) {
                BeginInvoke((Action)(() => { SafeClose(); }));
                return;
            }
            // An open terminal menu has no answer to give any more: it closes without a choice, and
            // OnMenu then closes this form.
            if (menu != null && menu.Visible) { menu.Close(); return; }
            Close();
        }

        private void abortButton_Click(object sender, EventArgs e) {
            client.AbortOperation();
        }

        private void ProgressForm_FormClosed(object sender, FormClosedEventArgs e) {
            // A closed form takes no more callbacks; the next pass of TransactionClient subscribes a new one.
            client.Unsubscribe(this);
        }
    }
}
