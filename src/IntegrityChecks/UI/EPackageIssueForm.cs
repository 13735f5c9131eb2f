/*
 * Shows the found EPackage problems as numbered lines such as "1 Tagged value 'NS_URI' will be
 * added to EPackage 'Core'." in a read-only text box; the Resolve button closes the form with OK,
 * which makes the caller run the repair, while the Close button returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EmfAddin.IntegrityChecks.Core;
using System.Text;

namespace EmfAddin.IntegrityChecks.UI
{
    public partial class EPackageIssueForm : Form
    {
        public EPackageIssueForm(IList<EPackageTaggedValueProblem> problems)
        {
            InitializeComponent();
            StringBuilder builder = new StringBuilder();

            int count = 0;
            foreach (EPackageTaggedValueProblem problem in problems)
            {
                builder.Append(++count);
                builder.Append(" Tagged value '");
                builder.Append(problem.MissingTaggedValue);
                builder.Append("' will be added to ");
                builder.Append("EPackage");
                builder.Append(" '");
                builder.Append(problem.Name);
                builder.Append("'.");
                builder.Append(Environment.NewLine);
            }
            problemTextBox.Text = builder.ToString();
        }

        private void resolveButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
