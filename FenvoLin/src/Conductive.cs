/*
 * A serializable conductor entry: its material type, which defaults to AL, and a list of Stream
 * entries that starts empty.
 */
namespace FenvoLin
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class Conductive
    {
        public Conductive()
        {
            this.Type = ConductiveType.AL;
            this.Streams = new List<Stream>();
        }

        public ConductiveType Type { get; set; }

        public List<Stream> Streams { get; set; }
    }
}
