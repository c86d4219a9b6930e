/*
 * The canvas control holds the nodes, a list of connections and a view transform in which a
 * control point = canvas point × _scale + _offset. Mouse handling is a small state machine:
 * OnMouseDown picks one mode (link drag, node move, pan or control click), OnMouseMove advances
 * it, and OnMouseUp finishes it and resets every mode field. OnPaint applies the transform and
 * draws connections under the nodes, then any link in progress, then the zoom percentage in
 * control coordinates. Connections are added only through Connect, which keeps one per input and
 * notifies both options. SaveCanvas and LoadCanvas write and read a binary file that refers to
 * nodes by position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace PntNodeEditor
{
    /// <summary>
    /// The node canvas. Nodes are moved by dragging their title or body; a connection is dragged
    /// from an output port to an input port (an input takes one connection; dragging from a
    /// connected input takes its connection up again). The wheel zooms, dragging the background
    /// with the right or middle button pans, a click on the background clears the selection.
    /// SaveCanvas/LoadCanvas keep the nodes (type, position, their own dictionary) and the
    /// connections in a file.
    /// </summary>
    public class PntNodeEditor : Control
    {
        /// <summary>
        /// LoadCanvas throws for any other value.
        /// </summary>
        private const int FileVersion = 1;
        /// <summary>
        /// The hit tolerance for ports, in canvas units. HitNode also widens node bounds sideways
        /// by this amount so that ports on the edges count as part of the node.
        /// </summary>
        private const int PortDistance = 7;

        /// <summary>
        /// Holds at most one entry per input option, because Connect replaces the previous one.
        /// </summary>
        private readonly List<ConnectionInfo> _connections = new List<ConnectionInfo>();
        private readonly Dictionary<Type, Color> _typeColors = new Dictionary<Type, Color>();
        /// <summary>
        /// Searched by ResolveType ahead of the assemblies already loaded in the domain.
        /// </summary>
        private readonly List<Assembly> _assemblies = new List<Assembly>();

        private float _scale = 1F;
        private PointF _offset = PointF.Empty;

        /// <summary>
        /// _lastMouse is the control point that drag and pan deltas are measured from. A non-null
        /// _linkOption means a link drag is under way from the output _linkOption of _linkNode to
        /// the canvas point _linkEnd.
        /// </summary>
        private Point _mouseDown;
        private Point _lastMouse;
        private bool _moving;
        private bool _panning;
        private PntNode _dragNode;
        private PntNode _linkNode;
        private PntNodeOption _linkOption;
        private Point _linkEnd;

        public event EventHandler SelectedChanged;
        public event EventHandler CanvasLoaded;

        public PntNodeCollection Nodes { get; }

        public Color BorderActiveColor { get; set; } = Color.White;
        public Color BorderSelectedColor { get; set; } = Color.White;
        public Color LocationBackColor { get; set; } = Color.FromArgb(120, 0, 0, 0);
        public Color MarkBackColor { get; set; } = Color.FromArgb(180, 0, 0, 0);
        public Color MarkForeColor { get; set; } = Color.FromArgb(180, 0, 0, 0);
        public float Curvature { get; set; } = 0.3F;
        public float CanvasScale => _scale;

        public PntNodeEditor()
        {
            Nodes = new PntNodeCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = Color.FromArgb(34, 34, 34);
        }

        #region Canvas
        /// <summary>
        /// Clamped to 0.3–3. Example: at scale 1 and offset 0, zooming to 2 at x = 100 keeps canvas
        /// x 100 and sets the offset to 100 − 200 = −100, and 100 × 2 − 100 is again 100.
        /// </summary>
        public void ScaleCanvas(float scale, int x, int y)
        {
            scale = Math.Max(0.3F, Math.Min(3F, scale));
            // Keeps the canvas point under (x, y) where it is.
            PointF canvas = new PointF((x - _offset.X) / _scale, (y - _offset.Y) / _scale);
            _scale = scale;
            _offset = new PointF(x - canvas.X * _scale, y - canvas.Y * _scale);
            Invalidate();
        }

        /// <summary>
        /// The inverse of CanvasToControl, rounded to whole units. At scale 2 and offset −100,
        /// control x 100 becomes (100 + 100) / 2 = 100.
        /// </summary>
        public Point ControlToCanvas(Point point)
        {
            return new Point((int)Math.Round((point.X - _offset.X) / _scale), (int)Math.Round((point.Y - _offset.Y) / _scale));
        }

        public Point CanvasToControl(Point point)
        {
            return new Point((int)Math.Round(point.X * _scale + _offset.X), (int)Math.Round(point.Y * _scale + _offset.Y));
        }

        public void SetTypeColor(Type type, Color color)
        {
            if (type == null)
                return;
            _typeColors[type] = color;
            Invalidate();
        }

        public Color GetTypeColor(Type type)
        {
            // Types never registered, and null, are drawn in silver.
            return type != null && _typeColors.TryGetValue(type, out Color color) ? color : Color.Silver;
        }

        /// <summary>
        /// Adds an assembly in which the node types of a canvas file are looked up.
        /// </summary>
        public void LoadAssembly(string path)
        {
            // Reuses an assembly already loaded from the same full path, compared
            // case-insensitively, and loads the file only otherwise. Dynamic assemblies are
            // skipped. Adding the same assembly twice keeps one entry.
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies()
                .FirstOrDefault(a => !a.IsDynamic && string.Equals(SafeLocation(a), Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase))
                ?? Assembly.LoadFrom(path);
            if (!_assemblies.Contains(assembly))
                _assemblies.Add(assembly);
        }

        /// <summary>
        /// If Location throws, the empty result never matches a full path.
        /// </summary>
        private static string SafeLocation(Assembly assembly)
        {
            try { return assembly.Location; } catch { return string.Empty; }
        }
        #endregion

        #region Selection and alignment
        /// <summary>
        /// Returns a new array in Nodes order on each call.
        /// </summary>
        public PntNode[] GetSelectedNode()
        {
            return Nodes.Where(n => n.Selected).ToArray();
        }

        /// <summary>
        /// Replaces the whole selection, and nodes not in Nodes are ignored. SelectedChanged fires
        /// only if some flag actually changed, but the control always repaints.
        /// </summary>
        private void SetSelection(IEnumerable<PntNode> nodes)
        {
            var selected = new HashSet<PntNode>(nodes);
            bool changed = false;
            foreach (PntNode node in Nodes)
            {
                bool value = selected.Contains(node);
                if (node.Selected != value)
                {
                    node.Selected = value;
                    changed = true;
                }
            }
            if (changed)
                SelectedChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>
        /// Example for AlignRight: A at Left 10 with Width 130 and B at Left 200 with Width 120
        /// give edge 320, so A.Left becomes 190 and B stays at 200.
        /// </summary>
        public void AlignLeft() => Align(nodes => nodes.Min(n => n.Left), (n, v) => n.Left = v);
        public void AlignRight() => Align(nodes => nodes.Max(n => n.Left + n.Width), (n, v) => n.Left = v - n.Width);
        public void AlignTop() => Align(nodes => nodes.Min(n => n.Top), (n, v) => n.Top = v);
        public void AlignBottom() => Align(nodes => nodes.Max(n => n.Top + n.Height), (n, v) => n.Top = v - n.Height);

        /// <summary>
        /// The edge is computed once before anything moves, so moved nodes cannot shift it.
        /// </summary>
        private void Align(Func<PntNode[], int> edge, Action<PntNode, int> apply)
        {
            PntNode[] nodes = GetSelectedNode();
            if (nodes.Length == 0)
                return;
            int value = edge(nodes);
            foreach (PntNode node in nodes)
                apply(node, value);
            Invalidate();
        }
        #endregion

        #region Connections
        /// <summary>
        /// Returns a copy, so callers can call Disconnect while looping over it.
        /// </summary>
        public IEnumerable<ConnectionInfo> GetConnectionInfo()
        {
            return _connections.ToArray();
        }

        /// <summary>
        /// Connects an output option to an input option; the input's former connection goes.
        /// </summary>
        public bool Connect(PntNode outputNode, PntNodeOption output, PntNode inputNode, PntNodeOption input)
        {
            // Rejects nulls, a node linked to itself, empty options, and options that are not in
            // the stated node's output or input collection.
            if (outputNode == null || inputNode == null || outputNode == inputNode || output == null || input == null ||
                output.IsEmpty || input.IsEmpty || outputNode.OutputOptions.IndexOf(output) < 0 || inputNode.InputOptions.IndexOf(input) < 0)
                return false;

            // The old connection's Disconnected notifications fire before the new Connected ones.
            ConnectionInfo existing = _connections.FirstOrDefault(c => c.Input == input);
            if (existing != null)
                Disconnect(existing);

            var info = new ConnectionInfo(outputNode, output, inputNode, input);
            _connections.Add(info);
            // The input is told first, then the output, and each receives the option at the other
            // end.
            input.RaiseDataTransfer(ConnectionStatus.Connected, output);
            output.RaiseDataTransfer(ConnectionStatus.Connected, input);
            Invalidate();
            return true;
        }

        /// <summary>
        /// An info not in the list raises no notifications.
        /// </summary>
        public void Disconnect(ConnectionInfo info)
        {
            if (!_connections.Remove(info))
                return;
            info.Input.RaiseDataTransfer(ConnectionStatus.Disconnected, info.Output);
            info.Output.RaiseDataTransfer(ConnectionStatus.Disconnected, info.Input);
            Invalidate();
        }

        internal void DetachNode(PntNode node)
        {
            // ToArray is needed because Disconnect removes from _connections during the loop.
            foreach (ConnectionInfo info in _connections.Where(c => c.InputNode == node || c.OutputNode == node).ToArray())
                Disconnect(info);
        }
        #endregion

        #region Save and load
        /// <summary>
        /// Layout: version, scale, offset X and Y; the node count; then for each node its type full
        /// name, assembly simple name, Left, Top, the entry count, and for each entry the key, the
        /// length (−1 for null) and the bytes; then the connection count, and for each connection
        /// the node index, option index and 16-byte option id, first for the output side and then
        /// for the input side. Strings are length-prefixed UTF-8. FileMode.Create replaces an
        /// existing file.
        /// </summary>
        public void SaveCanvas(string file)
        {
            using (var stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            using (var writer = new BinaryWriter(stream, Encoding.UTF8))
            {
                writer.Write(FileVersion);
                writer.Write(_scale);
                writer.Write(_offset.X);
                writer.Write(_offset.Y);

                writer.Write(Nodes.Count);
                foreach (PntNode node in Nodes)
                {
                    writer.Write(node.GetType().FullName);
                    writer.Write(node.GetType().Assembly.GetName().Name);
                    writer.Write(node.Left);
                    writer.Write(node.Top);

                    var dic = new Dictionary<string, byte[]>();
                    node.SaveNode(dic);
                    writer.Write(dic.Count);
                    foreach (KeyValuePair<string, byte[]> item in dic)
                    {
                        writer.Write(item.Key);
                        writer.Write(item.Value == null ? -1 : item.Value.Length);
                        if (item.Value != null)
                            writer.Write(item.Value);
                    }
                }

                writer.Write(_connections.Count);
                foreach (ConnectionInfo info in _connections)
                {
                    writer.Write(Nodes.IndexOf(info.OutputNode));
                    writer.Write(info.OutputNode.OutputOptions.IndexOf(info.Output));
                    writer.Write(info.Output.OptionId.ToByteArray());
                    writer.Write(Nodes.IndexOf(info.InputNode));
                    writer.Write(info.InputNode.InputOptions.IndexOf(info.Input));
                    writer.Write(info.Input.OptionId.ToByteArray());
                }
            }
        }

        /// <summary>
        /// Adds the nodes and connections of a canvas file, then tells every node that loading is
        /// complete and raises CanvasLoaded.
        /// </summary>
        public void LoadCanvas(string file)
        {
            // Connection indexes in the file refer to this list, not to Nodes, which may already
            // hold other nodes because loading adds to them.
            var loaded = new List<PntNode>();
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            using (var reader = new BinaryReader(stream, Encoding.UTF8))
            {
                int version = reader.ReadInt32();
                if (version != FileVersion)
                    throw new InvalidDataException("Unknown canvas file version: " + version);
                // The file's view replaces the current zoom and pan.
                _scale = reader.ReadSingle();
                _offset = new PointF(reader.ReadSingle(), reader.ReadSingle());

                int nodeCount = reader.ReadInt32();
                for (int i = 0; i < nodeCount; i++)
                {
                    string typeName = reader.ReadString();
                    string assemblyName = reader.ReadString();
                    int left = reader.ReadInt32();
                    int top = reader.ReadInt32();
                    var dic = new Dictionary<string, byte[]>();
                    int entries = reader.ReadInt32();
                    for (int j = 0; j < entries; j++)
                    {
                        string key = reader.ReadString();
                        int length = reader.ReadInt32();
                        // A length of −1 becomes null, mirroring SaveCanvas.
                        dic[key] = length < 0 ? null : reader.ReadBytes(length);
                    }

                    Type type = ResolveType(typeName, assemblyName);
                    // On an unknown or non-node type this throws. Nodes read before that point
                    // stay in Nodes, and EditorLoadCompleted and CanvasLoaded are not raised.
                    if (type == null || !typeof(PntNode).IsAssignableFrom(type))
                        throw new TypeLoadException("Unknown node type: " + typeName + ", " + assemblyName);

                    // The true flag allows a non-public parameterless constructor. The constructor
                    // runs OnCreate, so default options exist before LoadNode.
                    var node = (PntNode)Activator.CreateInstance(type, true);
                    node.Left = left;
                    node.Top = top;
                    // LoadNode runs before Nodes.Add, so the node has no Owner yet during
                    // OnLoadNode.
                    node.LoadNode(dic);
                    loaded.Add(node);
                    Nodes.Add(node);
                }

                int connectionCount = reader.ReadInt32();
                for (int i = 0; i < connectionCount; i++)
                {
                    int outputNode = reader.ReadInt32();
                    int outputIndex = reader.ReadInt32();
                    // Rebuilds the id from the 16 bytes written by ToByteArray.
                    var outputId = new Guid(reader.ReadBytes(16));
                    int inputNode = reader.ReadInt32();
                    int inputIndex = reader.ReadInt32();
                    var inputId = new Guid(reader.ReadBytes(16));
                    // Node indexes out of range are skipped. Options that FindOption cannot find
                    // come back null, and Connect rejects them.
                    if (outputNode < 0 || outputNode >= loaded.Count || inputNode < 0 || inputNode >= loaded.Count)
                        continue;
                    PntNode from = loaded[outputNode];
                    PntNode to = loaded[inputNode];
                    Connect(from, FindOption(from.OutputOptions, outputId, outputIndex), to, FindOption(to.InputOptions, inputId, inputIndex));
                }
            }

            // Runs after every connection is restored, so nodes see their final links.
            foreach (PntNode node in loaded)
                node.EditorLoadCompleted();
            Invalidate();
            CanvasLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A non-empty option with the same id wins. Otherwise the stored position is used, which
        /// may give an empty option that Connect then rejects. A saved index of −1 gives null.
        /// </summary>
        private static PntNodeOption FindOption(PntNodeOptionCollection options, Guid optionId, int index)
        {
            PntNodeOption option = options.FirstOrDefault(o => o.OptionId == optionId && !o.IsEmpty);
            if (option == null && index >= 0 && index < options.Count)
                option = options[index];
            return option;
        }

        /// <summary>
        /// Registered assemblies are always searched, and other loaded ones only when their simple
        /// name matches. As a last step, Type.GetType is given the assembly-qualified name.
        /// </summary>
        private Type ResolveType(string typeName, string assemblyName)
        {
            foreach (Assembly assembly in _assemblies.Concat(AppDomain.CurrentDomain.GetAssemblies()))
            {
                if (assembly.GetName().Name != assemblyName && _assemblies.Contains(assembly) == false)
                    continue;
                Type type = assembly.GetType(typeName, false);
                if (type != null)
                    return type;
            }
            return Type.GetType(typeName + ", " + assemblyName, false);
        }
        #endregion

        #region Hit testing
        /// <summary>
        /// Searches from the end so the topmost node, the one drawn last, wins.
        /// </summary>
        private PntNode HitNode(Point canvas)
        {
            for (int i = Nodes.Count - 1; i >= 0; i--)
            {
                Rectangle bounds = Nodes[i].Bounds;
                bounds.Inflate(PortDistance, 0);
                if (bounds.Contains(canvas))
                    return Nodes[i];
            }
            return null;
        }

        private PntNode HitPort(Point canvas, out PntNodeOption option)
        {
            for (int i = Nodes.Count - 1; i >= 0; i--)
            {
                option = Nodes[i].HitOption(canvas, PortDistance);
                if (option != null)
                    return Nodes[i];
            }
            option = null;
            return null;
        }
        #endregion

        #region Mouse and drag-drop
        /// <summary>
        /// Priority order: right or middle button pans; left button on an output port starts a
        /// link; on a connected input it lifts that link; on a control it clicks; on a node it
        /// selects and drags; on the background it clears the selection and pans. An unconnected
        /// input port falls through to the node test.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            _mouseDown = _lastMouse = e.Location;
            Point canvas = ControlToCanvas(e.Location);

            if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Middle)
            {
                _panning = true;
                return;
            }
            if (e.Button != MouseButtons.Left)
                return;

            PntNode portNode = HitPort(canvas, out PntNodeOption option);
            if (portNode != null)
            {
                if (portNode.OutputOptions.IndexOf(option) >= 0)
                {
                    _linkNode = portNode;
                    _linkOption = option;
                    _linkEnd = canvas;
                    return;
                }

                // Dragging from a connected input takes its connection up again.
                ConnectionInfo existing = _connections.FirstOrDefault(c => c.Input == option);
                if (existing != null)
                {
                    Disconnect(existing);
                    // existing still refers to its nodes after Disconnect, so its output becomes
                    // the start of the new drag.
                    _linkNode = existing.OutputNode;
                    _linkOption = existing.Output;
                    _linkEnd = canvas;
                    return;
                }
            }

            PntNode node = HitNode(canvas);
            if (node == null)
            {
                SetSelection(Enumerable.Empty<PntNode>());
                _panning = true;
                return;
            }

            PntNodeControl control = node.HitControl(canvas);
            if (control != null)
            {
                // Receives control coordinates, which PntNodeSelectEnumBox uses to place its menu.
                control.Click(this, e.Location);
                return;
            }

            // Ctrl toggles one node. A plain click on an already selected node keeps the group, so
            // the whole selection drags together.
            if ((ModifierKeys & Keys.Control) == Keys.Control)
                SetSelection(node.Selected ? GetSelectedNode().Where(n => n != node) : GetSelectedNode().Concat(new[] { node }));
            else if (!node.Selected)
                SetSelection(new[] { node });
            Nodes.BringToFront(node);
            _dragNode = node;
            _moving = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // A link drag takes priority over moving, and moving over panning.
            if (_linkOption != null)
            {
                _linkEnd = ControlToCanvas(e.Location);
                Invalidate();
            }
            else if (_moving && _dragNode != null)
            {
                // Converted to canvas units, and _lastMouse advances only by what was applied, so
                // small moves accumulate. At scale 3, a 1-pixel move rounds to 0 and nothing
                // changes; a second pixel gives round(0.67) = 1, and _lastMouse advances by 3.
                int dx = (int)Math.Round((e.X - _lastMouse.X) / _scale);
                int dy = (int)Math.Round((e.Y - _lastMouse.Y) / _scale);
                if (dx != 0 || dy != 0)
                {
                    // Every selected node moves, not only _dragNode.
                    foreach (PntNode node in GetSelectedNode())
                    {
                        node.Left += dx;
                        node.Top += dy;
                    }
                    _lastMouse = new Point(_lastMouse.X + (int)Math.Round(dx * _scale), _lastMouse.Y + (int)Math.Round(dy * _scale));
                    Invalidate();
                }
            }
            else if (_panning)
            {
                // The offset is in control pixels, so the mouse delta is added without scaling.
                _offset = new PointF(_offset.X + e.X - _lastMouse.X, _offset.Y + e.Y - _lastMouse.Y);
                _lastMouse = e.Location;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A link is made only when released over an input port. Otherwise it is dropped, and a
            // lifted connection stays removed.
            if (_linkOption != null)
            {
                PntNode target = HitPort(ControlToCanvas(e.Location), out PntNodeOption option);
                if (target != null && target.InputOptions.IndexOf(option) >= 0)
                    Connect(_linkNode, _linkOption, target, option);
            }
            _linkNode = null;
            _linkOption = null;
            _dragNode = null;
            _moving = false;
            _panning = false;
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Each wheel notch changes the scale by 0.1, and ScaleCanvas clamps the result.
            ScaleCanvas(_scale + (e.Delta > 0 ? 0.1F : -0.1F), e.X, e.Y);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            if (ContainsNode(e.Data))
                e.Effect = DragDropEffects.Copy;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            if (ContainsNode(e.Data))
                e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Accepts the drag if any format's data is a PntNode.
        /// </summary>
        private static bool ContainsNode(IDataObject data)
        {
            return data != null && data.GetFormats().Any(f => data.GetData(f) is PntNode);
        }
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            DrawGrid(g);

            var state = g.Save();
            g.TranslateTransform(_offset.X, _offset.Y);
            g.ScaleTransform(_scale, _scale);

            // Connections are drawn before nodes so that lines pass under them. GetOptionPort
            // returns null for an option no longer on its node, and such a connection is skipped.
            foreach (ConnectionInfo info in _connections)
            {
                Point? from = info.OutputNode.GetOptionPort(info.Output);
                Point? to = info.InputNode.GetOptionPort(info.Input);
                if (from.HasValue && to.HasValue)
                    DrawLink(g, from.Value, to.Value, GetTypeColor(info.Output.DataType));
            }

            foreach (PntNode node in Nodes)
                node.Draw(g, this);

            if (_linkOption != null)
            {
                Point? from = _linkNode.GetOptionPort(_linkOption);
                if (from.HasValue)
                    DrawLink(g, from.Value, _linkEnd, BorderActiveColor);
            }
            g.Restore(state);

            // Drawn after Restore, in control coordinates at the bottom-right corner; a scale of
            // 1.5 shows "150%".
            string location = string.Format("{0:0}%", _scale * 100);
            Size size = TextRenderer.MeasureText(location, Font);
            var box = new Rectangle(Width - size.Width - 12, Height - size.Height - 8, size.Width + 8, size.Height + 4);
            using (var brush = new SolidBrush(LocationBackColor))
                g.FillRectangle(brush, box);
            TextRenderer.DrawText(g, location, Font, box, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        private void DrawGrid(Graphics g)
        {
            // The grid spacing is 20 canvas units, and the grid is skipped below 6 pixels. The
            // modulo starts the first line at the offset's phase.
            float step = 20 * _scale;
            if (step < 6)
                return;
            using (var pen = new Pen(Color.FromArgb(48, 48, 48)))
            {
                for (float x = _offset.X % step; x < Width; x += step)
                    g.DrawLine(pen, x, 0, x, Height);
                for (float y = _offset.Y % step; y < Height; y += step)
                    g.DrawLine(pen, 0, y, Width, y);
            }
        }

        private void DrawLink(Graphics g, Point from, Point to, Color color)
        {
            // Both ends leave horizontally. The control distance is at least 30; points 200 apart
            // with Curvature 0.3 give 120.
            float bend = Math.Max(30, Math.Abs(to.X - from.X) * Curvature * 2);
            using (var pen = new Pen(color, 2))
                g.DrawBezier(pen, from.X, from.Y, from.X + bend, from.Y, to.X - bend, to.Y, to.X, to.Y);
        }
        #endregion
    }
}
