/*
 * Gives the partial DatabaseQuery class a public parameterless constructor.
 */
namespace MelroLix
{
    partial class DatabaseQuery
    {
        /// <summary>
        /// Constructing performs no initialization.
        /// </summary>
        public DatabaseQuery()
        {
        }
    }
}
