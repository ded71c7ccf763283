using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SchematicDefinition;

namespace SchematicDraw {
    /// <summary>
    /// Draws a schematic: its windings, cores and screens on the left or right of the core area in
    /// part-number order, with the node number of every terminal at the left and right edges
    /// </summary>
    public class MasterCanvas : UserControl {
        /// <summary>
        /// The changes the schematic editor makes to the schematic on the canvas
        /// </summary>
        public enum Tool { Add, Core, Screen, Delete, Remove, Import, Schematic }

        /// <summary>
        /// Height of one terminal row: a winding takes two rows, a core or a screen one, and half a
        /// row separates the parts.
        /// </summary>
        const int Row = 24;
        const int Gap = Row / 2;
        const int Margin = 20;
        /// <summary>
        /// Width of the node number boxes at the left and right edges
        /// </summary>
        const int NodeWidth = 30;

        Schematic _schematic = new Schematic();
        bool _bShowNodes = true;
        SchematicPart _spSelected;

        public MasterCanvas() {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
            Size = new Size(600, 700);
        }

        /// <summary>
        /// True, if a click on the canvas selects nothing
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Raised when a click on a canvas that is not read-only selects a part; the part is drawn
        /// highlighted until another is selected or the schematic is read again
        /// </summary>
        public event EventHandler<SchematicPart> PartClicked;

        /// <summary>
        /// Raised when a double-click on a node box of a canvas that is not read-only has changed
        /// the node number of a terminal
        /// </summary>
        public event EventHandler NodeChanged;

        /// <summary>
        /// Shows the given schematic on this canvas
        /// </summary>
        /// <returns>This canvas</returns>
        public MasterCanvas Read(Schematic NewSchematic) {
            _schematic = NewSchematic;
            _spSelected = null;
            Invalidate();
            return this;
        }

        /// <summary>
        /// Hides the node numbers at the left and right edges
        /// </summary>
        public void LeftRightNodesHide() {
            _bShowNodes = false;
            Invalidate();
        }

        /// <summary>
        /// The height that shows every part of the schematic
        /// </summary>
        public int SchematicHeight() {
            int _iBottom = Margin;
            foreach (KeyValuePair<SchematicPart, Rectangle> item in PartAreas())
                _iBottom = Math.Max(_iBottom, item.Value.Bottom);
            return _iBottom + Margin;
        }

        /// <summary>
        /// The area of each part: the parts of each side stacked from the top in part-number order,
        /// each side taking half the width. Painting and clicking both use it.
        /// </summary>
        private List<KeyValuePair<SchematicPart, Rectangle>> PartAreas() {
            List<KeyValuePair<SchematicPart, Rectangle>> _list = new List<KeyValuePair<SchematicPart, Rectangle>>();
            int _iMid = ClientSize.Width / 2;
            int _iLeftTop = Margin, _iRightTop = Margin;
            foreach (SchematicPart part in _schematic.Parts) {
                int _iHeight = part.Nodes.Length * Row;
                if (part.CoreSide == CoreSide.Left) {
                    _list.Add(new KeyValuePair<SchematicPart, Rectangle>(part, new Rectangle(0, _iLeftTop, _iMid, _iHeight)));
                    _iLeftTop += _iHeight + Gap;
                }
                else {
                    _list.Add(new KeyValuePair<SchematicPart, Rectangle>(part, new Rectangle(_iMid, _iRightTop, ClientSize.Width - _iMid, _iHeight)));
                    _iRightTop += _iHeight + Gap;
                }
            }
            return _list;
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int _iMid = ClientSize.Width / 2;
            // The core area: two lines down the middle.
            using (Pen _core = new Pen(Color.Black, 3)) {
                g.DrawLine(_core, _iMid - 6, Margin / 2, _iMid - 6, SchematicHeight() - Margin / 2);
                g.DrawLine(_core, _iMid + 6, Margin / 2, _iMid + 6, SchematicHeight() - Margin / 2);
            }
            foreach (KeyValuePair<SchematicPart, Rectangle> item in PartAreas())
                using (Pen _pen = new Pen(item.Key == _spSelected ? Color.Blue : Color.Black, item.Key == _spSelected ? 2 : 1))
                    DrawPart(g, _pen, item.Key, item.Value, _iMid);
        }

