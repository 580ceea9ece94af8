/*
 * Provides a grid combo-box cell whose editor is a checked combo box, with the cell value held as
 * a comma-separated string of checked item texts. When editing starts, the value is copied into
 * the editor, combined comma entries are stripped, blank or comma items are hidden, and the items
 * named in the value are checked. GetValue adds unseen value strings to Items so the combo cell
 * can display them.
 */
using System;
using System.Windows.Forms;
using log4net;
using PresentationControls;

namespace EasyConnect.SupportControls
{
    public class CheckedComboBoxCell : DataGridViewComboBoxCell
    {

        public CheckedComboBoxCell()
            : base()
        {

        }

        /// <summary>
        /// The value is split on commas and each part is trimmed before matching. For example, "A,
        /// B" gives ["A", " B"], so items "A" and "B" end up checked.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            CheckedComboBoxEditingControl ec = this.DataGridView.EditingControl as CheckedComboBoxEditingControl;

            try
            {
                ec.Text = Convert.ToString(this.Value);
                string[] cbcs = Convert.ToString(this.Value).Split(',');
                // Walks backward so that RemoveAt does not shift indices that are still to be
                // visited; index 0 is never examined.
                for (int index = ec.Items.Count - 1; index > 0; index--)
                {
                    if (Convert.ToString(ec.Items[index]).Contains(","))
                        ec.Items.RemoveAt(index);
                }
                for (int i = 0; i <= ec.CheckBoxItems.Count; i++)
                {
                    CheckBoxComboBoxItem checkBoxComboBoxItem = ec.CheckBoxItems[i];
                    if (string.IsNullOrEmpty(checkBoxComboBoxItem.Text) ||
                        checkBoxComboBoxItem.Text.Contains(","))
                    {
                        checkBoxComboBoxItem.Visible = false;
                    }

                    // Each item is unchecked before matching, so checks from an earlier edit don't
                    // carry over into this row.
                    checkBoxComboBoxItem.Checked = false;
                    foreach (var ccbx in cbcs)
                    {
                        if (checkBoxComboBoxItem.Text == ccbx.Trim())
                        {
                            checkBoxComboBoxItem.Checked = true;
                            break;
                        }
                    }
                }
            }
            catch (ArgumentOutOfRangeException) { }
        }

        public override Type EditType
        {
            get { return typeof(CheckedComboBoxEditingControl); }
        }
       
        public override object DefaultNewRowValue
        {
            get { return null; }
        }

        /// <summary>
        /// A stored value missing from Items is added before it is returned; for example, "A, B"
        /// becomes an item itself. Empty values are not added.
        /// </summary>
        protected override object GetValue(int rowIndex)
        {
            String vVal = Convert.ToString(base.GetValue(rowIndex));
            if (!this.Items.Contains(vVal) && !string.IsNullOrEmpty(vVal))
                this.Items.Add(vVal);
            return vVal;
        }
    }
}
