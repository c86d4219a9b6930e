/*
 * Lets the user edit, colour and run the query that the SqlServerReader driver uses to load data
 * points, and reports whether the last run returned any. The constructor takes the driver. Shown
 * loads the driver's current query into the editor. Every text change recolours the editor and
 * marks the query as changed. RunQuery is reached from the Run button or F5: it writes the editor
 * text back to the driver, reloads its points, fills the result grid and status bar, and clears
 * the changed flag. FormClosing refuses to close while a changed, non-empty query has not been
 * run, so callers read Success and Query after the dialog closes.
 */
using Renmevik.Drivers.SqlServer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class SqlEditorForm : Form
    {
        /// <summary>
        /// Set by every editor text change and by NewQuery, and cleared at the start of RunQuery;
        /// FormClosing blocks closing while it is set.
        /// </summary>
        bool _QueryChanged;
        /// <summary>
        /// True only after a run that raised no exception and returned at least one point; a new
        /// query, or a failed or empty run, resets it.
        /// </summary>
        bool _Success;
        /// <summary>
        /// May be null; then NewQuery and Run are disabled, F5 does nothing, and closing is never
        /// blocked.
        /// </summary>
        SqlServerReader _Driver;

        public Boolean Success { get { return _Success; } }

        public String Query { get { return Editor.Text; } }

        public SqlEditorForm(SqlServerReader driver)
        {
            InitializeComponent();

            // The result tabs stay hidden until the first run opens them.
            Splitter.Panel2Collapsed = true;
            _QueryChanged = false;
            _Success = false;
            _Driver = driver;

            if (driver == null)
            {
                NewQuery.Enabled = false;
                Run.Enabled = false;
            }
        }

        private void SqlEditorForm_Shown(object sender, EventArgs e)
        {
            // Assigning the driver's current query raises TextChanged, so it is coloured the same
            // way as typed text.
            if (_Driver != null)
                Editor.Text = _Driver.ReadQuery;
            _QueryChanged = false;
        }

        private void SqlEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 양식이 닫히려 때문에 새로운 쿼리문이 '실행' 되지 않은 경우
            if (_QueryChanged && _Driver != null && !String.IsNullOrEmpty(Editor.Text))
            {
                AppMessageBox.Show("쿼리문에 수정된 부분이 있습니다. 이 창을 닫으려면 '실행'을 해야합니다.", "쿼리 수정", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Cancelling keeps the dialog open; running the query clears _QueryChanged, after
                // which closing succeeds even if the run failed.
                e.Cancel = true;
            }
        }

        private void Editor_TextChanged(object sender, EventArgs e)
        {
            RichTextBox box = sender as RichTextBox;

            SqlSyntax(box);

            _QueryChanged = true;
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            // The null check matters because RunQuery uses _Driver without testing it.
            if (e.KeyCode == Keys.F5 && _Driver != null)
                RunQuery();
        }

        private void NewQuery_Click(object sender, EventArgs e)
        {
            if (AppMessageBox.Show("입력된 쿼리문이 전부 지워집니다. 계속합니까?", "새 쿼리", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Editor.Clear();
                // An emptied editor still counts as changed, but FormClosing ignores empty text,
                // so the dialog can then close with Success false.
                _QueryChanged = true;
                _Success = false;
            }
        }

        private void Run_Click(object sender, EventArgs e)
        {
            RunQuery();
        }

        private void Tips_Click(object sender, EventArgs e)
        {
            AppMessageBox.Show("반드시 포인트 이름 필드명을 'PointName(varchar(n))'\r\n계측 값 필드명을 'PointValue(float)'로 지정해야 합니다.", "쿼리 작성 요령", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        void SqlSyntax(RichTextBox richTextBox)
        {
            // Declare regular expression for all your keywords
            // seperate them with a pipe "|"
            String keywords = "select|delete|insert|update|from|where|group|order|by|function|declare|set|on|create|alter|view|as|go";
            // Matching is case-sensitive, so only all-lowercase or all-uppercase words are found:
            // 'select' and 'SELECT' turn blue, while 'Select' stays black. The \b boundaries stop
            // 'as' from matching inside 'cast'.
            MatchCollection keywordMatches = System.Text.RegularExpressions.Regex.Matches(richTextBox.Text, @"\b(" + keywords + @")\b");
            MatchCollection keywordMatches2 = System.Text.RegularExpressions.Regex.Matches(richTextBox.Text, @"\b(" + keywords.ToUpper() + @")\b");

            // Gray keywords
            // Any word that matches the keyword expression
            String keywords2 = "left|right|outer|inner|join|and|not|null";
            MatchCollection keyword2Matches = System.Text.RegularExpressions.Regex.Matches(richTextBox.Text, @"\b(" + keywords2 + @")\b");
            MatchCollection keyword2Matches2 = System.Text.RegularExpressions.Regex.Matches(richTextBox.Text, @"\b(" + keywords2.ToUpper() + @")\b");

            // 함수 목록
            String functions = "cast|convert|getdate|getutcdate|datepart|year|month|day|datediff|dateadd|abs|power|rand|round";
            MatchCollection funcMatches = System.Text.RegularExpressions.Regex.Matches(richTextBox.Text, @"\b(" + functions + @")\b");
            MatchCollection funcMatches2 = System.Text.RegularExpressions.Regex.Matches(richTextBox.Text, @"\b(" + functions.ToUpper() + @")\b");

            // Comments line
            // Single line comments start with --
            string lineCommentPattern = @"(\-\-.+?$|\/\*.+?\*\/)";
            MatchCollection lineCommentMatches = System.Text.RegularExpressions.Regex.Matches(richTextBox.Text, lineCommentPattern, RegexOptions.Multiline);

            // String
            // String starts with ' and ends with '
            string stringPattern = @"'.+?'";
            // Strings are also matched within one line only, and lazily, so 'a' + 'b' gives two
            // matches.
            MatchCollection stringMatches = System.Text.RegularExpressions.Regex.Matches(richTextBox.Text, stringPattern);

            //Get the start point, and store it
            int selectionStart = richTextBox.SelectionStart;
            // The caret and selection are saved because colouring works by moving the selection.
            int selectionLength = richTextBox.SelectionLength;

            // Color of the standard text in the window
            Color regularColor = Color.Black;
            
            // Resetting everything to black first removes colours left over from text that no
            // longer matches.
            richTextBox.SelectionStart = 0;
            richTextBox.SelectionLength = richTextBox.Text.Length;
            richTextBox.SelectionColor = regularColor;

            // keywords #1
            foreach (Match m in keywordMatches)
            {
                richTextBox.SelectionStart = m.Index;
                richTextBox.SelectionLength = m.Length;
                richTextBox.SelectionColor = Color.Blue;
            }

            // keywords #2
            foreach (Match m in keywordMatches2)
            {
                richTextBox.SelectionStart = m.Index;
                richTextBox.SelectionLength = m.Length;
                richTextBox.SelectionColor = Color.Blue;
            }

            // keywords2 #1
            foreach (Match m in keyword2Matches)
            {
                richTextBox.SelectionStart = m.Index;
                richTextBox.SelectionLength = m.Length;
                richTextBox.SelectionColor = Color.FromArgb(131, 131, 131); ;
            }

            // keywords2 #2
            foreach (Match m in keyword2Matches2)
            {
                richTextBox.SelectionStart = m.Index;
                richTextBox.SelectionLength = m.Length;
                richTextBox.SelectionColor = Color.FromArgb(131, 131, 131); ;
            }

            // function #1
            foreach (Match m in funcMatches)
            {
                richTextBox.SelectionStart = m.Index;
                richTextBox.SelectionLength = m.Length;
                richTextBox.SelectionColor = Color.FromArgb(255, 0, 255);
            }

            // function #2
            foreach (Match m in funcMatches2)
            {
                richTextBox.SelectionStart = m.Index;
                richTextBox.SelectionLength = m.Length;
                richTextBox.SelectionColor = Color.FromArgb(255, 0, 255);
            }

            // comments
            foreach (Match m in lineCommentMatches)
            {
                // Comments are coloured after all keyword and function passes, so they override
                // them: in -- select x the whole comment ends up green.
                richTextBox.SelectionStart = m.Index;
                richTextBox.SelectionLength = m.Length;
                richTextBox.SelectionColor = Color.Green;
            }

            // strings
            foreach (Match m in stringMatches)
            {
                // Strings are coloured last, so a quoted part inside a comment turns red.
                richTextBox.SelectionStart = m.Index;
                richTextBox.SelectionLength = m.Length;
                richTextBox.SelectionColor = Color.FromArgb(255, 7, 7);
            }

            // restore the pointer
            richTextBox.SelectionStart = selectionStart;
            richTextBox.SelectionLength = selectionLength;
            // Setting the colour after restoring applies to the restored selection, or, with no
            // selection, to the next typed characters, so new text starts black.
            richTextBox.SelectionColor = regularColor;

            // put focus back
            richTextBox.Focus();
        }

        private void RunQuery()
        {
            // 시간 체크
            DateTime start = DateTime.Now;

            // Cleared before the driver call, so even a run that throws lets the form close.
            _QueryChanged = false;

            try
            {
                Splitter.Panel2Collapsed = false;

                // 쿼리문 실행
                _Driver.ReadQuery = Editor.Text;
                // InitializeDataPoints runs the query assigned just above; any exception from it
                // goes to the catch block.
                _Driver.InitializeDataPoints();

                if (_Driver.PointCount > 0)
                {
                    _Success = true;

                    // Fewer than two tabs means an earlier empty or failed run removed the result
                    // page; it is reinserted first and selected.
                    if (ResultTab.TabCount < 2)
                    {
                        ResultTab.TabPages.Insert(0, QueryResultPage);
                        QueryResultPage.Show();
                        ResultTab.SelectedTab = QueryResultPage;
                    }
                }
                else
                {
                    _Success = false;

                    QueryResultPage.Hide();
                    // With no points the result page is removed, leaving only the message tab, which
                    // Mono selects but leaves hidden.
                    ResultTab.TabPages.Remove(QueryResultPage);
                    MessagePage.Show();
                }

                DateTime end = DateTime.Now;

                // DataPoints is the same list on every run; the grid ignores a DataSource it already holds.
                QueryResultView.DataSource = null;
                QueryResultView.DataSource = _Driver.DataPoints;
                ResultMessage.Text = String.Format("({0}개 행이 영향을 받음)", _Driver.PointCount);
                StatusText.Image = Properties.Resources.StatusOK_16x;
                StatusText.Text = "쿼리가 실행되었습니다.";
            }
            catch (Exception ex)
            {
                _Success = false;

                QueryResultPage.Hide();
                ResultTab.TabPages.Remove(QueryResultPage);
                MessagePage.Show();
                // ResultMessage is replaced here and appended to in the finally block.
                ResultMessage.Text = ex.Message ?? "";
                StatusText.Image = Properties.Resources.StatusWarning_16x;
                StatusText.Text = "쿼리가 완료되었으나 오류가 발생했습니다.";
            }
            finally
            {
                DateTime end = DateTime.Now;

                // The finally block runs on success and on failure, so the message always ends
                // with the finish time.
                ResultMessage.Text += String.Format("\r\n\r\n완료시간: {0}", end);

                SqlServer.Text = _Driver.DataSource;
                Database.Text = _Driver.InitialCatalog;
                Result.Text = String.Format("{0}개 행", _Driver.PointCount);

                TimeSpan elapsed = end.Subtract(start);
                // The elapsed time covers the whole run, including grid binding; for 1.5 seconds
                // the label reads 00:00:01.500.
                Duration.Text = elapsed.ToString(@"hh\:mm\:ss\.fff");
            }
        }
    }
}
