namespace CalcRALVEREL
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using msclr.interop;

    /// <summary>
    /// Program start and the evaluator that FormMain.calc calls. An expression holds whole decimal
    /// numbers, + - * / (* and / first, left to right), parentheses and unary minus; spaces are
    /// ignored. It is computed on 64-bit signed integers and written in the base dispType names.
    /// </summary>
    internal class Module1
    {
        // 1 binary, 2 decimal, 3 hexadecimal; set by FormMain.calc before Calculate.
        public static int dispType;
        // The most entries the drop-down of FormMain keeps.
        public static int maxHistory = 10;

        // Holds the characters Calculate returned last; they stay valid until the next call.
        private static UnmanagedStringHolder result;
        private static string exp;
        private static int pos;

        [STAThread]
        public static void Main()
        {
            Application.Run(new FormMain());
        }

        /// <summary>
        /// Evaluates the expression and returns its result text, or エラー when it does not parse
        /// or divides by zero.
        /// </summary>
        public static unsafe char* Calculate(string text)
        {
            char* chPtr = null;
            string str = null;
            using (marshal_context context = new marshal_context())
            {
                str = Evaluate(new string(context.MarshalString(text)));
            }
            if (result != null)
            {
                result.Dispose();
            }
            result = new UnmanagedStringHolder(&chPtr, str);
            return chPtr;
        }

        /// <summary>
        /// Frees the native memory that marshal_context.Marshaller.marshal_as allocated.
        /// </summary>
        public static unsafe void FreeNativeMemory(void* p)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }

        private static string Evaluate(string text)
        {
            long value = 0L;
            try
            {
                exp = text.Replace(" ", "");
                pos = 0;
                value = Expression();
                // Anything left over, such as a stray ')', is an error.
                if (pos != exp.Length)
                {
                    return "エラー";
                }
            }
            catch (Exception)
            {
                // A missing operand reads past the end, a number too long for 64 bits overflows,
                // and a division by zero throws: all of them give the error text.
                return "エラー";
            }
            if (dispType == 3)
            {
                return value.ToString("X");
            }
            if (dispType == 2)
            {
                return value.ToString();
            }
            return Convert.ToString(value, 2);
        }

        private static long Expression()
        {
            long value = Term();
            while ((pos < exp.Length) && ((exp[pos] == '+') || (exp[pos] == '-')))
            {
                value = (exp[pos++] == '+') ? (value + Term()) : (value - Term());
            }
            return value;
        }

        private static long Term()
        {
            long value = Factor();
            while ((pos < exp.Length) && ((exp[pos] == '*') || (exp[pos] == '/')))
            {
                value = (exp[pos++] == '*') ? (value * Factor()) : (value / Factor());
            }
            return value;
        }

        private static long Factor()
        {
            long value = 0L;
            int start = pos;
            if (exp[pos] == '-')
            {
                pos++;
                return -Factor();
            }
            if (exp[pos] == '(')
            {
                pos++;
                value = Expression();
                if (exp[pos++] != ')')
                {
                    throw new FormatException();
                }
                return value;
            }
            while ((pos < exp.Length) && (exp[pos] >= '0') && (exp[pos] <= '9'))
            {
                pos++;
            }
            return long.Parse(exp.Substring(start, pos - start));
        }
    }
}
