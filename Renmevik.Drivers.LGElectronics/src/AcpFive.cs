/*
 * Polls indoor units over Modbus TCP and keeps a live status object for each one. GenerateSequence
 * builds one coil read and one holding-register read per registered unit, and both reads start at
 * the address derived from the unit's hex address. When a read completes, the handler attached in
 * BeforeStartPolling finds the unit with that start address and passes it the data. The unit then
 * stores the decoded values and raises change notifications. Units must be added before
 * GenerateSequence is called, or they are never polled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renmevik.Drivers.LGElectronics
{
    [Serializable()]
    public class AcpFive : ModbusTcpDriver
    {
        private const int CoilCount = 7;
        private const int RegisterCount = 11;

        public List<IndoorUnitStatus> IndoorUnitStatuses { get; }

        public AcpFive() : base("ACP5", 0)
        {
            RequestInterval = 500;
            IndoorUnitStatuses = new List<IndoorUnitStatus>();
        }

        public AcpFive(Guid newId) : this()
        {
            _DriverId = newId;
        }

        ~AcpFive()
        {
            ModbusDataRead -= AcpFive_ModbusDataRead;
            Dispose();
        }

        /// <summary>
        /// The copy keeps the id and connection settings but starts with an empty
        /// IndoorUnitStatuses list and an empty sequence, so units must be added and
        /// GenerateSequence run again on the clone.
        /// </summary>
        public override object Clone()
        {
            return new AcpFive()
            {
                _DriverId = this._DriverId,
                Name = this.Name,
                Enabled = this.Enabled,
                SlaveId = this.SlaveId,
                IpAddress = this.IpAddress,
                PortNumber = this.PortNumber,
                SendTimeout = this.SendTimeout,
                ReceiveTimeout = this.ReceiveTimeout,
                RequestInterval = this.RequestInterval
            };
        }

        /// <summary>
        /// Points are not exposed by index; per-unit values are read from IndoorUnitStatuses
        /// instead.
        /// </summary>
        public override string GetPointName(int index)
        {
            return string.Empty;
        }

        public override double GetPointValue(int index)
        {
            return -1;
        }

        /// <summary>
        /// Left empty because the read sequence depends on the registered units and is built by
        /// GenerateSequence.
        /// </summary>
        protected override void InitializeSequence()
        {
        }

        protected override void BeforeStartPolling()
        {
            ModbusDataRead -= AcpFive_ModbusDataRead;
            ModbusDataRead += AcpFive_ModbusDataRead;
        }

        /// <summary>
        /// Rebuilds the whole sequence in list order, two frames per unit, so it must be called
        /// again whenever units are added.
        /// </summary>
        public void GenerateSequence()
        {
            Sequence.Clear();
            IndoorUnitStatuses.ForEach(unit =>
            {
                Sequence.Add(new ModbusReadFrame()
                {
                    ReadType = ModbusReadType.Coil,
                    StartAddress = unit.GetStartAddress(),
                    Quantity = CoilCount,
                });
                Sequence.Add(new ModbusReadFrame()
                {
                    ReadType = ModbusReadType.HoldingRegister,
                    StartAddress = unit.GetStartAddress(),
                    Quantity = RegisterCount,
                });
            });
        }

        /// <summary>
        /// The duplicate check is an exact, case-sensitive string match, so "1a" and "1A" count as
        /// different units. The address must be hex text, or GetStartAddress throws a
        /// FormatException when the sequence is built.
        /// </summary>
        public void AddIndoorUnitStatus(string address)
        {
            if (!IndoorUnitStatuses.Any(a => a.Address == address))
            {
                IndoorUnitStatuses.Add(new IndoorUnitStatus()
                {
                    Address = address
                });
            }
        }

        public void AddIndoorUnitStatus(byte address)
        {
            // Formats the byte as two uppercase hex digits, for example 26 becomes "1A", so it
            // matches addresses added through the string overload in uppercase.
            var temp = address.ToString("X2");

            if (!IndoorUnitStatuses.Any(a => a.Address == temp))
            {
                IndoorUnitStatuses.Add(new IndoorUnitStatus()
                {
                    Address = temp
                });
            }
        }

        /// <summary>
        /// Both frames for a unit share one start address, so the read type decides which update
        /// runs. The first unit that matches handles the data, and a frame that matches no unit is
        /// ignored.
        /// </summary>
        private void AcpFive_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            foreach (var unit in IndoorUnitStatuses)
            {
                if (unit.GetStartAddress() == e.ReadFrame.StartAddress)
                {
                    switch (e.ReadFrame.ReadType)
                    {
                        case ModbusReadType.Coil:
                            unit.UpdateValue(e.Coils);
                            return;
                        case ModbusReadType.HoldingRegister:
                            unit.UpdateValue(e.Registers);
                            return;
                        default:
                            return;
                    }
                }
            }
        }
    }

    [Serializable()]
    public class IndoorUnitStatus : System.ComponentModel.INotifyPropertyChanged
    {
        private int _Temperature;
        private int _DesiredTemperature;
        private WindControl _WindControl;
        private OperationMode _OperationMode;
        private bool _Running;

        /// <summary>
        /// Kept out of serialization so that subscribers are not serialized along with the unit.
        /// </summary>
        [field: NonSerialized()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public string Address { get; set; }
        /// <summary>
        /// Each setter raises PropertyChanged even when the value is unchanged, so every poll
        /// notifies the display.
        /// </summary>
        public int Temperature
        {
            get { return _Temperature; }
            set { _Temperature = value; NotifyPropertyChanged(nameof(Temperature)); }
        }
        public int DesiredTemperature
        {
            get { return _DesiredTemperature; }
            set { _DesiredTemperature = value; NotifyPropertyChanged(nameof(DesiredTemperature)); }
        }
        public WindControl WindControl
        {
            get { return _WindControl; }
            set { _WindControl = value; NotifyPropertyChanged(nameof(WindControl)); }
        }
        public OperationMode OperationMode
        {
            get { return _OperationMode; }
            set { _OperationMode = value; NotifyPropertyChanged(nameof(OperationMode)); }
        }
        public bool Running
        {
            get { return _Running; }
            set { _Running = value; NotifyPropertyChanged(nameof(Running)); }
        }

        public IndoorUnitStatus()
        {
        }

        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        internal ushort GetStartAddress()
        {
            // Pads the hex address with a zero on each side and parses it as base 16. For example,
            // "1A" becomes "01A0", which is 0x01A0 = 416, and "05" becomes "0050", which is 80.
            return Convert.ToUInt16(String.Concat('0', Address, '0'), 16);
        }

        internal void UpdateValue(bool[] coils)
        {
            // Only the first of the coils read is used.
            Running = coils[0];
        }

        /// <summary>
        /// Register layout: [0] is the mode code, [1] the fan code, [2] the set temperature and [5]
        /// the room temperature. The temperatures are stored as raw values with no scaling.
        /// </summary>
        internal void UpdateValue(ushort[] registers)
        {
            Temperature = registers[5];
            DesiredTemperature = registers[2];

            // Fan codes 1 to 4 map to the enum. Code 0, or anything from 5 up (for example 7),
            // becomes None.
            if (0 < registers[1] && registers[1] < 5)
            {
                WindControl = (WindControl)registers[1];
            }
            else
            {
                WindControl = WindControl.None;
            }

            // Mode codes 1 to 5 map to the enum. Anything else becomes None.
            if (0 < registers[0] && registers[0] < 6)
            {
                OperationMode = (OperationMode)registers[0];
            }
            else
            {
                OperationMode = OperationMode.None;
            }
        }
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

    public enum WindControl
    {
        None = 0,

        Low = 1,
        Medium = 2,
        High = 3,
        Automatic = 4
    }
}
