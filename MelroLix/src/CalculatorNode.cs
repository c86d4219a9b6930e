/*
 * Node-editor node for a two-input calculator. It shows a function selector and exposes two inputs
 * and one output, each carrying CalculatorNodePoint data. The DataTransfer handlers keep
 * _InputZero and _InputOne in step with the wires, and the dropdown keeps _Function in step with
 * the selection. OnSaveNode writes the ID, title, function and option lists into a byte
 * dictionary, and OnLoadNode rebuilds them; the option lists go through BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using PntNodeEditor;

namespace MelroLix
{
    public class CalculatorNode : PntNode
    {
        private PntNodeSelectEnumBox _SelectCtrl = null;
        private Guid _CalculatorId;
        private CalculateFunction _Function;
        private IConnectionPoint _InputZero;
        private IConnectionPoint _InputOne;

        public Guid CalculatorId
        {
            get { return _CalculatorId; }
        }

        public CalculateFunction Function
        {
            get { return _Function; }
        }

        public IConnectionPoint InputZero
        {
            get { return _InputZero; }
        }

        public IConnectionPoint InputOne
        {
            get { return _InputOne; }
        }

        /// <summary>
        /// Leaves the ID as Guid.Empty and adds no options; OnLoadNode supplies both.
        /// </summary>
        public CalculatorNode()
        {

        }

        /// <summary>
        /// Creates the ID before InitializeOptions so that every option's CalculatorNodePoint
        /// carries it as Owner.
        /// </summary>
        public CalculatorNode(CalculateFunction function)
        {
            _CalculatorId = Guid.NewGuid();
            _Function = function;
            InitializeOptions();
        }

        protected override void OnCreate()
        {
            base.OnCreate();

            Title = "계산기(이항연산)";
            TitleColor = Color.FromArgb(192, 0, 0);
            ItemHeight = 30;
            Font = new Font("맑은 고딕", Font.Size);

            // OnLoadNode writes to this control, so OnCreate must run before a node is loaded.
            _SelectCtrl = new PntNodeSelectEnumBox()
            {
                DisplayRectangle = new Rectangle(10, 8, 100, 18),
                Font = Font,
                Enum = _Function,
            };
            // Keeps _Function matching the dropdown; OnSaveNode reads only this field.
            _SelectCtrl.ValueChanged += (s, e) =>
            {
                _Function = (CalculateFunction)_SelectCtrl.Enum;
            };
            Controls.Add(_SelectCtrl);
        }

        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
            if (Owner != null)
            {
                // Sets the owning editor's color for the IConnectionPoint type.
                Owner.SetTypeColor(typeof(IConnectionPoint), Color.Gold);
            }
        }

        /// <summary>
        /// Keys must match those read in OnLoadNode. Function is stored as a 4-byte int.
        /// InputOptions is null when the node has no inputs, and BytesToOptions passes that null
        /// through.
        /// </summary>
        protected override void OnSaveNode(Dictionary<string, byte[]> dic)
        {
            dic.Add("CalculatorId", _CalculatorId.ToByteArray());
            dic.Add("Title", Encoding.UTF8.GetBytes(Title));
            dic.Add("Function", BitConverter.GetBytes((int)_Function));
            dic.Add("InputOptions", InputOptionsToBytes());
            dic.Add("OutputOptions", OutputOptionsToBytes());
        }

        /// <summary>
        /// Every key read here must be present, or the dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        protected override void OnLoadNode(Dictionary<string, byte[]> dic)
        {
            base.OnLoadNode(dic);

            _CalculatorId = new Guid(dic["CalculatorId"]);
            Title = Encoding.UTF8.GetString(dic["Title"]);
            _Function = (CalculateFunction)BitConverter.ToInt32(dic["Function"], 0);
            _SelectCtrl.Enum = _Function;
            List<PntNodeOptionObject> inputOptions = BytesToOptions(dic["InputOptions"]);
            List<PntNodeOptionObject> outputOptions = BytesToOptions(dic["OutputOptions"]);

            // The saved layout is an empty spacer at index 0, then input 0 and input 1; any other
            // count leaves the node with no inputs. Rebuilt options keep their saved OptionId and
            // Data and get the same handlers as in InitializeOptions.
            if (inputOptions != null && inputOptions.Count == 3)
            {
                InputOptions.Add(PntNodeOption.Empty);
                PntNodeOption input0 = new PntNodeOption(inputOptions[1].Text, typeof(IConnectionPoint), true, inputOptions[1].OptionId)
                {
                    Data = inputOptions[1].Data
                };
                input0.DataTransfer += Input0_DataTransfer;
                InputOptions.Add(input0);
                PntNodeOption input1 = new PntNodeOption(inputOptions[2].Text, typeof(IConnectionPoint), true, inputOptions[2].OptionId)
                {
                    Data = inputOptions[2].Data
                };
                input1.DataTransfer += Input1_DataTransfer;
                InputOptions.Add(input1);
            }

            // Outputs are the spacer plus one output; an empty saved list adds none.
            if (outputOptions != null && outputOptions.Count == 2)
            {
                OutputOptions.Add(PntNodeOption.Empty);
                PntNodeOption output = new PntNodeOption(outputOptions[1].Text, typeof(IConnectionPoint), false, outputOptions[1].OptionId)
                {
                    Data = outputOptions[1].Data
                };
                OutputOptions.Add(output);
            }
        }

        /// <summary>
        /// Index 0 on each side is PntNodeOption.Empty, which is why the loader expects three
        /// inputs and two outputs.
        /// </summary>
        private void InitializeOptions()
        {
            InputOptions.Add(PntNodeOption.Empty);
            PntNodeOption input0 = InputOptions.Add("입력0", typeof(IConnectionPoint), true);
            PntNodeOption input1 = InputOptions.Add("입력1", typeof(IConnectionPoint), true);
            input0.DataTransfer += Input0_DataTransfer;
            input1.DataTransfer += Input1_DataTransfer;
            input0.Data = new CalculatorNodePoint { Owner = CalculatorId };
            input1.Data = new CalculatorNodePoint { Owner = CalculatorId };

            OutputOptions.Add(PntNodeOption.Empty);
            PntNodeOption option = OutputOptions.Add("출력", typeof(IConnectionPoint), false);
            option.Data = new CalculatorNodePoint { Owner = CalculatorId };
        }

        /// <summary>
        /// Runs on connect and disconnect. When connected, it stores the other end's point, which
        /// is null if that Data is not an IConnectionPoint; any other status clears the input.
        /// </summary>
        private void Input1_DataTransfer(object sender, PntNodeOptionEventArgs e)
        {
            if (e.Status == ConnectionStatus.Connected && e.TargetOption.Data != null)
            {
                _InputOne = e.TargetOption.Data as IConnectionPoint;
            }
            else
            {
                _InputOne = null;
            }
        }

        /// <summary>
        /// Same rule as Input1_DataTransfer, applied to the first operand.
        /// </summary>
        private void Input0_DataTransfer(object sender, PntNodeOptionEventArgs e)
        {
            if (e.Status == ConnectionStatus.Connected && e.TargetOption.Data != null)
            {
                _InputZero = e.TargetOption.Data as IConnectionPoint;
            }
            else
            {
                _InputZero = null;
            }
        }

        /// <summary>
        /// Returns null when there are no input options; otherwise returns a BinaryFormatter blob
        /// of each option's ID, text and Data, with the spacer included.
        /// </summary>
        private byte[] InputOptionsToBytes()
        {
            List<PntNodeOptionObject> options = null;
            BinaryFormatter formatter = null;
            byte[] bytes = null;

            if (InputOptionsCount > 0)
            {
                options = new List<PntNodeOptionObject>();

                foreach (PntNodeOption option in InputOptions)
                {
                    options.Add(new PntNodeOptionObject
                    {
                        OptionId = option.OptionId,
                        Text = option.Text,
                        Data = option.Data
                    });
                }

                formatter = new BinaryFormatter();

                using (MemoryStream stream = new MemoryStream())
                {
                    formatter.Serialize(stream, options);
                    bytes = stream.ToArray();
                }
            }
            else
            {
                return null;
            }

            return bytes;
        }

        /// <summary>
        /// Unlike InputOptionsToBytes, this always returns a serialized list, which is empty when
        /// there are no outputs.
        /// </summary>
        private byte[] OutputOptionsToBytes()
        {
            List<PntNodeOptionObject> options = new List<PntNodeOptionObject>();
            BinaryFormatter formatter = null;

            if (OutputOptionsCount > 0)
            {
                foreach (PntNodeOption option in OutputOptions)
                {
                    options.Add(new PntNodeOptionObject
                    {
                        OptionId = option.OptionId,
                        Text = option.Text,
                        Data = option.Data
                    });
                }
            }

            formatter = new BinaryFormatter();

            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, options);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Null in gives null out. Types resolve through MeterNode.OptionsBinder, and the cast
        /// throws if the blob holds anything other than a list of PntNodeOptionObject.
        /// </summary>
        private List<PntNodeOptionObject> BytesToOptions(byte[] bytes)
        {
            BinaryFormatter formatter = null;

            if (bytes != null)
            {
                formatter = new BinaryFormatter();
                formatter.Binder = new MeterNode.OptionsBinder();

                using (MemoryStream stream = new MemoryStream(bytes))
                {
                    return (List<PntNodeOptionObject>)formatter.Deserialize(stream);
                }
            }
            else
            {
                return null;
            }
        }
    }
}
