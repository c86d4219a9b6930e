/*
 * Event data for one completed Modbus read: the frame that was requested, plus either the register
 * words or the bool values that came back.
 */
using System;

namespace Renmevik.Drivers
{
    public class ModbusDataReadEventArgs : EventArgs
    {
        #region 

        private readonly ModbusReadFrame _ReadFrame;
        private readonly ushort[] _Registers;
        private readonly bool[] _Coils;

        #endregion

        #region 

        public ModbusReadFrame ReadFrame
        {
            get => _ReadFrame;
        }

        public ushort[] Registers
        {
            get => _Registers;
        }

        public bool[] Coils
        {
            get => _Coils;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Register reads use this constructor, so Coils stays null.
        /// </summary>
        public ModbusDataReadEventArgs(ModbusReadFrame frame, ushort[] registers)
        {
            _ReadFrame = frame;
            _Registers = registers;
        }

        /// <summary>
        /// Coil and discrete input reads use this constructor, so Registers stays null.
        /// CustomModbus reads Coils only for those read types.
        /// </summary>
        public ModbusDataReadEventArgs(ModbusReadFrame frame, bool[] coils)
        {
            _ReadFrame = frame;
            _Coils = coils;
        }

        #endregion
    }
}
