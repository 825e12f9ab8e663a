/*
 * Shows payment service messages in a small topmost window and closes itself when a completed
 * response arrives. Observer calls may come from other threads, so each UI change re-posts itself
 * to the form's thread with BeginInvoke before it touches any control.
 */
using TalbeDor._ServiceClient;
using TalbeDor._SharedObjects.Payment;
using TalbeDor._SheardObjects.Observer;
using TalbeDor._SheardObjects.Settings;
using System;
using System.Windows.Forms;

namespace TalbeDor._Forms {
    public partial class AdminFrom : Form, IObserver {
        private PaymentServiceClient client;

        public AdminFrom(PaymentServiceClient client) {
            InitializeComponent();
            this.client = client;
            Text += Settings.AssemblyVersion();
            if (Settings.HideCursor()) { Cursor.Hide(); }
        }

        public void OnNext(string value) {
            AddToOutput(value);
        }

        public void OnProgress() {
        }

        public void OnMenu(string[] content, string[] options) {
        }

        public void OnPrint(string[] lines) {
        }

        public void OnCompleted(PaymentResponse response) {
            if (InvokeRequired) {
                BeginInvoke((Action)(() => { OnCompleted(response); }));
                return;
            }
            // Any completion enables the abort button, which starts disabled. After a failed
            // completion the form stays open and shows the status message until the button closes
            // it.
            abortButton.Enabled = true;
            if (response.Status == Status.Completed) {
                SafeClose();
            } else {
                AddToOutput(response.StatusMessage);
            }
        }

        private void AddToOutput(string value) {
            if (InvokeRequired) {
                BeginInvoke((Action)(() => { AddToOutput(value); }));
                return;
            }
            output.Items.Add(value);
            // Keeps only the newest 8 entries; a ninth entry pushes out the oldest.
            if (output.Items.Count > 8) {
                output.Items.RemoveAt(0);
            }
        }

        private void SafeClose() {
            if (InvokeRequired) {
                BeginInvoke((Action)(() => {
                    SafeClose();
                }));
                return;
            }
            Close();
        }

        private void abortButton_Click(object sender, EventArgs e) {
            SafeClose();
        }
    }
}
