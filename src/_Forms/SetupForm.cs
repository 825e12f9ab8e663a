/*
 * Settings editor window. Its grid edits Settings.Instance in place, so a change is live at once
 * but reaches storage only through the save button. The read button pulls location, server,
 * receipt and interface-timeout values from MicrosDatabaseClient into the same instance and lists
 * the database's numbered items for the operator. Every action passes through Run, which turns any
 * exception into a log entry and a message box, so no button can bring the form down.
 */
using TalbeDor.Business.Database;
using TalbeDor._SharedObjects.Log;
using TalbeDor._SheardObjects.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalbeDor._Forms {
    /// <summary>
    /// Setup screen: edits and saves the settings, reads what it can from the MICROS database and
    /// installs, uninstalls, starts and stops the payment service.
    /// </summary>
    public partial class SetupForm : Form {
        public SetupForm() {
            InitializeComponent();
            // Appends the version to the designer's title; Run later uses this full title as its
            // message box caption.
            Text += Settings.AssemblyVersion();
            if (Settings.HideCursor()) { Cursor.Hide(); }
            // Binding the live singleton means grid edits need no copying back; saveButton_Click
            // persists whatever the grid left in it.
            grid.SelectedObject = Settings.Instance;
        }

        /// <summary>
        /// Runs a button's action; an error is logged and shown to the operator.
        /// </summary>
        private void Run(Action action) {
            try {
                action();
            } catch (Exception e) {
                LogManager.Log(e);
                MessageBox.Show(this, e.Message, Text);
            }
        }

        private void saveButton_Click(object sender, EventArgs e) {
            Run(() => {
                LogManager.Log("Saving settings");
                Settings.Save();
            });
        }

        /// <summary>
        /// Fills the settings the database knows and lists the numbers the other settings ask for.
        /// </summary>
        private void readButton_Click(object sender, EventArgs e) {
            Run(() => {
                LogManager.Log("Reading settings from the MICROS database");
                var settings = Settings.Instance;
                var lines = new List<string>();
                using (var db = new MicrosDatabaseClient()) {
                    // Fields are assigned one by one. If a later call throws, those already set
                    // stay changed in the grid's object, while the list keeps its old content,
                    // since the list is filled only after the using block ends.
                    settings.LocationName = db.GetLocationName();
                    settings.ServerAddress = db.GetServerAddress();
                    settings.ServerHostName = db.GetServerHostName();
                    // The receipt values are stored as one comma-separated list, e.g. items 1 and
                    // 3 become "1,3".
                    settings.OnDemandReceipt = string.Join(",", db.OnDemandReceipt());
                    int timeout;
                    // The timeout is looked up under the currently configured Interface, so that
                    // setting must be right before reading; with no matching key the old
                    // InterfaceTimeout stays.
                    if (db.GetInterfacesTimeOut().TryGetValue(settings.Interface, out timeout)) {
                        settings.InterfaceTimeout = timeout;
                    }

                    AddLines(lines, "Betalingsmidler", db.GetTenders());
                    AddLines(lines, "Servicetotaler", db.GetServiceTotals());
                    AddLines(lines, "Servicegebyrer", db.GetServiceCharges());
                    AddLines(lines, "Interfaces", db.GetInterfaces());
                    AddLines(lines, "Salgssteder (RVC)", db.GetRevenueCenters());
                    var types = db.GetHostNames();
                    lines.Add("Arbejdsstationer:");
                    // Unlike AddLines, this prints Value before Key and looks Key up in the host
                    // names; a host number whose key is missing there throws KeyNotFoundException,
                    // which Run reports.
                    lines.AddRange(db.GetHostNumbers().Select(x => "  " + x.Value + ": " + x.Key + " (" + types[x.Key] + ")"));
                }
                database.Items.Clear();
                database.Items.AddRange(lines.ToArray());
                // PropertyGrid does not notice values changed by code, so it is redrawn to show
                // the ones just read; they are stored only when the save button is pressed.
                grid.Refresh();
            });
        }

        private static void AddLines(List<string> lines, string title, Dictionary<int, string> items) {
            lines.Add(title + ":");
            // Each entry becomes an indented "key: value" line under its title, e.g. 19 and X give
            // "  19: X".
            lines.AddRange(items.Select(x => "  " + x.Key + ": " + x.Value));
        }

        private void installButton_Click(object sender, EventArgs e) {
            Run(WindowsService.InstallService);
        }

        private void uninstallButton_Click(object sender, EventArgs e) {
            Run(WindowsService.UninstallService);
        }

        private void startButton_Click(object sender, EventArgs e) {
            Run(WindowsService.StartService);
        }

        private void stopButton_Click(object sender, EventArgs e) {
            Run(WindowsService.StopService);
        }

        private void closeButton_Click(object sender, EventArgs e) {
            // The designer turns the control box off, so this button is the form's only visible
            // way to close.
            Close();
        }
    }
}
