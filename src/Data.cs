/*
 * Plain mutable holder pairing a string with a DateTime; each property reads and writes its
 * backing field directly.
 */
using System;

namespace LinkArtifactSocket
{
    public sealed class Data
    {
        private string str;
        private DateTime time;

        public string Str
        {
            get { return str; }
            set { str = value; }
        }

        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }
    }
}
