// Stand-in for NAudio.dll's WaveOutEvent and AudioFileReader. The real WaveOutEvent drives a sound
// device through winmm.dll, which this machine has not. The NAudio package (NAudio.dll, with
// AudioFileReader) does not restore here: it needs NAudio.WinForms, which is not served.
// AudioFileReader opens and checks the real file through the served NAudio.Core (WAV header and
// data, MP3 frames) and throws for a missing or broken file, as the real one does; WaveOutEvent
// plays nothing and writes one line to standard output instead.
using System;
using System.IO;

namespace NAudio.Wave
{
    public class AudioFileReader : WaveStream
    {
        private readonly WaveFormat waveFormat;
        private readonly long length;
        private long position;

        public AudioFileReader(string fileName)
        {
            FileName = fileName;
            if (Path.GetExtension(fileName).ToLowerInvariant() == ".mp3")
            {
                using (FileStream stream = File.OpenRead(fileName))
                {
                    Id3v2Tag.ReadTag(stream);
                    Mp3Frame frame = Mp3Frame.LoadFromStream(stream);
                    if (frame == null)
                    {
                        throw new InvalidDataException("No MP3 frame in " + fileName);
                    }
                    waveFormat = WaveFormat.CreateIeeeFloatWaveFormat(frame.SampleRate, frame.ChannelMode == ChannelMode.Mono ? 1 : 2);
                    long samples = 0;
                    for (; frame != null; frame = Mp3Frame.LoadFromStream(stream))
                    {
                        samples += frame.SampleCount;
                    }
                    length = samples * waveFormat.BlockAlign;
                }
            }
            else
            {
                using (WaveFileReader reader = new WaveFileReader(fileName))
                {
                    waveFormat = WaveFormat.CreateIeeeFloatWaveFormat(reader.WaveFormat.SampleRate, reader.WaveFormat.Channels);
                    length = reader.SampleCount * waveFormat.BlockAlign;
                }
            }
        }

        public string FileName { get; }

        public override WaveFormat WaveFormat => waveFormat;

        public override long Length => length;

        public override long Position
        {
            get => position;
            set => position = Math.Min(Math.Max(value, 0), length);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int read = (int)Math.Min(count, length - position);
            Array.Clear(buffer, offset, read);
            position += read;
            return read;
        }
    }

    public class WaveOutEvent : IDisposable
    {
        private IWaveProvider provider;

        public PlaybackState PlaybackState { get; private set; } = PlaybackState.Stopped;

        public void Init(IWaveProvider waveProvider)
        {
            provider = waveProvider;
        }

        public void Play()
        {
            AudioFileReader file = provider as AudioFileReader;
            Console.WriteLine("WaveOutEvent: playing {0} ({1:0.00} s)",
                file != null ? file.FileName : provider.GetType().Name,
                file != null ? file.TotalTime.TotalSeconds : 0);
            PlaybackState = PlaybackState.Playing;
        }

        public void Stop()
        {
            PlaybackState = PlaybackState.Stopped;
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
