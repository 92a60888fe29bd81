using System.Windows.Forms;

namespace SylphyThread
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A compact, secondary version of the Sylphy Thread UI, meant to
    /// display a short list of upcoming reminders.
    /// </summary>
    public class ReminderSideBar : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReminderSideBar"/> class.
        /// </summary>
        public ReminderSideBar()
        {
            // If building the controls throws, the partly created form is disposed before the
            // exception is passed on, so no window handle or control is left behind.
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
        /// <summary>Label for displaying the current day's tasks.</summary>
        private Label labelTaskToday;

        /// <summary>Label for the agenda task list.</summary>
        private Label labelAgenda;

        /// <summary>The list for displaying upcoming agenda tasks.</summary>
        internal ListBox listAgenda;

        /// <summary>The list for displaying the current day's tasks.</summary>
        internal ListBox listTaskToday;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed;
        /// otherwise, false
        /// </param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Managed components are released only on an explicit dispose; the finalizer path goes
            // straight to the base class.
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    // Runs even when releasing components throws, so the form's own handle is
                    // still freed.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// This method simply disposes any non-null components defined
        /// in the designer.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents
        /// of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTaskToday = new Label();
            this.labelAgenda = new Label();
            this.listAgenda = new ListBox();
            this.listTaskToday = new ListBox();
            this.SuspendLayout();
            // 
            // labelTaskToday
            // 
            this.labelTaskToday.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelTaskToday.AutoSize = true;
            this.labelTaskToday.Location = new Point(37, 258);
            this.labelTaskToday.Name = "labelTaskToday";
            this.labelTaskToday.Size = new Size(76, 13);
            this.labelTaskToday.TabIndex = 1;
            this.labelTaskToday.Text = "Today's Tasks";
            // 
            // labelAgenda
            // 
            this.labelAgenda.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelAgenda.AutoSize = true;
            this.labelAgenda.Location = new Point(54, 9);
            this.labelAgenda.Name = "labelAgenda";
            this.labelAgenda.Size = new Size(44, 13);
            this.labelAgenda.TabIndex = 3;
            this.labelAgenda.Text = "Agenda";
            // 
            // listAgenda
            // 
            this.listAgenda.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.listAgenda.FormattingEnabled = true;
            this.listAgenda.HorizontalScrollbar = true;
            this.listAgenda.Location = new Point(5, 25);
            this.listAgenda.Name = "listAgenda";
            this.listAgenda.SelectionMode = SelectionMode.MultiExtended;
            this.listAgenda.Size = new Size(139, 225);
            this.listAgenda.TabIndex = 4;
            // 
            // listTaskToday
            // 
            this.listTaskToday.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.listTaskToday.FormattingEnabled = true;
            this.listTaskToday.HorizontalScrollbar = true;
            this.listTaskToday.Location = new Point(5, 274);
            this.listTaskToday.Name = "listTaskToday";
            this.listTaskToday.SelectionMode = SelectionMode.MultiExtended;
            this.listTaskToday.Size = new Size(139, 251);
            this.listTaskToday.TabIndex = 5;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.InactiveBorder;
            this.ClientSize = new Size(148, 534);
            this.ControlBox = false;
            this.Controls.Add(this.listTaskToday);
            this.Controls.Add(this.listAgenda);
            this.Controls.Add(this.labelAgenda);
            this.Controls.Add(this.labelTaskToday);
            this.Location = new Point(1500, 300);
            this.Name = "ReminderSideBar";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Compact Display";
            this.Load += ReminderSideBar_Load;
            
            this.ResumeLayout(false);
            this.PerformLayout();
        } /* InitializeComponent */

        /// <summary>
        /// Sizes and places the sidebar from the primary monitor, which overrides the designer's
        /// fixed size, location and font.
        /// </summary>
        private void ReminderSideBar_Load(object sender, EventArgs e)
        {
            double screenHeight = SystemInformation.PrimaryMonitorSize.Height;
            double screenWidth = SystemInformation.PrimaryMonitorSize.Width;
            // The font size follows screen height, e.g. 1080 pixels gives about 7.56 points.
            this.Font = new Font(this.Font.Name, (float)(screenHeight * 0.007), this.Font.Style);
            // Takes one eighth of the width and half of the height, e.g. 240 by 540 on a 1920 by
            // 1080 screen.
            this.ClientSize = new Size((int)(screenWidth * 0.125), (int)(screenHeight * 0.5));
            // Puts the left edge five sixths of the way across and the top a tenth of the way
            // down, e.g. (1600, 108) on 1920 by 1080, so the window fits inside the right edge.
            this.Location = new Point((int)(screenWidth * 5.0 / 6.0), (int)(screenHeight * 0.1));

        }

    } /* ReminderSideBar */
} /* SylphyThread */
