using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RALNOZA.QTMApplication.TestConditions
{
    /// <summary>
    /// The condition editor the pre-, post- and scenario-condition dialogs share: a grid of the
    /// conditions (name and condition text) and the formula that joins them by name with And, Or,
    /// Not and parentheses (as ConditionMgr evaluates it).
    /// </summary>
    public class FormulaBuilderUC : UserControl
    {
        private readonly DataGridView conditionGrid = new DataGridView();
        private readonly TextBox txtExpression = new TextBox();
        private readonly Label lblExpression = new Label();
        private readonly List<BaseCondition> conditions = new List<BaseCondition>();

        public FormulaBuilderUC()
        {
            conditionGrid.Dock = DockStyle.Fill;
            conditionGrid.ReadOnly = true;
            conditionGrid.AllowUserToAddRows = false;
            conditionGrid.AllowUserToDeleteRows = false;
            conditionGrid.MultiSelect = false;
            conditionGrid.RowHeadersVisible = false;
            conditionGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            conditionGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            conditionGrid.Columns.Add("Name", "Name");
            conditionGrid.Columns.Add("Condition", "Condition");
            conditionGrid.Columns[0].FillWeight = 20;

            lblExpression.Text = "Formula:";
            lblExpression.Dock = DockStyle.Bottom;
            lblExpression.Height = 16;
            txtExpression.Dock = DockStyle.Bottom;

            Controls.Add(conditionGrid);
            Controls.Add(lblExpression);
            Controls.Add(txtExpression);
        }

        /// <summary>The formula, e.g. "(C1 And C2) Or Not C3".</summary>
        public string Expression
        {
            get { return txtExpression.Text; }
            set { txtExpression.Text = value ?? ""; }
        }

        public int NumberOfConditions
        {
            get { return conditions.Count; }
        }

        /// <summary>The condition of the selected grid row, or null.</summary>
        public BaseCondition SelectedCondition
        {
            get
            {
                DataGridViewRow row = conditionGrid.CurrentRow;
                return row == null || row.Index >= conditions.Count ? null : conditions[row.Index];
            }
        }

        /// <summary>Selects the condition's row; a condition not in the grid clears the selection.</summary>
        public BaseCondition HighlightedCondition
        {
            get { return SelectedCondition; }
            set
            {
                int index = conditions.IndexOf(value);
                if (index < 0)
                {
                    conditionGrid.ClearSelection();
                    return;
                }
                conditionGrid.CurrentCell = conditionGrid.Rows[index].Cells[0];
                conditionGrid.Rows[index].Selected = true;
            }
        }

        public void AddGridSelectionChangeHandler(EventHandler handler)
        {
            conditionGrid.SelectionChanged += handler;
        }

        public void AddCondition(BaseCondition condition)
        {
            conditions.Add(condition);
            conditionGrid.Rows.Add(condition.Name, condition.ConditionString);
        }

        public void RemoveCondition(BaseCondition condition)
        {
            int index = conditions.IndexOf(condition);
            if (index < 0)
                return;
            conditions.RemoveAt(index);
            conditionGrid.Rows.RemoveAt(index);
        }

        public BaseCondition GetCondition(int index)
        {
            return conditions[index];
        }

        public BaseCondition GetCondition(string name)
        {
            return conditions.Find(c => c.Name == name);
        }

        /// <summary>The grid shows the conditions' names and texts as they are now.</summary>
        public void UpdateConditionStrings()
        {
            for (int i = 0; i < conditions.Count; i++)
            {
                conditionGrid.Rows[i].Cells[0].Value = conditions[i].Name;
                conditionGrid.Rows[i].Cells[1].Value = conditions[i].ConditionString;
            }
        }

        /// <summary>
        /// Checks the formula: conditions of the grid joined by And/Or, each may be negated by Not
        /// or grouped in parentheses. A fault is shown and gives false; with showSuccess a correct
        /// formula is reported too.
        /// </summary>
        public bool CheckSyntax(bool showSuccess)
        {
            List<string> tokens = new List<string>();
            foreach (Match m in Regex.Matches(Expression, @"\(|\)|[^\s()]+"))
                tokens.Add(m.Value);
            int pos = 0;
            string error = null;
            if (tokens.Count == 0)
                error = "The formula is empty.";
            else if (!ParseOr(tokens, ref pos, ref error) || pos != tokens.Count)
                error = error ?? "Unexpected '" + tokens[pos] + "' in the formula.";
            if (error != null)
            {
                AppMessageDialog.Show(error, "QSPR - Formula Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                return false;
            }
            if (showSuccess)
                AppMessageDialog.Show("The formula is correct.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Information);
            return true;
        }

        private bool ParseOr(List<string> tokens, ref int pos, ref string error)
        {
            if (!ParseTerm(tokens, ref pos, ref error))
                return false;
            while (pos < tokens.Count && (IsOperator(tokens[pos], "AND") || IsOperator(tokens[pos], "OR")))
            {
                pos++;
                if (!ParseTerm(tokens, ref pos, ref error))
                    return false;
            }
            return true;
        }

        private bool ParseTerm(List<string> tokens, ref int pos, ref string error)
        {
            if (pos >= tokens.Count)
            {
                error = "The formula ends where a condition is expected.";
                return false;
            }
            string token = tokens[pos++];
            if (IsOperator(token, "NOT"))
                return ParseTerm(tokens, ref pos, ref error);
            if (token == "(")
            {
                if (!ParseOr(tokens, ref pos, ref error))
                    return false;
                if (pos >= tokens.Count || tokens[pos] != ")")
                {
                    error = "A ')' is missing in the formula.";
                    return false;
                }
                pos++;
                return true;
            }
            if (GetCondition(token) == null)
            {
                error = "Condition " + token + " does not exist.";
                return false;
            }
            return true;
        }

        private static bool IsOperator(string token, string op)
        {
            return string.Equals(token, op, StringComparison.OrdinalIgnoreCase);
        }
    }
}
