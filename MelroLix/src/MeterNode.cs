/*
 * A node-editor node for one meter, identified by a Guid, that exposes the meter's values as
 * connection points. The Guid constructor looks up the meter's kind and name, builds input and
 * output options for that kind, and colours the title. The parameterless constructor leaves the
 * node empty so that OnLoadNode can fill in id, title, kind and options from the key/byte
 * dictionary written by OnSaveNode. Option lists are stored with BinaryFormatter, and reading them
 * back goes through OptionsBinder, which rejects types outside a fixed set. After loading, calorie
 * meters get any missing outputs, and OnEditorLoadCompleted refreshes the title from the current
 * meter name.
 */
using PntNodeEditor;
using MelroLix.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace MelroLix
{
    public class MeterNode : PntNode
    {
        /// <summary>
        /// Set only by the Guid constructor or OnLoadNode; it is the Owner stamped into every
        /// MeterNodePoint this node creates.
        /// </summary>
        private System.Guid _MeterId;
        /// <summary>
        /// Decides which options InitializeOptions builds, the title colour, and whether
        /// EnsureCalorimeterOutputOptions adds outputs.
        /// </summary>
        private ZeroEnergy.MeterKind _MeterKind;

        public System.Guid MeterId => _MeterId;
        public ZeroEnergy.MeterKind MeterKind => _MeterKind;

        /// <summary>
        /// Leaves MeterId as Guid.Empty and MeterKind at its default value, with no options or
        /// title; the state is expected to come from OnLoadNode.
        /// </summary>
        public MeterNode()
        {
        }

        /// <summary>
        /// Kind and name are looked up by id, so the order matters: MeterKind must be set before
        /// InitializeOptions and SetTitleColor, which both branch on it.
        /// </summary>
        public MeterNode(Guid meterId)
        {
            _MeterId = meterId;
            _MeterKind = ZeroEnergy.Core.GetMeterKind(meterId);

            // A meter whose kind is None keeps no title, no options and the default colour.
            if (MeterKind != ZeroEnergy.MeterKind.None)
            {
                Title = ZeroEnergy.Core.GetMeterName(meterId);
                InitializeOptions();
                SetTitleColor();
            }
        }

        protected override void OnCreate()
        {
            base.OnCreate();

            // Applied on creation, so nodes built for loading get the same row height and font as
            // new ones; the font keeps the current size and changes only the face.
            ItemHeight = 30;
            Font = new System.Drawing.Font("맑은 고딕", Font.Size);
        }

        protected override void OnEditorLoadCompleted()
        {
            base.OnEditorLoadCompleted();

            Update(); // 파일에서 로딩한후 한번만 업데이트되면 됨.
        }

        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();

            if (Owner != null)
            {
                // Owner is not set during construction, so the colour for IConnectionPoint links
                // is registered each time the node is attached to an owner, and skipped when it is
                // detached.
                Owner.SetTypeColor(typeof(IConnectionPoint), Color.Gold);
            }
        }

        /// <summary>
        /// The keys written here must match the ones OnLoadNode reads; Dictionary.Add throws if a
        /// key is already present.
        /// </summary>
        protected override void OnSaveNode(Dictionary<string, byte[]> dic)
        {
            dic.Add("MeterId", _MeterId.ToByteArray());
            dic.Add("Title", Encoding.UTF8.GetBytes(Title));
            // The enum is stored as its int value in machine byte order, so renumbering MeterKind
            // members changes the meaning of saved data.
            dic.Add("MeterKind", BitConverter.GetBytes((int)_MeterKind));
            // InputOptionsToBytes returns null when there are no inputs, and BytesToOptions turns
            // that null back into null, so no inputs are added on load.
            dic.Add("InputOptions", InputOptionsToBytes());
            dic.Add("OutputOptions", OutputOptionsToBytes());
        }

        protected override void OnLoadNode(Dictionary<string, byte[]> dic)
        {
            base.OnLoadNode(dic);

            // The dictionary indexer throws KeyNotFoundException if any of these keys is absent.
            _MeterId = new Guid(dic["MeterId"]);
            Title = Encoding.UTF8.GetString(dic["Title"]);
            _MeterKind = (ZeroEnergy.MeterKind)BitConverter.ToInt32(dic["MeterKind"], 0);
            List<PntNodeOptionObject> inputOptions = BytesToOptions(dic["InputOptions"]);
            List<PntNodeOptionObject> outputOptions = BytesToOptions(dic["OutputOptions"]);

            if (inputOptions != null)
            {
                foreach (PntNodeOptionObject node in inputOptions)
                {
                    // Each option is rebuilt with its saved OptionId instead of a newly assigned
                    // one, and its Data (normally a MeterNodePoint) is carried over.
                    PntNodeOption p = new PntNodeOption(node.Text, typeof(IConnectionPoint), true, node.OptionId);
                    p.Data = node.Data;
                    InputOptions.Add(p);
                }
            }

            if (outputOptions != null)
            {
                foreach (PntNodeOptionObject node in outputOptions)
                {
                    PntNodeOption p = new PntNodeOption(node.Text, typeof(IConnectionPoint), true, node.OptionId);
                    p.Data = node.Data;
                    OutputOptions.Add(p);
                }
            }

            // A calorie node loaded with fewer than its three outputs gets the missing ones,
            // matched by the ValueType in each option's Data.
            EnsureCalorimeterOutputOptions();
            // Colour is derived from the loaded kind, not stored in the file.
            SetTitleColor();
        }

        /// <summary>
        /// Each MeterNodePoint pairs this meter's id with a PresentValueType, and the option text
        /// is that type's description. For example, a Power meter gets three inputs: WattHour,
        /// ReverseWattHour and Watt. Calorie is the only kind handled here that also gets outputs.
        /// </summary>
        private void InitializeOptions()
        {
            if (MeterKind == ZeroEnergy.MeterKind.Power)
            {
                PntNodeOption opt1 = InputOptions.Add(PresentValueType.WattHour.ToDescription(), typeof(IConnectionPoint), true);
                PntNodeOption opt2 = InputOptions.Add(PresentValueType.ReverseWattHour.ToDescription(), typeof(IConnectionPoint), true);
                PntNodeOption opt3 = InputOptions.Add(PresentValueType.Watt.ToDescription(), typeof(IConnectionPoint), true);

                opt1.Data = new MeterNodePoint() { Owner = MeterId, ValueType = PresentValueType.WattHour };
                opt2.Data = new MeterNodePoint() { Owner = MeterId, ValueType = PresentValueType.ReverseWattHour };
                opt3.Data = new MeterNodePoint() { Owner = MeterId, ValueType = PresentValueType.Watt };
            }
            else if (MeterKind == ZeroEnergy.MeterKind.Gas)
            {
                PntNodeOption opt1 = InputOptions.Add(PresentValueType.CubieMeter.ToDescription(), typeof(IConnectionPoint), true);

                opt1.Data = new MeterNodePoint() { Owner = MeterId, ValueType = PresentValueType.CubieMeter };
            }
            else if (MeterKind == ZeroEnergy.MeterKind.Calorie)
            {
                PntNodeOption opt1 = InputOptions.Add(PresentValueType.GigaJoule.ToDescription(), typeof(IConnectionPoint), true);
                opt1.Data = new MeterNodePoint() { Owner = MeterId, ValueType = PresentValueType.GigaJoule };

                PntNodeOption out1 = OutputOptions.Add(PresentValueType.GigaJoule.ToDescription(), typeof(IConnectionPoint), true);
                PntNodeOption out2 = OutputOptions.Add(PresentValueType.GigaJouleToKilowattHour.ToDescription(), typeof(IConnectionPoint), true);
                PntNodeOption out3 = OutputOptions.Add(PresentValueType.GigaJouleToCubieMeter.ToDescription(), typeof(IConnectionPoint), true);

                out1.Data = new MeterNodePoint() { Owner = MeterId, ValueType = PresentValueType.GigaJoule };
                out2.Data = new MeterNodePoint() { Owner = MeterId, ValueType = PresentValueType.GigaJouleToKilowattHour };
                out3.Data = new MeterNodePoint() { Owner = MeterId, ValueType = PresentValueType.GigaJouleToCubieMeter };
            }
            else if (MeterKind == ZeroEnergy.MeterKind.Solar)
            {
                PntNodeOption opt1 = InputOptions.Add(PresentValueType.KilowattHour.ToDescription(), typeof(IConnectionPoint), true);

                opt1.Data = new MeterNodePoint() { Owner = MeterId, ValueType = PresentValueType.KilowattHour };
            }
            else if (MeterKind == ZeroEnergy.MeterKind.Geothermal)
            {
                PntNodeOption opt1 = InputOptions.Add(PresentValueType.Kilocalorie.ToDescription(), typeof(IConnectionPoint), true);

                opt1.Data = new MeterNodePoint() { Owner = MeterId, ValueType = PresentValueType.Kilocalorie };
            }
            else if (MeterKind == ZeroEnergy.MeterKind.FuelCell)
            {
                PntNodeOption opt1 = InputOptions.Add(PresentValueType.KilowattHour.ToDescription(), typeof(IConnectionPoint), true);
                PntNodeOption opt2 = InputOptions.Add(PresentValueType.Kilocalorie.ToDescription(), typeof(IConnectionPoint), true);

                opt1.Data = new MeterNodePoint() { Owner = MeterId, ValueType = PresentValueType.KilowattHour };
                opt2.Data = new MeterNodePoint() { Owner = MeterId, ValueType = PresentValueType.Kilocalorie };
            }
            else if (MeterKind == ZeroEnergy.MeterKind.AirQuality)
            {
                // Air-quality inputs are not fixed: one is created for each sensor type the meter
                // reports, in the order GetSensors returns them.
                var meter = ZeroEnergy.Core.GetAirQualityMeter(MeterId, true);

                foreach (PresentValueType valueType in meter.GetSensors())
                {
                    PntNodeOption item = InputOptions.Add(valueType.ToDescription(), typeof(IConnectionPoint), true);

                    item.Data = new MeterNodePoint() { Owner = MeterId, ValueType = valueType };
                }
            }
            else if (MeterKind == ZeroEnergy.MeterKind.Water)
            {
                PntNodeOption opt1 = InputOptions.Add(PresentValueType.TotalFlow.ToDescription(), typeof(IConnectionPoint), true);
                
                opt1.Data = new MeterNodePoint() { Owner = MeterId, ValueType = PresentValueType.TotalFlow };
            }
        }

        private byte[] InputOptionsToBytes()
        {
            // With zero inputs nothing is serialized and null is returned.
            if (InputOptionsCount > 0)
            {
                List<PntNodeOptionObject> list = new List<PntNodeOptionObject>();

                foreach (PntNodeOption node in InputOptions)
                {
                    list.Add(new PntNodeOptionObject() { OptionId = node.OptionId, Text = node.Text, Data = node.Data });
                }

                BinaryFormatter formatter = new BinaryFormatter();

                using (MemoryStream ms = new MemoryStream())
                {
                    formatter.Serialize(ms, list);

                    return ms.ToArray();
                }
            }
            else
            {
                return null;
            }
        }

        private byte[] OutputOptionsToBytes()
        {
            // Unlike the input side, an empty list is still serialized, so loading yields an empty
            // list rather than null.
            List<PntNodeOptionObject> list = new List<PntNodeOptionObject>();      

            if (OutputOptionsCount > 0)
            {
                foreach (PntNodeOption node in OutputOptions)
                {
                    list.Add(new PntNodeOptionObject() { OptionId = node.OptionId, Text = node.Text, Data = node.Data });
                }
            }

            BinaryFormatter formatter = new BinaryFormatter();

            using (MemoryStream ms = new MemoryStream())
            {
                formatter.Serialize(ms, list);

                return ms.ToArray();
            }
        }

        private List<PntNodeOptionObject> BytesToOptions(byte[] bytes)
        {
            if (bytes != null)
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // Every type named in the stream is resolved through OptionsBinder, which throws
                // SerializationException for any type it does not allow.
                formatter.Binder = new OptionsBinder();

                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    // The cast throws InvalidCastException if the stream holds something other
                    // than a list of PntNodeOptionObject.
                    return (List<PntNodeOptionObject>)formatter.Deserialize(ms);
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Only calorie meters are changed. Each of the three output types is added only if no
        /// existing output already carries it, so calling this on a complete node changes nothing.
        /// </summary>
        private void EnsureCalorimeterOutputOptions()
        {
            if (MeterKind != ZeroEnergy.MeterKind.Calorie)
            {
                return;
            }

            AddOutputOptionIfMissing(PresentValueType.GigaJoule);
            AddOutputOptionIfMissing(PresentValueType.GigaJouleToKilowattHour);
            AddOutputOptionIfMissing(PresentValueType.GigaJouleToCubieMeter);
        }

        /// <summary>
        /// The match is on the ValueType inside Data, not on the option text. For example, if the
        /// outputs hold GigaJoule and GigaJouleToCubieMeter, only GigaJouleToKilowattHour is
        /// appended, at the end of the list.
        /// </summary>
        private void AddOutputOptionIfMissing(PresentValueType valueType)
        {
            foreach (PntNodeOption item in OutputOptions)
            {
                if (item.Data is MeterNodePoint point && point.ValueType == valueType)
                {
                    return;
                }
            }

            PntNodeOption option = OutputOptions.Add(valueType.ToDescription(), typeof(IConnectionPoint), true);
            option.Data = new MeterNodePoint()
            {
                Owner = MeterId,
                ValueType = valueType
            };
        }

        /// <summary>
        /// Kinds not listed here, including None, leave TitleColor unchanged.
        /// </summary>
        private void SetTitleColor()
        {
            if (MeterKind == ZeroEnergy.MeterKind.Power)
            {
                TitleColor = Color.FromArgb(0, 122, 214);
            }
            else if (MeterKind == ZeroEnergy.MeterKind.Gas)
            {
                TitleColor = Color.FromArgb(126, 33, 191);
            }
            else if (MeterKind == ZeroEnergy.MeterKind.Calorie)
            {
                TitleColor = Color.FromArgb(186, 134, 0);
            }
            else if (MeterKind == ZeroEnergy.MeterKind.Solar)
            {
                TitleColor = Color.FromArgb(222, 111, 0);
            }
            else if (MeterKind == ZeroEnergy.MeterKind.Geothermal)
            {
                TitleColor = Color.FromArgb(69, 92, 37);
            }
            else if (MeterKind == ZeroEnergy.MeterKind.FuelCell)
            {
                TitleColor = Color.FromArgb(149, 28, 35);
            }
            else if (MeterKind == ZeroEnergy.MeterKind.AirQuality)
            {
                TitleColor = Color.FromArgb(172, 28, 135);
            }
            else if (MeterKind == ZeroEnergy.MeterKind.Water)
            {
                TitleColor = Color.FromArgb(0, 153, 0);
            }
        }

        /// <summary>
        /// Re-reads the meter's name by id and keeps the current title when the lookup returns null
        /// or empty, so a title loaded from file survives an unknown id.
        /// </summary>
        public void Update()
        {
            string name = ZeroEnergy.Core.GetMeterName(MeterId);

            if (!string.IsNullOrEmpty(name))
            {
                this.Title = name;
            }
        }

        /// <summary>
        /// Limits the types BinaryFormatter may create while reading option lists.
        /// </summary>
        internal sealed class OptionsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError false, a name that cannot be resolved gives null, which is
                // then reported as an unexpected type.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);

                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Unexpected type: " + typeName);
                }

                return type;
            }

            /// <summary>
            /// Works recursively. Arrays are checked by element type, and generics only when the
            /// definition is List&lt;&gt; or Nullable&lt;&gt; and every argument passes; for
            /// example, List&lt;MeterNodePoint[]&gt; is accepted because the array's element type
            /// comes from an allowed assembly.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }

                if (type.IsGenericType)
                {
                    Type def = type.GetGenericTypeDefinition();

                    if (def != typeof(List<>) && def != typeof(Nullable<>))
                    {
                        return false;
                    }

                    foreach (Type arg in type.GetGenericArguments())
                    {
                        if (!IsAllowed(arg))
                        {
                            return false;
                        }
                    }

                    return true;
                }

                // Non-generic types pass if they are primitives, enums, string, Guid, decimal or
                // DateTime, or come from the assembly of MeterNode, PntNodeOptionObject or
                // MeterNodePoint.
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Guid)
                    || type == typeof(decimal) || type == typeof(DateTime)
                    || type.Assembly == typeof(MeterNode).Assembly
                    || type.Assembly == typeof(PntNodeOptionObject).Assembly
                    || type.Assembly == typeof(MeterNodePoint).Assembly;
            }
        }
    }
}
