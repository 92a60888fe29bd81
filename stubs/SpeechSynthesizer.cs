// Stand-in for Windows' speech synthesizer (System.Speech), which Mono lacks: SpeakAsync hands the
// text to espeak-ng (Debian's package) in the background, where it is installed.
namespace System.Speech.Synthesis
{
    using System.ComponentModel;
    using System.Diagnostics;

    public sealed class SpeechSynthesizer
    {
        public void SpeakAsync(string textToSpeak)
        {
            try
            {
                var start = new ProcessStartInfo("espeak-ng", "--stdin") { UseShellExecute = false, RedirectStandardInput = true };
                using (Process process = Process.Start(start))
                {
                    process.StandardInput.Write(textToSpeak);
                    process.StandardInput.Close();
                }
            }
            catch (Win32Exception)
            {
                // espeak-ng is not installed: nothing is spoken.
            }
        }
    }
}
