/*
 * Builds a grid of labelled text boxes, with one block per DUT and one column per supplied name,
 * then writes what the user typed into global variables when the button is pressed. LoadCustomForm
 * must run before the button is clicked: it fills the shared text box and label lists in DUT-major
 * order and records the names and DUT count that button1_Click reads back. The click handler
 * publishes each name in two ways: once as a combined value across all DUTs, and once per DUT
 * under a numbered name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CYSAVO.QSPRWCNUtility.UI_Tests
{
    public partial class SetGlobalVariables : Form
    {
        /// <summary>
        /// Filled DUT by DUT, so the box for DUT d and name i sits at index d * names + i.
        /// </summary>
        List<TextBox> listOfTextBoxs = new List<TextBox>();
        /// <summary>
        /// Holds only the per-name labels, not the DUT header labels, so its count is DUTs times
        /// names.
        /// </summary>
        List<Label> listOfLabels = new List<Label>();
        string[] textToDisplay;
        int numberOfDUTs = 1;

        public SetGlobalVariables()
        {
            InitializeComponent();
        }
        
        public void LoadCustomForm(string[] selectTexts,int numOfDUTs)
        {
            textToDisplay = selectTexts;
            TextBox textboxLabel = new TextBox();
            numberOfDUTs = numOfDUTs;
            // Max throws InvalidOperationException on an empty array; the result is used only to
            // widen the window.
            int maxLength = selectTexts.Max(l => l.Length);  
            TextBox newTextBox = new TextBox();
            Label newLabel = new Label();
            int xCordinateStep = 20;
            int yCordinateStep = 30;
            int xMaximumSpace = 120;
            int xCord = 0;
            int yCord = 0;
            int buttonHeight = 60;
            for (int j = 0; j < numOfDUTs;j++ )
            {
                newLabel = new Label();
                
                newLabel.Text = "DUT -"+(j+1);
                newLabel.Font = new Font(newLabel.Font.Name, 11, FontStyle.Bold);

                newLabel.Location = new Point(xCordinateStep, xCord + 10);
                // xCord tracks the vertical offset and yCord the horizontal one; each DUT block
                // moves down 30 for its header, then 50 more after its row of boxes.
                xCord += yCordinateStep;
                this.Controls.Add(newLabel);
                yCord = 0;
                for (int i = 0; i < selectTexts.Length; i++)
                {
                    newTextBox = new TextBox();
                    newLabel = new Label();
                    newLabel.Text = selectTexts[i];
                    newLabel.Font = new Font(newLabel.Font.Name,10, FontStyle.Bold);                   
                    newLabel.Location = new Point(xCordinateStep + yCord, xCord + 10);

                    newLabel.ForeColor = Color.SaddleBrown;
                   
                    newTextBox.AutoSize = true;
                    newTextBox.Location = new Point(xCordinateStep + yCord, xCord + yCordinateStep);

                    // Each name's column sits 120 pixels right of the previous one.
                    yCord += xMaximumSpace;

                    this.Controls.Add(newLabel);
                    this.Controls.Add(newTextBox);
                    listOfTextBoxs.Add(newTextBox);
                    listOfLabels.Add(newLabel);


                }
                xCord += 50;
            }

            buttonSetGlobals.Location = new Point(xCordinateStep, xCord + xCordinateStep);
            // With three names yCord ends at 360, so the button is 340 wide and spans the columns.
            buttonSetGlobals.Size = new Size(yCord - xCordinateStep, buttonHeight);
            this.ClientSize = new System.Drawing.Size((maxLength * selectTexts.Length) + (xMaximumSpace) * selectTexts.Length, xCord + 80);
            
        }
        private void button1_Click(object sender, EventArgs e)
        {
            int textBoxCounter = 0;
            // Equals the number of names, which is the stride from one DUT's box for a name to the
            // next DUT's; a DUT count of zero makes this divide by zero.
            int numberOfInstancesPerTechnology = listOfLabels.Count / numberOfDUTs;
            string separaterValue = "%^&";
            int textBoxItr=0;
            for (var j = 0; j < textToDisplay.Length; j++)
            {
                StringBuilder strCollector = new StringBuilder();
                textBoxItr = j;
                for (var i = 0; i < numberOfDUTs; i++)
                {
                    // With three names and three DUTs, name 1 reads boxes 1, 4 and 7.
                    strCollector.Append(listOfTextBoxs[textBoxItr].Text);
                    textBoxItr += numberOfInstancesPerTechnology;
                    if (i < numberOfDUTs - 1)
                    {
                        strCollector.Append(separaterValue);    
                    }
                   
                }
                // Values are joined with "%^&", with no separator after the last DUT.
                GlobalVariable.SetGlobalVariable(textToDisplay[j], strCollector.ToString());
            }

            for (var j = 0; j < numberOfDUTs; j++)
            {
                for (var i = 0; i < numberOfInstancesPerTechnology; i++)
                {
                    // Label text comes from the first DUT's row, since every row repeats the same
                    // names; the suffix is the 1-based DUT number, so "A" for DUT 2 becomes "A_2".
                    GlobalVariable.SetGlobalVariable(listOfLabels[i].Text + "_" + (j + 1), listOfTextBoxs[textBoxCounter].Text);
                    textBoxCounter++;
                }
            }
        }
    }
}
