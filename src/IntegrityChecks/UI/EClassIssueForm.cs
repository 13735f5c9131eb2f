/*
 * Shows the EClass stereotype problems in a read-only text box as a numbered list. The user
 * confirms the removal by closing the dialog with OK, or declines it with Cancel.
 */
using EmfAddin.IntegrityChecks.Core;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;

namespace EmfAddin.IntegrityChecks.UI
{
    public partial class EClassIssueForm : Form
    {
        public EClassIssueForm(IList<EClassStereotypeProblem> problems)
        {
            // This must run first, because it creates problemTextBox, which is filled at the end
            // of the constructor.
            InitializeComponent();
            StringBuilder text = new StringBuilder();
            int index = 0;
            foreach (EClassStereotypeProblem problem in problems)
            {
                // The pre-increment numbers lines from 1, so the first line reads "1: Stereotype
                // 'EClass' will be removed from <Type> '<Name>' with ID <ElementID>.".
                text.Append(++index);
                text.Append(": Stereotype 'EClass' will be removed from ");
                text.Append(problem.Type);
                text.Append(" '");
                text.Append(problem.Name);
                text.Append("' with ID ");
                text.Append(problem.ElementID);
                text.Append(".");
                text.Append(Environment.NewLine);
            }
            // An empty list leaves the box blank. A null list throws in the foreach.
            problemTextBox.Text = text.ToString();
        }

        private void resolveButton_Click(object sender, EventArgs e)
        {
            // Setting OK here is what tells the code that called ShowDialog to apply the removals.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
