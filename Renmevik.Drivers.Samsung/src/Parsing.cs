/*
 * Defines the session stages and the fan speed and operating mode codes used when exchanging
 * commands with the units.
 */
namespace Renmevik.Drivers.Samsung
{
    public enum Sequence
    {
        PasswordAuthentication, // 0x00 Password authentication sequence
        SerialAuthentication,   // 0x01 Serial authentication sequence
        Scanning,               // 0x02 Scanning for indoor units sequence
        Monitoring,             // 0x03 In the monitoring mode
        StatusUpload            // 0x04 Status Upload
    }


    public enum WindControl
    {
        /// <summary>
        /// None is 0, so an unset field of this type or of OperationMode reads as None.
        /// </summary>
        None = 0,
        Low = 1,
        Medium = 2,
        High = 3,
        Automatic = 4
    }

    public enum OperationMode
    {
        None = 0,
        Cooling = 1,
        Dehumidification = 2,
        Ventilation = 3,
        Automatic = 4,
        Heating = 5
    }
}
