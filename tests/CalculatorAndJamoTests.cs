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
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void CalculatorWorksOutSumAndProductAndHandsItBackAfterApply()
        {
            using (var calc = new Lanrerel.FormCalculator())
            {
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

        [Fact]
        public void JamoSplitsSyllablesAndRefusesOtherCharacters()
        {
            var han = new mideNix.한글자모('한');
            Assert.Equal('\u1112', han.초성);
            Assert.Equal('\u1161', han.중성);
            Assert.Equal('\u11AB', han.종성);
            var ga = new mideNix.한글자모('가');
            Assert.Equal('\u1100', ga.초성);
            Assert.Equal('\u1161', ga.중성);
            Assert.Equal('\u11A7', ga.종성);
            Assert.Throws<Exception>(() => new mideNix.한글자모('A'));
        }
    }
}
