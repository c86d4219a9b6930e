using System;

namespace PntNodeEditor
{
    public enum ConnectionStatus
    {
        Connected,
        Disconnected,
    }

    public class PntNodeOptionEventArgs : EventArgs
    {
        public ConnectionStatus Status { get; }

        /// <summary>
        /// The option at the other end of the connection.
        /// </summary>
        public PntNodeOption TargetOption { get; }

        public PntNodeOptionEventArgs(ConnectionStatus status, PntNodeOption targetOption)
        {
            Status = status;
            TargetOption = targetOption;
        }
    }

    /// <summary>
    /// One row of a node: an input (left port) or an output (right port) carrying user data.
    /// An empty option only keeps its row free (for a control drawn there) and takes no connection.
    /// </summary>
    public class PntNodeOption
    {
        public event EventHandler<PntNodeOptionEventArgs> DataTransfer;

        public string Text { get; }
        public Type DataType { get; }
        public bool IsInput { get; }
        public Guid OptionId { get; }
        public object Data { get; set; }
        public bool IsEmpty { get; private set; }

        public static PntNodeOption Empty
        {
            get { return new PntNodeOption(string.Empty, null, true, Guid.Empty) { IsEmpty = true }; }
        }

        public PntNodeOption(string text, Type type, bool isInput)
            : this(text, type, isInput, Guid.NewGuid())
        {
        }

        public PntNodeOption(string text, Type type, bool isInput, Guid optionId)
        {
            Text = text ?? string.Empty;
            DataType = type;
            IsInput = isInput;
            OptionId = optionId;
            IsEmpty = type == null && optionId == Guid.Empty;
        }

        internal void RaiseDataTransfer(ConnectionStatus status, PntNodeOption target)
        {
            DataTransfer?.Invoke(this, new PntNodeOptionEventArgs(status, target));
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// What a node keeps of an option when it saves itself.
    /// </summary>
    [Serializable]
    public class PntNodeOptionObject
    {
        public Guid OptionId { get; set; }
        public string Text { get; set; }
        public object Data { get; set; }
    }

    /// <summary>
    /// One connection: from an output option to an input option.
    /// </summary>
    public class ConnectionInfo
    {
        public PntNodeOption Output { get; }
        public PntNodeOption Input { get; }
        public PntNode OutputNode { get; }
        public PntNode InputNode { get; }

        internal ConnectionInfo(PntNode outputNode, PntNodeOption output, PntNode inputNode, PntNodeOption input)
        {
            OutputNode = outputNode;
            Output = output;
            InputNode = inputNode;
            Input = input;
        }
    }
}
