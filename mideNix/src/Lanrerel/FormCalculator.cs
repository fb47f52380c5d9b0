/*
 * A borderless, always-on-top calculator form that keeps a running total, the entry being typed
 * and a memory value as doubles, and shows them in calculText and memoryText. Digit, dot, operator
 * and equals handlers share flags: ib_first says the next digit starts a new entry and moves the
 * displayed value into the total, and is_calcul and is_oldCalcul hold the current and previous
 * operator. Keys reach the zero-width textBoxTmp, which the handlers refocus, and its key events
 * call the same button handlers. A caller can read getApplyChecked and getCalculatedData to learn
 * whether Apply was chosen and the value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrerel
{
	public partial class FormCalculator : Form
	{
		/// <summary>
		/// Left operand; loaded from the display when a new entry starts and updated by
		/// button_equal_Click and equalCalcul.
		/// </summary>
		private double idb_total = 0.0;
		private double idb_memory = 0.0;
		/// <summary>
		/// Right operand, the numeric value of the entry being typed or recalled.
		/// </summary>
		private double idb_entry = 0.0;
		/// <summary>
		/// True only when the form was closed through Apply; Close sets it false.
		/// </summary>
		private bool ib_return = false;
		/// <summary>
		/// Number of operator presses since the last equals or clear. The first press only records
		/// the operator; later presses fold the pending one into the total, or only replace it when
		/// no entry was made in between.
		/// </summary>
		private int ii_count = 0;
		/// <summary>
		/// Set by KeyDown and cleared after a typed digit is appended, so a digit KeyPress counts
		/// only once per KeyDown.
		/// </summary>
		private bool ib_keyChk = false;
		/// <summary>
		/// True right after an operator press; lets a second operator in a row only replace the
		/// first one.
		/// </summary>
		private bool ib_calculLast = false;
		/// <summary>
		/// Cursor offset inside the form at MouseDown, used for dragging.
		/// </summary>
		private Point ipt_mousePoint;
		private enum calculEnum { plus, minus, multiplex, divide, none };
		/// <summary>
		/// Operator applied by equals; is_oldCalcul is the one before the latest operator press.
		/// </summary>
		private calculEnum is_calcul = calculEnum.none;
		private calculEnum is_oldCalcul = calculEnum.none;
		/// <summary>
		/// True when the next digit must start a new entry rather than extend the display.
		/// </summary>
		private bool ib_first = true;

		public FormCalculator()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Resets total, display, operator and count; the memory value is kept and the entry
		/// becomes 0.
		/// </summary>
		private void button_c_Click(object sender, EventArgs e)
		{
			idb_total = 0;
			calculText.Text = "0";
			ib_first = true;
			is_calcul = calculEnum.none;

			ii_count = 0;
			idb_entry = Convert.ToDouble(calculText.Text);
			textBoxTmp.Focus();
		}

		/// <summary>
		/// Each digit handler works alike: when ib_first is set, the displayed value becomes the
		/// total and the display is emptied before appending. Example: "5", "+", "3" leaves total 5
		/// and entry 3.
		/// </summary>
		private void button_1_Click(object sender, EventArgs e)
		{
			if (ib_first)
			{
				idb_total = Convert.ToDouble(calculText.Text.ToString());
				calculText.Text = "";
				ib_first = false;
			}
			calculText.Text = calculText.Text + "1";
			idb_entry = Convert.ToDouble(calculText.Text);
		}

		private void button_2_Click(object sender, EventArgs e)
		{
			if (ib_first)
			{
				idb_total = Convert.ToDouble(calculText.Text.ToString());
				calculText.Text = "";
				ib_first = false;
			}
			calculText.Text = calculText.Text + "2";
			idb_entry = Convert.ToDouble(calculText.Text);
		}

		private void button_3_Click(object sender, EventArgs e)
		{
			if (ib_first)
			{
				idb_total = Convert.ToDouble(calculText.Text.ToString());
				calculText.Text = "";
				ib_first = false;
			}
			calculText.Text = calculText.Text + "3";
			idb_entry = Convert.ToDouble(calculText.Text);
		}

		private void button_4_Click(object sender, EventArgs e)
		{
			if (ib_first)
			{
				idb_total = Convert.ToDouble(calculText.Text.ToString());
				calculText.Text = "";
				ib_first = false;
			}
			calculText.Text = calculText.Text + "4";
			idb_entry = Convert.ToDouble(calculText.Text);
		}

		private void button_5_Click(object sender, EventArgs e)
		{
			if (ib_first)
			{
				idb_total = Convert.ToDouble(calculText.Text.ToString());
				calculText.Text = "";
				ib_first = false;
			}
			calculText.Text = calculText.Text + "5";
			idb_entry = Convert.ToDouble(calculText.Text);
		}

		private void button_6_Click(object sender, EventArgs e)
		{
			if (ib_first)
			{
				idb_total = Convert.ToDouble(calculText.Text.ToString());
				calculText.Text = "";

				ib_first = false;
			}
			calculText.Text = calculText.Text + "6";
			idb_entry = Convert.ToDouble(calculText.Text);
		}

		private void button_7_Click(object sender, EventArgs e)
		{
			if (ib_first)
			{
				idb_total = Convert.ToDouble(calculText.Text.ToString());
				calculText.Text = "";
				ib_first = false;
			}
			calculText.Text = calculText.Text + "7";
			idb_entry = Convert.ToDouble(calculText.Text);
		}

		private void button_8_Click(object sender, EventArgs e)
		{
			if (ib_first)
			{
				idb_total = Convert.ToDouble(calculText.Text.ToString());
				calculText.Text = "";
				ib_first = false;
			}
			calculText.Text = calculText.Text + "8";
			idb_entry = Convert.ToDouble(calculText.Text);
		}

		private void button_9_Click(object sender, EventArgs e)
		{
			if (ib_first)
			{
				idb_total = Convert.ToDouble(calculText.Text.ToString());
				calculText.Text = "";
				ib_first = false;
			}
			calculText.Text = calculText.Text + "9";
			idb_entry = Convert.ToDouble(calculText.Text);
		}

		/// <summary>
		/// Unlike the other digits, a zero that starts an entry keeps the display at "0" and leaves
		/// ib_first set, so leading zeros never build up.
		/// </summary>
		private void button_0_Click(object sender, EventArgs e)
		{
			if (ib_first)
			{
				idb_total = Convert.ToDouble(calculText.Text.ToString());
				calculText.Text = "0";
			}
			else
			{
				calculText.Text = calculText.Text + "0";
			}
			idb_entry = Convert.ToDouble(calculText.Text);
			// Clearing this makes a following operator fold the pending operation with this entry
			// instead of only swapping the operator.
			ib_calculLast = false;
		}

		/// <summary>
		/// Starting an entry with "00" shows a single "0", as with the zero button.
		/// </summary>
		private void button_00_Click(object sender, EventArgs e)
		{
			if (ib_first)
			{
				idb_total = Convert.ToDouble(calculText.Text.ToString());
				calculText.Text = "0";
			}
			else
			{
				calculText.Text = calculText.Text + "00";
			}
			idb_entry = Convert.ToDouble(calculText.Text);
			ib_calculLast = false;
		}

		/// <summary>
		/// A dot is appended only if the display has none; a dot that starts an entry yields "0.".
		/// The entry value is not updated here.
		/// </summary>
		private void button_dot_Click(object sender, EventArgs e)
		{
			if (ib_first)
			{
				idb_total = Convert.ToDouble(calculText.Text.ToString());
				calculText.Text = "0";
			}
			if (calculText.Text.IndexOf(".", 0) < 0)
			{
				calculText.Text = calculText.Text + ".";
				ib_first = false;
			}
		}

		/// <summary>
		/// Discards the entry in progress by showing the total again and zeroing the entry.
		/// </summary>
		private void button_ce_Click(object sender, EventArgs e)
		{
			if (!ib_first)
			{
				calculText.Text = idb_total.ToString();
			}
			ib_first = true;
			idb_entry = 0;
			textBoxTmp.Focus();
		}

		private void buttonPlus_Click(object sender, EventArgs e)
		{                       
			is_oldCalcul = is_calcul;
			is_calcul = calculEnum.plus;
			// Folds the pending operation unless this follows another operator directly. Example:
			// "5 + 3 *" computes 5+3=8 through equalCalcul; "5 + -" only replaces plus with minus
			// and bumps the count.
			if (ii_count > 0 && !(ib_first && ib_calculLast))
			{
				equalCalcul();
			}
			else
			{
				ii_count++;
			}
			ib_first = true;
			ib_calculLast = true;
			textBoxTmp.Focus();
		}

		private void buttonMinus_Click(object sender, EventArgs e)
		{                       
			// Same scheme as buttonPlus_Click with minus.
			is_oldCalcul = is_calcul;
			is_calcul = calculEnum.minus;
			if (ii_count > 0 && !(ib_first && ib_calculLast))
			{
				equalCalcul();
			}
			else
			{
				ii_count++;
			}
			ib_first = true;
			ib_calculLast = true;
			textBoxTmp.Focus();
		}

		private void buttonMultiplex_Click(object sender, EventArgs e)
		{                                                
			is_oldCalcul = is_calcul;
			is_calcul = calculEnum.multiplex;
			if (ii_count > 0 && !(ib_first && ib_calculLast))
			{
				equalCalcul();
			}
			else
			{
				ii_count++;
			}
			ib_first = true;
			ib_calculLast = true;
			textBoxTmp.Focus();
		}

		private void buttonDivide_Click(object sender, EventArgs e)
		{       
			is_oldCalcul = is_calcul;
			is_calcul = calculEnum.divide;        
			if (ii_count > 0 && !(ib_first && ib_calculLast))
			{
				equalCalcul();
			}
			else
			{
				ii_count++;
			}
			ib_first = true;
			ib_calculLast = true;
			textBoxTmp.Focus();
		}

		/// <summary>
		/// Applies the current operator to total and entry. The entry and operator stay, so
		/// pressing equals again repeats: after "8 + 3 =" gives 11, another equals gives 14.
		/// </summary>
		private void button_equal_Click(object sender, EventArgs e)
		{
			switch (is_calcul)
			{
				case calculEnum.plus:
					idb_total = idb_total + idb_entry;

					break;
				case calculEnum.minus:
					idb_total = idb_total - idb_entry;

					break;
				case calculEnum.multiplex:
					idb_total = idb_total * idb_entry;

					break;
				case calculEnum.divide:
					idb_total = idb_total / idb_entry;

					break;
			}
			if (is_calcul != calculEnum.none)
			{
				calculText.Text = idb_total.ToString();
				ib_first = true;
			}
			ii_count = 0;
			textBoxTmp.Focus();
		}       
		/// <summary>
		/// Uses is_oldCalcul because the operator handler has already stored the newly pressed
		/// operator in is_calcul.
		/// </summary>
		private void equalCalcul()
		{
			switch (is_oldCalcul)
			{
				case calculEnum.plus:
					idb_total = idb_total + idb_entry;

					break;
				case calculEnum.minus:
					idb_total = idb_total - idb_entry;

					break;
				case calculEnum.multiplex:
					idb_total = idb_total * idb_entry;

					break;
				case calculEnum.divide:
					idb_total = idb_total / idb_entry;

					break;
			}
			if (is_oldCalcul != calculEnum.none)
			{
				calculText.Text = idb_total.ToString();
				ib_first = true;
			}
		}

		public double getCalculatedData()
		{
			// Reads the display when no operator is set, or when an entry was typed after equals
			// or clear; otherwise returns the last computed total without the pending entry.
			if (is_calcul == calculEnum.none || (ii_count == 0 && !ib_first))
			{
				idb_total = Convert.ToDouble(calculText.Text);
			}
			return idb_total;
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			ib_return = false;
			this.Close();
		}

		/// <summary>
		/// Marks the result as applied before closing, so getApplyChecked returns true.
		/// </summary>
		private void buttonApply_Click(object sender, EventArgs e)
		{
			ib_return = true;
			this.Close();
		}

		public bool getApplyChecked()
		{
			return ib_return;
		}

		private void buttonMC_Click(object sender, EventArgs e)
		{
			idb_memory = 0;
			memoryText.Text = idb_memory.ToString();
			textBoxTmp.Focus();
		}

		/// <summary>
		/// Shows memory as the entry; ib_first is unchanged, so if it is set the next digit moves
		/// this value into the total.
		/// </summary>
		private void buttonMR_Click(object sender, EventArgs e)
		{
			calculText.Text = idb_memory.ToString();
			memoryText.Text = idb_memory.ToString();
			idb_entry = Convert.ToDouble(calculText.Text);
			ib_calculLast = false;
			textBoxTmp.Focus();
		}

		private void buttonMS_Click(object sender, EventArgs e)
		{
			// Stores the displayed value and sets ib_first so the next digit starts a fresh entry.
			idb_memory = Convert.ToDouble(calculText.Text);
			ib_first = true;
			ib_calculLast = false;
			memoryText.Text = idb_memory.ToString();
			textBoxTmp.Focus();
		}

		private void buttonMP_Click(object sender, EventArgs e)
		{
			// Adds the displayed value to memory, e.g. memory 2 with display 5 becomes 7.
			idb_memory = idb_memory + Convert.ToDouble(calculText.Text);
			ib_first = true;
			ib_calculLast = false;
			memoryText.Text = idb_memory.ToString();
			textBoxTmp.Focus();
		}

		/// <summary>
		/// Removes the last character. When one or none is left, or only a minus sign would remain,
		/// the display resets to "0" and the pending operator is dropped.
		/// </summary>
		private void button_clear_Click(object sender, EventArgs e)
		{      
			// Example: "12" becomes "1", while "7" or "-5" resets to "0", since trimming "-5"
			// would leave only "-".
			int size = calculText.Text.Length;
			if (size > 1 && calculText.Text.Substring(0, size - 1) != "-")
			{
				calculText.Text = calculText.Text.Substring(0, size - 1);
			}
			else
			{
				ib_first = true;
				calculText.Text = "0";
				is_calcul = calculEnum.none;
			}
			// TryParse leaves the entry at 0 when the remaining text cannot be parsed.
			double.TryParse(calculText.Text, out idb_entry);
			textBoxTmp.Focus();
		}

		private void FormCalculator_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The form has no border, so it is dragged by placing it at the cursor minus the
				// offset recorded at MouseDown.
				int x = MousePosition.X - ipt_mousePoint.X;
				int y = MousePosition.Y - ipt_mousePoint.Y;

				this.SetDesktopLocation(x, y);
			}
			textBoxTmp.Focus();
		}

		private void FormCalculator_MouseDown(object sender, MouseEventArgs e)
		{
			ipt_mousePoint = new Point(e.X, e.Y);
			textBoxTmp.Focus();
		}

		private void calculText_KeyPress(object sender, KeyPressEventArgs e)
		{

		}

		private void calculText_KeyUp(object sender, KeyEventArgs e)
		{
			// Return in the display box applies and closes, like the Apply button.
			if (e.KeyCode == Keys.Return)
			{
				buttonApply_Click(sender, null);
			}
		}

		private void calculText_KeyDown(object sender, KeyEventArgs e)
		{

		}

		private void button_original_Click(object sender, EventArgs e)
		{
			textBoxTmp.Focus();
		}

		private void textBoxTmp_KeyDown(object sender, KeyEventArgs e)
		{
			ib_keyChk = true;
		}

		private void textBoxTmp_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Backspace runs the clear handler; all other non-digit characters are swallowed after
			// mapping to operators, dot or equals.
			if (Char.Equals(e.KeyChar, '\b'))
			{
				button_clear_Click(sender, e);
			}
			if (!Char.IsDigit(e.KeyChar) && (e.KeyChar != '\b'))
			{
				if (e.KeyChar.ToString() == "+")
				{
					buttonPlus_Click(sender, e);
				}
				if (e.KeyChar.ToString() == "-")
				{
					buttonMinus_Click(sender, e);
				}
				if (e.KeyChar.ToString() == "/")
				{
					buttonDivide_Click(sender, e);
				}
				if (e.KeyChar.ToString() == "*")
				{
					buttonMultiplex_Click(sender, e);
				}
				if (e.KeyChar == '.')
				{
					// Rejects a second dot within an entry being typed.
					if (!ib_first && calculText.Text.IndexOf(".", 0, calculText.Text.Length) > 0)
					{
						e.Handled = true;
						return;
					}
					if (ib_first)
					{
						idb_total = Convert.ToDouble(calculText.Text.ToString());
						calculText.Text = "0";
					}
					calculText.Text = calculText.Text + ".";
					ib_first = false;
				}
				if (e.KeyChar == '\r')
				{
					button_equal_Click(sender, e);
				}
				e.Handled = true;
			}
			if (Char.IsDigit(e.KeyChar) && ib_keyChk)
			{
				if (ib_first)
				{
					// A zero that starts an entry keeps the display at "0", as button_0_Click
					// does.
					if (e.KeyChar == '0')
					{
						idb_total = Convert.ToDouble(calculText.Text.ToString());
						calculText.Text = "0";
						ib_calculLast = false;
						e.Handled = true;
						return;
					}
					idb_total = Convert.ToDouble(calculText.Text.ToString());
					calculText.Text = "";
					ib_first = false;
				}
				calculText.Text = calculText.Text + e.KeyChar.ToString();
				idb_entry = Convert.ToDouble(calculText.Text);
				ib_keyChk = false;
				e.Handled = true;
			}
		}

		private void textBoxTmp_KeyUp(object sender, KeyEventArgs e)
		{
			// Enter first runs equals in KeyPress, then this KeyUp applies and closes with the
			// computed value.
			if (e.KeyCode == Keys.Return)
			{
				buttonApply_Click(sender, null);
			}
		}

		private void FormCalculator_Load(object sender, EventArgs e)
		{
			// Opens with the form's top-left corner at the cursor.
			DesktopLocation = new Point(Control.MousePosition.X, Control.MousePosition.Y);
		}
	}
}
