/*
 * Lists the air dashboard's pages, with Overview as the default.
 */
namespace MelroLix
{
    internal enum AirDashboardPage
    {
        Overview,
        Zones,
        Sensors,
        Comparison,
        History,
        Settings
    }
}
