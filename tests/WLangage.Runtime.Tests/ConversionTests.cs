/*
 * Checks conversions between .NET values and VM levels in both directions. A theory sends one
 * value of each supported type through a procedure that records the level's type code and hands
 * the value straight back, and expects the original value in return. A fact calls azi directly on
 * a 32-byte level to reach a wanted .NET type. It covers a string parsed as an int, an int read as
 * a by-ref enum, a string that doesn't parse, and a code with no conversion.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace WLangage.Runtime.Tests
{
    public unsafe class ConversionTests
    {
        public static IEnumerable<object[]> Values()
        {
            // Each row pairs a value with the type code it is expected to get. Extremes such as
            // ulong.MaxValue, long.MinValue and 4000000000u show whether any width or sign is lost
            // on the way.
            yield return new object[] { true, 1 };
            yield return new object[] { (byte)200, 2 };
            yield return new object[] { (ushort)60000, 3 };
            yield return new object[] { 4000000000u, 4 };
            yield return new object[] { ulong.MaxValue, 5 };
            yield return new object[] { (sbyte)-100, 6 };
            yield return new object[] { (short)-30000, 7 };
            yield return new object[] { -2000000000, 8 };
            yield return new object[] { long.MinValue, 9 };
            yield return new object[] { 12345.6789m, 13 };
            yield return new object[] { 1.5f, 11 };
            yield return new object[] { Math.PI, 12 };
            yield return new object[] { new IntPtr(4096), 15 };
            yield return new object[] { 'é', 17 };
            yield return new object[] { "chaîne", 16 };
            yield return new object[] { new DateTime(1999, 12, 31, 23, 59, 58, 999), 26 };
            yield return new object[] { TimeSpan.FromMilliseconds(90061001), 27 };
            yield return new object[] { new Version(1, 2), 72 };
            // A null value is expected to get type code 0, which bzq treats as the null value.
            yield return new object[] { null, 0 };
        }

        // Each value goes over to the VM as its type code (azh), the VM's procedure reads it back
        // as .NET (azi) and returns it, and it comes back as .NET again.
        [Theory]
        [MemberData(nameof(Values))]
        public void EachTypeCodeBothWays(object value, int expectedCode)
        {
            // 999 is none of the expected codes, so if the procedure never ran, the code check
            // fails.
            ushort code = 999;
            VMHote.EnregistreProcedure(201, (pclParametres, nNbParametres, pclRetour) =>
            {
                code = Module1.bwl(pclParametres);
                TestVM.Retourne(pclRetour, LiaisonInstance.pGetParam(1));
            });
            GlobalProcedure.Prepare();
            GlobalProcedure.AddParam(value);
            // For the null row, value?.GetType() gives null, so no return type is requested.
            object result = GlobalProcedure.Execute(201, value?.GetType());
            Assert.Equal(expectedCode, code);
            Assert.Equal(value, result);
        }

        [Fact]
        public void ValueConvertsToTheWantedTypeOrFailsWithAMessage()
        {
            // Both blocks come zeroed from @new, so the error message starts empty.
            CSLevel* pclNiveau = (CSLevel*)Module1.@new(32u);
            CXError* pclErreur = (CXError*)Module1.@new(8u);
            TestVM.Retourne(pclNiveau, "42");
            object result = null;
            // Source code 16 is the string code from the theory. The text "42" is expected to
            // become the int 42 and the call to return 1.
            Assert.Equal(1, Module1.azi(ref result, 16, typeof(int), pclNiveau, null, pclErreur));
            Assert.Equal(42, result);
            TestVM.Retourne(pclNiveau, 4);
            // A by-ref enum type is expected to convert to the enum itself. DayOfWeek counts from
            // Sunday = 0, so 4 gives Thursday.
            Assert.Equal(1, Module1.azi(ref result, 8, typeof(DayOfWeek).MakeByRefType(), pclNiveau, null, pclErreur));
            Assert.Equal(DayOfWeek.Thursday, result);
            TestVM.Retourne(pclNiveau, "douze");
            // "douze" is not a number, so azi is expected to return 0, leave the result null and
            // write a message.
            Assert.Equal(0, Module1.azi(ref result, 16, typeof(int), pclNiveau, null, pclErreur));
            Assert.Null(result);
            Assert.NotEqual("", new string(Module1.bwa((CTString*)pclErreur)));
            // Code 37 with no target type is expected to fail with a message that names the code.
            Assert.Equal(0, Module1.azi(ref result, 37, null, pclNiveau, null, pclErreur));
            Assert.Contains("37", new string(Module1.bwa((CTString*)pclErreur)));
        }
    }
}
