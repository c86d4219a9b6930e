/*
 * Declares the handler for Modbus read notifications and the contract for a named, addressed
 * Modbus point whose numeric Value is set from a raw read result.
 */
using System;

namespace Renmevik.Drivers
{
    /// <summary>
    /// MODBUS DATA 읽기 이벤트 핸들러.
    /// </summary>
    public delegate void ModbusDataReadHandler(object sender, ModbusDataReadEventArgs e);

    /// <summary>
    /// Modbus data interface.
    /// </summary>
    public interface IModbusData : IEquatable<IModbusData>
    {
        /// <summary> 명칭. </summary>
        string Name { get; set; }
        /// <summary> 주소. </summary>
        ushort Address { get; set; }
        /// <summary> 자료값. </summary>
        double Value { get; }

        void SetValue(object value);
    }
}
