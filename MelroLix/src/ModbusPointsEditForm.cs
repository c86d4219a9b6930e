/*
 * Keeps a list of Modbus points for editing: the collection passed in is loaded into the list view
 * when the dialog is first shown, and the add, edit and delete actions change only the rows, each
 * row keeping its point in Tag. Adding opens the single-point editor on a new point of the chosen
 * type. Editing opens that editor on a copy and writes the result back into the original object.
 * OK then rebuilds the shared collection from the rows in display order, so until then the
 * caller's collection is not touched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Renmevik.Drivers;

namespace MelroLix
{
    public partial class ModbusPointsEditForm : Form
    {
        /// <summary>
        /// When the caller passes a collection, this holds that same object, so OK_Click changes
        /// the caller's collection in place.
        /// </summary>
        private ModbusDataCollection _Points = null;

        public ModbusDataCollection Points
        {
            get { return _Points ; }
        }

        public ModbusPointsEditForm(ModbusDataCollection points)
        {
            InitializeComponent();

            // A null argument gives an empty collection, so Points and OK_Click never see null.
            _Points = points != null ? points : new ModbusDataCollection();
        }

        private void ModbusPointsEditForm_Shown(object sender, EventArgs e)
        {
            // Rows are built here rather than in the constructor, and this runs once because Shown
            // fires only on the first display.
            BindingPoints();
        }

        private void AddCoil_Click(object sender, EventArgs e)
        {
            AddItemForm(new ModbusCoil()); //Coil 형식의 관제점 추가...
        }

        private void AddDiscreteInput_Click(object sender, EventArgs e)
        {
            AddItemForm(new ModbusDiscreteInput()); // Discrete Input 형식의 관제점 추가..
        }

        private void AddHoldingRegister_Click(object sender, EventArgs e)
        {
            AddItemForm(new ModbusHoldingRegister()); // Holding Register 형식의 관제점 추가..
        }

        private void AddInputRegister_Click(object sender, EventArgs e)
        {
            AddItemForm(new ModbusInputRegister()); // Input Register 형식의 관제점 추가..
        }

        private void DeletePoint_Click(object sender, EventArgs e)
        {
            // Goes backwards so that removing a row does not shift the indexes of the selected
            // rows not yet removed.
            for (int i = ModbusPoints.SelectedItems.Count - 1; i >= 0; i--)
            {
                int index = ModbusPoints.SelectedItems[i].Index;
                ModbusPoints.Items.RemoveAt(index);
            }

            // After removal the "#" column has gaps, so every row is renumbered, e.g. deleting row
            // 2 of 1, 2, 3 leaves 1, 2.
            for (int i = 0; i < ModbusPoints.Items.Count; i++)
            {
                // 첫 번째 열을 맨 위에서부터 아래로 줄 번호 매기기
                ModbusPoints.Items[i].Text = (i + 1).ToString();
            }
        }

        private void ModbusPoints_DoubleClick(object sender, EventArgs e)
        {
            EditSelectedPoint();
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // Clearing first makes the collection hold exactly the current rows, in their
            // on-screen order, including deletions. The OK button's DialogResult closes the dialog
            // after this runs, and Cancel skips it.
            _Points.Clear();

            foreach (ListViewItem item in ModbusPoints.Items)
            {
                if (item.Tag == null)
                    continue;

                IModbusData point = item.Tag as IModbusData;
                _Points.Add(point);
            }
        }

        private void BindingPoints()
        {
            if (_Points == null)
                return;

            foreach (IModbusData data in _Points)
            {
                AddItem(data);
            }
        }

        private void AddItem(IModbusData data)
        {
            // The new row is numbered from the current count, e.g. three rows give "4".
            int index = ModbusPoints.Items.Count + 1;
            ListViewItem item = new ListViewItem(index.ToString()) { Tag = data };
            // The sub-items must stay in the order name, type, address, swap, because UpdateItem
            // writes them back by index 1 to 4.
            item.SubItems.Add(data.Name);
            item.SubItems.Add(GetDataType(data));
            item.SubItems.Add(data.Address.ToString());
            item.SubItems.Add(GetSwapText(data));
            ModbusPoints.Items.Add(item);
        }


        private void AddItemForm(IModbusData data)
        {

            ModbusPointEditForm form = new ModbusPointEditForm(data);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // This check compares object references, so it blocks only a second row for the
                // same instance. Two separate points with the same name or address are both added.
                if (!ContainPoints(form.Point))
                {
                    AddItem(form.Point);
                }
            }
            form.Dispose();
        }

        private bool ContainPoints(IModbusData data)
        {
            foreach (ListViewItem item in ModbusPoints.Items)
            {
                if (item.Tag == null)
                    continue;

                IModbusData point = item.Tag as IModbusData;
                // For interface-typed operands, == compares references, not field values.
                if (data == point)
                    return true;
            }
            return false;
        }

        private void EditSelectedPoint()
        {
            // Only the first selected row is edited when several rows are selected.
            if (ModbusPoints.SelectedItems.Count == 0)
                return;

            ListViewItem item = ModbusPoints.SelectedItems[0];
            IModbusData data = item.Tag as IModbusData;
            if (data == null)
                return;

            // Editing a copy means a cancelled editor leaves the listed point unchanged.
            IModbusData draft = ClonePoint(data);
            using (ModbusPointEditForm form = new ModbusPointEditForm(draft))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return;

                // The edited values are copied into the original object instead of swapping in
                // form.Point, so the reference held in the collection and in Tag stays the same.
                ApplyPoint(data, form.Point);
                UpdateItem(item, data);
            }
        }

        private void UpdateItem(ListViewItem item, IModbusData data)
        {
            item.Tag = data;
            item.SubItems[1].Text = data.Name;
            item.SubItems[2].Text = GetDataType(data);
            item.SubItems[3].Text = data.Address.ToString();
            item.SubItems[4].Text = GetSwapText(data);
        }

        private string GetDataType(IModbusData data)
        {
            if (data is ModbusCoil)
                return "Coil";
            if (data is ModbusDiscreteInput)
                return "Discrete Input";
            if (data is ModbusHoldingRegister)
                return "Holding Register";
            // Any type not matched above is shown as "Input Register".
            return "Input Register";
        }

        private string GetSwapText(IModbusData data)
        {
            if (data is ModbusHoldingRegister holding)
            {
                return holding.Swap ? "사용" : "미사용";
            }
            if (data is ModbusInputRegister input)
            {
                return input.Swap ? "사용" : "미사용";
            }
            // Only the two register types have a Swap flag. Coils and discrete inputs show "-".
            return "-";
        }

        /// <summary>
        /// Copies only Name and Address for the bit types, and also Format and Swap for the two
        /// register types.
        /// </summary>
        private IModbusData ClonePoint(IModbusData source)
        {
            if (source is ModbusCoil)
            {
                return new ModbusCoil
                {
                    Name = source.Name,
                    Address = source.Address
                };
            }
            if (source is ModbusDiscreteInput)
            {
                return new ModbusDiscreteInput
                {
                    Name = source.Name,
                    Address = source.Address
                };
            }
            if (source is ModbusHoldingRegister holding)
            {
                return new ModbusHoldingRegister
                {
                    Name = source.Name,
                    Address = source.Address,
                    Format = holding.Format,
                    Swap = holding.Swap
                };
            }
            var input = source as ModbusInputRegister;
            return new ModbusInputRegister
            {
                Name = source.Name,
                Address = source.Address,
                Format = input.Format,
                Swap = input.Swap
            };
        }

        private void ApplyPoint(IModbusData target, IModbusData source)
        {
            target.Name = source.Name;
            target.Address = source.Address;

            // Format and Swap are copied only when the target and source are the same register
            // type. Name and Address are always copied.
            if (target is ModbusHoldingRegister && source is ModbusHoldingRegister holdingSource)
            {
                ModbusHoldingRegister holdingTarget = (ModbusHoldingRegister)target;
                holdingTarget.Format = holdingSource.Format;
                holdingTarget.Swap = holdingSource.Swap;
            }
            else if (target is ModbusInputRegister && source is ModbusInputRegister inputSource)
            {
                ModbusInputRegister inputTarget = (ModbusInputRegister)target;
                inputTarget.Format = inputSource.Format;
                inputTarget.Swap = inputSource.Swap;
            }
        }
    }
}
