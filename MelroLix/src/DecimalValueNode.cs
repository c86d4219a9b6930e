/*
 * A user-defined constant as a node of the data-link canvas: one output whose data is a
 * DecimalValueNodePoint owned by the constant's id. The value is shown in the title.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using PntNodeEditor;

namespace MelroLix
{
    public class DecimalValueNode : PntNode
    {
        private Guid _DecimalValueId;
        private double _Value;

        public Guid DecimalValueId
        {
            get { return _DecimalValueId; }
        }

        public double Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                // Every assignment to Value rebuilds the title, including the one made on load, so
                // the shown constant always matches _Value.
                Title = "상수: " + _Value;
            }
        }

        /// <summary>
        /// Adds no output and leaves the id as Guid.Empty; OnLoadNode fills in both from the saved
        /// dictionary.
        /// </summary>
        public DecimalValueNode()
        {
        }

        public DecimalValueNode(double value)
        {
            _DecimalValueId = Guid.NewGuid();
            Value = value;
            // The output's Data is a DecimalValueNodePoint owned by the id created just above, so
            // the id must be set before this line.
            PntNodeOption output = OutputOptions.Add("출력", typeof(IConnectionPoint), false);
            output.Data = new DecimalValueNodePoint { Owner = _DecimalValueId };
        }

        protected override void OnCreate()
        {
            base.OnCreate();

            TitleColor = Color.FromArgb(0, 102, 102);
            ItemHeight = 30;
            Font = new Font("맑은 고딕", Font.Size);
        }

        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
            if (Owner != null)
            {
                // Registers gold for IConnectionPoint options on each new owner; this is skipped
                // while the node has no owner.
                Owner.SetTypeColor(typeof(IConnectionPoint), Color.Gold);
            }
        }

        protected override void OnSaveNode(Dictionary<string, byte[]> dic)
        {
            // The id and value are stored as raw bytes, 16 for the Guid and 8 for the double,
            // under the keys OnLoadNode reads back.
            dic.Add("DecimalValueId", _DecimalValueId.ToByteArray());
            dic.Add("Value", BitConverter.GetBytes(_Value));

            var options = new List<PntNodeOptionObject>();
            foreach (PntNodeOption option in OutputOptions)
            {
                options.Add(new PntNodeOptionObject { OptionId = option.OptionId, Text = option.Text, Data = option.Data });
            }

            // Output options are copied into PntNodeOptionObject instances and stored together as
            // one BinaryFormatter blob.
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, options);
                dic.Add("OutputOptions", stream.ToArray());
            }
        }

        protected override void OnLoadNode(Dictionary<string, byte[]> dic)
        {
            base.OnLoadNode(dic);

            _DecimalValueId = new Guid(dic["DecimalValueId"]);
            Value = BitConverter.ToDouble(dic["Value"], 0);

            List<PntNodeOptionObject> options;
            using (var stream = new MemoryStream(dic["OutputOptions"]))
            {
                // Deserialization resolves types through MeterNode.OptionsBinder.
                options = (List<PntNodeOptionObject>)new BinaryFormatter { Binder = new MeterNode.OptionsBinder() }.Deserialize(stream);
            }

            foreach (PntNodeOptionObject option in options)
            {
                // Each output is re-created with its saved OptionId and Data, keeping the ids that
                // OnSaveNode wrote.
                OutputOptions.Add(new PntNodeOption(option.Text, typeof(IConnectionPoint), false, option.OptionId) { Data = option.Data });
            }
        }
    }
}
