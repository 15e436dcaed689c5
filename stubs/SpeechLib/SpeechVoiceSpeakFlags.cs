// Stands for SpeechVoiceSpeakFlags of the Windows speech COM library (SAPI).
namespace SpeechLib
{
    public enum SpeechVoiceSpeakFlags
    {
        SVSFlagsAsync = 1,
    }
}
