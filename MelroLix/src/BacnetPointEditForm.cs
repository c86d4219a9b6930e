/*
 * Lets the user pick BACnet points for a BacnetIpDriver using three lists: detected devices, the
 * points of the selected device, and the chosen points. Scanning clears the device list, and
 * device rows then arrive through the driver's IamResponded event. Selecting a device row scans
 * that device into IncludedPoints, and the add button copies selected rows into Points. When the
 * form is shown, Points is seeded from the driver's current objects. OK turns the Points rows into
 * the BacnetObjects result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renmevik.Drivers;
using Renmevik.Drivers.Bacnet;

namespace MelroLix
{
	public class BacnetPointEditForm : Form
	{
		/// <summary>
		/// If the settings manager already holds a driver with the clone's DriverId, that driver is
		/// used and its known devices are listed, and the clone is never activated. Otherwise the
		/// clone itself is subscribed and activated. A null clone leaves _Driver null, so scanning
		/// and seeding do nothing.
		/// </summary>
		public BacnetPointEditForm(BacnetIpDriver clone)
		{
			this.InitializeComponent();
			if (clone != null)
			{
				IDriver driver = Program.SettingsManager.GetDriver(clone.DriverId);
				if (driver != null)
				{
					this._Driver = (driver as BacnetIpDriver);
					this._Driver.IamResponded += this.BacnetIpDriver_IamResponded;
					foreach (BacnetDevice device in this._Driver.DetectedDevices)
					{
						this.AddDevice(device.Name, device.DeviceId);
					}
					return;
				}
				this._Driver = clone;
				this._Driver.IamResponded += this.BacnetIpDriver_IamResponded;
				this._Driver.Activate();
			}
		}

		private void BacnetPointEditForm_Shown(object sender, EventArgs e)
		{
			this.BindingPoints();
		}

		private void DetectDevice_Click(object sender, EventArgs e)
		{
			if (this._Driver != null)
			{
				// Rows are cleared before the scan because new devices are added one by one as
				// I-Am responses come in.
				this.DetectedDevices.Items.Clear();
				this._Driver.ScanDevices();
			}
		}

		private void AddSelectedPoints_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem listViewItem in this.IncludedPoints.SelectedItems)
			{
				if (listViewItem.Tag != null)
				{
					BacnetObject bacnetObject = listViewItem.Tag as BacnetObject;
					if (!this.ContainPoints(bacnetObject))
					{
						this.AddPoint(bacnetObject);
					}
				}
			}
		}

		private void RemoveSelectedPoints_Click(object sender, EventArgs e)
		{
			// Walks the selection from last to first before renumbering the # column, so rows 1,
			// 2, 3 with row 2 removed become 1, 2.
			for (int i = this.Points.SelectedItems.Count - 1; i >= 0; i--)
			{
				int index = this.Points.SelectedItems[i].Index;
				this.Points.Items.RemoveAt(index);
			}
			for (int j = 0; j < this.Points.Items.Count; j++)
			{
				this.Points.Items[j].Text = (j + 1).ToString();
			}
		}

		private void OK_Click(object sender, EventArgs e)
		{
			// Builds a fresh collection from the Tag of each Points row, in row order, and skips
			// rows whose Tag is null.
			this._BacnetObjects = new BacnetObjectCollection();
			foreach (ListViewItem listViewItem in this.Points.Items)
			{
				if (listViewItem.Tag != null)
				{
					BacnetObject item = listViewItem.Tag as BacnetObject;
					this._BacnetObjects.Add(item);
				}
			}
		}

		/// <summary>
		/// Stays null unless OK was clicked, so a cancelled dialog returns null.
		/// </summary>
		public BacnetObjectCollection BacnetObjects
		{
			get
			{
				return this._BacnetObjects;
			}
		}

		private void DetectedDevices_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.DetectedDevices.SelectedIndices.Count > 0)
			{
				this.IncludedPoints.Items.Clear();
				// The selected row's position is used as an index into the driver's
				// DetectedDevices, so rows must be added in the same order as that list.
				int selectedIndex = this.DetectedDevices.SelectedIndices[0];
				BacnetDevice device = this._Driver.DetectedDevices[selectedIndex];
				// The scan runs inside this UI event handler and blocks it until it returns. Its
				// results replace the earlier contents of IncludedPoints.
				BacnetObjectCollection bacnetObjectCollection = this._Driver.ScanBacnetObjects(device);
				foreach (BacnetObject bacnetObject in bacnetObjectCollection)
				{
					int rowNumber = this.IncludedPoints.Items.Count + 1;
					ListViewItem listViewItem = new ListViewItem(rowNumber.ToString())
					{
						Tag = bacnetObject
					};
					listViewItem.SubItems.Add(bacnetObject.ToString());
					this.IncludedPoints.Items.Add(listViewItem);
				}
			}
		}

		/// <summary>
		/// A device row is added only when the event is raised off the UI thread, after being
		/// marshalled with BeginInvoke. An event raised on the UI thread adds nothing.
		/// </summary>
		private void BacnetIpDriver_IamResponded(object sender, IamRespondedEventArgs e)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Action(delegate()
				{
					this.AddDevice(e.Name, e.DeviceId);
				}));
			}
		}

		private void BindingPoints()
		{
			if (this._Driver != null)
			{
				foreach (BacnetObject obj in this._Driver.BacnetObjects)
				{
					this.AddPoint(obj);
				}
			}
		}

		private void AddDevice(string name, uint deviceId)
		{
			int rowNumber = this.DetectedDevices.Items.Count + 1;
			ListViewItem listViewItem = new ListViewItem(rowNumber.ToString());
			// The device column shows the name followed by the id in parentheses, for example
			// "AHU(1001)".
			listViewItem.SubItems.Add(string.Format("{0}({1})", name, deviceId));
			this.DetectedDevices.Items.Add(listViewItem);
		}

		private void AddPoint(BacnetObject obj)
		{
			// The # column shows the count plus one, so the first row added is numbered 1.
			int rowNumber = this.Points.Items.Count + 1;
			ListViewItem listViewItem = new ListViewItem(rowNumber.ToString())
			{
				Tag = obj
			};
			listViewItem.SubItems.Add(obj.DeviceId.ToString());
			listViewItem.SubItems.Add(obj.ObjectType.ToString());
			listViewItem.SubItems.Add(obj.Instance.ToString());
			listViewItem.SubItems.Add(obj.Name);
			this.Points.Items.Add(listViewItem);
		}

		/// <summary>
		/// Matches by reference only, so a separate object with the same device, type and instance
		/// counts as absent and can be added twice.
		/// </summary>
		private bool ContainPoints(BacnetObject obj)
		{
			foreach (ListViewItem listViewItem in this.Points.Items)
			{
				if (listViewItem.Tag != null)
				{
					BacnetObject bacnetObject = listViewItem.Tag as BacnetObject;
					if (obj == bacnetObject)
					{
						return true;
					}
				}
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			if (disposing && this._Driver != null)
			{
				this._Driver.IamResponded -= this.BacnetIpDriver_IamResponded;
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBox2 = new GroupBox();
			this.Points = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.columnHeader3 = new ColumnHeader();
			this.columnHeader4 = new ColumnHeader();
			this.columnHeader5 = new ColumnHeader();
			this.toolStrip3 = new ToolStrip();
			this.RemoveSelectedPoints = new ToolStripButton();
			this.OK = new Button();
			this.Cancel = new Button();
			this.splitContainer2 = new SplitContainer();
			this.splitContainer1 = new SplitContainer();
			this.groupBox1 = new GroupBox();
			this.DetectedDevices = new ListView();
			this.columnHeader7 = new ColumnHeader();
			this.columnHeader8 = new ColumnHeader();
			this.toolStrip1 = new ToolStrip();
			this.DetectDevice = new ToolStripButton();
			this.groupBox3 = new GroupBox();
			this.IncludedPoints = new ListView();
			this.columnHeader9 = new ColumnHeader();
			this.columnHeader10 = new ColumnHeader();
			this.toolStrip2 = new ToolStrip();
			this.AddSelectedPoints = new ToolStripButton();
			this.groupBox2.SuspendLayout();
			this.toolStrip3.SuspendLayout();
			((ISupportInitialize)this.splitContainer2).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((ISupportInitialize)this.splitContainer1).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			base.SuspendLayout();
			// groupBox2
			this.groupBox2.Controls.Add(this.Points);
			this.groupBox2.Controls.Add(this.toolStrip3);
			this.groupBox2.Dock = DockStyle.Fill;
			this.groupBox2.Location = new Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new Padding(9);
			this.groupBox2.Size = new Size(890, 623);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "등록된 관제점";
			// Points
			this.Points.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4,
				this.columnHeader5
			});
			this.Points.Dock = DockStyle.Fill;
			this.Points.FullRowSelect = true;
			this.Points.HideSelection = false;
			this.Points.Location = new Point(9, 50);
			this.Points.Name = "Points";
			this.Points.Size = new Size(872, 564);
			this.Points.TabIndex = 3;
			this.Points.UseCompatibleStateImageBehavior = false;
			this.Points.View = View.Details;
			this.columnHeader1.Text = "#";
			this.columnHeader2.Text = "장치 ID";
			this.columnHeader2.Width = 100;
			this.columnHeader3.Text = "개체 형식";
			this.columnHeader3.Width = 140;
			this.columnHeader4.Text = "인스턴스 ID";
			this.columnHeader4.Width = 100;
			this.columnHeader5.Text = "이름";
			this.columnHeader5.Width = 450;
			// toolStrip3
			this.toolStrip3.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip3.Items.AddRange(new ToolStripItem[]
			{
				this.RemoveSelectedPoints
			});
			this.toolStrip3.Location = new Point(9, 25);
			this.toolStrip3.Name = "toolStrip3";
			this.toolStrip3.Size = new Size(872, 25);
			this.toolStrip3.TabIndex = 2;
			this.toolStrip3.Text = "toolStrip3";
			// RemoveSelectedPoints
			this.RemoveSelectedPoints.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.RemoveSelectedPoints.Image = MelroLix.Properties.Resources.Cancel_16x;
			this.RemoveSelectedPoints.ImageTransparentColor = Color.Magenta;
			this.RemoveSelectedPoints.Name = "RemoveSelectedPoints";
			this.RemoveSelectedPoints.Size = new Size(23, 22);
			this.RemoveSelectedPoints.Text = "선택한 관제점 제거";
			this.RemoveSelectedPoints.Click += this.RemoveSelectedPoints_Click;
			// OK
			this.OK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.OK.DialogResult = DialogResult.OK;
			this.OK.Font = new Font("맑은 고딕", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.OK.Location = new Point(1131, 641);
			this.OK.Name = "OK";
			this.OK.Size = new Size(75, 23);
			this.OK.TabIndex = 36;
			this.OK.Text = "확인";
			this.OK.UseVisualStyleBackColor = true;
			this.OK.Click += this.OK_Click;
			// Cancel
			this.Cancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.Cancel.DialogResult = DialogResult.Cancel;
			this.Cancel.Location = new Point(1212, 641);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new Size(75, 23);
			this.Cancel.TabIndex = 37;
			this.Cancel.Text = "취소";
			this.Cancel.UseVisualStyleBackColor = true;
			// splitContainer2
			this.splitContainer2.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.splitContainer2.Location = new Point(12, 12);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
			this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
			this.splitContainer2.Size = new Size(1275, 623);
			this.splitContainer2.SplitterDistance = 376;
			this.splitContainer2.SplitterWidth = 9;
			this.splitContainer2.TabIndex = 38;
			// splitContainer1
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.Location = new Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
			this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
			this.splitContainer1.Size = new Size(376, 623);
			this.splitContainer1.SplitterDistance = 219;
			this.splitContainer1.SplitterWidth = 9;
			this.splitContainer1.TabIndex = 0;
			// groupBox1
			this.groupBox1.Controls.Add(this.DetectedDevices);
			this.groupBox1.Controls.Add(this.toolStrip1);
			this.groupBox1.Dock = DockStyle.Fill;
			this.groupBox1.Location = new Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new Padding(9);
			this.groupBox1.Size = new Size(376, 219);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "발견한 장치";
			// DetectedDevices
			this.DetectedDevices.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader7,
				this.columnHeader8
			});
			this.DetectedDevices.Dock = DockStyle.Fill;
			this.DetectedDevices.FullRowSelect = true;
			this.DetectedDevices.HideSelection = false;
			this.DetectedDevices.Location = new Point(9, 50);
			this.DetectedDevices.MultiSelect = false;
			this.DetectedDevices.Name = "DetectedDevices";
			this.DetectedDevices.Size = new Size(358, 160);
			this.DetectedDevices.TabIndex = 1;
			this.DetectedDevices.UseCompatibleStateImageBehavior = false;
			this.DetectedDevices.View = View.Details;
			this.DetectedDevices.SelectedIndexChanged += this.DetectedDevices_SelectedIndexChanged;
			this.columnHeader7.Text = "#";
			this.columnHeader7.Width = 40;
			this.columnHeader8.Text = "장치";
			this.columnHeader8.Width = 290;
			// toolStrip1
			this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.DetectDevice
			});
			this.toolStrip1.Location = new Point(9, 25);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(358, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// DetectDevice
			this.DetectDevice.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.DetectDevice.Image = MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
			this.DetectDevice.ImageTransparentColor = Color.Magenta;
			this.DetectDevice.Name = "DetectDevice";
			this.DetectDevice.Size = new Size(23, 22);
			this.DetectDevice.Text = "장치 탐색";
			this.DetectDevice.Click += this.DetectDevice_Click;
			// groupBox3
			this.groupBox3.Controls.Add(this.IncludedPoints);
			this.groupBox3.Controls.Add(this.toolStrip2);
			this.groupBox3.Dock = DockStyle.Fill;
			this.groupBox3.Location = new Point(0, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Padding = new Padding(9);
			this.groupBox3.Size = new Size(376, 395);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "장치에 포함된 관제점";
			// IncludedPoints
			this.IncludedPoints.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader9,
				this.columnHeader10
			});
			this.IncludedPoints.Dock = DockStyle.Fill;
			this.IncludedPoints.FullRowSelect = true;
			this.IncludedPoints.HideSelection = false;
			this.IncludedPoints.Location = new Point(9, 50);
			this.IncludedPoints.Name = "IncludedPoints";
			this.IncludedPoints.Size = new Size(358, 336);
			this.IncludedPoints.TabIndex = 1;
			this.IncludedPoints.UseCompatibleStateImageBehavior = false;
			this.IncludedPoints.View = View.Details;
			this.columnHeader9.Text = "#";
			this.columnHeader9.Width = 40;
			this.columnHeader10.Text = "관제점";
			this.columnHeader10.Width = 290;
			// toolStrip2
			this.toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip2.Items.AddRange(new ToolStripItem[]
			{
				this.AddSelectedPoints
			});
			this.toolStrip2.Location = new Point(9, 25);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new Size(358, 25);
			this.toolStrip2.TabIndex = 1;
			this.toolStrip2.Text = "toolStrip2";
			// AddSelectedPoints
			this.AddSelectedPoints.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.AddSelectedPoints.Image = MelroLix.Properties.Resources.Add_16x;
			this.AddSelectedPoints.ImageTransparentColor = Color.Magenta;
			this.AddSelectedPoints.Name = "AddSelectedPoints";
			this.AddSelectedPoints.Size = new Size(23, 22);
			this.AddSelectedPoints.Text = "선택한 관제점 추가";
			this.AddSelectedPoints.Click += this.AddSelectedPoints_Click;
			// BacnetPointEditForm
			base.AcceptButton = this.OK;
			base.AutoScaleDimensions = new SizeF(7f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.Cancel;
			base.ClientSize = new Size(1299, 676);
			base.Controls.Add(this.splitContainer2);
			base.Controls.Add(this.OK);
			base.Controls.Add(this.Cancel);
			this.Font = new Font("맑은 고딕", 9f, FontStyle.Regular, GraphicsUnit.Point, 129);
			base.Margin = new Padding(3, 4, 3, 4);
			base.Name = "BacnetPointEditForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "백넷(BACnet) 관제점 목록";
			base.Shown += this.BacnetPointEditForm_Shown;
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.toolStrip3.ResumeLayout(false);
			this.toolStrip3.PerformLayout();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((ISupportInitialize)this.splitContainer2).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((ISupportInitialize)this.splitContainer1).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Stays null when the form is built with a null clone.
		/// </summary>
		private BacnetIpDriver _Driver = null;

		private BacnetObjectCollection _BacnetObjects = null;

		private IContainer components = null;

		private GroupBox groupBox2;

		private Button OK;

		private Button Cancel;

		private SplitContainer splitContainer2;

		private SplitContainer splitContainer1;

		private GroupBox groupBox1;

		private GroupBox groupBox3;

		private ToolStrip toolStrip1;

		private ToolStripButton DetectDevice;

		private ToolStrip toolStrip2;

		private ToolStripButton AddSelectedPoints;

		private ListView Points;

		private ToolStrip toolStrip3;

		private ToolStripButton RemoveSelectedPoints;

		private ColumnHeader columnHeader1;

		private ColumnHeader columnHeader2;

		private ColumnHeader columnHeader3;

		private ColumnHeader columnHeader4;

		private ColumnHeader columnHeader5;

		private ListView DetectedDevices;

		private ListView IncludedPoints;

		private ColumnHeader columnHeader7;

		private ColumnHeader columnHeader8;

		private ColumnHeader columnHeader9;

		private ColumnHeader columnHeader10;
	}
}
