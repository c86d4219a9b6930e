/*
 * Holds one named numeric reading and raises PropertyChanged whenever its value is assigned, so
 * bound listeners see every refresh. The object is serializable, but its event subscribers are not
 * carried along with it.
 */
using System;

using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.SqlServer
{
    [Serializable]
    public class DataPoint : INotifyPropertyChanged
    {
        [field: NonSerialized] public event PropertyChangedEventHandler PropertyChanged;

        //================================================================================================
        // 프로퍼티
        #region 프로퍼티

        /// <summary>
        /// 읽어온 데이터포인트의 이름
        /// </summary>
        public string PointName { get; set; }

        /// <summary>
        /// 읽어온 데이터포인트의 값
        /// </summary>
        double _PointValue;
        public double PointValue 
        { 
            get { return _PointValue; }
            // Raises the notification on every assignment, even when the new value equals the old
            // one, and that includes the assignment made by the two-argument constructor.
            set { _PointValue = value; NotifyPropertyChanged(); }
        }

        #endregion

        //================================================================================================
        // 메소드
        #region 메소드

        public DataPoint() { }

        public DataPoint(string name, double val)
        {
            PointName = name;
            PointValue = val; 
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so a set made through PointValue
        /// raises the event for PointValue.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
