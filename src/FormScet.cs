/*
 * Runs a mental-arithmetic drill in a Windows Forms window. A mode button calls start, which locks
 * the question-count box, hides the mode buttons and calls think to pose the first problem. Each
 * correct answer confirmed with Enter advances the progress bar and poses the next problem, while
 * any wrong answer ends the round through gameover. After the last correct answer, gamewins marks
 * the mode as passed. Both endings go through done, which restores the buttons, formats the
 * elapsed time and shows the labels for passed modes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace счет2
{
	public class FormScet : Form
	{
		int min = 1;
		int max = 10;
		/// <summary>
		/// Number of problems posed so far in the current round; think increments it after writing
		/// each question.
		/// </summary>
		int count;
		Random rnd = new Random();
		/// <summary>
		/// Round length, replaced in start by a positive number typed into text_vopros.
		/// </summary>
		int count_max = 7;
		int a, b;
		/// <summary>
		/// Expected result as text, compared by exact string equality with the typed reply.
		/// </summary>
		string answer;
		/// <summary>
		/// Current operation key; gameover overwrites it with an operator symbol for its message,
		/// and the next start sets it again.
		/// </summary>
		string mode = "";
		System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
		
		/// <summary>
		/// Set to "yes" by gamewins for the passed mode and cleared by done once that mode's label
		/// is shown.
		/// </summary>
		string plus;
		string minus;
		string ymnozenie;
		string delenie;
		
		double minyt;
		double sec;
		double total_sec;
		/// <summary>
		/// Time summary built by time and appended to a passed-mode label.
		/// </summary>
		string text = "";
		
		private IContainer components = null;
		private Label label_think;
		private TextBox text_answer;
		private Button button_plus;
		private ProgressBar progress;
		private Button button_minus;
		private Button button_ymnozenie;
		private Button button_delenie;
		private CheckBox box_sound;
		private Label label_plus;
		private Label label_minus;
		private Label label_ymnozenie;
		private Label label_delenie;
		private Button button1;
		private Label label;
		private TrackBar trackBar;
		private Label label2;
		private Label label3;
		private Label label_vopros;
		private Label label1;
		private TextBox text_vopros;
		
		public FormScet()
		{
			InitializeComponent();
			
			
			
			// Position 0 selects the narrow range, with operands from 1 to 10.
			trackBar.Value = 0;
			text_vopros.Text = count_max.ToString();
			text_vopros.Focus();
			text_answer.Enabled = false;
		}
		
		void button_plus_Click(object sender, EventArgs e)
		{
			Sound.play_gong();
			start("plus"); 
			
		}
		void start(string my_mode)
		{
			stopwatch.Start();
			
			int parsed;
			// Zero, negative or non-numeric input keeps the previous count and writes it back into
			// the box, so a round always has at least one problem.
			if (int.TryParse(text_vopros.Text, out parsed) && parsed > 0)
				count_max = parsed;
			else
				text_vopros.Text = count_max.ToString();
			
			text_vopros.Enabled = false;
			
			mode = my_mode;
			button_plus.Visible = false;
			button_minus.Visible = false;
			button_ymnozenie.Visible = false;
			button_delenie.Visible = false;
			
			progress.Visible = true;
			progress.Minimum = 0;
			progress.Maximum = count_max;
			progress.Value = 0;
			
			label_think.Enabled = true;

			text_answer.Enabled = true;
			text_answer.Text = "";
			
			count = 0;
			
			label.Visible = true;
			
			think();
		}
		void think()
		{
			
			
			// The track bar runs 0..1 and widens both operands tenfold per step: 1..10 at 0, 1..100
			// at 1. The upper bound is exclusive, hence the +1.
			a = rnd.Next(min, max * (1 + 9 * trackBar.Value) + 1);
			b = rnd.Next(min, max * (1 + 9 * trackBar.Value) + 1);
			int c;
			if (mode == "plus")
			{
				label_think.Text = a.ToString() + " + " + b.ToString() + " = ";
				answer = (a + b).ToString();
				label.Text = "Сложение";
			}
			if (mode == "minus")
			{
				// Operands are swapped so the difference is never negative; for example, a=3 and
				// b=8 give 8 - 3 = 5.
				if (a < b)
				{
					c = a;
					a = b;
					b = c;
				}
				label_think.Text = a.ToString() + " - " + b.ToString() + " = ";
				answer = (a - b).ToString();
				label.Text = "Вычитание";
			}
			if (mode == "ymnozenie")
			{
				label_think.Text = a.ToString() + " × " + b.ToString() + " = ";
				answer = (a * b).ToString();
				label.Text = "Умножение";
			}
			if (mode == "delenie")
			{
				// The dividend is built as a*b so division is always exact: with a=7 and b=3 the
				// question is 21 : 3 and the answer is 7. Because b is at least 1, the divisor is
				// never zero.
				label_think.Text = (a * b).ToString() + " : " + b.ToString() + " = ";
				answer = a.ToString();
				label.Text = "Деление";
			}
			
			text_answer.Focus();
			
			count++;
		}
		void text_answer_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (text_answer.Text == answer)
				{
					
					// count already includes the problem just answered, so the bar shows how many
					// problems are solved.
					progress.Value = count;
					if (count == count_max)
					{
						gamewins();
						
					}
					else
					{
						text_answer.Text = "";
						think();
					}
				}
				else
					gameover();
			}
		}
		void gameover()
		{
			
			if (mode == "plus")
				mode = " + ";
			if (mode == "minus")
				mode = " - ";
			if (mode == "ymnozenie")
				mode = " × ";
			if (mode == "delenie")
			{
				// Rebuilds the dividend so the message matches the question, for example 21 : 3 =
				// 7.
				a = a * b;
				mode = " : ";
			}
			Sound.play_lost();
			MessageBox.Show("Неправильно! " + a + mode + b + " = " + answer, "");
			
			done();
		}
		void gamewins()
		{
			Sound.play_win();
			stopwatch.Stop();
			
			if (mode == "plus")
				plus = "yes";
			if (mode == "minus")
				minus = "yes";
			if (mode == "ymnozenie")
				ymnozenie = "yes";
			if (mode == "delenie")
				delenie = "yes";
			

			MessageBox.Show("Все ответы правильные!", "");
			done();
		}
		void done()
		{
			button_plus.Visible = true;
			button_minus.Visible = true;
			button_ymnozenie.Visible = true;
			button_delenie.Visible = true;
			progress.Visible = false;
			label_think.Enabled = false;
			text_answer.Enabled = false;
			button_plus.Focus();
			
			text_vopros.Enabled = true;
			
			// time must run before Reset, because it reads the elapsed milliseconds.
			time();
			
			stopwatch.Reset();
			
			if (plus == "yes")
			{
				label_plus.Text = "'Сложение' пройдено\n\n" + text;
				label_plus.Visible = true;
				plus = "";
			}
			if (minus == "yes")
			{
				label_minus.Text = "'Вычитание' пройдено\n\n" + text;
				label_minus.Visible = true;
				minus = "";
			}
			if (ymnozenie == "yes")
			{
				label_ymnozenie.Text = "'Умножение' пройдено\n\n" + text;
				label_ymnozenie.Visible = true;
				ymnozenie = "";
			}
			if (delenie == "yes")
			{
				label_delenie.Text = "'Деление' пройдено\n\n" + text;
				label_delenie.Visible = true;
				delenie = "";
			}
			
			label.Text = "";

		}
		void time()
		{
			// Integer division drops the milliseconds before the split: 125400 ms gives 125 s,
			// which becomes 2 min and 5 s.
			total_sec = stopwatch.ElapsedMilliseconds / 1000;
			minyt = Math.Floor(total_sec / 60);
			sec = total_sec - (minyt * 60);
			text = "Решено " + count_max.ToString() + " задачь\n за " + minyt.ToString() + " мин." + sec.ToString() + " сек.";
		}
		
		void button_minus_Click(object sender, EventArgs e)
		{
			Sound.play_gong();
			start("minus"); 
			
		}
		void button_ymnozenie_Click(object sender, EventArgs e)
		{
			Sound.play_gong();
			start("ymnozenie");
			
		}
		void button_delenie_Click(object sender, EventArgs e)
		{
			Sound.play_gong();
			start("delenie");
			
		}
		void box_sound_CheckedChanged(object sender, EventArgs e)
		{
			if (box_sound.Checked)
			{
				Sound.sound_on();
				box_sound.Text = "Звук есть";
			}
			else
			{
				Sound.sound_off();
				box_sound.Text = "Звука нет";
			}
			
			// The sound plays after the flag is updated, so it is heard only when sound has just
			// been switched on.
			Sound.play_tada();
		}
		
		void button1_Click(object sender, EventArgs e)
		{
			var h = new Help();
			h.ShowDialog();
			h.Dispose();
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
			var resources = new ComponentResourceManager(typeof(FormScet));
			label_think = new Label();
			text_answer = new TextBox();
			button_plus = new Button();
			progress = new ProgressBar();
			button_minus = new Button();
			button_ymnozenie = new Button();
			button_delenie = new Button();
			box_sound = new CheckBox();
			label_plus = new Label();
			label_minus = new Label();
			label_ymnozenie = new Label();
			label_delenie = new Label();
			button1 = new Button();
			label = new Label();
			trackBar = new TrackBar();
			label2 = new Label();
			label3 = new Label();
			label_vopros = new Label();
			label1 = new Label();
			text_vopros = new TextBox();
			((ISupportInitialize)trackBar).BeginInit();
			SuspendLayout();
			
			label_think.BackColor = Color.White;
			label_think.BorderStyle = BorderStyle.FixedSingle;
			label_think.Font = new Font("Verdana", 48F, FontStyle.Regular, GraphicsUnit.Point, 204);
			label_think.Location = new Point(21, 130);
			label_think.Name = "label_think";
			label_think.Size = new Size(538, 80);
			label_think.TabIndex = 0;
			label_think.TextAlign = ContentAlignment.MiddleCenter;
			
			text_answer.AcceptsReturn = true;
			text_answer.BorderStyle = BorderStyle.FixedSingle;
			text_answer.Font = new Font("Microsoft Sans Serif", 48F, FontStyle.Regular, GraphicsUnit.Point, 204);
			text_answer.Location = new Point(619, 130);
			text_answer.Name = "text_answer";
			text_answer.Size = new Size(186, 80);
			text_answer.TabIndex = 1;
			text_answer.KeyDown += text_answer_KeyDown;
			
			button_plus.BackColor = Color.Cyan;
			button_plus.Font = new Font("Verdana", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			button_plus.Location = new Point(21, 240);
			button_plus.Name = "button_plus";
			button_plus.Size = new Size(130, 44);
			button_plus.TabIndex = 2;
			button_plus.Text = "Сложение";
			button_plus.UseVisualStyleBackColor = false;
			button_plus.Click += button_plus_Click;
			
			progress.Location = new Point(21, 240);
			progress.Name = "progress";
			progress.Size = new Size(538, 44);
			progress.TabIndex = 3;
			progress.Visible = false;
			
			button_minus.BackColor = Color.Cyan;
			button_minus.Font = new Font("Verdana", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			button_minus.Location = new Point(157, 240);
			button_minus.Name = "button_minus";
			button_minus.Size = new Size(130, 44);
			button_minus.TabIndex = 5;
			button_minus.Text = "Вычитание";
			button_minus.UseVisualStyleBackColor = false;
			button_minus.Click += button_minus_Click;
			
			button_ymnozenie.BackColor = Color.Cyan;
			button_ymnozenie.Font = new Font("Verdana", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			button_ymnozenie.Location = new Point(293, 240);
			button_ymnozenie.Name = "button_ymnozenie";
			button_ymnozenie.Size = new Size(130, 44);
			button_ymnozenie.TabIndex = 6;
			button_ymnozenie.Text = "Умножение";
			button_ymnozenie.UseVisualStyleBackColor = false;
			button_ymnozenie.Click += button_ymnozenie_Click;
			
			button_delenie.BackColor = Color.Cyan;
			button_delenie.Font = new Font("Verdana", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			button_delenie.Location = new Point(429, 240);
			button_delenie.Name = "button_delenie";
			button_delenie.Size = new Size(130, 44);
			button_delenie.TabIndex = 7;
			button_delenie.Text = "Деление";
			button_delenie.UseVisualStyleBackColor = false;
			button_delenie.Click += button_delenie_Click;
			
			box_sound.AutoSize = true;
			box_sound.Checked = true;
			box_sound.CheckState = CheckState.Checked;
			box_sound.Location = new Point(729, 12);
			box_sound.Name = "box_sound";
			box_sound.Size = new Size(76, 17);
			box_sound.TabIndex = 8;
			box_sound.Text = "Звук есть";
			box_sound.UseVisualStyleBackColor = true;
			box_sound.CheckedChanged += box_sound_CheckedChanged;
			
			label_plus.BorderStyle = BorderStyle.FixedSingle;
			label_plus.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
			label_plus.ForeColor = Color.FromArgb(192, 0, 192);
			label_plus.Location = new Point(21, 307);
			label_plus.Name = "label_plus";
			label_plus.Size = new Size(130, 129);
			label_plus.TabIndex = 9;
			label_plus.TextAlign = ContentAlignment.MiddleCenter;
			label_plus.Visible = false;
			
			label_minus.BorderStyle = BorderStyle.FixedSingle;
			label_minus.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
			label_minus.ForeColor = Color.FromArgb(192, 0, 192);
			label_minus.Location = new Point(157, 307);
			label_minus.Name = "label_minus";
			label_minus.Size = new Size(130, 129);
			label_minus.TabIndex = 10;
			label_minus.TextAlign = ContentAlignment.MiddleCenter;
			label_minus.Visible = false;
			
			label_ymnozenie.BorderStyle = BorderStyle.FixedSingle;
			label_ymnozenie.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
			label_ymnozenie.ForeColor = Color.FromArgb(192, 0, 192);
			label_ymnozenie.Location = new Point(293, 307);
			label_ymnozenie.Name = "label_ymnozenie";
			label_ymnozenie.Size = new Size(130, 129);
			label_ymnozenie.TabIndex = 11;
			label_ymnozenie.TextAlign = ContentAlignment.MiddleCenter;
			label_ymnozenie.Visible = false;
			
			label_delenie.BorderStyle = BorderStyle.FixedSingle;
			label_delenie.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
			label_delenie.ForeColor = Color.FromArgb(192, 0, 192);
			label_delenie.Location = new Point(429, 307);
			label_delenie.Name = "label_delenie";
			label_delenie.Size = new Size(130, 129);
			label_delenie.TabIndex = 12;
			label_delenie.TextAlign = ContentAlignment.MiddleCenter;
			label_delenie.Visible = false;
			
			button1.BackColor = Color.FromArgb(255, 192, 192);
			button1.Font = new Font("Verdana", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
			button1.Location = new Point(21, 12);
			button1.Name = "button1";
			button1.Size = new Size(130, 44);
			button1.TabIndex = 13;
			button1.Text = "Правила";
			button1.UseVisualStyleBackColor = false;
			button1.Click += button1_Click;
			
			label.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 204);
			label.ForeColor = Color.Red;
			label.Location = new Point(302, 70);
			label.Name = "label";
			label.Size = new Size(130, 44);
			label.TabIndex = 14;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Visible = false;
			
			trackBar.Location = new Point(632, 307);
			trackBar.Maximum = 1;
			trackBar.Name = "trackBar";
			trackBar.Orientation = Orientation.Vertical;
			trackBar.RightToLeft = RightToLeft.Yes;
			trackBar.Size = new Size(45, 129);
			trackBar.TabIndex = 15;
			
			label2.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 204);
			label2.Location = new Point(671, 411);
			label2.Name = "label2";
			label2.Size = new Size(157, 25);
			label2.TabIndex = 16;
			label2.Text = "Числа от1 до 10";
			
			label3.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 204);
			label3.Location = new Point(671, 307);
			label3.Name = "label3";
			label3.Size = new Size(173, 25);
			label3.TabIndex = 16;
			label3.Text = "Числа от1 до 100";
			
			label_vopros.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 204);
			label_vopros.Location = new Point(216, 30);
			label_vopros.Name = "label_vopros";
			label_vopros.Size = new Size(180, 27);
			label_vopros.TabIndex = 17;
			label_vopros.Text = "Ты сумееш решить";
			
			label1.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 204);
			label1.Location = new Point(434, 31);
			label1.Name = "label1";
			label1.Size = new Size(121, 28);
			label1.TabIndex = 18;
			label1.Text = "примеров?";
			
			text_vopros.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 204);
			text_vopros.Location = new Point(399, 29);
			text_vopros.Name = "text_vopros";
			text_vopros.Size = new Size(33, 27);
			text_vopros.TabIndex = 19;
			
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb(192, 255, 255);
			ClientSize = new Size(846, 487);
			Controls.Add(text_vopros);
			Controls.Add(label1);
			Controls.Add(label_vopros);
			Controls.Add(label3);
			Controls.Add(label2);
			Controls.Add(trackBar);
			Controls.Add(label);
			Controls.Add(button1);
			Controls.Add(label_delenie);
			Controls.Add(label_ymnozenie);
			Controls.Add(label_minus);
			Controls.Add(label_plus);
			Controls.Add(box_sound);
			Controls.Add(button_delenie);
			Controls.Add(button_ymnozenie);
			Controls.Add(button_minus);
			Controls.Add(button_plus);
			Controls.Add(text_answer);
			Controls.Add(label_think);
			Controls.Add(progress);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			Name = "FormScet";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Устный счет";
			((ISupportInitialize)trackBar).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
