namespace SylphyThread
{
  using System;
  using System.Windows.Forms;

  internal static class Program
  {
    /// <summary>The main entry point: runs the hidden main window.</summary>
    [STAThread]
    private static void Main()
    {
      Application.Run(new SylphyThreadMainUI());
    }
  }
}
