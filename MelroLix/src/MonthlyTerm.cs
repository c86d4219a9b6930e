/*
 * Holds a start and end month and formats them for display: a single month with the Korean month
 * suffix when both are equal, and a range otherwise.
 */
using System.Windows.Forms;


namespace MelroLix
{
    internal class MonthlyTerm
    {
        public int StartMonth
        {
            get;
            set;
        }

        public int EndMonth
        {
            get;
            set;
        }

        public override string ToString()
        {
            if (StartMonth == EndMonth)
            {
                return string.Format("{0}월", StartMonth);
            }
            else
            {
                return string.Format("{0} ~ {1}월", StartMonth, EndMonth);
            }
        }
    }
}
