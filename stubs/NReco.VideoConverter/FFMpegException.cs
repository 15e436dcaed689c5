// Stands for FFMpegException of NReco.VideoConverter: ffmpeg ended with an error.
using System;

namespace NReco.VideoConverter
{
    public class FFMpegException : Exception
    {
        public FFMpegException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }
    }
}
