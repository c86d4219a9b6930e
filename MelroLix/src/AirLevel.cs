/*
 * Orders an air reading as Normal, Caution or Bad, or Offline.
 */
namespace MelroLix
{
    internal enum AirLevel
    {
        Normal,
        Caution,
        Bad,
        Offline
    }
}
