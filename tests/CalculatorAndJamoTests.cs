/*
 * Tests a calculator form and a Hangul syllable splitter. The calculator tests call the form's
 * private button and key handlers by reflection and read back the value it hands over after apply.
 * Each sequence runs on a fresh form inside using, so no state carries over between cases.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class CalculatorAndJamoTests
    {
        // Presses the calculator's own buttons through their Click handlers, as the designer wires them.
        static void Press(object form, string handler)
        {
            // Looks up a non-public instance method by its exact name and calls it with a null
            // sender and empty arguments. If the handler is renamed, GetMethod returns null and
            // the call fails with a NullReferenceException, not a clear message.
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void CalculatorWorksOutSumAndProductAndHandsItBackAfterApply()
        {
            using (var calc = new Lanrerel.FormCalculator())
            {
                // Enters 12 + 3 = (15), then x 2 = on that result, so the expected total is 15 x 2
                // = 30. Apply must both set the applied flag and hand back 30.
                Press(calc, "button_1_Click"); Press(calc, "button_2_Click");
                Press(calc, "buttonPlus_Click");
                Press(calc, "button_3_Click");
                Press(calc, "button_equal_Click");
                Press(calc, "buttonMultiplex_Click");
                Press(calc, "button_2_Click");
                Press(calc, "button_equal_Click");
                Press(calc, "buttonApply_Click");
                Assert.True(calc.getApplyChecked());
                Assert.Equal(30d, calc.getCalculatedData());
            }
        }

        // Presses the given handlers on a fresh calculator, then apply, and returns what the caller gets.
        static double Applied(params string[] handlers)
        {
            using (var calc = new Lanrerel.FormCalculator())
            {
                foreach (string h in handlers) Press(calc, h);
                Press(calc, "buttonApply_Click");
                return calc.getCalculatedData();
            }
        }

        [Fact]
        public void CalculatorKeepsTheShownNumbersThroughCorrections()
        {
            // 3 - 8 = shows -5; backspace, then 7
            Assert.Equal(7d, Applied("button_3_Click", "buttonMinus_Click", "button_8_Click", "button_equal_Click", "button_clear_Click", "button_7_Click"));
            // 5 x 3, CE, 4 =
            Assert.Equal(20d, Applied("button_5_Click", "buttonMultiplex_Click", "button_3_Click", "button_ce_Click", "button_4_Click", "button_equal_Click"));
            // 10 -, then x instead, 3 =
            Assert.Equal(30d, Applied("button_1_Click", "button_0_Click", "buttonMinus_Click", "buttonMultiplex_Click", "button_3_Click", "button_equal_Click"));
            // 4 x .5 =
            Assert.Equal(2d, Applied("button_4_Click", "buttonMultiplex_Click", "button_dot_Click", "button_5_Click", "button_equal_Click"));
            // 5 + 3 =, then a new number 7
            Assert.Equal(7d, Applied("button_5_Click", "buttonPlus_Click", "button_3_Click", "button_equal_Click", "button_7_Click"));
            // 5 + 12, backspace, =
            Assert.Equal(6d, Applied("button_5_Click", "buttonPlus_Click", "button_1_Click", "button_2_Click", "button_clear_Click", "button_equal_Click"));
            // typed on the keyboard: 1.5 * .5 =
            using (var calc = new Lanrerel.FormCalculator())
            {
                foreach (char c in "1.5*.5")
                {
                    // Each character goes through KeyDown with no key code and then KeyPress, the
                    // order Windows Forms raises them in. So 1.5 * .5 = is expected to give 0.75.
                    calc.GetType().GetMethod("textBoxTmp_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(calc, new object[] { null, new KeyEventArgs(Keys.None) });
                    calc.GetType().GetMethod("textBoxTmp_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(calc, new object[] { null, new KeyPressEventArgs(c) });
                }
                Press(calc, "button_equal_Click");
                Press(calc, "buttonApply_Click");
                Assert.Equal(0.75d, calc.getCalculatedData());
            }
        }

        [Fact]
        public void JamoSplitsSyllablesAndRefusesOtherCharacters()
        {
            // The expected values follow the Unicode syllable arithmetic. 한 is U+D55C, which is
            // 10588 past U+AC00. 10588 / 588 = 18 gives U+1100 + 18 = U+1112, (10588 % 588) / 28 =
            // 0 gives U+1161, and 10588 % 28 = 4 gives U+11A7 + 4 = U+11AB.
            var han = new mideNix.한글자모('한');
            Assert.Equal('\u1112', han.초성);
            Assert.Equal('\u1161', han.중성);
            Assert.Equal('\u11AB', han.종성);
            // 가 is U+AC00 itself, so every index is 0 and the absent final consonant shows as
            // U+11A7 with nothing added.
            var ga = new mideNix.한글자모('가');
            Assert.Equal('\u1100', ga.초성);
            Assert.Equal('\u1161', ga.중성);
            Assert.Equal('\u11A7', ga.종성);
            // xUnit's Throws checks the exact type, so the constructor must throw a plain
            // Exception; a subclass such as ArgumentException would fail here.
            Assert.Throws<Exception>(() => new mideNix.한글자모('A'));
        }
    }
}
