// Stands for Gipmis.Client.Controls.NumericTextBox of the outside Gipmis.Client library: a text box
// that takes only a number with at most FloatCount decimals, read back as FloatValue or Value.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Gipmis.Client.Controls
{
    public class NumericTextBox : TextBox
    {
        private int _floatCount;

        /// <summary>Decimals allowed after the point (0: whole numbers only).</summary>
        public int FloatCount
        {
            get { return _floatCount; }
            set { _floatCount = value < 0 ? 0 : value; }
        }

        /// <summary>The number in the box rounded to FloatCount decimals; 0 when the box holds no number.</summary>
        public float FloatValue
        {
            get { return (float)Math.Round(Parse(), _floatCount, MidpointRounding.AwayFromZero); }
        }

        /// <summary>The number in the box rounded to a whole number.</summary>
        public int Value
        {
            get { return (int)Math.Round(Parse(), 0, MidpointRounding.AwayFromZero); }
        }

        private double Parse()
        {
            double v;
            if (double.TryParse(Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                return v;
            return 0;
        }

        /// <summary>Whether the text may stand in the box: digits, and a point followed by at most FloatCount digits.</summary>
        private bool IsValidInput(string text)
        {
            int point = text.IndexOf('.');
            for (int i = 0; i < text.Length; i++)
            {
                if ((text[i] < '0' || text[i] > '9') && i != point)
                    return false;
            }
            return point < 0 || (_floatCount > 0 && text.Length - point - 1 <= _floatCount);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                string text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString());
                if (!IsValidInput(text))
                    e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
