/*
 * Checks the evaluator, the drop-down history and RegistryClass's trial and licence checks one at
 * a time. Parallel runs are turned off because both test classes delete and refill the same
 * registry key. They also share Module1's static fields, dispType and the parser position among
 * them. Each test here calls the code directly, except the drop-down test, which borrows JobTests'
 * helpers.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CalcRALVEREL.Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// The rules the jobs rest on: the evaluator, the drop-down history and the trial and licence
    /// checks of RegistryClass.
    /// </summary>
    public class RuleTests : IDisposable
    {
        public RuleTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(JobTests.KeyName, false);
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(JobTests.KeyName, false);
        }

        private static unsafe string Eval(string text, int dispType)
        {
            Module1.dispType = dispType;
            // The characters are copied at once, because the next Calculate frees the memory this
            // pointer refers to.
            return new string(Module1.Calculate(text));
        }

        [Fact]
        public void Evaluator_PrecedenceParenthesesAndUnaryMinus()
        {
            Assert.Equal("14", Eval("2+3*4", 2));
            Assert.Equal("20", Eval("(2+3)*4", 2));
            // Left to right: (8-4)-3 gives 1, not 8-(4-3), which would give 7.
            Assert.Equal("1", Eval("8-4-3", 2));
            Assert.Equal("3", Eval("24/4/2", 2));
            // Unary minus binds to 7 alone, and -7/2 truncates toward zero to -3.
            Assert.Equal("-3", Eval("-7/2", 2));
            Assert.Equal("-2", Eval(" - ( 1 + 1 ) ", 2));
            Assert.Equal("-6", Eval("2*-3", 2));
        }

        [Fact]
        public void Evaluator_MalformedOrDivisionByZeroGivesTheErrorText()
        {
            // Each input fails in its own way: reading past the end, an empty number, a leftover
            // character, a full-width digit that is not 0 to 9, long.MaxValue+1 overflowing, or a
            // division by zero.
            foreach (string text in new string[] { "1+", "*2", "(1+2", "1+2)", "2a", "１", "   ", "9223372036854775808", "5/(3-3)" })
            {
                Assert.Equal("エラー", Eval(text, 2));
            }
            Assert.Equal("9223372036854775807", Eval("9223372036854775807", 2));
        }

        [Fact]
        public void Evaluator_NegativeResultsInHexAndBinaryAreTwosComplement()
        {
            Assert.Equal("FFFFFFFFFFFFFFFE", Eval("-2", 3));
            // 9223372036854775808 cannot be parsed, so long.MinValue has to be built by
            // subtracting one; in binary it is 1 followed by 63 zeros.
            Assert.Equal("1" + new string('0', 63), Eval("-9223372036854775807-1", 1));
            Assert.Equal("2AB", Eval("683", 3));
        }

        [Fact]
        public void DropDown_KeepsAtMostOwEntriesAndDoesNotAddAPickedOne()
        {
            using (JobTests jobs = new JobTests())
            {
                FormMain main = jobs.Show();
                ComboBox combo = JobTests.Get<ComboBox>(main, "comboBoxEXP");
                // Eleven entries, 0 to 10: the drop-down keeps ten, newest first, so 10 is at the
                // top, 1 is at the bottom and 0 is dropped.
                for (int i = 0; i <= Module1.maxHistory; i++)
                {
                    JobTests.Enter(main, i.ToString());
                }
                Assert.Equal(Module1.maxHistory, combo.Items.Count);
                Assert.Equal("10", combo.Items[0]);
                Assert.Equal("1", combo.Items[Module1.maxHistory - 1]);
                object[] before = combo.Items.Cast<object>().ToArray();
                // Index 4 is 6; entering an item picked from the list logs it but leaves the list
                // unchanged.
                combo.SelectedIndex = 4;
                JobTests.Enter(main, combo.Text);
                Assert.Equal(before, combo.Items.Cast<object>().ToArray());
                Assert.EndsWith("6\n6\n", JobTests.History(main));
            }
        }

        [Fact]
        public void ExpirationDate_FirstStartThirtyDaysLicenceAndBrokenDate()
        {
            RegistryClass registry = new RegistryClass();
            // On an empty key the check passes and writes today's date; a date 30 days back still
            // passes and 31 days back does not.
            Assert.True(registry.Check_ExpirationDate());
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), registry.Reg_Get("ExpirationDate"));
            registry.Reg_Put("ExpirationDate", DateTime.Now.AddDays(-30).ToString("yyyyMMdd"));
            Assert.True(registry.Check_ExpirationDate());
            registry.Reg_Put("ExpirationDate", DateTime.Now.AddDays(-31).ToString("yyyyMMdd"));
            Assert.False(registry.Check_ExpirationDate());
            registry.Reg_Put("ExpirationDate", "2011-1-1");
            Assert.False(registry.Check_ExpirationDate());
            // Once a LicenseKey value is stored, even an unreadable date passes the check.
            registry.Reg_Put("LicenseKey", "stored");
            Assert.True(registry.Check_ExpirationDate());
        }

        [Fact]
        public void LicenseKey_WrongLengthOrNotMatchingTheSerialIsTurnedDown()
        {
            RegistryClass registry = new RegistryClass();
            registry.Reg_Put("SerialNumber", "0000000");
            // Six and eight characters are rejected for their length, and seven characters that do
            // not match the serial are rejected too; none of them is stored.
            Assert.Null(registry.Check_LicenseKey("000000"));
            Assert.Null(registry.Check_LicenseKey("00000000"));
            Assert.Null(registry.Check_LicenseKey("0001000"));
            Assert.Null(registry.Check_LicenseKey("0000001"));
            Assert.Null(registry.Get_LicenseKey());
        }
    }
}
