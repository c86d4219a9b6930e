/*
 * Wraps a LinearGauge in a four-column, two-row TableLayoutPanel together with a title label and a
 * value label. Range, colour and scale properties forward straight to the inner gauge and hold no
 * state here. Value, Unit and Format instead rebuild the value label text through UpdateValueText.
 * The two alignment properties move the labels between grid cells, either above the gauge or
 * beside it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renmevik.Controls
{
	/// <summary>
	/// AdvancedLinearGauge 컨트롤.
	/// LinearGauge에 Value 및 Title 레이블을 추가합니다.
	/// </summary>
	[Serializable]
	[DefaultProperty("Scales")]
	public partial class AdvancedLinearGauge : UserControl
	{
		#region HideProperty

		private string _Unit;

		private string _Format;

		private TitleAlignment _TitleAlignment;

		private ValueAlignment _ValueAlignment;

		/// <summary>
		/// 바늘 위치의 값입니다.
		/// </summary>
		[Category("Behavior")]
		[Description("바늘의 위치입니다.")]
		public double Value
		{
			get
			{
				return Gauge.Value;
			}
			set
			{
				// The label is rebuilt from Gauge.Value, so it shows whatever the inner gauge
				// holds after this assignment.
				Gauge.Value = value;
				UpdateValueText();
			}
		}

		/// <summary>
		/// 바늘 위치의 최소값입니다.
		/// </summary>
		[Category("Behavior")]
		[Description("LinearGauge에서 바늘 위치의 최소값입니다.")]
		public int Minimum
		{
			get
			{
				return Gauge.Minimum;
			}
			set
			{
				// Range changes only forward to the inner gauge; the value label is not
				// reformatted here.
				Gauge.Minimum = value;
			}
		}

		/// <summary>
		/// 바늘 위치의 최대값입니다.
		/// </summary>
		[Category("Behavior")]
		[Description("LinearGauge에서 바늘 위치의 최대값입니다.")]
		public int Maximum
		{
			get
			{
				return Gauge.Maximum;
			}
			set
			{
				Gauge.Maximum = value;
			}
		}

		/// <summary>
		/// 눈금 레이블을 표시할지 여부를 결정합니다.
		/// </summary>
		[Category("Behavior")]
		[Description("눈금 레이블을 표시할지 여부를 결정합니다.")]
		public bool TickLabelVisible
		{
			get
			{
				return Gauge.TickLabelVisible;
			}
			set
			{
				Gauge.TickLabelVisible = value;
			}
		}

		/// <summary>
		/// 범위를 나타내는 텍스트를 표시할지 여부를 결정합니다.
		/// </summary>
		[Category("Behavior")]
		[Description("범위를 나태내는 텍스트를 표시할지 여부를 결정합니다.")]
		public bool ScaleTextVisible
		{
			get
			{
				return Gauge.ScaleTextVisible;
			}
			set
			{
				Gauge.ScaleTextVisible = value;
			}
		}

		/// <summary>
		/// 게이지의 기본 배경색입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("LinearGauge의 기본 배경색입니다.")]
		public Color GaugeBackColor
		{
			get
			{
				return Gauge.GaugeBackColor;
			}
			set
			{
				Gauge.GaugeBackColor = value;
			}
		}

		/// <summary>
		/// 바늘을 표시하는데 사용되는 전경색입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("바늘을 표시하는데 사용되는 전경색입니다.")]
		public Color PointerColor
		{
			get
			{
				return Gauge.PointerColor;
			}
			set
			{
				Gauge.PointerColor = value;
			}
		}

		/// <summary>
		/// 범위의 컬렉션입니다.
		/// </summary>
		[Category("Data")]
		[Description("범위의 컬렉션입니다.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		public ScaleCollection Scales
		{
			// There is only a getter. Callers and the designer edit the inner gauge's collection
			// in place, and the Content serialization setting writes its items rather than a new
			// collection.
			get
			{
				return Gauge.Scales;
			}
		}

		/// <summary>
		/// 제목 텍스트입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("제목 텍스트입니다.")]
		public string Title
		{
			get
			{
				return TitleText.Text;
			}
			set
			{
				TitleText.Text = value;
			}
		}

		/// <summary>
		/// 단위를 나타내는 텍스트입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("단위를 나타내는 텍스트입니다.")]
		public string Unit
		{
			get
			{
				return _Unit;
			}
			set
			{
				_Unit = value;
				UpdateValueText();
			}
		}

		/// <summary>
		/// 바늘 위치의 값을 표시하는데 적용할 서식 문자열입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("바늘 위치의 값을 표시하는데 적용할 서식 문자열입니다.")]
		public string Format
		{
			get
			{
				return _Format;
			}
			set
			{
				_Format = value;
				UpdateValueText();
			}
		}

		/// <summary>
		/// 제목 위치의 텍스트를 표시하는데 사용되는 글꼴입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("제목의 텍스트를 표시하는데 사용되는 글꼴입니다.")]
		public Font TitleFont
		{
			get
			{
				return TitleText.Font;
			}
			set
			{
				TitleText.Font = value;
			}
		}

		/// <summary>
		/// 제목 위치의 텍스트를 표시하는데 사용되는 전경색입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("제목의 텍스트를 표시하는데 사용되는 전경색입니다.")]
		public Color TitleForeColor
		{
			get
			{
				return TitleText.ForeColor;
			}
			set
			{
				TitleText.ForeColor = value;
			}
		}

		/// <summary>
		/// 바늘 위치의 텍스트를 표시하는데 사용되는 글꼴입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("바늘 위치의 텍스트를 표시하는데 사용되는 글꼴입니다.")]
		public Font ValueFont
		{
			get
			{
				return ValueText.Font;
			}
			set
			{
				ValueText.Font = value;
			}
		}

		/// <summary>
		/// 바늘 위치의 텍스트를 표시하는데 사용되는 전경색입니다.
		/// </summary>
		[Category("Appearance")]
		[Description("바늘 위치의 텍스트를 표시하는데 사용되는 전경색입니다.")]
		public Color ValueForeColor
		{
			get
			{
				return ValueText.ForeColor;
			}
			set
			{
				ValueText.ForeColor = value;
			}
		}

		/// <summary>
		/// 제목 텍스트의 표시 위치를 결정합니다.
		/// </summary>
		[Category("Appearance")]
		[Description("제목의 텍스트 위치를 결정합니다.")]
		public TitleAlignment TitleAlignment
		{
			get
			{
				return _TitleAlignment;
			}
			set
			{
				_TitleAlignment = value;

				// Column 1 of row 0 puts the title above the left half of the gauge, which spans
				// columns 1 and 2 of row 1. Otherwise the title moves to the auto-sized column 0
				// of row 1, left of the gauge.
				if (value == TitleAlignment.Top)
				{
					Grid.SetColumn(TitleText, 1);
					Grid.SetRow(TitleText, 0);
				}
				else
				{
					Grid.SetColumn(TitleText, 0);
					Grid.SetRow(TitleText, 1);
				}
			}
		}

		/// <summary>
		/// 바늘 위치의 텍스트의 표시 위치를 결정합니다.
		/// </summary>
		[Category("Appearance")]
		[Description("바늘 위치 값의 텍스트 위치를 결정합니다.")]
		public ValueAlignment ValueAlignment
		{
			get
			{
				return _ValueAlignment;
			}
			set
			{
				_ValueAlignment = value;

				// Column 2 of row 0 sits above the right half of the gauge. The alternative is the
				// auto-sized column 3 of row 1, right of the gauge.
				if (value == ValueAlignment.Top)
				{
					Grid.SetColumn(ValueText, 2);
					Grid.SetRow(ValueText, 0);
				}
				else
				{
					Grid.SetColumn(ValueText, 3);
					Grid.SetRow(ValueText, 1);
				}
			}
		}
		#endregion

		/// <summary>
		/// AdvancedLinearGague 컨트롤의 새 인스턴스를 초기화합니다.
		/// </summary>
		public AdvancedLinearGauge()
		{
			InitializeComponent();

			// 62 pixels matches the size the designer laid the grid out for.
			Height = 62;

			Unit = "";
			Format = "N0";

			// Both label colours start as a copy of this control's ForeColor at construction time.
			TitleForeColor = ForeColor;
			ValueForeColor = ForeColor;

			// Assigning through the setters places both labels in the same grid cells the designer
			// used.
			TitleAlignment = TitleAlignment.Top;
			ValueAlignment = ValueAlignment.Top;

			UpdateValueText();
		}

		/// <summary>
		/// 컨트롤에 표시되는 값을 업데이트합니다.
		/// </summary>
		private void UpdateValueText()
		{
			// Value 1234.6 with Format "N0" and Unit "rpm" gives "1,235rpm". N0 rounds to no
			// decimals, the group separator follows the current culture, and the unit follows with
			// no space.
			ValueText.Text = Value.ToString(Format) + Unit;
		}
	}
}
