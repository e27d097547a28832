/*
 * Feeds single characters to a NumericTextBox subclass that raises the protected key-press handler
 * and types each unhandled key, then checks what each box took.
 */
using System.Globalization;
using System.Windows.Forms;
using oblavia;
using Xunit;

namespace oblavia.Tests.Core
{
    // Windows Forms under Mono is not safe to drive from parallel threads: these run one at a time.
    [Collection("Core")]
    public class NumericTextBoxTests
    {
        private class Box : NumericTextBox
        {
            /// <summary>
            /// Returns true when the box accepted c; OnKeyPress alone inserts nothing, so an
            /// unhandled key is written at the caret through SelectedText.
            /// </summary>
            public bool Type(char c)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                if (!e.Handled)
                {
                    SelectedText = c.ToString();
                }
                return !e.Handled;
            }
        }

        [Fact]
        public void TakesOnlyTheNumberItAllows()
        {
            // Read from the current culture so the test also holds where the decimal separator is
            // a comma.
            string point = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string minus = CultureInfo.CurrentCulture.NumberFormat.NegativeSign;

            using (Box position = new Box { AllowDecimal = true, AllowNegative = true })
            {
                Assert.True(position.Type(minus[0]));
                Assert.True(position.Type('1'));
                Assert.False(position.Type('x'));
                // Once the text holds a minus or a separator, a second one is refused.
                Assert.False(position.Type(minus[0]));
                Assert.True(position.Type(point[0]));
                Assert.False(position.Type(point[0]));
                Assert.True(position.Type('5'));
                Assert.Equal(minus + "1" + point + "5", position.Text);
            }

            using (Box width = new Box { AllowDecimal = false, AllowNegative = false })
            {
                Assert.False(width.Type(minus[0]));
                Assert.False(width.Type(point[0]));
                // Backspace still passes when neither option is on.
                Assert.True(width.Type('\b'));
            }
        }
    }
}
