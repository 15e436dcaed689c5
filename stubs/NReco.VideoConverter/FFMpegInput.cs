// Stands for FFMpegInput of NReco.VideoConverter (a wrapper of the ffmpeg tool): one input file
// and the ffmpeg options placed before its -i.
namespace NReco.VideoConverter
{
    public class FFMpegInput
    {
        public FFMpegInput(string input)
        {
            Input = input;
        }

        public string Input { get; set; }

        public string CustomInputArgs { get; set; }
    }
}
