namespace SylphyThread
{
  using System;
  using System.Collections;
  using System.Speech.Synthesis;
  using System.Windows.Forms;

  public partial class SylphyThreadMainUI
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SylphyThreadMainUI"/> class: the back end, and
    /// the windows that this form owns.
    /// </summary>
    public unsafe SylphyThreadMainUI()
    {
      this.InitializeComponent();
      // Mono's NotifyIcon(IContainer) does not add itself, and components.Dispose has to release it.
      this.components.Add(this.notifyIcon);
      this.commandList = new ArrayList();
      this.speaker = new SpeechSynthesizer();
      this.gCalSync = new CalendarSync();
      this.mainLogic = STMainLogic.Create(this.Handle, this.gCalSync);
      this.stHelperPopUp = new HelperPopUp { Owner = this };
      this.stReminderSideBar = new ReminderSideBar { Owner = this };
      this.commandBar = new CommandBar { Owner = this };
      this.gCalLogin = new GoogleLogin { Owner = this };
      this.stHelperPopUp.Show();
      this.stReminderSideBar.Show();
      this.commandBar.Show();
      this.swapDisplayMode();
    }

    /// <summary>
    /// Keeps the typed line in the history, hands it to the back end, and shows (and, with sound
    /// on, speaks) the feedback.
    /// </summary>
    protected unsafe void handleInput(string input)
    {
      this.commandList.Add(input);
      this.currentCommandIndex = this.commandList.Count;
      var feedback = STMainLogic.HandleInput(this.mainLogic, input, DateTime.Now);
      this.notifyIcon.BalloonTipText = feedback;
      this.notifyIcon.ShowBalloonTip(3000);
      // Mono gives the balloon the keyboard; the command bar takes it back.
      this.commandBar.textBox1.Focus();
      if (this.soundOn)
      {
        this.speaker.SpeakAsync(feedback);
      }
    }

    /// <summary>
    /// Lists the tasks of a time frame in the helper and the sidebar's agenda, and today's tasks in
    /// the sidebar. viewMode 0 to 2: the week (Monday to Sunday), month or year that is index after
    /// the current one; any other value: all tasks.
    /// </summary>
    protected unsafe void displayTasks(int viewMode, int index)
    {
      var today = DateTime.Today;
      var from = DateTime.MinValue;
      var to = DateTime.MaxValue;
      if (viewMode == 0)
      {
        from = today.AddDays(7 * index - ((int)today.DayOfWeek + 6) % 7);
        to = from.AddDays(7);
      }
      else if (viewMode == 1)
      {
        from = new DateTime(today.Year, today.Month, 1).AddMonths(index);
        to = from.AddMonths(1);
      }
      else if (viewMode == 2)
      {
        from = new DateTime(today.Year + index, 1, 1);
        to = from.AddYears(1);
      }

      var lines = STMainLogic.ListTasks(this.mainLogic, from, to, true);
      showLines(this.stHelperPopUp.listTasks, lines);
      showLines(this.stReminderSideBar.listAgenda, lines);
      showLines(this.stReminderSideBar.listTaskToday, STMainLogic.ListTasks(this.mainLogic, today, today.AddDays(1), false));
    }

    private static void showLines(ListBox list, string[] lines)
    {
      list.BeginUpdate();
      list.Items.Clear();
      list.Items.AddRange(lines);
      list.EndUpdate();
    }
  }
}
