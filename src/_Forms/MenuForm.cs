using TalbeDor._SheardObjects.Settings;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalbeDor._Forms {
    /// <summary>
    /// Shows the content lines and one button per option. A click calls back with the option's
    /// index and closes the form; closed without a choice, there is no call.
    /// </summary>
    public partial class MenuForm : Form {
        public delegate void MenuResultCallBack(int result);

        private MenuResultCallBack callback;

        public MenuForm(MenuResultCallBack callback, string[] content, string[] options) {
            InitializeComponent();
            this.callback = callback;
            Text += Settings.AssemblyVersion();
            if (Settings.HideCursor()) { Cursor.Hide(); }

            this.content.Items.AddRange(content);
            for (int i = 0; i < options.Length; i++) {
                var button = new Button {
                    BackColor = SystemColors.Control,
                    Size = new Size(this.content.Width, 50),
                    TabIndex = 11 + i,
                    Tag = i,
                    Text = options[i],
                    UseVisualStyleBackColor = false
                };
                button.Click += option_Click;
                this.options.Controls.Add(button);
            }
        }

        private void option_Click(object sender, EventArgs e) {
            callback((int)((Button)sender).Tag);
            Close();
        }
    }
}
