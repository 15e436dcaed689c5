// Stands for ISpeechObjectTokens of the Windows speech COM library (SAPI): the installed voices.
namespace SpeechLib
{
    public class SpObjectTokens
    {
        private SpObjectToken[] _tokens;

        public SpObjectTokens(SpObjectToken[] tokens)
        {
            _tokens = tokens;
        }

        public SpObjectToken Item(int Index)
        {
            return _tokens[Index];
        }
    }
}
