// Stand-in for the recorder component's codecs: decoding and encoding are handed to Debian's
// ffmpeg and lame.
namespace AudioSoundRecorder
{
    using System;
    using System.Diagnostics;
    using System.IO;

    internal static class Tools
    {
        /// <summary>Runs a tool and gives its standard output, or null when it can't be run or fails.</summary>
        public static byte[] Run(string strTool, string strArguments)
        {
            var info = new ProcessStartInfo(strTool, strArguments) { UseShellExecute = false, RedirectStandardOutput = true };
            try
            {
                using (Process process = Process.Start(info))
                using (var output = new MemoryStream())
                {
                    process.StandardOutput.BaseStream.CopyTo(output);
                    process.WaitForExit();
                    return process.ExitCode == 0 ? output.ToArray() : null;
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return null;
            }
        }

        /// <summary>Decodes a file into interleaved 16-bit stereo samples at 44100 Hz, or null when it fails.</summary>
        public static short[] Decode(string strPathname, string strInputOptions)
        {
            byte[] data = Run("ffmpeg", "-nostdin -v error " + strInputOptions + " -i \"" + strPathname + "\" -f s16le -ar 44100 -ac 2 -");
            if (data == null)
                return null;
            var samples = new short[data.Length / 2];
            Buffer.BlockCopy(data, 0, samples, 0, samples.Length * 2);
            return samples;
        }
    }
}
