// Stand-in for PresentationControls (the CheckBoxComboBox control), which no registry serves:
// a combo box whose items each carry a check; choosing an item toggles its check, and the text
// shows the checked items joined by ", ".
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PresentationControls
{
    public class CheckBoxComboBoxItem
    {
        private readonly CheckBoxComboBox owner;
        private bool isChecked;

        public CheckBoxComboBoxItem(CheckBoxComboBox owner, string text)
        {
            this.owner = owner;
            Text = text;
            Visible = true;
        }

        public string Text { get; set; }
        public bool Visible { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                owner.OnItemCheckChanged();
            }
        }
    }

    public class CheckBoxComboBox : ComboBox
    {
        private readonly List<CheckBoxComboBoxItem> checkBoxItems = new List<CheckBoxComboBoxItem>();

        /// <summary>One checked item for each entry of Items, in the same order.</summary>
        public List<CheckBoxComboBoxItem> CheckBoxItems
        {
            get
            {
                bool same = checkBoxItems.Count == Items.Count;
                for (int i = 0; same && i < Items.Count; i++)
                    same = checkBoxItems[i].Text == Convert.ToString(Items[i]);
                if (!same)
                {
                    checkBoxItems.Clear();
                    foreach (object item in Items)
                        checkBoxItems.Add(new CheckBoxComboBoxItem(this, Convert.ToString(item)));
                }
                return checkBoxItems;
            }
        }

        /// <summary>The texts of the checked items, joined by ", ".</summary>
        public string CheckedText
        {
            get
            {
                List<string> texts = new List<string>();
                foreach (CheckBoxComboBoxItem item in checkBoxItems)
                    if (item.Checked && item.Visible) texts.Add(item.Text);
                return string.Join(", ", texts.ToArray());
            }
        }

        public override string Text
        {
            get { return checkBoxItems.Count > 0 ? CheckedText : base.Text; }
            set { base.Text = value; }
        }

        internal void OnItemCheckChanged()
        {
            OnTextChanged(EventArgs.Empty);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            int index = SelectedIndex;
            if (index >= 0 && index < CheckBoxItems.Count)
                CheckBoxItems[index].Checked = !CheckBoxItems[index].Checked;
            base.OnSelectionChangeCommitted(e);
        }
    }
}
