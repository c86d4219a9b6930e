/*
 * Holds live meter readings for data binding. Each class keeps nullable raw readings and exposes
 * computed text properties that format them with a unit. Whenever a reading's setter runs, the
 * class raises PropertyChanged with the name of that reading's text property. MeterValue is the
 * base for power, gas, water and equipment meters and shares its formatter and notifier with them.
 * FuelcellValue and AirQualityValue carry several readings each and keep their own private copies
 * of the same formatting rules. Ratio and correction properties are plain auto-properties: their
 * text is computed on each read and raises no event.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MelroLix
{
	public class MeterValue : INotifyPropertyChanged
	{
		public Guid MeterId { get; set; }
		public string Name { get; set; }
		public string ConnectedDataPoint { get; set; }

		/// <summary>
		/// Assigning this public field directly skips the change notification, so updates meant for
		/// the view should go through Value.
		/// </summary>
		public double? _Value;
		public double? Value
		{
			get { return _Value; }
			set
			{
				_Value = value;
				// Only the text property's name is raised, not "Value", so a binding on ValueText
				// refreshes when a new reading arrives.
				NotifyPropertyChanged("ValueText");
			}
		}

		/// <summary>
		/// Recomputed on every read, so it also reflects Unit changes, although setting Unit itself
		/// raises no event.
		/// </summary>
		public string ValueText { get { return ValueToString(); } }
		public string Unit { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Checks run in order: null gives "-", then NaN, MaxValue and MinValue give fixed words,
		/// and anything else, including infinities, is formatted with three decimals and the unit
		/// appended.
		/// </summary>
		protected virtual string ValueToString()
		{
			if (Value.HasValue)
			{
				// Double.Equals treats NaN as equal to NaN, unlike the == operator, so this test
				// does detect NaN readings.
				if (Value.Value.Equals(double.NaN))
				{
					return "NaN";
				}

				if (Value.Value.Equals(double.MaxValue))
				{
					return "Maximum";
				}

				if (Value.Value.Equals(double.MinValue))
				{
					return "Minimum";
				}

				// Uses the current culture with no space before the unit, e.g. 1234.5 with Unit
				// "kWh" gives "1,234.500kWh" where the group separator is a comma.
				return $"{Value.Value:N3}{Unit}";
			}

			return "-";
		}

		/// <summary>
		/// Protected so derived meters such as EquipmentValue can raise their own property names;
		/// every caller here passes the name explicitly.
		/// </summary>
		protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	public class PowerMeterValue : MeterValue
	{
		public MelroLix.ZeroEnergy.EnergyUse EnergyUse { get; set; }
		/// <summary>
		/// Delegates the display name for the EnergyUse value to Core.GetEnergyPurposeName and is
		/// recomputed on each read.
		/// </summary>
		public string EnergyUseText { get { return MelroLix.ZeroEnergy.Core.GetEnergyPurposeName(this.EnergyUse); } }

		public double CTRatio { get; set; }
		public double PTRatio { get; set; }
		public double Correction { get; set; }

		/// <summary>
		/// N0 rounds to a whole number, e.g. a CTRatio of 1500.4 shows as "1,500". CorrectionText
		/// keeps two decimals, e.g. 0.987 gives "0.99".
		/// </summary>
		public string CTRatioText { get { return CTRatio.ToString("N0"); } }
		public string PTRatioText { get { return PTRatio.ToString("N0"); } }
		public string CorrectionText { get { return Correction.ToString("N2"); } }
	}

	public class GasMeterValue : MeterValue
	{
		public MelroLix.ZeroEnergy.EnergyUse EnergyUse { get; set; }

		public string EnergyUseText { get { return MelroLix.ZeroEnergy.Core.GetEnergyPurposeName(this.EnergyUse); } }

		public double Correction { get; set; }

		public string CorrectionText { get { return Correction.ToString("N2"); } }
	}

	/// <summary>
	/// Fuel-cell meter with four independent readings. Each setter notifies only its own text
	/// property, so setting one reading never refreshes the other texts.
	/// </summary>
	public class FuelcellValue : INotifyPropertyChanged
	{
		public Guid MeterId { get; set; }
		public string Name { get; set; }
		public string ConnectedDataPoint { get; set; }

		public double? _KilowattHour;
		public double? KilowattHour
		{
			get { return _KilowattHour; }
			set
			{
				_KilowattHour = value;
				NotifyPropertyChanged("KilowattHourText");
			}
		}

		public double? _Kilocalorie;
		public double? Kilocalorie
		{
			get { return _Kilocalorie; }
			set
			{
				_Kilocalorie = value;
				NotifyPropertyChanged("KilocalorieText");
			}
		}

		public double? _KcalToKwh;
		public double? KcalToKwh
		{
			get { return _KcalToKwh; }
			set
			{
				_KcalToKwh = value;
				NotifyPropertyChanged("KcalToKwhText");
			}
		}

		public double? _TotalKwh;
		public double? TotalKwh
		{
			get { return _TotalKwh; }
			set
			{
				_TotalKwh = value;
				NotifyPropertyChanged("TotalKwhText");
			}
		}

		public string KilowattHourText { get { return ValueToString(KilowattHour, "kWh"); } }
		public string KilocalorieText { get { return ValueToString(Kilocalorie, "kcal"); } }
		public string KcalToKwhText { get { return ValueToString(KcalToKwh, "kWh"); } }
		public string TotalKwhText { get { return ValueToString(TotalKwh, "kWh"); } }

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Applies the same null, NaN, MaxValue and MinValue rules as MeterValue.ValueToString, but
		/// takes the value and unit as arguments so one helper serves all four readings.
		/// </summary>
		private string ValueToString(double? value, string unit)
		{
			if (value.HasValue)
			{
				if (value.Value.Equals(double.NaN))
				{
					return "NaN";
				}

				if (value.Value.Equals(double.MaxValue))
				{
					return "Maximum";
				}

				if (value.Value.Equals(double.MinValue))
				{
					return "Minimum";
				}

				return $"{value.Value:N3}{unit}";
			}

			return "-";
		}

		private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	/// <summary>
	/// Air-quality sensor with nine independent readings, each paired with a text property that
	/// carries its fixed unit.
	/// </summary>
	public class AirQualityValue : INotifyPropertyChanged
	{
		public Guid MeterId { get; set; }
		public string Name { get; set; }
		public string ConnectedDataPoint { get; set; }

		public double? _Temperature;
		public double? Temperature
		{
			get { return _Temperature; }
			set
			{
				_Temperature = value;
				NotifyPropertyChanged("TemperatureText");
			}
		}

		public double? _RelativeHumidity;
		public double? RelativeHumidity
		{
			get { return _RelativeHumidity; }
			set
			{
				_RelativeHumidity = value;
				NotifyPropertyChanged("RelativeHumidityText");
			}
		}

		public double? _CarbonDioxide;
		public double? CarbonDioxide
		{
			get { return _CarbonDioxide; }
			set
			{
				_CarbonDioxide = value;
				NotifyPropertyChanged("CarbonDioxideText");
			}
		}

		public double? _CarbonMonoxide;
		public double? CarbonMonoxide
		{
			get { return _CarbonMonoxide; }
			set
			{
				_CarbonMonoxide = value;
				NotifyPropertyChanged("CarbonMonoxideText");
			}
		}

		public double? _ParticulateMatterTen;
		public double? ParticulateMatterTen
		{
			get { return _ParticulateMatterTen; }
			set
			{
				_ParticulateMatterTen = value;
				NotifyPropertyChanged("ParticulateMatterTenText");
			}
		}

		public double? _ParticulateMatterTwoPointFive;
		public double? ParticulateMatterTwoPointFive
		{
			get { return _ParticulateMatterTwoPointFive; }
			set
			{
				_ParticulateMatterTwoPointFive = value;
				NotifyPropertyChanged("ParticulateMatterTwoPointFiveText");
			}
		}

		public double? _ParticulateMatterOne;
		public double? ParticulateMatterOne
		{
			get { return _ParticulateMatterOne; }
			set
			{
				_ParticulateMatterOne = value;
				NotifyPropertyChanged("ParticulateMatterOneText");
			}
		}

		public double? _Formaldehyde;
		public double? Formaldehyde
		{
			get { return _Formaldehyde; }
			set
			{
				_Formaldehyde = value;
				NotifyPropertyChanged("FormaldehydeText");
			}
		}

		public double? _TotalVolatileOrganicCompounds;
		public double? TotalVolatileOrganicCompounds
		{
			get { return _TotalVolatileOrganicCompounds; }
			set
			{
				_TotalVolatileOrganicCompounds = value;
				NotifyPropertyChanged("TotalVolatileOrganicCompoundsText");
			}
		}

		/// <summary>
		/// Units are fixed per reading here rather than taken from a Unit property: temperature
		/// uses ℃, humidity uses %, the two gases use ppm and the rest use ㎍/㎥.
		/// </summary>
		public string TemperatureText { get { return ValueToString(Temperature, "℃"); } }
		public string RelativeHumidityText { get { return ValueToString(RelativeHumidity, "%"); } }
		public string CarbonDioxideText { get { return ValueToString(CarbonDioxide, "ppm"); } }
		public string CarbonMonoxideText { get { return ValueToString(CarbonMonoxide, "ppm"); } }
		public string ParticulateMatterTenText { get { return ValueToString(ParticulateMatterTen, "㎍/㎥"); } }
		public string ParticulateMatterTwoPointFiveText { get { return ValueToString(ParticulateMatterTwoPointFive, "㎍/㎥"); } }
		public string ParticulateMatterOneText { get { return ValueToString(ParticulateMatterOne, "㎍/㎥"); } }
		public string FormaldehydeText { get { return ValueToString(Formaldehyde, "㎍/㎥"); } }
		public string TotalVolatileOrganicCompoundsText { get { return ValueToString(TotalVolatileOrganicCompounds, "㎍/㎥"); } }

		public event PropertyChangedEventHandler PropertyChanged;

		private string ValueToString(double? value, string unit)
		{
			if (value.HasValue)
			{
				if (value.Value.Equals(double.NaN))
				{
					return "NaN";
				}

				if (value.Value.Equals(double.MaxValue))
				{
					return "Maximum";
				}

				if (value.Value.Equals(double.MinValue))
				{
					return "Minimum";
				}

				return $"{value.Value:N3}{unit}";
			}

			return "-";
		}

		private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	public class WaterMeterValue : MeterValue
	{
		public double Correction { get; set; }
		public string CorrectionText { get { return Correction.ToString("N2"); } }
	}

	public class EquipmentValue : MeterValue
	{
		/// <summary>
		/// Null means no status has been received yet and shows as "-".
		/// </summary>
		public bool? _Running;
		public bool? Running
		{
			get { return _Running; }
			set
			{
				_Running = value;
				// Notifies StatusText rather than Running, because the view binds to the text. The
				// inherited Value and ValueText stay available and are notified separately.
				NotifyPropertyChanged("StatusText");
			}
		}

		public string StatusText { get { return GetStatusText(); } }

		/// <summary>
		/// Maps the three states of the nullable flag to text: null gives "-", true gives the
		/// running word and false gives the stopped word.
		/// </summary>
		private string GetStatusText()
		{
			if (Running.HasValue)
			{
				if (Running.Value)
				{
					return "가동";
				}
				else
				{
					return "정지";
				}
			}

			return "-";
		}
	}
}
