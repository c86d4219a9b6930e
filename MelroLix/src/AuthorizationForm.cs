/*
 * Asks for a six-digit PIN through six one-character boxes and closes with DialogResult.OK only
 * when the digits match the PIN stored in the program settings. Each box's TextChanged handler
 * accepts one digit, moves focus to the next box (the sixth wraps to the first) and then calls
 * CheckPinNumber. A wrong PIN keeps the dialog open with an error shown.
 */
using System;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class AuthorizationForm : Form
    {
        /// <summary>
        /// A caller's message replaces only the first prompt line. The fixed second line below it
        /// stays.
        /// </summary>
        public AuthorizationForm(string message = null)
        {
            InitializeComponent();
            if (message != null)
                MessageLabel.Text = message;
            else
                MessageLabel.Text = "이 프로그램의 고급 설정을 하려면 0 ~ 9 숫자로 된";
        }


        /// <summary>
        /// Selecting all text in the next box makes the next keystroke overwrite its old digit.
        /// MaxLength of one on each box keeps every text at zero or one character.
        /// </summary>
        private void PinOne_TextChanged(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox.Text.Length == 1)
            {
                // A non-digit is cleared, which raises TextChanged again with empty text. That
                // second call does nothing because the length check fails.
                if (int.TryParse(textbox.Text, out int number))
                {
                    PinTwo.Focus();
                    PinTwo.SelectAll();
                    CheckPinNumber();
                }
                else
                    textbox.Text = string.Empty;
            }
        }

        private void PinTwo_TextChanged(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox.Text.Length == 1)
            {
                if (int.TryParse(textbox.Text, out int number))
                {
                    PinThree.Focus();
                    PinThree.SelectAll();
                    CheckPinNumber();
                }
                else
                    textbox.Text = string.Empty;
            }
        }

        private void PinThree_TextChanged(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox.Text.Length == 1)
            {
                if (int.TryParse(textbox.Text, out int number))
                {
                    PinFour.Focus();
                    PinFour.SelectAll();
                    CheckPinNumber();
                }
                else
                    textbox.Text = string.Empty;
            }
        }

        private void PinFour_TextChanged(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox.Text.Length == 1)
            {
                if (int.TryParse(textbox.Text, out int number))
                {
                    PinFive.Focus();
                    PinFive.SelectAll();
                    CheckPinNumber();
                }
                else
                    textbox.Text = string.Empty;
            }
        }

        private void PinFive_TextChanged(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox.Text.Length == 1)
            {
                if (int.TryParse(textbox.Text, out int number))
                {
                    PinSix.Focus();
                    PinSix.SelectAll();
                    CheckPinNumber();
                }
                else
                    textbox.Text = string.Empty;
            }
        }

        private void PinSix_TextChanged(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox.Text.Length == 1)
            {
                if (int.TryParse(textbox.Text, out int number))
                {
                    // Focus wraps to the first box, so after a wrong PIN each newly typed digit
                    // overwrites a selected old one and triggers another check.
                    PinOne.Focus();
                    PinOne.SelectAll();

                    CheckPinNumber();
                }
                else
                    textbox.Text = string.Empty;
            }
        }

        private void CheckPinNumber()
        {
            // Nothing is compared while any box is empty. Once all six are filled, every later
            // digit change compares again.
            if (PinOne.Text.Length == 1 && PinTwo.Text.Length == 1 && PinThree.Text.Length == 1 && PinFour.Text.Length == 1 && PinFive.Text.Length == 1 && PinSix.Text.Length == 1)
            {
                var sb = new System.Text.StringBuilder();
                sb.Append(PinOne.Text);
                sb.Append(PinTwo.Text);
                sb.Append(PinThree.Text);
                sb.Append(PinFour.Text);
                sb.Append(PinFive.Text);
                sb.Append(PinSix.Text);

                // The digits are compared as a number, so leading zeros drop out. Typing
                // 0,1,2,3,4,5 gives "012345", which converts to 12345 and matches a stored
                // PinNumber of 12345.
                if (Convert.ToInt32(sb.ToString()) == Program.SettingsManager.Settings.PinNumber)
                {
                    // Setting DialogResult closes a form shown with ShowDialog and hands OK back
                    // to the caller.
                    DialogResult = DialogResult.OK;
                    return;
                }
                else
                    ErrorMessage.Text = "잘못된 PIN 번호입니다.";
            }
        }

    }
}
