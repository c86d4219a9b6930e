/*
 * Stand-in for ObjectListView (BrightIdeasSoftware): a ListView that shows a list of model
 * objects, one row each, reading every column's value from the property its AspectName names and
 * the first column's image from its ImageGetter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate object ImageGetterDelegate(object rowObject);

    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public string AspectToStringFormat { get; set; }
        /// <summary>
        /// Sortable, IsEditable and CellEditUseWholeCell are only stored here: a header click sorts
        /// nothing and no cell editor opens, unlike ObjectListView.
        /// </summary>
        public bool IsEditable { get; set; }
        public bool Sortable { get; set; } = true;
        public ImageGetterDelegate ImageGetter { get; set; }

        public object GetValue(object rowObject)
        {
            if (rowObject == null || string.IsNullOrEmpty(AspectName))
                return null;
            object value = rowObject;
            // Each dotted part is read only as a public property or field, so a part naming a
            // method gives null here, while ObjectListView also calls parameterless methods.
            foreach (string name in AspectName.Split('.'))
            {
                if (value == null)
                    return null;
                PropertyInfo property = value.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (property != null)
                {
                    value = property.GetValue(value, null);
                    continue;
                }
                FieldInfo field = value.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
                value = field?.GetValue(value);
            }
            return value;
        }

        public string GetStringValue(object rowObject)
        {
            object value = GetValue(rowObject);
            if (value == null)
                return string.Empty;
            if (!string.IsNullOrEmpty(AspectToStringFormat))
                return string.Format(AspectToStringFormat, value);
            return value.ToString();
        }
    }

    public class ObjectListView : ListView, System.ComponentModel.ISupportInitialize
    {
        private readonly ImageList _images = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
        private readonly Dictionary<Image, string> _imageKeys = new Dictionary<Image, string>();
        private List<object> _objects = new List<object>();

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public bool CellEditUseWholeCell { get; set; }
        /// <summary>
        /// RowHeight is only stored here, while ObjectListView uses it to change the height of its
        /// rows.
        /// </summary>
        public int RowHeight { get; set; } = -1;
        public IEnumerable Objects => _objects;

        public void BeginInit() { }
        public void EndInit() { }

        public ObjectListView()
        {
            SmallImageList = _images;
        }

        public void SetObjects(IEnumerable collection)
        {
            _objects = new List<object>();
            if (collection != null)
            {
                foreach (object item in collection)
                    _objects.Add(item);
            }

            BeginUpdate();
            try
            {
                Items.Clear();
                foreach (object model in _objects)
                    Items.Add(MakeItem(model));
            }
            finally
            {
                EndUpdate();
            }
        }

        private ListViewItem MakeItem(object model)
        {
            var item = new ListViewItem { Tag = model };
            for (int i = 0; i < Columns.Count; i++)
            {
                var column = Columns[i] as OLVColumn;
                string text = column != null ? column.GetStringValue(model) : string.Empty;
                if (i == 0)
                {
                    item.Text = text;
                    if (column?.ImageGetter != null)
                        item.ImageKey = ImageKeyOf(column.ImageGetter(model));
                }
                else
                {
                    item.SubItems.Add(text);
                }
            }
            return item;
        }

        private string ImageKeyOf(object image)
        {
            if (image is string key)
                return key;
            if (!(image is Image picture))
                return null;
            if (!_imageKeys.TryGetValue(picture, out string name))
            {
                name = "image" + _imageKeys.Count;
                _imageKeys.Add(picture, name);
                _images.Images.Add(name, picture);
            }
            return name;
        }
    }
}
