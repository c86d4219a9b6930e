/*
 * Holds one value per phase, R, S and T, as doubles whose internal setters raise PropertyChanged
 * with the property's name on every assignment, even when the value is unchanged. The event field
 * is excluded from serialization, so handlers are not kept.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.LightStar
{
	[Serializable]
	public class ThreePhase : INotifyPropertyChanged
	{
		#region 이벤트 정의
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region Public 속성 정의
		private double _PhaseR = 0;
		public double PhaseR   
        {
            get
            {
				return _PhaseR;
            }
            // Only code in this assembly can set the phases, and KduElectricPower exposes these
            // objects read-only.
            internal set
            {
				_PhaseR = value;
				NotifyPropertyChanged();
            }
        }

		private double _PhaseS = 0;
		public double PhaseS
		{
			get
			{
				return _PhaseS;
			}
			internal set
			{
				_PhaseS = value;
				NotifyPropertyChanged();
			}
		}

		private double _PhaseT = 0;
		public double PhaseT
		{
			get
			{
				return _PhaseT;
			}
			internal set
			{
				_PhaseT = value;
				NotifyPropertyChanged();
			}
		}
		#endregion

		#region 함수 정의
		private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
}
