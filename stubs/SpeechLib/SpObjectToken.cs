// Stands for SpObjectToken of the Windows speech COM library (SAPI): one installed voice.
namespace SpeechLib
{
    public class SpObjectToken
    {
    }
}
