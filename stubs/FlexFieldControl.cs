// Stand-in for FlexFieldControlLib (a box of several fields with separators), which no registry serves:
// a TextBox that shows its fields joined by their separators and formats each field's value.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace FlexFieldControlLib
{
    public enum ValueFormat { Decimal, Hexadecimal }

    public class FlexFieldControl : TextBox
    {
        private int fieldCount = 4;
        private int maxLength = 3;
        private string[] separators = { "", ".", ".", ".", "" };
        private int[] minimum = new int[4];
        private int[] maximum = { 255, 255, 255, 255 };
        private ValueFormat format = ValueFormat.Decimal;
        private bool leadingZeros;
        private readonly List<KeyEventArgs> cedeFocusKeys = new List<KeyEventArgs>();

        public int FieldCount
        {
            get { return fieldCount; }
            set
            {
                fieldCount = value;
                separators = new string[value + 1];
                for (int i = 0; i <= value; i++) separators[i] = (i == 0 || i == value) ? "" : ".";
                minimum = new int[value];
                maximum = new int[value];
                for (int i = 0; i < value; i++) maximum[i] = int.MaxValue;
            }
        }

        /// <summary>The height follows the font, as a one-line text box does.</summary>
        public bool AutoHeight { get { return AutoSize; } set { AutoSize = value; } }

        /// <summary>Tab moves to the next field instead of the next control, up to the last field.</summary>
        public bool AllowInternalTab { get; set; }

        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Tab && AllowInternalTab && NextFieldStart() >= 0)
                return true;
            return base.IsInputKey(keyData);
        }

        private int NextFieldStart()
        {
            if (fieldCount < 2 || separators[1].Length == 0)
                return -1;
            int next = Text.IndexOf(separators[1], SelectionStart, StringComparison.Ordinal);
            return next < 0 ? -1 : next + separators[1].Length;
        }

        public void SetMaxLength(int length) { maxLength = length; }
        public void SetSeparatorText(string text) { for (int i = 1; i < fieldCount; i++) separators[i] = text; }
        public void SetSeparatorText(int index, string text) { separators[index] = text; }
        public void SetRange(int min, int max) { for (int i = 0; i < fieldCount; i++) SetRange(i, min, max); }
        public void SetRange(int field, int min, int max) { minimum[field] = min; maximum[field] = max; }
        public void SetValueFormat(ValueFormat valueFormat) { format = valueFormat; }
        public void SetLeadingZeros(bool zeros) { leadingZeros = zeros; }
        public void SetCasing(CharacterCasing casing) { CharacterCasing = casing; }
        public void AddCedeFocusKey(KeyEventArgs key) { cedeFocusKeys.Add(key); }

        /// <summary>The field values of the text, each held to its range and shown in the field format.</summary>
        public string[] GetFieldTexts()
        {
            string rest = Text.Substring(Math.Min(separators[0].Length, Text.Length));
            string[] texts = new string[fieldCount];
            for (int i = 0; i < fieldCount; i++)
            {
                string sep = separators[i + 1];
                int end = sep.Length > 0 ? rest.IndexOf(sep, StringComparison.Ordinal) : -1;
                string field = end < 0 ? rest : rest.Substring(0, end);
                rest = end < 0 ? string.Empty : rest.Substring(end + sep.Length);
                texts[i] = FormatField(i, field.Trim());
            }
            return texts;
        }

        private string FormatField(int index, string field)
        {
            if (field.Length == 0) return field;
            NumberStyles style = format == ValueFormat.Hexadecimal ? NumberStyles.HexNumber : NumberStyles.Integer;
            if (!int.TryParse(field, style, CultureInfo.InvariantCulture, out int value)) return field;
            value = Math.Max(minimum[index], Math.Min(maximum[index], value));
            string text = format == ValueFormat.Hexadecimal ? value.ToString("X") : value.ToString(CultureInfo.InvariantCulture);
            return leadingZeros ? text.PadLeft(maxLength, '0') : text;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab && AllowInternalTab && NextFieldStart() >= 0)
            {
                SelectionStart = NextFieldStart();
                e.SuppressKeyPress = true;
                return;
            }
            // A cede-focus key is typed as the next separator.
            if (cedeFocusKeys.Exists(k => k.KeyCode == e.KeyCode) && fieldCount > 1)
            {
                SelectedText = separators[1];
                e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            string[] texts = GetFieldTexts();
            string joined = separators[0];
            for (int i = 0; i < fieldCount; i++) joined += texts[i] + separators[i + 1];
            if (Text.Length > 0) Text = joined;
            base.OnLeave(e);
        }
    }
}
