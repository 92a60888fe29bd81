namespace SylphyThread
{
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using System.Runtime.ExceptionServices;
  using System.Runtime.InteropServices;
  using System.Speech.Synthesis;
  using System.Windows.Forms;

  public partial class SylphyThreadMainUI : Form
  {
    /// <summary>Message sent when the registered hot key is pressed.</summary>
    private const int WM_HOTKEY_MSG_ID = 0x0312;

    /// <summary>Message sent when the command bar has a command ready.</summary>
    private const int BC_GET_COMMAND = 10000;

    /// <summary>
    /// These message numbers are above the 0x0400 user range, so they can be posted to this window
    /// without clashing with system messages.
    /// </summary>
    private const int ST_EVENT_ONE = 10001;
    private const int ST_EVENT_TWO = 10002;
    private const int ST_EVENT_THREE = 10003;
    private const int ST_EVENT_FOUR = 10004;
    private const int ST_EVENT_FIVE = 10005;
    private const int ST_EVENT_SIX = 10006;
    private const int ST_EVENT_SEVEN = 10007;
    private const int ST_EVENT_EIGHT = 10008;
    private const int ST_EVENT_NINE = 10009;
    private const int ST_EVENT_TEN = 10010;
    private const int ST_EVENT_ELEVEN = 10011;

    /// <summary>Identifier of the registered hot key.</summary>
    private const int HOTKEY_ID = 100;

    /// <summary>The Windows key modifier.</summary>
    private const uint MOD_WIN = 0x8;

    /// <summary>The virtual key code of the S key.</summary>
    private const uint VK_S = 0x53;

    /// <summary>
    /// Responsible for showing the icon in the System Tray/Notification Area
    /// </summary>
    private NotifyIcon notifyIcon;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components;

    /// <summary>The native back end logic.</summary>
    private unsafe STMainLogic* mainLogic;

    private HelperPopUp stHelperPopUp;

    private ReminderSideBar stReminderSideBar;

    private CommandBar commandBar;

    private CalendarSync gCalSync;

    private GoogleLogin gCalLogin;

    private SpeechSynthesizer speaker;

    private bool soundOn;

    private bool compactMode;

    private bool isHidden;

    /// <summary>History of the entered commands.</summary>
    private ArrayList commandList;

    /// <summary>
    /// Index into the command history, moved by the history messages below.
    /// </summary>
    private int currentCommandIndex;

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

    /// <summary>
    /// Releases the hot key, the back end and the designer components.
    /// </summary>
    private unsafe void ReleaseResources()
    {
      // Frees the Win+S hot key registered on load; this has to run while the handle still exists,
      // so before base disposal.
      UnregisterHotKey(this.Handle, HOTKEY_ID);
      if (this.mainLogic != null)
      {
        // The native back end is torn down first and then freed, and only if it was ever created.
        STMainLogic.Destroy(this.mainLogic);
        STMainLogic.Delete(this.mainLogic);
      }

      if (components != null)
      {
        components.Dispose();
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(
        [MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Mono's Application.Exit disposes a form that Close has already disposed; the second call
      // goes to the base alone, as the handle and the back end are gone.
      if (disposing && !this.IsDisposed)
      {
        try
        {
          // The finally block makes sure the base form is disposed even when releasing the hot key
          // or the back end throws.
          this.ReleaseResources();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }

    /// <summary>
    /// Processes the hot key events.
    /// </summary>
    /// <param name="m">The m.</param>
    protected override void WndProc(ref Message m)
    {

      switch (m.Msg)
      {
        // Each press flips between hiding and revealing the windows; the flag has to change with
        // every press to stay in step.
        case WM_HOTKEY_MSG_ID:
          if (this.isHidden)
          {
            this.quickReveal();
            this.isHidden = false;
          }
          else
          {
            this.quickHide();
            this.isHidden = true;
          }
          break;

        case BC_GET_COMMAND:
          // The command is read from the bar's text box, which is then cleared so the next command
          // starts empty.
          this.handleInput(this.commandBar.textBox1.Text);
          this.commandBar.textBox1.Clear();
          break;

        case ST_EVENT_ONE:
          this.gCalLogin.Show();
          break;

        case ST_EVENT_TWO:
          this.loginCalendar(this.gCalLogin.usernameBox.Text, this.gCalLogin.passwordBox.Text);
          break;

        case ST_EVENT_THREE:
          this.updateDisplay();
          break;

        case ST_EVENT_FOUR:
          // Steps back through the history and does nothing at the first entry or on an empty
          // list.
          if (!(this.commandList.Count <= 0 || this.currentCommandIndex <= 0))
          {
            this.commandBar.textBox1.Text = (string)this.commandList[--this.currentCommandIndex];
          }
          break;

        case ST_EVENT_FIVE:
          // Steps forward and stops at the last entry; the early break keeps Count - 1 from
          // reaching -1 on an empty list.
          if (this.commandList.Count <= 0)
          {
            break;
          }
          if (!(this.currentCommandIndex >= this.commandList.Count - 1))
          {
            this.commandBar.textBox1.Text = (string)this.commandList[++this.currentCommandIndex];
          }
          break;

        //Sound Setting On
        case ST_EVENT_SIX:
          this.soundOn = true;
          break;

        //Sound Setting Off
        case ST_EVENT_SEVEN:
          this.soundOn = false;
          break;

        case ST_EVENT_EIGHT:
          this.syncCalendar();
          break;

        case ST_EVENT_NINE:
          // The mode flag is set before the swap because the swap reads it to decide which window
          // to show.
          this.compactMode = true;
          this.swapDisplayMode();
          break;

        case ST_EVENT_TEN:
          this.compactMode = false;
          this.swapDisplayMode();
          break;

        case ST_EVENT_ELEVEN:
          Application.Exit();
          break;

        default:
          break;
      }
      // Every message, handled or not, still goes on to the base procedure.
      base.WndProc(ref m);
    }

    /// <summary>Updates the task lists for the selected time frame.</summary>
    protected void updateDisplay()
    {
      var indexSelection = 0;
      var viewMode = this.stHelperPopUp.getShowByWhat();
      // Values 0 to 2 choose week, month or year and use that window's index; any other value
      // keeps index 0.
      if (viewMode == 0)
      {
        indexSelection = this.stHelperPopUp.getIndexWeek();
      }
      else if (viewMode == 1)
      {
        indexSelection = this.stHelperPopUp.getIndexMonth();
      }
      else if (viewMode == 2)
      {
        indexSelection = this.stHelperPopUp.getIndexYear();
      }
      else if (viewMode == 3)
      {
        indexSelection = 0;
      }

      this.displayTasks(viewMode, indexSelection);
    }

    /// <summary>Quickly hides all opened sub windows.</summary>
    protected void quickHide()
    {
      // The windows are hidden through opacity instead of Hide, so they keep their state and stay
      // ready for the next reveal.
      this.stReminderSideBar.Opacity = 0.0D;
      this.stHelperPopUp.Opacity = 0.0D;
      this.commandBar.Opacity = 0.0D;
    }

    /// <summary>Opens the sub windows based on the display mode.</summary>
    protected void quickReveal()
    {
      if (this.compactMode)
      {
        this.stReminderSideBar.Opacity = 1.0D;
        this.stReminderSideBar.Activate();
      }
      else
      {
        this.stHelperPopUp.Opacity = 1.0D;
        this.stHelperPopUp.Activate();
      }

      this.commandBar.Opacity = 1.0D;
      this.commandBar.Activate();
      // Moves the caret to the end so typing continues after any recalled command.
      this.commandBar.textBox1.SelectionStart = this.commandBar.textBox1.Text.Length;
    }

    /// <summary>Syncs the calendar through google, goes through our back end</summary>
    protected unsafe void syncCalendar()
    {
      // Whether the sync works or fails, the display is refreshed so the active window shows the
      // current tasks.
      try
      {
        STMainLogic.SyncCalendar(this.mainLogic);
        gCalLogin.syncFinish();
        swapDisplayMode();
      }
      catch (Exception e)
      {
        // The whole exception is shown to the user, and then the login window is told the sync
        // failed.
        MessageBox.Show(e.ToString());
        gCalLogin.syncingFailed();
        swapDisplayMode();
      }

      return;
    }

    /// <summary>
    /// Logins the calendar.
    /// </summary>
    /// <param name="username">The username.</param>
    /// <param name="password">The password.</param>
    protected unsafe void loginCalendar(string username, string password)
    {
      try
      {
        // A failed login only reports the error; nothing else is retried here.
        STMainLogic.LoginCalendar(this.mainLogic, username, password);
        gCalLogin.loginSuccess();
      }
      catch (Exception e)
      {
        MessageBox.Show(e.ToString());
        gCalLogin.loginFailed();
      }

      return;
    }

    /// <summary>Swap display mode.</summary>
    protected void swapDisplayMode()
    {
      // Exactly one of the two task windows is made visible, depending on the flag.
      if (this.compactMode)
      {
        this.stHelperPopUp.Opacity = 0.0D;
        this.stReminderSideBar.Opacity = 1.0D;
      }
      else
      {
        this.stReminderSideBar.Opacity = 0.0D;
        this.stHelperPopUp.Opacity = 1.0D;
      }

      this.updateDisplay();
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      var resources = new ComponentResourceManager(typeof(SylphyThreadMainUI));
      this.notifyIcon = new NotifyIcon(this.components);
      this.SuspendLayout();

      this.notifyIcon.BalloonTipText = "THIS IS TEXT";
      this.notifyIcon.Icon = ((Icon)resources.GetObject("notifyIcon.Icon"));
      this.notifyIcon.Text = "SylphyThread";
      this.notifyIcon.Visible = true;

      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(919, 516);
      this.Icon = ((Icon)resources.GetObject("$this.Icon"));
      this.IsMdiContainer = true;
      this.MaximizeBox = false;
      this.Name = "SylphyThreadMainUI";
      this.Opacity = 0.0D;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = SizeGripStyle.Hide;
      this.Text = "SylphyThreadMainUIMainUI";
      this.WindowState = FormWindowState.Maximized;
      this.FormClosing += this.SylphyThreadMainUI_FormClosing;
      this.Load += this.SylphyThreadMainUI_Load;
      this.Resize += this.SylphyThreadMainUI_Resize;
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Handles the Load event of the SylphyThreadMainUI control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void SylphyThreadMainUI_Load(object sender, EventArgs e)
    {
      // Registers Win+S for this window's handle; the return value is not checked, so if the key
      // is already taken the toggle never fires.
      RegisterHotKey(this.Handle, HOTKEY_ID, MOD_WIN, VK_S);
    }

    private void SylphyThreadMainUI_Resize(object sender, EventArgs e)
    {
    }

    private void SylphyThreadMainUI_FormClosing(
        object sender,
        FormClosingEventArgs e)
    {
      this.notifyIcon = null;
    }
  }
}
