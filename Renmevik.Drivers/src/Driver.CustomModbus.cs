/*
 * Turns a user-configured list of Modbus points into read frames and feeds each read result back
 * into its point. When polling is about to start, SequenceSynchronization clears the inherited
 * Sequence and adds one frame per entry in Points, in the same order; Sequence refuses a frame equal
 * to one it holds, so points that read the same registers share one frame. The ModbusDataRead
 * handler writes the coils or registers into every point of the frame's kind at its start address.
 * The point count kept by the base class follows the collection through its ItemChanged event.
 */
using System;

namespace Renmevik.Drivers
{
    [Serializable]
    public class CustomModbus : ModbusTcpDriver
    {
        #region 

        ModbusDataCollection _Points;

        #endregion

        #region 

        public ModbusDataCollection Points
        {
            get => _Points;
        }

        #endregion

        /// <summary>
        /// Passes a display name and 0 to the base constructor, then subscribes to ItemChanged so
        /// that _PointCount follows every Add, Remove and Insert on Points from the start.
        /// </summary>
        public CustomModbus() : base("사용자 정의 모드버스", 0)
        {
            _Points = new ModbusDataCollection();

            _Points.ItemChanged += Points_ItemChanged;
        }

        /// <summary>
        /// Detaches the read handler before Dispose so the event no longer points at this object.
        /// </summary>
        ~CustomModbus()
        {
            ModbusDataRead -= CustomModbus_ModbusDataRead;

            Dispose();
        }
        
        /// <summary>
        /// Copies _DriverId along with the connection settings, so the clone has the same id as the
        /// source and DriverCollection.Add would reject it next to the source. Each point is copied
        /// into a new object of its kind with its settings (name, address, format, swap).
        /// </summary>
        public override object Clone()
        {
            var obj = new CustomModbus()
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

            foreach (IModbusData point in this.Points)
            {
                var copy = (IModbusData)Activator.CreateInstance(point.GetType());
                foreach (var property in point.GetType().GetProperties())
                    if (property.CanWrite) property.SetValue(copy, property.GetValue(point));
                obj.Points.Add(copy);
            }

            return obj;
        }

        /// <summary>
        /// Bounds are checked against PointCount, which Points_ItemChanged keeps equal to
        /// _Points.Count; for example, with three points, index 3 throws.
        /// </summary>
        public override double GetPointValue(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return _Points[index].Value;
        }

        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return _Points[index].Name;
        }

        protected override void InitializeSequence()
        {
            /**
             * This driver doesn't use this method.
             */
        }

        /// <summary>
        /// The sequence is rebuilt before the handler is attached, so the handler only sees frames
        /// that match the current point list.
        /// </summary>
        protected override void BeforeStartPolling()
        {
            SequenceSynchronization();
            ModbusDataRead -= CustomModbus_ModbusDataRead;
            ModbusDataRead += CustomModbus_ModbusDataRead;
        }

        /// <summary>
        /// Hands the reply to every point of the frame's kind (ModbusReadType order) at the frame's
        /// start address; a register point takes only as many registers as its Format reads.
        /// </summary>
        private void CustomModbus_ModbusDataRead(object sender, ModbusDataReadEventArgs e)
        {
            var kind = new[] { typeof(ModbusCoil), typeof(ModbusDiscreteInput), typeof(ModbusInputRegister), typeof(ModbusHoldingRegister) }[(int)e.ReadFrame.ReadType];
            for (var index = 0; index < _Points.Count; index++)
            {
                if (_Points[index].GetType() != kind || _Points[index].Address != e.ReadFrame.StartAddress) continue;

                // Coil and discrete input frames carry a bool array; the value is applied only when
                // exactly one bool came back, matching the quantity of 1 used for these frames.
                if (e.ReadFrame.ReadType == ModbusReadType.Coil || e.ReadFrame.ReadType == ModbusReadType.DiscreteInput)
                {
                    // Boolean
                    if (e.Coils.Length == 1)
                    {
                        _Points[index].SetValue(e.Coils[0]);
                    }
                }
                else
                {
                    // The whole register array is handed over, and the register point's SetValue picks
                    // the conversion from the array length and its Format.
                    _Points[index].SetValue(e.Registers);
                }
            }
        }

        /// <summary>
        /// Clears Sequence and then adds frames in the order of _Points. Coils and discrete inputs
        /// always read one item, and registers read Bytes / 2 words from the point's Address.
        /// </summary>
        private void SequenceSynchronization()
        {
            Sequence.Clear();

            foreach (var item in _Points)
            {
                var coil = item as ModbusCoil;
                if (coil != null)
                {
                    Sequence.Add(new ModbusReadFrame()
                    {
                        ReadType = ModbusReadType.Coil,
                        StartAddress = coil.Address,
                        Quantity = 1
                    });
                    continue;
                }

                var discreteInput = item as ModbusDiscreteInput;
                if (discreteInput != null)
                {
                    Sequence.Add(new ModbusReadFrame()
                    {
                        ReadType = ModbusReadType.DiscreteInput,
                        StartAddress = discreteInput.Address,
                        Quantity = 1
                    });
                    continue;
                }

                var holdingRegister = item as ModbusHoldingRegister;
                if (holdingRegister != null)
                {
                    // Converts the byte width into a register count: Float or Int32 gives Bytes 4,
                    // so 2 registers; Int16 gives Bytes 2, so 1 register.
                    var quantity = (ushort)(holdingRegister.Bytes / 2);
                    Sequence.Add(new ModbusReadFrame()
                    {
                        ReadType = ModbusReadType.HoldingRegister,
                        StartAddress = holdingRegister.Address,
                        Quantity = quantity
                    });
                    continue;
                }

                var inputRegister = item as ModbusInputRegister;
                if (inputRegister != null)
                {
                    var quantity = (ushort)(inputRegister.Bytes / 2);
                    Sequence.Add(new ModbusReadFrame()
                    {
                        ReadType = ModbusReadType.InputRegister,
                        StartAddress = inputRegister.Address,
                        Quantity = quantity
                    });
                    continue;
                }
            }
        }

        #region 

        /// <summary>
        /// Stores the collection's new count in the base-class field that PointCount and the index
        /// checks read.
        /// </summary>
        private void Points_ItemChanged(object sender, EventArgs e)
        {
            _PointCount = _Points.Count;
        }

        #endregion
    }
}
