/*
 * Stand-in for the screen-recorder library on Linux: it hands the work to ffmpeg, started as a
 * child process that grabs the top-left area of the X screen ($DISPLAY) into a WMV file, with the
 * sound of one ALSA capture device when one is chosen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace ScreenRecording
{
    public class ScreenRecord
    {
        public string save_file_name;
        /// <summary>
        /// Index in the settings combo: 0 (or -1, nothing selected) records no sound, i records
        /// device i-1 of audio_device_list.
        /// </summary>
        public int rec_audio_device;

        private int width;
        private int height;
        private Process ffmpeg;

        public ScreenRecord(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Names of the machine's capture devices, read from /proc/asound/pcm; empty when the
        /// machine has no sound card that can capture.
        /// </summary>
        public static List<string> audio_device_list
        {
            get
            {
                List<string> names = new List<string>();
                foreach (string[] device in capture_devices())
                {
                    names.Add(device[1]);
                }
                return names;
            }
        }

        /// <summary>
        /// Each entry is { ALSA device, name }; a /proc/asound/pcm line reads
        /// "00-00: id : name : playback 1 : capture 1" and gives { "plughw:0,0", "name" }.
        /// </summary>
        private static List<string[]> capture_devices()
        {
            List<string[]> devices = new List<string[]>();
            if (!File.Exists("/proc/asound/pcm"))
            {
                return devices;
            }
            foreach (string line in File.ReadAllLines("/proc/asound/pcm"))
            {
                string[] fields = line.Split(':');
                if (fields.Length < 4 || !line.Contains(": capture "))
                {
                    continue;
                }
                string[] card_device = fields[0].Split('-');
                devices.Add(new string[] { "plughw:" + int.Parse(card_device[0]) + "," + int.Parse(card_device[1]), fields[2].Trim() });
            }
            return devices;
        }

        /// <summary>
        /// The wmv2 encoder takes only even sizes, so an odd width or height loses its last
        /// column or row.
        /// </summary>
        public void start_record()
        {
            string audio = "";
            if (rec_audio_device > 0)
            {
                audio = " -f alsa -i " + capture_devices()[rec_audio_device - 1][0] + " -c:a wmav2";
            }
            ProcessStartInfo info = new ProcessStartInfo("ffmpeg",
                "-loglevel error -y -f x11grab -video_size " + width / 2 * 2 + "x" + height / 2 * 2 + " -i " + Environment.GetEnvironmentVariable("DISPLAY")
                + audio + " -c:v wmv2 -q:v 3 \"" + save_file_name.Replace('\\', '/') + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            ffmpeg = Process.Start(info);
        }

        /// <summary>
        /// Asks ffmpeg to quit the way a user at its console would, so it writes the file's index
        /// before it ends.
        /// </summary>
        public void stop_record()
        {
            ffmpeg.StandardInput.Write("q");
            ffmpeg.StandardInput.Close();
            ffmpeg.WaitForExit();
        }
    }
}
