/*
 * Holds one kilocalorie reading for a calorimeter, with reading and creation times and a
 * navigation to that meter.
 */
namespace MelroLix
{
  using System;

  public class CalorieRecord
  {

    public Guid CalorimeterId { get; set; }
    public double Kilocalorie { get; set; }
    public System.DateTime RecordTime { get; set; }
    public System.DateTime CreateTime { get; set; }

    public virtual Calorimeter Calorimeter { get; set; }
  }
}
