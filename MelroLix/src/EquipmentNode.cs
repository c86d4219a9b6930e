/*
 * Represents one equipment as an editor node with a single running-state input whose Data carries
 * the equipment id. The title comes from Core by that id on creation and again when the editor
 * finishes loading. Saving writes id, title and input options into the editor's dictionary under
 * their property names, and loading reads them back, rebuilding options from a binary-serialized
 * list whose types a binder limits to a fixed set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PntNodeEditor;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    /// <summary>
    /// 열원설비 노드
    /// </summary>
    public class EquipmentNode : PntNode
    {
        /// <summary>
        /// Set only by the id constructor or OnLoadNode; the title and input option are both tied
        /// to it.
        /// </summary>
        Guid _EquipmentId;

        public Guid EquipmentId
        {
            get { return this._EquipmentId; }
        }

        /// <summary>
        /// Leaves the id unset and adds no input option; OnLoadNode fills both in.
        /// </summary>
        public EquipmentNode()
            : base()
        {

        }
        public EquipmentNode(Guid equipmentId)
            : base()
        {
            this._EquipmentId = equipmentId;
            this.Title = this.UpdateTitle();
            // The option's Data records through Owner which equipment the input belongs to.
            this.InputOptions.Add("가동상태", typeof(IConnectionPoint), true).Data = new EquipmentNodePoint { Owner = this.EquipmentId };
        }


        protected override void OnCreate()
        {
            base.OnCreate();

            this.ItemHeight = 30;
            this.Font = new Font("맑은 고딕", this.Font.Size);
            this.TitleColor = Color.FromArgb(0, 0, 153);

        }
        protected override void OnEditorLoadCompleted()
        {
            base.OnEditorLoadCompleted();

            // Replaces the title read from the save with the current name from Core, which is
            // empty if the equipment is no longer found.
            this.Title = this.UpdateTitle();
        }
        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();

            if(this.Owner != null)
            {
                // Sets the owning editor's colour for the IConnectionPoint type to gold; skipped
                // while the node has no owner.
                this.Owner.SetTypeColor(typeof(IConnectionPoint), Color.Gold);
            }
        }
        protected override void OnSaveNode(Dictionary<string, byte[]> dic)
        {
            // Keys are property names, so OnLoadNode reads these same three keys and renaming a
            // property breaks loading saved nodes.
            dic.Add(nameof(this.EquipmentId), this._EquipmentId.ToByteArray());
            dic.Add(nameof(this.Title), System.Text.Encoding.UTF8.GetBytes(this.Title));
            // Null when the node has no input options, which BytesToOptions turns back into no
            // options.
            dic.Add(nameof(this.InputOptions), this.InputOptionsToBytes());
        }
        protected override void OnLoadNode(Dictionary<string, byte[]> dic)
        {
            base.OnLoadNode(dic);

            // A missing key throws KeyNotFoundException, so all three entries written by
            // OnSaveNode are required.
            this._EquipmentId = new Guid(dic[nameof(this.EquipmentId)]);
            this.Title = System.Text.Encoding.UTF8.GetString(dic[nameof(this.Title)]);

            var inputOptions = this.BytesToOptions(dic[nameof(this.InputOptions)]);
            if(inputOptions != null)
            {
                foreach (PntNodeOptionObject option in inputOptions)
                {
                    // Each saved option is rebuilt as an IConnectionPoint input keeping its saved
                    // OptionId, text and Data.
                    var nextNode = new PntNodeOption(option.Text, typeof(IConnectionPoint), true, option.OptionId)
                    {
                        Data = option.Data
                    };

                    this.InputOptions.Add(nextNode); 
                }
            }
        }
        private byte[] InputOptionsToBytes()
        {
            if(this.InputOptionsCount > 0)
            {
                var list = new List<PntNodeOptionObject>();
                foreach (PntNodeOption option in this.InputOptions)
                {
                    // Data is serialized with the list, so it must be serializable by
                    // BinaryFormatter.
                    list.Add(new PntNodeOptionObject { OptionId = option.OptionId, Text = option.Text, Data = option.Data });
                }

                var binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                byte[] bytes = null;
                using (var mStream = new System.IO.MemoryStream())
                {
                    binFormatter.Serialize(mStream, list);
                    bytes = mStream.ToArray();
                }

                return bytes;
            }
            else
            {
                return null;
            }
        }
        private List<PntNodeOptionObject> BytesToOptions(byte[] bytes)
        {
            if(bytes != null)
            {
                var binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The binder checks every type named in the stream before it is created, so a
                // disallowed type makes Deserialize throw.
                binFormatter.Binder = new OptionsBinder();

                List<PntNodeOptionObject> list;
                using (var mStream = new System.IO.MemoryStream(bytes))
                {
                    list = (List<PntNodeOptionObject>)binFormatter.Deserialize(mStream);
                }

                return list;
            }
            else
            {
                return null;
            }
        }
        private sealed class OptionsBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType with false returns null for an unknown type, which is rejected like
                // a disallowed one.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && IsAllowed(type))
                {
                    return type;
                }
                throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
            }

            /// <summary>
            /// Arrays are judged by element type, generics only as List&lt;T&gt; of allowed types,
            /// and anything else must be a primitive, enum, string, Guid, decimal, DateTime or come
            /// from the assembly of PntNodeOptionObject or EquipmentNodePoint;
            /// List&lt;PntNodeOptionObject&gt; passes, Dictionary&lt;string,int&gt; fails.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    if (type.GetGenericTypeDefinition() != typeof(List<>))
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
                return type.IsPrimitive || type.IsEnum
                    || type == typeof(string) || type == typeof(Guid) || type == typeof(decimal) || type == typeof(DateTime)
                    || type.Assembly == typeof(PntNodeOptionObject).Assembly
                    || type.Assembly == typeof(EquipmentNodePoint).Assembly;
            }
        }
        public string UpdateTitle()
        {
            string title = string.Empty;

            Equipment equipment = Core.GetEquipment(this.EquipmentId, true);
            if (equipment != null)
            {
                title = equipment.EquipmentName;
            }

            return title;
        }
    }
}
