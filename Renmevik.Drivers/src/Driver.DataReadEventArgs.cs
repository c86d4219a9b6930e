/*
 * Event data that carries a single packet string, set once in the constructor and exposed
 * read-only.
 */
using System;

namespace Renmevik.Drivers
{
    public class DataReadEventArgs : EventArgs
    {
        private readonly string packet;

        public string Packet
        {
            get => packet;
        }

        public DataReadEventArgs(string packet)
        {
            this.packet = packet;
        }
    }
}
