/*
 * Holds the latest electrical readings of one meter as a mutable object that the drivers fill in
 * place on each poll. Per-phase quantities live in nine ThreePhase objects created once in the
 * constructor, and the drivers update them through their PhaseR, PhaseS and PhaseT members. The
 * scalar totals, frequency and average power factor have internal setters that raise
 * PropertyChanged. The ThreePhase objects are assigned only in the constructor, so a caller
 * holding one of them keeps seeing later updates.
 */
using System;
using System.ComponentModel;

namespace Renmevik.Drivers.LSElectric
{
    /// <summary>
    /// LS 전력 데이터
    /// </summary>
    [Serializable]
    public class ElectricPower : INotifyPropertyChanged
    {
        /// <summary>
        /// 주파수
        /// </summary>
        private double _Frequency = default(double);

        /// <summary>
        /// 평균 역률
        /// </summary>
        private double _AveragePowerFactor = default(double);

        /// <summary>
        /// 합계 유효전력
        /// </summary>
        private double _TotalActivePower = default(double);

        /// <summary>
        /// 합계 무효전력
        /// </summary>
        private double _TotalReactivePower = default(double);

        /// <summary>
        /// 합계 유효전력량
        /// </summary>
        private double _TotalActiveEnergy = default(double);

        /// <summary>
        /// 합계 역 유효전력량
        /// </summary>
        private double _TotalReverseEnergy = default(double);

        /// <summary>
        /// 합계 무효전력량
        /// </summary>
        private double _TotalReactiveEnergy = default(double);

        /// <summary>
        /// 속성값이 변경되면 발생
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = null;

        /// <summary>
        /// 전압[V]
        /// </summary>
        public ThreePhase Voltage { get; private set; }

        /// <summary>
        /// 선간전압[V]
        /// </summary>
        public ThreePhase LineVoltage { get; private set; }

        /// <summary>
        /// 전류[A]
        /// </summary>
        public ThreePhase Current { get; private set; }

        /// <summary>
        /// 역률[%]
        /// </summary>
        public ThreePhase PowerFactor { get; private set; }

        /// <summary>
        /// 유효전력[W]
        /// </summary>
        public ThreePhase ActivePower { get; private set; }

        /// <summary>
        /// 무효전력[Var]
        /// </summary>
        public ThreePhase ReactivePower { get; private set; }

        /// <summary>
        /// 유효전력량[Wh]
        /// </summary>
        public ThreePhase ActiveEnergy { get; private set; }

        /// <summary>
        /// 역 유효전력량[Wh]
        /// </summary>
        public ThreePhase ReverseEnergy { get; private set; }

        /// <summary>
        /// 무효전력량[Var·h]
        /// </summary>
        public ThreePhase ReactiveEnergy { get; private set; }

        /// <summary>
        /// 주파수
        /// </summary>
        public double Frequency
        {
            get { return this._Frequency; }
            // The setter is internal so that the drivers in this assembly can write it; each
            // assignment raises PropertyChanged named after this property, even when the value is
            // unchanged, and the other scalar setters behave the same way.
            internal set
            {
                this._Frequency = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 평균 역률
        /// </summary>
        public double AveragePowerFactor
        {
            get { return this._AveragePowerFactor; }
            internal set
            {
                this._AveragePowerFactor = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 합계 유효전력
        /// </summary>
        public double TotalActivePower
        {
            get { return this._TotalActivePower; }
            // This total is what every driver here returns as point 0; it is assigned from a
            // single register pair, not summed from ActivePower.
            internal set
            {
                this._TotalActivePower = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 합계 무효전력
        /// </summary>
        public double TotalReactivePower
        {
            get { return this._TotalReactivePower; }
            internal set
            {
                this._TotalReactivePower = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 합계 유효전력량
        /// </summary>
        public double TotalActiveEnergy
        {
            get { return this._TotalActiveEnergy; }
            // Every driver here returns this total as point 1, labelled in Wh.
            internal set
            {
                this._TotalActiveEnergy = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 합계 역 유효전력량
        /// </summary>
        public double TotalReverseEnergy
        {
            get { return this._TotalReverseEnergy; }
            // Every driver here returns this total as point 2, labelled in Wh.
            internal set
            {
                this._TotalReverseEnergy = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// 합계 무효전력량
        /// </summary>
        public double TotalReactiveEnergy
        {
            get { return this._TotalReactiveEnergy; }
            internal set
            {
                this._TotalReactiveEnergy = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// ElectricPower 클래스 인스턴스 생성
        /// </summary>
        public ElectricPower()
        {
            // Every ThreePhase is created here, so none of the per-phase properties is ever null;
            // changes the drivers make to a phase do not raise this class's PropertyChanged, since
            // only the scalar setters call NotifyPropertyChanged.
            this.Voltage = new ThreePhase();
            this.LineVoltage = new ThreePhase();
            this.Current = new ThreePhase();
            this.PowerFactor = new ThreePhase();
            this.ActivePower = new ThreePhase();
            this.ReactivePower = new ThreePhase();
            // Of the drivers here, only the GIMAC-Ⅱ and GIMAC-Ⅳ mappings write ActiveEnergy,
            // ReactiveEnergy and ReverseEnergy; the GIMAC1000 and GIPAM1000-DG drivers leave them
            // in the state ThreePhase starts with.
            this.ActiveEnergy = new ThreePhase();
            this.ReactiveEnergy = new ThreePhase();
            this.ReverseEnergy = new ThreePhase();
        }

        /// <summary>
        /// 속성 변경 이벤트 발생
        /// </summary>
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyName = "")
        {
            // Nothing is raised when no handler is attached; the NonSerialized event field means a
            // deserialized copy starts with no handlers.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