        /// <summary>
        /// Draws one part: a lead from the edge to its symbol for every terminal, the terminal name
        /// above the lead and, unless hidden, the node number at the edge.
        /// </summary>
        private void DrawPart(Graphics g, Pen Pen, SchematicPart Part, Rectangle Area, int Mid) {
            // Positions are measured from the edge towards the core, so dir is +1 on the left and -1 on the right.
            bool _bLeft = Part.CoreSide == CoreSide.Left;
            int _iDir = _bLeft ? 1 : -1;
            int _iEdge = _bLeft ? 0 : ClientSize.Width;
            int _iSymbol = Part.IsWinding ? Mid - _iDir * 60 : Part.IsScreen ? Mid - _iDir * 30 : Mid - _iDir * 6;
            Brush _brush = new SolidBrush(Pen.Color);
            SchematicNode[] _nodes = Part.Nodes;
            for (int i = 0; i < _nodes.Length; i++) {
                int y = Area.Y + Row / 2 + i * Row;
                int _iLead = _iEdge + _iDir * NodeWidth;
                g.DrawLine(Pen, _iLead, y, _iSymbol, y);
                SizeF _size = g.MeasureString(_nodes[i].Name, Font);
                g.DrawString(_nodes[i].Name, Font, _brush, _bLeft ? _iLead + 4 : _iLead - 4 - _size.Width, y - _size.Height);
                if (_bShowNodes) {
                    Rectangle _box = new Rectangle(_bLeft ? 2 : _iEdge - NodeWidth + 2, y - Row / 2 + 3, NodeWidth - 4, Row - 6);
                    g.DrawRectangle(Pen, _box);
                    if (_nodes[i].IsConnected)
                        TextRenderer.DrawText(g, _nodes[i].Node.ToString(), Font, _box, Pen.Color);
                }
            }
            int _iTop = Area.Y + Row / 2;
            if (Part.IsWinding) {
                // The coil: three turns between the two leads, bulging towards the core.
                int _iTurn = Row / 3;
                for (int k = 0; k < 3; k++)
                    g.DrawArc(Pen, _iSymbol - _iTurn / 2, _iTop + k * _iTurn, _iTurn, _iTurn, _bLeft ? -90 : 90, 180);
            }
            else if (Part.IsScreen) {
                using (Pen _dash = new Pen(Pen.Color, Pen.Width) { DashStyle = DashStyle.Dash })
                    g.DrawLine(_dash, _iSymbol, Area.Y - Gap / 2, _iSymbol, Area.Bottom + Gap / 2);
            }
            else
                g.FillEllipse(_brush, _iSymbol - 3, _iTop - 3, 6, 6);
            _brush.Dispose();
        }

        protected override void OnMouseClick(MouseEventArgs e) {
            base.OnMouseClick(e);
            if (IsReadOnly)
                return;
            foreach (KeyValuePair<SchematicPart, Rectangle> item in PartAreas())
                if (item.Value.Contains(e.Location)) {
                    _spSelected = item.Key;
                    Invalidate();
                    PartClicked?.Invoke(this, item.Key);
                    return;
                }
        }

        /// <summary>
        /// A double-click on the node box of a terminal asks for its node number (0 clears it)
        /// and gives that number to every terminal of that name.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e) {
            base.OnMouseDoubleClick(e);
            if (IsReadOnly || !_bShowNodes || (e.X >= NodeWidth && e.X < ClientSize.Width - NodeWidth))
                return;
            foreach (KeyValuePair<SchematicPart, Rectangle> item in PartAreas())
                if (item.Value.Contains(e.Location)) {
                    SchematicNode _node = item.Key.Nodes[(e.Y - item.Value.Y) / Row];
                    using (Form _form = new Form { Text = _node.Name, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false,
                        MaximizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(180, 40) }) {
                        TextBox _txt = new TextBox { Text = _node.Node.ToString(), Bounds = new Rectangle(10, 10, 70, 20) };
                        Button _ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(95, 8, 75, 23) };
                        _form.Controls.AddRange(new Control[] { _txt, _ok });
                        _form.AcceptButton = _ok;
                        _form.Shown += (s, a) => _txt.SelectAll();
                        // The model takes nodes from 0 (not connected) to 20; any other entry leaves the node as it was.
                        if (_form.ShowDialog(this) == DialogResult.OK && byte.TryParse(_txt.Text, out byte _byNode) && _byNode <= 20)
                            SetNode(_node.Name, _byNode);
                    }
                    return;
                }
        }

        /// <summary>
        /// Sets the node number of every terminal of the given name: terminals of one name share
        /// one node.
        /// </summary>
        public void SetNode(string Name, byte Node) {
            foreach (SchematicNode node in _schematic.Nodes)
                if (node.Name == Name)
                    node.Node = Node;
            Invalidate();
            NodeChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
