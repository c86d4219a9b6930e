/*
 * Links one output point to one input point, with shallow cloning, a null check and value equality
 * over the two point references.
 */
namespace MelroLix
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class DataConnection : ICloneable, IEquatable<DataConnection>
    {
        public IConnectionPoint Input { get; set; }
        public IConnectionPoint Output { get; set; }

        #region

        public DataConnection()
        {
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public DataConnection Clone()
        {
            // Shallow copy: the clone shares the same Input and Output objects.
            return (DataConnection)this.MemberwiseClone();
        }

        #endregion

        public Type GetOutputType()
        {
            // Throws NullReferenceException when Output is null, so check Validate first.
            return this.Output.GetType();
        }

        public bool IsMeterNodeOutput()
        {
            // Exact type match; a subclass of MeterNodePoint would give false.
            if (this.GetOutputType() == typeof(MeterNodePoint))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 유효성 검사
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            if (this.Input == null || this.Output == null)
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DataConnection);
        }

        public bool Equals(DataConnection other)
        {
            // Relies on each point's own Equals; the point classes shown don't override it, so two
            // connections match only when they hold the same point instances.
            return other != null &&
                   EqualityComparer<IConnectionPoint>.Default.Equals(Input, other.Input) &&
                   EqualityComparer<IConnectionPoint>.Default.Equals(Output, other.Output);
        }

        public override int GetHashCode()
        {
            return (unchecked((-1143322761 * -1521134295) + EqualityComparer<IConnectionPoint>.Default.GetHashCode(Input)) * -1521134295) + EqualityComparer<IConnectionPoint>.Default.GetHashCode(Output);
        }

        public static bool operator ==(DataConnection left, DataConnection right)
        {
            // The default comparer handles nulls: two nulls are equal, and a null is unequal to
            // any connection.
            return EqualityComparer<DataConnection>.Default.Equals(left, right);
        }

        public static bool operator !=(DataConnection left, DataConnection right)
        {
            return !(left == right);
        }
    }
}
