using System.Windows.Forms;

namespace SylphyThread
{
    using System;
    using System.Drawing;

    /// <summary>
    /// The bar where commands are typed: Enter hands the line to the main window, and Up and Down
    /// walk back and forth through the lines entered before.
    /// </summary>
    public class CommandBar : Form
    {
        /// <summary>Messages posted to the main window (see its WndProc).</summary>
        private const uint BC_GET_COMMAND = 10000;
        private const uint ST_EVENT_FOUR = 10004;
        private const uint ST_EVENT_FIVE = 10005;

        /// <summary>The line being typed, which the main window reads and clears.</summary>
        public TextBox textBox1;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandBar"/> class.
        /// </summary>
        public CommandBar()
        {
            try
            {
                this.InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents
        /// of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = DockStyle.Fill;
            this.textBox1.Location = new Point(0, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(484, 20);
            this.textBox1.TabIndex = 0;
            this.textBox1.KeyDown += this.textBox1_KeyDown;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 20);
            this.ControlBox = false;
            this.Controls.Add(this.textBox1);
            this.Location = new Point(100, 560);
            this.Name = "CommandBar";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Command Bar";
            this.ResumeLayout(false);
            this.PerformLayout();
        } /* InitializeComponent */

        /// <summary>Posts Enter, Up and Down to the main window as its command and history messages.</summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            uint message = e.KeyCode == Keys.Enter ? BC_GET_COMMAND
                : e.KeyCode == Keys.Up ? ST_EVENT_FOUR
                : e.KeyCode == Keys.Down ? ST_EVENT_FIVE : 0;
            if (message != 0)
            {
                e.SuppressKeyPress = true;
                Module1.PostMessage(this.Owner.Handle, message, IntPtr.Zero, IntPtr.Zero);
            }
        }

    } /* CommandBar */
} /* SylphyThread */
