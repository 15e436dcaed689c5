/*
 * Speaks text aloud through the SAPI speech COM library, using the first installed voice and the
 * asynchronous flag so Speak returns without waiting for the speech to finish. The Windows product
 * name is read from the registry once. Speech is only attempted when that name contains "windows
 * 7" or "vista"; otherwise Speak does nothing. Failures during setup or speaking are logged and
 * not rethrown.
 */
using Microsoft.Win32;
using SpeechLib;

namespace HouseClient.WorkerRemind
{
    public class RemindVoice
    {
        static string _productName;
        static SpVoiceClass _voice;
        static SpeechVoiceSpeakFlags _spFlags;

        static RemindVoice()
        {
            try
            {
                _productName = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion").GetValue("ProductName").ToString();
                _spFlags = SpeechVoiceSpeakFlags.SVSFlagsAsync;
                _voice = new SpVoiceClass();
                // A second SpVoiceClass instance is created here only to list the installed
                // voices.
                _voice.Voice = new SpVoiceClass().GetVoices(string.Empty, string.Empty).Item(0);
            }
            catch (System.Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        public static void Speak(string text)
        {
            try
            {
                if (!string.IsNullOrEmpty(_productName) && (_productName.ToLower().Contains("windows 7") || _productName.ToLower().Contains("vista")))
                {
                    _voice.Speak(text, _spFlags);
                }
                else
                {
                    //Operation not supported on this operating system
                }
            }
            catch (System.Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }
    }
}
