/*
 * Enumerations naming which Modbus table a frame reads and the register formats Uint16 through
 * Float; ModbusTcpDriverSet dispatches its reads on ModbusReadType.
 */
using System;

namespace Renmevik.Drivers
{
    /// <summary>
    /// Modbus 읽기 방식 구분.
    /// </summary>
    public enum ModbusReadType
    {
        Coil = 0, DiscreteInput = 1,
        InputRegister = 2, HoldingRegister = 3,
    }

    /// <summary>
    /// Modbus 레지스터 표기 방식 구분.
    /// </summary>
    public enum ModbusRegisterFormat
    {
        Uint16 = 0, Uint32 = 1,
        Int16 = 2, Int32 = 3, Float = 4
    }
}
