/*
 * Edits one colon-separated value, such as "1:8:30:0", through four drop-down lists. Each list is
 * filled with the integers in the range held by the matching TextBoxRange in SelectedValues, so
 * assigning SelectedValues rebuilds the choices. SelectedValue reads the four texts joined by
 * colons, or writes them back from such a string. Only the first list is wired to trigger
 * validation when its choice changes.
 */
using System;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using System.Collections;
using EasyConnect;

namespace EasyConnect.SupportControls
{
    public partial class UCDayTimeCell : UserControl
    {
        /// <summary>
        /// Holds the TextBoxRange objects, one per drop-down in order; it starts empty, so the
        /// lists start with no items.
        /// </summary>
        private ArrayList values = new ArrayList(4);
        public string SelectedValue
        {
            get
            {
              // Empty selections still keep their colons, so ":::" comes back when nothing is
              // chosen.
              return this.cmbFirst.Text+":"+this.cmbSecond.Text+":"+this.cmbthird.Text+":"+this.cmbFourth.Text;
            }
            set
            {
                if (value.Contains(":"))
                {
                    string[] strs = value.Split(':');
                    // Input that does not split into exactly four parts is ignored; for example,
                    // "1:2:3" gives three parts and changes nothing.
                    if (strs.Length == 4)
                    {
                        cmbFirst.Text = strs[0];
                        cmbSecond.Text = strs[1];
                        cmbthird.Text = strs[2];
                        cmbFourth.Text = strs[3];
                    }

                }
            }
        }
        /// <summary>
        /// Assigning a new list refills the drop-downs from it through FillCmbDay.
        /// </summary>
        public ArrayList SelectedValues
        {
            get
            {
                return values;
            }
            set
            {
                // The list is kept as given, so later edits to it appear in the drop-downs only
                // when FillCmbDay runs again.
                values = value;
                FillCmbDay();
            }
        }
        public UCDayTimeCell(string[] values)
        {
            InitializeComponent();
            FillCmbDay();
        }
        public UCDayTimeCell()
        {
            InitializeComponent();
            FillCmbDay();
        }

        private void FillCmbDay()
        {
            this.cmbFirst.Items.Clear();
            this.cmbSecond.Items.Clear();
            this.cmbthird.Items.Clear();
            this.cmbFourth.Items.Clear();
            // Entries past the fourth are ignored, and with fewer than four ranges the remaining
            // lists stay empty; any entry that is not a TextBoxRange makes the cast throw.
            for (int i=0;i<SelectedValues.Count;i++)
            {
                if (i == 0)
                {
                    TextBoxRange  RangeObj= (TextBoxRange)SelectedValues[i];
                    int counter = Convert.ToInt32(RangeObj.minRange);
                    // Both bounds are inclusive: a range from 0 to 23 adds the 24 items 0 through
                    // 23, and when minRange exceeds maxRange the list stays empty.
                    while (counter <= Convert.ToInt32(RangeObj.maxRange))
                    {
                        this.cmbFirst.Items.Add(counter);
                        counter++;
                    }
                }
                else if (i== 1)
                {
                    TextBoxRange RangeObj = (TextBoxRange)SelectedValues[i];
                    int counter = Convert.ToInt32(RangeObj.minRange);
                    while (counter <= Convert.ToInt32(RangeObj.maxRange))
                    {
                        this.cmbSecond.Items.Add(counter);
                        counter++;
                    }
                }
                else if (i == 2)
                {
                    TextBoxRange RangeObj = (TextBoxRange)SelectedValues[i];
                    int counter = Convert.ToInt32(RangeObj.minRange);
                    while (counter <= Convert.ToInt32(RangeObj.maxRange))
                    {
                        this.cmbthird.Items.Add(counter);
                        counter++;
                    }
                }
                else if (i == 3)
                {
                    TextBoxRange RangeObj = (TextBoxRange)SelectedValues[i];
                    int counter = Convert.ToInt32(RangeObj.minRange);
                    while (counter <= Convert.ToInt32(RangeObj.maxRange))
                    {
                        this.cmbFourth.Items.Add(counter);
                        counter++;
                    }
                }
            }
            
        }

        private void cmbDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs the container's validation each time the first list's selection changes.
            this.Validate();
        }

        private void dtTime_ValueChanged(object sender, EventArgs e)
        {
            this.Validate();
        }
    }
}
