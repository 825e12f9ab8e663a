namespace TalbeDor._Forms {
    partial class MenuForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.content = new System.Windows.Forms.ListBox();
            this.options = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // content
            // 
            this.content.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.content.FormattingEnabled = true;
            this.content.ItemHeight = 20;
            this.content.Location = new System.Drawing.Point(12, 12);
            this.content.Name = "content";
            this.content.Size = new System.Drawing.Size(308, 164);
            this.content.TabIndex = 10;
            // 
            // options
            // 
            this.options.AutoSize = true;
            this.options.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.options.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.options.Location = new System.Drawing.Point(9, 179);
            this.options.Name = "options";
            this.options.Size = new System.Drawing.Size(314, 56);
            this.options.WrapContents = false;
            // 
            // MenuForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.CornflowerBlue;
            this.ClientSize = new System.Drawing.Size(332, 241);
            this.ControlBox = false;
            this.Controls.Add(this.options);
            this.Controls.Add(this.content);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MenuForm";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 9, 6);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TalbeDor";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox content;
        private System.Windows.Forms.FlowLayoutPanel options;
    }
}
