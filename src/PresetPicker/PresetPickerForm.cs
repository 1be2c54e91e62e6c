/*
 * Modal dialog whose drop-down lists four separator presets; the preset's index in the combo box
 * is its index into PresetValues, so the two arrays must stay the same length and order.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PresetPicker
{
	/// <summary>
	/// Modal choice of the separator for the delimited export. Accepted is true only when Aceptar
	/// closed it, and SelectedValue is the separator of the chosen preset.
	/// </summary>
	internal class PresetPickerForm : Form
	{
		private static readonly string[] PresetNames = { "Coma ( , )", "Punto y coma ( ; )", "Tabulador", "Espacio" };

		private static readonly string[] PresetValues = { ",", ";", "\t", " " };

		private Label presetLabel;

		private ComboBox presetComboBox;

		private Button acceptButton;

		private Button cancelButton;

		public PresetPickerForm()
		{
			InitializeComponent();
			presetComboBox.Items.AddRange(PresetNames);
			// Starting at index 0 keeps SelectedValue valid before any choice is made, giving a
			// comma.
			presetComboBox.SelectedIndex = 0;
		}

		public bool Accepted
		{
			get { return DialogResult == DialogResult.OK; }
		}

		public string SelectedValue
		{
			get { return PresetValues[presetComboBox.SelectedIndex]; }
		}

		private void InitializeComponent()
		{
			presetLabel = new Label();
			presetComboBox = new ComboBox();
			acceptButton = new Button();
			cancelButton = new Button();
			SuspendLayout();
			presetLabel.AutoSize = true;
			presetLabel.Location = new Point(12, 15);
			presetLabel.Name = "presetLabel";
			presetLabel.Text = "Separador:";
			presetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			presetComboBox.Location = new Point(90, 12);
			presetComboBox.Name = "presetComboBox";
			presetComboBox.Size = new Size(160, 21);
			acceptButton.DialogResult = DialogResult.OK;
			acceptButton.Location = new Point(94, 48);
			acceptButton.Name = "acceptButton";
			acceptButton.Size = new Size(75, 25);
			acceptButton.Text = "Aceptar";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(175, 48);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new Size(75, 25);
			cancelButton.Text = "Cancelar";
			AcceptButton = acceptButton;
			CancelButton = cancelButton;
			ClientSize = new Size(264, 85);
			Controls.Add(presetLabel);
			Controls.Add(presetComboBox);
			Controls.Add(acceptButton);
			Controls.Add(cancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "PresetPickerForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Separador de columnas";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
