using System.Windows.Forms;
using Gipmis.Client.Controls;
using Xunit;

namespace HouseClient.Tests.Core
{
    public class UiNumericTextBoxTests
    {
        private class Box : NumericTextBox
        {
            public bool Accepts(char c)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                return !e.Handled;
            }
        }

        // HouseEdit reads prices and areas through FloatValue and counts through Value.
        [Theory]
        [InlineData("12.345", 2, 12.35f, 12)]
        [InlineData(" 89.5 ", 2, 89.5f, 90)]
        [InlineData("3.7", 0, 4f, 4)]
        [InlineData("", 2, 0f, 0)]
        [InlineData("12万", 2, 0f, 0)]
        public void ValuesRoundToFloatCount(string text, int floatCount, float floatValue, int value)
        {
            using (NumericTextBox box = new NumericTextBox())
            {
                box.FloatCount = floatCount;
                box.Text = text;
                Assert.Equal(floatValue, box.FloatValue);
                Assert.Equal(value, box.Value);
            }
        }

        [Theory]
        [InlineData("12", 2, '.', true)]
        [InlineData("1.2", 2, '3', true)]
        [InlineData("1.23", 2, '4', false)]
        [InlineData("1.2", 2, '.', false)]
        [InlineData("12", 0, '.', false)]
        [InlineData("12", 2, 'a', false)]
        [InlineData("12", 2, '\b', true)]
        public void TypingKeepsANumberWithFloatCountDecimals(string text, int floatCount, char key, bool accepted)
        {
            using (Box box = new Box())
            {
                box.FloatCount = floatCount;
                box.Text = text;
                box.SelectionStart = text.Length;
                Assert.Equal(accepted, box.Accepts(key));
            }
        }
    }
}
