/*
 * Each node works out its size and port positions from its font, item height and contents on every
 * read rather than storing them. Width and Height feed Bounds, Bounds and GetOptionPort drive
 * drawing, and the editor uses the same methods for hit testing and for drawing connections, so a
 * layout change in one place moves all of them together. Setting the title, font or item height
 * calls Invalidate, which repaints the owning editor if there is one. Body controls use
 * coordinates relative to the area below the title bar, so HitControl and Draw shift by Left and
 * Top + TitleHeight. PntNodeSelectEnumBox is one such control: it shows an enum value and picks a
 * new one from a popup menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PntNodeEditor
{
    /// <summary>
    /// A node of the canvas: a title bar, then one row per option (inputs on the left, outputs on
    /// the right) and small controls drawn in the body. Positions are canvas coordinates.
    /// Derived nodes keep their own state through OnSaveNode/OnLoadNode and need a parameterless
    /// constructor so that a canvas file can recreate them.
    /// </summary>
    public class PntNode
    {
        /// <summary>
        /// Never null, because the Title setter turns null into an empty string.
        /// </summary>
        private string _title = string.Empty;
        private Font _font;
        /// <summary>
        /// The ItemHeight setter raises values below 10 to 10, so 4 becomes 10.
        /// </summary>
        private int _itemHeight = 20;

        /// <summary>
        /// Set only through SetOwner, which PntNodeCollection calls on add and remove.
        /// </summary>
        public PntNodeEditor Owner { get; private set; }
        public PntNodeOptionCollection InputOptions { get; }
        public PntNodeOptionCollection OutputOptions { get; }
        public List<PntNodeControl> Controls { get; }

        public string Title { get => _title; set { _title = value ?? string.Empty; Invalidate(); } }
        public Color TitleColor { get; set; } = Color.DimGray;
        public Color BackColor { get; set; } = Color.FromArgb(64, 64, 64);
        public Color ForeColor { get; set; } = Color.White;
        public Font Font { get => _font; set { _font = value ?? Control.DefaultFont; Invalidate(); } }
        public int ItemHeight { get => _itemHeight; set { _itemHeight = Math.Max(10, value); Invalidate(); } }
        public int Left { get; set; }
        public int Top { get; set; }
        /// <summary>
        /// Changed by the editor's selection logic; outside code can only read it.
        /// </summary>
        public bool Selected { get; internal set; }

        public int InputOptionsCount => InputOptions.Count;
        public int OutputOptionsCount => OutputOptions.Count;

        /// <summary>
        /// For example, a font height of 15 gives a title bar of 25.
        /// </summary>
        public int TitleHeight => Font.Height + 10;

        /// <summary>
        /// Measured again on each read. For example, with widest input text 50, widest output text
        /// 40, title text 60 and no controls, it gives max(120, 0, 80, 130) = 130. The extra 40
        /// leaves a gap between the two text columns, and 120 is the minimum width.
        /// </summary>
        public int Width
        {
            get
            {
                int input = 0, output = 0;
                foreach (PntNodeOption option in InputOptions)
                    input = Math.Max(input, TextRenderer.MeasureText(option.Text, Font).Width);
                foreach (PntNodeOption option in OutputOptions)
                    output = Math.Max(output, TextRenderer.MeasureText(option.Text, Font).Width);
                int controls = 0;
                foreach (PntNodeControl control in Controls)
                    controls = Math.Max(controls, control.DisplayRectangle.Right + 10);
                int title = TextRenderer.MeasureText(Title, Font).Width + 20;
                return Math.Max(120, Math.Max(controls, Math.Max(title, input + output + 40)));
            }
        }

        /// <summary>
        /// Always reserves at least one row, even with no options. With TitleHeight 25 and
        /// ItemHeight 20, three inputs and one output give 25 + 60 + 4 = 89, and no options give
        /// 49.
        /// </summary>
        public int Height => TitleHeight + Math.Max(1, Math.Max(InputOptions.Count, OutputOptions.Count)) * ItemHeight + 4;

        public Rectangle Bounds => new Rectangle(Left, Top, Width, Height);

        /// <summary>
        /// OnCreate is called last, after the collections exist, so an override can add options and
        /// controls. Because it runs from this base constructor, it runs before the derived class's
        /// own constructor body.
        /// </summary>
        public PntNode()
        {
            _font = Control.DefaultFont;
            InputOptions = new PntNodeOptionCollection(this);
            OutputOptions = new PntNodeOptionCollection(this);
            Controls = new List<PntNodeControl>();
            OnCreate();
        }

        protected virtual void OnCreate()
        {
        }

        protected virtual void OnEditorLoadCompleted()
        {
        }

        protected virtual void OnOwnerChanged()
        {
        }

        /// <summary>
        /// Fills the dictionary with what the node needs to rebuild itself.
        /// </summary>
        protected virtual void OnSaveNode(Dictionary<string, byte[]> dic)
        {
        }

        protected virtual void OnLoadNode(Dictionary<string, byte[]> dic)
        {
        }

        /// <summary>
        /// Re-setting the same owner does not call OnOwnerChanged. OnOwnerChanged is called after
        /// Owner changes, including when Owner becomes null on removal.
        /// </summary>
        internal void SetOwner(PntNodeEditor owner)
        {
            if (Owner == owner)
                return;
            Owner = owner;
            OnOwnerChanged();
        }

        internal void SaveNode(Dictionary<string, byte[]> dic) => OnSaveNode(dic);
        internal void LoadNode(Dictionary<string, byte[]> dic) => OnLoadNode(dic);
        internal void EditorLoadCompleted() => OnEditorLoadCompleted();

        /// <summary>
        /// Without an owner, for example during OnCreate or OnLoadNode before the node is added,
        /// this does nothing.
        /// </summary>
        public void Invalidate()
        {
            Owner?.Invalidate();
        }

        /// <summary>
        /// Canvas point of an option's port, or null when the option isn't on this node.
        /// </summary>
        public Point? GetOptionPort(PntNodeOption option)
        {
            // Inputs are checked first, so an option held in both collections gets its input port.
            // For example, Top 100, TitleHeight 25, index 2 and ItemHeight 20 give y = 100 + 25 +
            // 40 + 10 = 175.
            int index = InputOptions.IndexOf(option);
            if (index >= 0)
                return new Point(Left, Top + TitleHeight + index * ItemHeight + ItemHeight / 2);
            index = OutputOptions.IndexOf(option);
            if (index >= 0)
                return new Point(Left + Width, Top + TitleHeight + index * ItemHeight + ItemHeight / 2);
            return null;
        }

        /// <summary>
        /// The option whose port lies within the given distance of a canvas point.
        /// </summary>
        public PntNodeOption HitOption(Point canvasPoint, int distance)
        {
            // Empty options are skipped, and inputs are tested before outputs, so the first port
            // in range wins. Value cannot fail here because the option comes from this node's own
            // collections.
            foreach (PntNodeOption option in InputOptions)
                if (!option.IsEmpty && IsNear(GetOptionPort(option).Value, canvasPoint, distance))
                    return option;
            foreach (PntNodeOption option in OutputOptions)
                if (!option.IsEmpty && IsNear(GetOptionPort(option).Value, canvasPoint, distance))
                    return option;
            return null;
        }

        /// <summary>
        /// This is a square test, not a circle: with distance 7, an offset of (7, 7) still counts
        /// as near.
        /// </summary>
        private static bool IsNear(Point a, Point b, int distance)
        {
            return Math.Abs(a.X - b.X) <= distance && Math.Abs(a.Y - b.Y) <= distance;
        }

        /// <summary>
        /// Moves the canvas point into body coordinates, then returns the first control in list
        /// order whose rectangle contains it.
        /// </summary>
        internal PntNodeControl HitControl(Point canvasPoint)
        {
            var local = new Point(canvasPoint.X - Left, canvasPoint.Y - Top - TitleHeight);
            foreach (PntNodeControl control in Controls)
                if (control.DisplayRectangle.Contains(local))
                    return control;
            return null;
        }

        /// <summary>
        /// Draws in canvas coordinates, relying on the transform the editor has already set.
        /// Options are drawn over the background, and controls are drawn last so they sit on top.
        /// </summary>
        internal void Draw(Graphics g, PntNodeEditor editor)
        {
            Rectangle bounds = Bounds;
            using (var back = new SolidBrush(BackColor))
            using (var title = new SolidBrush(TitleColor))
            using (var border = new Pen(Selected ? editor.BorderSelectedColor : Color.FromArgb(90, 90, 90), Selected ? 2 : 1))
            {
                g.FillRectangle(back, bounds);
                g.FillRectangle(title, bounds.X, bounds.Y, bounds.Width, TitleHeight);
                g.DrawRectangle(border, bounds);
            }

            TextRenderer.DrawText(g, Title, Font, new Rectangle(bounds.X + 6, bounds.Y, bounds.Width - 12, TitleHeight), ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);

            for (int i = 0; i < InputOptions.Count; i++)
                DrawOption(g, editor, InputOptions[i], i, true);
            for (int i = 0; i < OutputOptions.Count; i++)
                DrawOption(g, editor, OutputOptions[i], i, false);

            // Save and Restore keep this translation from leaking into the next node drawn with
            // the same Graphics.
            var state = g.Save();
            g.TranslateTransform(Left, Top + TitleHeight);
            foreach (PntNodeControl control in Controls)
                control.Draw(g);
            g.Restore(state);
        }

        private void DrawOption(Graphics g, PntNodeEditor editor, PntNodeOption option, int index, bool input)
        {
            // An empty option still takes up its row index but draws nothing and gets no port.
            if (option.IsEmpty)
                return;
            int rowTop = Top + TitleHeight + index * ItemHeight;
            // The text is inset 10 pixels on each side, left-aligned for inputs and right-aligned
            // for outputs. The port is a circle of diameter 10 centred on the edge point.
            var text = new Rectangle(Left + 10, rowTop, Width - 20, ItemHeight);
            TextRenderer.DrawText(g, option.Text, Font, text, ForeColor,
                (input ? TextFormatFlags.Left : TextFormatFlags.Right) | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            Point port = GetOptionPort(option).Value;
            using (var brush = new SolidBrush(editor.GetTypeColor(option.DataType)))
                g.FillEllipse(brush, port.X - 5, port.Y - 5, 10, 10);
        }
    }

    /// <summary>
    /// A small control drawn inside a node's body; DisplayRectangle is relative to the body.
    /// </summary>
    public abstract class PntNodeControl
    {
        /// <summary>
        /// Relative to the node body. The node's Width keeps Right + 10 free for it.
        /// </summary>
        public Rectangle DisplayRectangle { get; set; }
        public Font Font { get; set; } = Control.DefaultFont;

        internal abstract void Draw(Graphics g);
        internal abstract void Click(PntNodeEditor editor, Point controlPoint);
    }

    /// <summary>
    /// Shows an enum value; a click opens the list of the enum's values.
    /// </summary>
    public class PntNodeSelectEnumBox : PntNodeControl
    {
        /// <summary>
        /// While this is null, the box draws empty text and Click does nothing.
        /// </summary>
        private Enum _enum;

        public event EventHandler ValueChanged;

        public Enum Enum
        {
            get => _enum;
            set
            {
                // The static Equals handles null, so ValueChanged fires only on a real change.
                if (Equals(_enum, value))
                    return;
                _enum = value;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override void Draw(Graphics g)
        {
            g.FillRectangle(Brushes.White, DisplayRectangle);
            g.DrawRectangle(Pens.Gray, DisplayRectangle);
            TextRenderer.DrawText(g, _enum?.ToString() ?? string.Empty, Font, DisplayRectangle, Color.Black,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        /// <summary>
        /// Lists every value of the current value's runtime enum type. Choosing one goes through
        /// the Enum setter, which raises ValueChanged, and then repaints the editor. controlPoint
        /// is used as a position on the editor control.
        /// </summary>
        internal override void Click(PntNodeEditor editor, Point controlPoint)
        {
            if (_enum == null)
                return;
            var menu = new ContextMenuStrip();
            foreach (Enum value in Enum.GetValues(_enum.GetType()))
            {
                Enum item = value;
                menu.Items.Add(value.ToString(), null, (s, e) => { Enum = item; editor.Invalidate(); });
            }
            menu.Show(editor, controlPoint);
        }
    }
}
