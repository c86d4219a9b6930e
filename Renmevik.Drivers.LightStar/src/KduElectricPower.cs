/*
 * Holds the latest decoded readings of one meter as doubles. Per-phase groups live in ThreePhase
 * objects created once in the constructor. Single totals, frequency and energies are properties
 * that raise PropertyChanged on every assignment. Setters are internal, so only code in this
 * assembly, such as the Kdu300 response handler, writes them, while consumers read and observe.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.LightStar
{
	[Serializable]
	public class KduElectricPower : INotifyPropertyChanged
	{
		#region 이벤트 정의

		/// <summary>
		/// The event field is excluded from serialization, so handlers are not carried over and the
		/// event is null after deserialization; the null-conditional invoke in
		/// NotifyPropertyChanged handles that case.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Public 속성

		/// <summary>
		/// The ThreePhase properties have no setter, so these instances never change after
		/// construction; observers must subscribe to each instance's own PropertyChanged to see
		/// per-phase updates.
		/// </summary>
		public ThreePhase LineVoltage
		{
			get;
		}

		public ThreePhase Voltage
		{
			get;
		}

		public ThreePhase Current
		{
			get;
		}

		public ThreePhase ActivePower
		{
			get;
		}

		private double _TotalActivePower = 0;
		public double TotalActivePower
		{
			get
			{
				return _TotalActivePower;
			}
			internal set
			{
				_TotalActivePower = value;
				NotifyPropertyChanged();
			}
		}

		public ThreePhase ReactivePower
		{
			get;
		}

		private double _TotalReactivePower = 0;
		public double TotalReactivePower
		{
			get
			{
				return _TotalReactivePower;
			}
			internal set
			{
				_TotalReactivePower = value;
				NotifyPropertyChanged();
			}
		}

		public ThreePhase PowerFactor
		{
			get;
		}

		private double _AveragePowerFactor = 0;
		public double AveragePowerFactor
		{
			get
			{
				return _AveragePowerFactor;
			}
			internal set
			{
				_AveragePowerFactor = value;
				NotifyPropertyChanged();
			}
		}

		private double _Frequency = 0;
		public double Frequency
		{
			get
			{
				return _Frequency;
			}
			internal set
			{
				_Frequency = value;
				NotifyPropertyChanged();
			}
		}

		private double _TotalActiveEnergy = 0;
		public double TotalActiveEnergy
		{
            get
            {
				return _TotalActiveEnergy;
            }
            internal set
            {
				_TotalActiveEnergy = value;
				NotifyPropertyChanged();
			}
		}

		private double _TotalReactiveEnergy = 0;
		public double TotalReactiveEnergy
		{
			get
			{
				return _TotalReactiveEnergy;
			}
			internal set
			{
				_TotalReactiveEnergy = value;
				NotifyPropertyChanged();
			}
		}

		private double _TotalReverseEnergy = 0;
		public double TotalReverseEnergy
		{
			get
			{
				return _TotalReverseEnergy;
			}
			internal set
			{
				_TotalReverseEnergy = value;
				NotifyPropertyChanged();
			}
		}

		#endregion

		public KduElectricPower()
		{
			LineVoltage = new ThreePhase();
			Voltage = new ThreePhase();
			Current = new ThreePhase();
			ActivePower = new ThreePhase();
			ReactivePower = new ThreePhase();
			PowerFactor = new ThreePhase();
		}

		#region 함수 정의

		/// <summary>
		/// CallerMemberName fills in the calling setter's name, so each property reports itself
		/// without a string literal; notifications fire even when the new value equals the old one.
		/// </summary>
		private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
