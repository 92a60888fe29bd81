/*
 * A time-frame picker above a task list: changing any of the four drop-downs posts one message to
 * the owner, which then refills the public list for the chosen frame, as the window tests check.
 * The get values fit displayTasks: getShowByWhat gives its viewMode, where 3 (All) falls into its
 * any-other-value case, and the matching drop-down's index gives how many weeks, months or years
 * ahead.
 */
using System.Windows.Forms;

namespace SylphyThread
{
    using System;
    using System.Drawing;

    /// <summary>
    /// The full display: the tasks of a chosen week, month or year, or all of them.
    /// </summary>
    public class HelperPopUp : Form
    {
        /// <summary>Posted to the main window when a choice changes, so it lists the tasks again.</summary>
        private const uint ST_EVENT_THREE = 10003;

        /// <summary>Label of the choices.</summary>
        private Label labelShowBy;

        /// <summary>Week, Month, Year or All.</summary>
        private ComboBox comboShowBy;

        /// <summary>Which week, the current one first.</summary>
        private ComboBox comboWeek;

        /// <summary>Which month, the current one first.</summary>
        private ComboBox comboMonth;

        /// <summary>Which year, the current one first.</summary>
        private ComboBox comboYear;

        /// <summary>The tasks of the chosen time frame.</summary>
        public ListBox listTasks;

        /// <summary>
        /// Initializes a new instance of the <see cref="HelperPopUp"/> class.
        /// </summary>
        public HelperPopUp()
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

        /// <summary>0 to 3: Week, Month, Year or All.</summary>
        public int getShowByWhat() => this.comboShowBy.SelectedIndex;

        /// <summary>
        /// With index 1 on Thursday 29/01/2026, displayTasks goes back (4 + 6) % 7 = 3 days to
        /// Monday 26/01 and adds 7, so from is 02/02 and to is 09/02.
        /// </summary>
        public int getIndexWeek() => this.comboWeek.SelectedIndex;

        public int getIndexMonth() => this.comboMonth.SelectedIndex;

        public int getIndexYear() => this.comboYear.SelectedIndex;

        /// <summary>
        /// Required method for Designer support - do not modify the contents
        /// of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelShowBy = new Label();
            this.comboShowBy = new ComboBox();
            this.comboWeek = new ComboBox();
            this.comboMonth = new ComboBox();
            this.comboYear = new ComboBox();
            this.listTasks = new ListBox();
            this.SuspendLayout();
            // 
            // labelShowBy
            // 
            this.labelShowBy.AutoSize = true;
            this.labelShowBy.Location = new Point(5, 9);
            this.labelShowBy.Name = "labelShowBy";
            this.labelShowBy.Size = new Size(48, 13);
            this.labelShowBy.TabIndex = 0;
            this.labelShowBy.Text = "Show by";
            // 
            // comboShowBy
            // 
            this.comboShowBy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboShowBy.Items.AddRange(new object[] { "Week", "Month", "Year", "All" });
            this.comboShowBy.Location = new Point(59, 6);
            this.comboShowBy.Name = "comboShowBy";
            this.comboShowBy.SelectedIndex = 0;
            this.comboShowBy.Size = new Size(70, 21);
            this.comboShowBy.TabIndex = 1;
            // 
            // comboWeek
            // 
            this.comboWeek.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboWeek.Items.AddRange(new object[] { "This week", "Next week", "In 2 weeks", "In 3 weeks" });
            this.comboWeek.Location = new Point(135, 6);
            this.comboWeek.Name = "comboWeek";
            this.comboWeek.SelectedIndex = 0;
            this.comboWeek.Size = new Size(90, 21);
            this.comboWeek.TabIndex = 2;
            // 
            // comboMonth
            // 
            this.comboMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboMonth.Items.AddRange(new object[] { "This month", "Next month", "In 2 months", "In 3 months", "In 4 months", "In 5 months" });
            this.comboMonth.Location = new Point(231, 6);
            this.comboMonth.Name = "comboMonth";
            this.comboMonth.SelectedIndex = 0;
            this.comboMonth.Size = new Size(90, 21);
            this.comboMonth.TabIndex = 3;
            // 
            // comboYear
            // 
            this.comboYear.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboYear.Items.AddRange(new object[] { "This year", "Next year", "In 2 years" });
            this.comboYear.Location = new Point(327, 6);
            this.comboYear.Name = "comboYear";
            this.comboYear.SelectedIndex = 0;
            this.comboYear.Size = new Size(90, 21);
            this.comboYear.TabIndex = 4;
            // 
            // listTasks
            // 
            this.listTasks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listTasks.FormattingEnabled = true;
            this.listTasks.HorizontalScrollbar = true;
            this.listTasks.Location = new Point(5, 33);
            this.listTasks.Name = "listTasks";
            this.listTasks.Size = new Size(412, 381);
            this.listTasks.TabIndex = 5;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(422, 420);
            this.ControlBox = false;
            this.Controls.Add(this.listTasks);
            this.Controls.Add(this.comboYear);
            this.Controls.Add(this.comboMonth);
            this.Controls.Add(this.comboWeek);
            this.Controls.Add(this.comboShowBy);
            this.Controls.Add(this.labelShowBy);
            this.Location = new Point(100, 100);
            this.Name = "HelperPopUp";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Sylphy Thread";
            this.comboShowBy.SelectedIndexChanged += this.choice_SelectedIndexChanged;
            this.comboWeek.SelectedIndexChanged += this.choice_SelectedIndexChanged;
            this.comboMonth.SelectedIndexChanged += this.choice_SelectedIndexChanged;
            this.comboYear.SelectedIndexChanged += this.choice_SelectedIndexChanged;
            this.ResumeLayout(false);
            this.PerformLayout();
        } /* InitializeComponent */

        /// <summary>
        /// The four handlers are attached only at the end of InitializeComponent, so the initial
        /// SelectedIndex settings post nothing; after that every change posts, even in a drop-down
        /// that the current Show-by choice does not use.
        /// </summary>
        private void choice_SelectedIndexChanged(object sender, EventArgs e)
        {
            Module1.PostMessage(this.Owner.Handle, ST_EVENT_THREE, IntPtr.Zero, IntPtr.Zero);
        }

    } /* HelperPopUp */
} /* SylphyThread */
