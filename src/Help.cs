/*
 * Builds a fixed-size, non-resizable rules dialog that is centred on its parent and filled by one
 * docked label holding the rules text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace счет2
{
	/// <summary>
	/// The rules dialog that the main window's «Правила» button opens.
	/// </summary>
	public class Help : Form
	{
		private IContainer components = null;
		private Label label_rules;
		
		public Help()
		{
			InitializeComponent();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		void InitializeComponent()
		{
			label_rules = new Label();
			SuspendLayout();
			
			label_rules.Dock = DockStyle.Fill;
			label_rules.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
			label_rules.Name = "label_rules";
			label_rules.Padding = new Padding(12);
			label_rules.TabIndex = 0;
			label_rules.Text = "Напиши, сколько примеров ты сумеешь решить.\n\n" +
				"Выбери действие: сложение, вычитание, умножение или деление.\n\n" +
				"Впиши ответ и нажми Enter. Одна ошибка заканчивает игру, и ты увидишь правильный ответ.\n\n" +
				"Решишь все примеры — время появится под кнопкой действия.\n\n" +
				"Ползунок выбирает числа: от 1 до 10 или от 1 до 100.\n\n" +
				"Галочка «Звук» включает и выключает звук.";
			
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb(192, 255, 255);
			ClientSize = new Size(520, 360);
			Controls.Add(label_rules);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "Help";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Правила";
			ResumeLayout(false);
		}
	}
}
