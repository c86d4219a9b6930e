/*
 * Carries event data from the driver: the id and address of a device that answered discovery, and
 * the point that was just read.
 */
using System;
using System.IO.BACnet;

namespace Renmevik.Drivers.Bacnet
{
    public delegate void IamRespondedEventHandler(object sender, IamRespondedEventArgs e);

    public delegate void BacnetReadEventHandler(object sender, BacnetReadEventArgs e);

    public class IamRespondedEventArgs : EventArgs
    {
        private readonly BacnetAddress bacnetAddress;
        private readonly uint deviceId;

        public BacnetAddress BacnetAddress { get { return bacnetAddress; } }
        public uint DeviceId { get { return deviceId; } }

        /// <summary>
        /// The address's own text serves as the name.
        /// </summary>
        public string Name { get { return bacnetAddress.ToString(); } }

        public IamRespondedEventArgs(uint deviceId, BacnetAddress bacnetAddress)
            : base()
        {
            this.bacnetAddress = bacnetAddress;
            this.deviceId = deviceId;
        }
    }

    public class BacnetReadEventArgs : EventArgs
    {
        private readonly BacnetObject bacnetObject;

        public BacnetObject BacnetObject { get { return bacnetObject; } }

        public BacnetReadEventArgs(BacnetObject bacnetObject) : base()
        {
            // The driver passes the live point it keeps polling, so handlers see later readings
            // through the same reference rather than a snapshot.
            this.bacnetObject = bacnetObject;
        }
    }
}
