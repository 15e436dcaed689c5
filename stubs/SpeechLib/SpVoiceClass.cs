// Stands for SpVoiceClass of the Windows speech COM library (SAPI, Interop.SpeechLib): a voice
// device. A plain stand-in: it lists one voice and speaks nothing.
namespace SpeechLib
{
    public class SpVoiceClass
    {
        public SpObjectToken Voice { get; set; }

        public SpObjectTokens GetVoices(string RequiredAttributes, string OptionalAttributes)
        {
            return new SpObjectTokens(new SpObjectToken[] { new SpObjectToken() });
        }

        public int Speak(string Text, SpeechVoiceSpeakFlags Flags)
        {
            return 0;
        }
    }
}
