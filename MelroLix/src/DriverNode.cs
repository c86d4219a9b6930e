/*
 * Represents one device driver as a node in the graph editor, with each driver point exposed as an
 * output option whose data is a DriverNodePoint. A new node reads a live driver through the
 * settings manager, while a reloaded node rebuilds its title and options from the saved byte
 * dictionary instead. Options are stored as one binary-serialized list, and reading them back goes
 * through a binder that admits only a fixed set of types. Once the editor finishes loading, the
 * title is refreshed from the current driver.
 */
namespace MelroLix
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Text;
    using PntNodeEditor;

    public class DriverNode : PntNode
    {
        /// <summary>
        /// Set by the id constructor or by OnLoadNode; the parameterless constructor leaves it
        /// unset until a load fills it.
        /// </summary>
        private Guid _DriverId;
        public Guid DriverId => _DriverId;

        public DriverNode() : base()
        { 
        }

        public DriverNode(Guid driverId) : base()
        {
            _DriverId = driverId;
            var driver = Program.SettingsManager.GetDriver(DriverId);
            this.Title = ((Renmevik.Drivers.ITerminal)driver).Name;
            // One output per driver point, in point order: a driver with three points yields
            // options for indices 0, 1 and 2.
            for (var i = 0; i < driver.PointCount; i++)
            {
                var name = driver.GetPointName(i);
                var op = base.OutputOptions.Add(name, typeof(IConnectionPoint), false);
                op.Data = new DriverNodePoint()
                {
                    Owner = this.DriverId,
                    PointIndex = i
                };
            }
        }

        protected override void OnCreate()
        {
            base.OnCreate();
            this.TitleColor = System.Drawing.Color.Teal;
            this.ItemHeight = 30;
            this.Font = new Font("맑은 고딕", this.Font.Size);
        }

        protected override void OnEditorLoadCompleted()
        {
            base.OnEditorLoadCompleted();
            this.Update();
        }

        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
            // The type color lives on the owning editor, so it is set only once the node is
            // attached; detaching changes nothing.
            if (this.Owner != null)
            {
                base.Owner.SetTypeColor(typeof(IConnectionPoint), Color.Gold);
            }
        }

        protected override void OnSaveNode(Dictionary<string, byte[]> dic)
        {
            dic.Add("DriverId", this.DriverId.ToByteArray());
            dic.Add("Title", Encoding.UTF8.GetBytes(this.Title));
            dic.Add("Options", this.OutputOptionsToBytes());
        }

        protected override void OnLoadNode(Dictionary<string, byte[]> dic)
        {
            base.OnLoadNode(dic);
            _DriverId = new Guid(dic["DriverId"]);
           this.Title =Encoding.UTF8.GetString(dic["Title"]);

            var options = this.BytesToOutputOptions (dic["Options"]);

            if (options != null)
            {
                foreach (var option in options)
                {
                    // Passing the saved OptionId keeps each restored option's id equal to the one
                    // it was saved with.
                    var op = new PntNodeOption(option.Text, typeof(IConnectionPoint), false, option.OptionId);
                    op.Data = option.Data;
                    base.OutputOptions.Add(op);
                }
            }

        }

        #region Option Method

        private byte[] OutputOptionsToBytes()
        {
            // With no options a single-byte array is written instead of an empty list;
            // BytesToOutputOptions treats any array of length one or less as no options, so the
            // two must change together.
            if (this.OutputOptionsCount > 0)
            {
                var optList = new List<PntNodeOptionObject>();
                foreach (PntNodeOption op in this.OutputOptions)
                {
                    optList.Add(new PntNodeOptionObject()
                    {
                        OptionId = op.OptionId,
                        Text = op.Text,
                        Data = op.Data
                    });
                }

                // Each option's Data is serialized with it, so every Data type must be
                // serializable and must also pass OptionsBinder when read back.
                var binFormatter = new BinaryFormatter();
                using (var mem = new MemoryStream())
                {
                    binFormatter.Serialize(mem, optList);
                    return mem.ToArray();
                }
            }
            else
            {
                return new byte[1];
            }
        }

        private List<PntNodeOptionObject> BytesToOutputOptions(byte[] bytes)
        {
            // Null is returned for a missing or placeholder array, and OnLoadNode then adds no
            // options.
            if (bytes != null && bytes.Length > 1)
            {
                var binFormatter = new BinaryFormatter();
                binFormatter.Binder = new OptionsBinder();
                using (var mem = new MemoryStream(bytes))
                {
                    return (List<PntNodeOptionObject>)binFormatter.Deserialize(mem);
                }
            }
            else
            {
                return null;
            }
        }

        public bool ContainsOption(string text)
        {
            // Exact, case-sensitive text match; an empty option list gives false.
            foreach (PntNodeOption op in this.OutputOptions)
            {
                if (op.Text == text)
                {
                    return true;
                }
            }

            return false;
        }

        public void Update()
        {
            var driver = Program.SettingsManager.GetDriver(DriverId);
            // If the driver can no longer be found, the title saved with the node is kept.
            if (driver != null)
            {
                this.Title = ((Renmevik.Drivers.ITerminal)driver).Name;
            }
        }
        #endregion

        /// <summary>
        /// 옵션 데이터에 허용된 형식만 역직렬화합니다.
        /// </summary>
        private sealed class OptionsBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the type by its assembly-qualified name and throws SerializationException
            /// if it is missing or not allowed, which aborts the whole Deserialize call.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Type not allowed: " + typeName);
                }

                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type, and generics must be List&lt;T&gt; whose
            /// arguments pass in turn, so List&lt;PntNodeOptionObject&gt; passes while any
            /// Dictionary fails; other types pass only if they are Guid or come from this assembly
            /// or the one defining PntNodeOptionObject.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }

                if (type.IsGenericType)
                {
                    return type.GetGenericTypeDefinition() == typeof(List<>) && type.GetGenericArguments().All(IsAllowed);
                }

                return type == typeof(Guid)
                    || type.Assembly == typeof(DriverNode).Assembly
                    || type.Assembly == typeof(PntNodeOptionObject).Assembly;
            }
        }
    }
}
