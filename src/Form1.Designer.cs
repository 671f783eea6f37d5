using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    partial class Form1
    {
        private void InitializeComponent()
        {
            this.folderLabel = new Label();
            this.folderTextBox = new TextBox();
            this.browseButton = new Button();
            this.inputLabel = new Label();
            this.inputComboBox = new ComboBox();
            this.outputLabel = new Label();
            this.outputComboBox = new ComboBox();
            this.unidentifiedCheckBox = new CheckBox();
            this.slotLabel = new Label();
            this.slotNumericUpDown = new NumericUpDown();
            this.convertButton = new Button();
            this.folderLabel.AutoSize = true;
            this.folderLabel.Location = new Point(12, 15);
            this.folderLabel.Text = "Tables folder";
            this.folderTextBox.Location = new Point(120, 12);
            this.folderTextBox.Size = new Size(200, 20);
            this.browseButton.Location = new Point(326, 10);
            this.browseButton.Size = new Size(30, 23);
            this.browseButton.Text = "...";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            this.inputLabel.AutoSize = true;
            this.inputLabel.Location = new Point(12, 42);
            this.inputLabel.Text = "Input code page";
            this.inputComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.inputComboBox.Items.AddRange(new object[] { "949", "65001", "1252", "874" });
            this.inputComboBox.Location = new Point(120, 39);
            this.outputLabel.AutoSize = true;
            this.outputLabel.Location = new Point(12, 69);
            this.outputLabel.Text = "Output code page";
            this.outputComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.outputComboBox.Items.AddRange(new object[] { "949", "65001", "1252", "874" });
            this.outputComboBox.Location = new Point(120, 66);
            this.unidentifiedCheckBox.AutoSize = true;
            this.unidentifiedCheckBox.Checked = true;
            this.unidentifiedCheckBox.Location = new Point(12, 95);
            this.unidentifiedCheckBox.Text = "Unidentified";
            this.slotLabel.AutoSize = true;
            this.slotLabel.Location = new Point(120, 96);
            this.slotLabel.Text = "Slot count (-1: own)";
            this.slotNumericUpDown.Location = new Point(230, 93);
            this.slotNumericUpDown.Maximum = 4;
            this.slotNumericUpDown.Minimum = -1;
            this.slotNumericUpDown.Size = new Size(40, 20);
            this.slotNumericUpDown.Value = -1;
            this.convertButton.Location = new Point(281, 91);
            this.convertButton.Text = "Convert";
            this.convertButton.Click += new System.EventHandler(this.convertButton_Click);
            this.ClientSize = new Size(368, 126);
            this.Controls.AddRange(new Control[] {
                this.folderLabel,
                this.folderTextBox,
                this.browseButton,
                this.inputLabel,
                this.inputComboBox,
                this.outputLabel,
                this.outputComboBox,
                this.unidentifiedCheckBox,
                this.slotLabel,
                this.slotNumericUpDown,
                this.convertButton
            });
            this.Text = "itemInfo.lua";
        }

        private Label folderLabel;
        private TextBox folderTextBox;
        private Button browseButton;
        private Label inputLabel;
        private ComboBox inputComboBox;
        private Label outputLabel;
        private ComboBox outputComboBox;
        private CheckBox unidentifiedCheckBox;
        private Label slotLabel;
        private NumericUpDown slotNumericUpDown;
        private Button convertButton;
    }
}
