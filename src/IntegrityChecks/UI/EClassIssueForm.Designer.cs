namespace EmfAddin.IntegrityChecks.UI
{
	public partial class EClassIssueForm : global::System.Windows.Forms.Form
	{
		/// <summary>
		///В переменной указывается, требуется ли очистка ресурсов.
		/// </summary>
		private global::System.ComponentModel.IContainer components;

		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::EmfAddin.IntegrityChecks.UI.EClassIssueForm));
			this.tableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
			this.buttonFlowLayoutPanel = new global::System.Windows.Forms.FlowLayoutPanel();
			this.closeButton = new global::System.Windows.Forms.Button();
			this.resolveButton = new global::System.Windows.Forms.Button();
			this.problemTextBox = new global::System.Windows.Forms.TextBox();
			this.tableLayoutPanel.SuspendLayout();
			this.buttonFlowLayoutPanel.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel.Controls.Add(this.buttonFlowLayoutPanel, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.problemTextBox, 0, 0);
			this.tableLayoutPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new global::System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Margin = new global::System.Windows.Forms.Padding(2);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.Size = new global::System.Drawing.Size(337, 223);
			this.tableLayoutPanel.TabIndex = 0;
			this.buttonFlowLayoutPanel.AutoSize = true;
			this.buttonFlowLayoutPanel.Controls.Add(this.closeButton);
			this.buttonFlowLayoutPanel.Controls.Add(this.resolveButton);
			this.buttonFlowLayoutPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.buttonFlowLayoutPanel.FlowDirection = global::System.Windows.Forms.FlowDirection.RightToLeft;
			this.buttonFlowLayoutPanel.Location = new global::System.Drawing.Point(3, 193);
			this.buttonFlowLayoutPanel.Name = "buttonFlowLayoutPanel";
			this.buttonFlowLayoutPanel.Size = new global::System.Drawing.Size(331, 27);
			this.buttonFlowLayoutPanel.TabIndex = 0;
			this.closeButton.AutoSize = true;
			this.closeButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new global::System.Drawing.Point(286, 2);
			this.closeButton.Margin = new global::System.Windows.Forms.Padding(2);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new global::System.Drawing.Size(43, 23);
			this.closeButton.TabIndex = 1;
			this.closeButton.Text = "&Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.resolveButton.AutoSize = true;
			this.resolveButton.Location = new global::System.Drawing.Point(226, 2);
			this.resolveButton.Margin = new global::System.Windows.Forms.Padding(2);
			this.resolveButton.Name = "resolveButton";
			this.resolveButton.Size = new global::System.Drawing.Size(56, 23);
			this.resolveButton.TabIndex = 0;
			this.resolveButton.Text = "&Resolve";
			this.resolveButton.UseVisualStyleBackColor = true;
			this.resolveButton.Click += new global::System.EventHandler(this.resolveButton_Click);
			this.problemTextBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.problemTextBox.Location = new global::System.Drawing.Point(2, 2);
			this.problemTextBox.Margin = new global::System.Windows.Forms.Padding(2);
			this.problemTextBox.Multiline = true;
			this.problemTextBox.Name = "problemTextBox";
			this.problemTextBox.ReadOnly = true;
			this.problemTextBox.Size = new global::System.Drawing.Size(333, 186);
			this.problemTextBox.TabIndex = 1;
			base.AcceptButton = this.resolveButton;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.closeButton;
			base.ClientSize = new global::System.Drawing.Size(337, 223);
			base.Controls.Add(this.tableLayoutPanel);
			base.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Margin = new global::System.Windows.Forms.Padding(2);
			base.MinimizeBox = false;
			base.Name = "EClassIssueForm";
			base.ShowInTaskbar = false;
			base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "EClass Issues to Resolve";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.buttonFlowLayoutPanel.ResumeLayout(false);
			this.buttonFlowLayoutPanel.PerformLayout();
			base.ResumeLayout(false);
		}

		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

		private global::System.Windows.Forms.FlowLayoutPanel buttonFlowLayoutPanel;

		private global::System.Windows.Forms.Button resolveButton;

		private global::System.Windows.Forms.Button closeButton;

		private global::System.Windows.Forms.TextBox problemTextBox;
	}
}
