/*
 * Shows the help page; its layout, questions and answers all come from designer resources.
 */
using System.Windows.Forms;

namespace MelroLix
{
    /// <summary>
    /// 자주 묻는 질문 폼
    /// </summary>
    public partial class FrequentlyAskedQuestionsForm : Form
    {
        public FrequentlyAskedQuestionsForm()
        {
            InitializeComponent();
        }
    }
}
