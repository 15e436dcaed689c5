// Stands for ConvertSettings of NReco.VideoConverter: extra ffmpeg options before the inputs
// (CustomInputArgs) and before the output file (CustomOutputArgs).
namespace NReco.VideoConverter
{
    public class ConvertSettings
    {
        public string CustomInputArgs { get; set; }

        public string CustomOutputArgs { get; set; }
    }
}
