/*
 * Exercises the bridge between the VM stack and .NET objects: building Account instances from
 * stack values, resolving and invoking methods whose arguments and results travel through stack
 * levels, turning thrown exceptions into the error, applying operators and conversions to wrapped
 * instances, and reading a wrapped stream. Each test instance allocates one error block and one
 * operation block. The constructor stores the error's address in the operation, so calls given the
 * operation leave their failure text where Error reads it. Stack lays values into consecutive
 * levels and returns the pointer just past the last one, which is what the stack-taking calls
 * receive.
 */
using System;
using System.IO;
using Xunit;

namespace WLangage.Runtime.Tests
{
    /// <summary>
    /// Test subject with argument-type overloads (three constructors, two Deposit methods), a
    /// by-ref parameter, a generic method, a throwing method with an inner exception, and operators
    /// plus equality on Balance, so each resolution path has a distinct case.
    /// </summary>
    public class Account
    {
        public decimal Balance;
        public string Owner;

        public Account() { }
        public Account(decimal balance) { Balance = balance; }
        public Account(string owner) { Owner = owner; }

        /// <summary>
        /// Returns the new balance: a balance of 10 plus 2.5 gives 12.5, which the method-call test
        /// reads back from the stack.
        /// </summary>
        public decimal Deposit(decimal amount) => Balance += amount;
        public string Deposit(string note) => "note: " + note;
        /// <summary>
        /// The result leaves only through half: a total of 10 makes it 5.
        /// </summary>
        public void Split(int total, ref int half) { half = total / 2; }
        public T Echo<T>(T value) => value;
        /// <summary>
        /// The outer message is the argument and the inner one is "inner", so both links of the
        /// exception chain can be checked.
        /// </summary>
        public void Fail(string why) => throw new InvalidOperationException(why, new ArgumentException("inner"));

        public static Account operator +(Account a, Account b) => new Account(a.Balance + b.Balance);
        public static Account operator -(Account a, Account b) => new Account(a.Balance - b.Balance);
        public static Account operator -(Account a) => new Account(-a.Balance);
        /// <summary>
        /// Compares Balance alone, so two separately created accounts of 5 are equal in the
        /// operations test.
        /// </summary>
        public override bool Equals(object other) => other is Account account && account.Balance == Balance;
        public override int GetHashCode() => Balance.GetHashCode();
    }

    public unsafe class ExecutionTests
    {
        /// <summary>
        /// Allocated per test instance; its address goes into the operation, and its text is read
        /// back through Error.
        /// </summary>
        private readonly CXError* error = (CXError*)Module1.@new(8u);
        private readonly STOperationDotNet* operation = (STOperationDotNet*)Module1.@new(12u);
        /// <summary>
        /// Account wrapped for the VM, used both as the type to construct and as the type to
        /// resolve methods on.
        /// </summary>
        private readonly CDotNetType* account = Module1.bpj((CDotNetType*)Module1.@new(32u), typeof(Account));

        /// <summary>
        /// The operation's second and third words are filled here: a value from the VM access, then
        /// the error's address. This must happen before any test passes the operation on.
        /// </summary>
        public ExecutionTests()
        {
            *(int*)((nint)operation + 4) = (int)Module1.bxf(Module1.gpclAccesVM);
            *(int*)((nint)operation + 8) = (int)error;
        }

        /// <summary>
        /// Current error text, read after a failing call to check which name or message it reports.
        /// </summary>
        private string Error => new string(Module1.bwa((CTString*)error));

        // A VM stack with these values on its levels; the pointer handed over is above the last one.
        private static CSLevel* Stack(params object[] values)
        {
            // One level more than the values, so the returned pointer, one past the last value,
            // still lies inside the block. With no values it is the lone level at the start.
            CSLevel* pclPile = (CSLevel*)Module1.@new((uint)(values.Length + 1) * 32u);
            for (int i = 0; i < values.Length; i++)
            {
                // Writes each value through the same conversion that compiled WLangage uses for
                // return values, so the level holds the VM's form of the value.
                TestVM.Retourne(pclPile, values[i]);
                // Levels are 32 bytes apart; the by-ref test steps back by the same amount to
                // reach an earlier level.
                pclPile = (CSLevel*)((nint)pclPile + 32);
            }
            // Example: Stack(10, 0) puts 10 at base and 0 at base+32, and returns base+64.
            return pclPile;
        }

        /// <summary>
        /// Asserts that the conversion reports success, so a failed read fails the test instead of
        /// yielding null.
        /// </summary>
        private object Level(CSLevel* pclNiveau)
        {
            object value = null;
            Assert.Equal(1, Module1.azi(ref value, Module1.bwl(pclNiveau), null, pclNiveau, null, error));
            return value;
        }

        private static int NativeText(string text)
        {
            // Room for one character more than the text. The address is returned as an int, which
            // is the width the descriptor fields are written with.
            char* psz = (char*)Module1.@new((uint)(text.Length + 1) * 2u);
            for (int i = 0; i < text.Length; i++)
                psz[i] = text[i];
            return (int)psz;
        }

        private static CDotNetInstance* Instance(object value) => Module1.bjc((CDotNetInstance*)Module1.@new(16u), value);

        [Fact]
        public void CreatesAnInstanceWithTheConstructorThatFitsTheStack()
        {
            // One decimal on the stack with a count of 1 selects Account(decimal), so the balance
            // is 12.5.
            object created = Module1.bqt(account, Stack(12.5m), 1, operation);
            CDotNetInstance* instance = Instance(created);
            Assert.Equal(12.5m, ((Account)Module1.aym(instance)).Balance);
            Module1.bja(instance);
            Assert.Equal(2, *(int*)((nint)instance + 8));
            // Once biz returns 1, the wrapper no longer yields its object.
            Assert.Equal(1, Module1.biz(instance, operation));
            Assert.Null(Module1.aym(instance));
        }

        [Fact]
        public void ConstructorChosenByTheStacksTypesOrNoneFits()
        {
            // A single string selects Account(string). No values with a count of 0 selects the
            // parameterless constructor, which leaves Owner null.
            Assert.Equal("Ana", ((Account)Module1.bqt(account, Stack("Ana"), 1, operation)).Owner);
            Assert.Null(((Account)Module1.bqt(account, Stack(), 0, operation)).Owner);
            // A DateTime followed by an int fits no constructor, so the result is null and the
            // error text says so.
            Assert.Null(Module1.bqt(account, Stack(DateTime.Now, 1), 2, operation));
            Assert.Contains("No constructor", Error);
        }

        [Fact]
        public void CallsTheMethodNamedByTheVMAndReturnsOnTheStack()
        {
            var target = new Account(10m);
            // A hand-built descriptor holding the name, a count of 1 and a type name. The resolved
            // method returns decimal, so the decimal overload of Deposit is picked rather than the
            // string one.
            STMethodeDotNet* methode = (STMethodeDotNet*)Module1.@new(16u);
            *(int*)((nint)methode + 4) = NativeText("Deposit");
            *(int*)((nint)methode + 8) = 1;
            *(int*)((nint)methode + 12) = NativeText("System.Decimal");
            var method = Module1.bqk(account, methode, Module1.bqn(account, methode, operation), operation);
            Assert.Equal(typeof(decimal), method.ReturnType);
            CSLevel* pclPile = Stack(2.5m);
            // Deposit(2.5) on an account holding 10. The result goes to the level the pointer
            // designates, just above the argument, so reading pclPile gives 12.5.
            Assert.Equal(1, Module1.blv(null, null, null, method, target, pclPile, 1, 1, operation));
            Assert.Equal(12.5m, Level(pclPile));
        }

        [Fact]
        public void OverloadGenericAndByRefFromTheStack()
        {
            var target = new Account();
            // With a string on the stack, resolution by name alone picks Deposit(string).
            CSLevel* pclPile = Stack("hello");
            fixed (char* name = "Deposit")
                Assert.Equal(1, Module1.blv(null, name, null, Module1.bqq(account, name, null, pclPile, 1, operation), target, pclPile, 1, 1, operation));
            Assert.Equal("note: hello", Level(pclPile));

            // The int 7 goes through Echo instantiated with System.Int64, so it comes back as the
            // long 7.
            pclPile = Stack(7);
            fixed (char* name = "Echo")
            fixed (char* generic = "System.Int64")
                Assert.Equal(1, Module1.blv(null, name, null, Module1.bqq(account, name, generic, pclPile, 1, operation), target, pclPile, 1, 1, operation));
            Assert.Equal(7L, Level(pclPile));

            // With 10 and 0 on the stack and a count of 2, Split writes 5 into the by-ref
            // argument's level, 32 bytes below the pointer.
            pclPile = Stack(10, 0);
            fixed (char* name = "Split")
                Assert.Equal(1, Module1.blv(null, name, null, Module1.bqq(account, name, null, pclPile, 2, operation), target, pclPile, 2, 0, operation));
            Assert.Equal(5, Level((CSLevel*)((nint)pclPile - 32)));

            // No method is named Withdraw, so resolution returns null and the error names it.
            fixed (char* name = "Withdraw")
                Assert.Null(Module1.bqq(account, name, null, pclPile, 2, operation));
            Assert.Contains("Withdraw", Error);
        }

        [Fact]
        public void ThrowingMethodGivesZeroAndTheErrorCarriesTheException()
        {
            CSLevel* pclPile = Stack("boom");
            fixed (char* type = "Account")
            fixed (char* name = "Fail")
            fixed (char* parameters = "String")
                Assert.Equal(0, Module1.blv(type, name, parameters, typeof(Account).GetMethod("Fail"), new Account(), pclPile, 1, 0, operation));
            Assert.Equal("Account.Fail(String): boom", Error);
            // The captured exception is read from the word 4 bytes into the error.
            CDotNetException* exception = (CDotNetException*)*(int*)((nint)error + 4);
            // bmb yields the thrown exception and bma its inner one.
            Assert.Equal("boom", ((Exception)Module1.aym((CDotNetInstance*)Module1.bmb(exception))).Message);
            Assert.Equal("inner", ((Exception)Module1.aym((CDotNetInstance*)Module1.bma(exception))).Message);
            Module1.blx(exception);
            Assert.Equal(2, *(int*)((nint)exception - 4));
            Module1.bly(exception);

            fixed (char* name = "Deposit")
                Assert.Equal(0, Module1.blv(null, name, null, typeof(Account).GetMethod("Deposit", new[] { typeof(decimal) }), new Account(), pclPile, 1, 1, operation));
            Assert.NotEqual("", Error);
        }

        [Fact]
        public void ExceptionWithoutInnerIsItsOwnInner()
        {
            // Records an exception with no inner directly into the error, so bma then yields the
            // TimeoutException itself.
            Module1.bmh((int)error, new TimeoutException("late"), null, null, null);
            CDotNetException* exception = (CDotNetException*)*(int*)((nint)error + 4);
            Assert.IsType<TimeoutException>(Module1.aym((CDotNetInstance*)Module1.bma(exception)));
        }

        [Fact]
        public void OperationsOnInstances()
        {
            CDotNetExecution* execution = Module1.bgf((CDotNetExecution*)Module1.@new(8u));
            IDotNetInstance* five = (IDotNetInstance*)Instance(new Account(5m));
            IDotNetInstance* three = (IDotNetInstance*)Instance(new Account(3m));
            // Comparison follows Account.Equals: two distinct accounts of 5 give 1, and 5 against
            // 3 gives 0.
            Assert.Equal(1, Module1.bgr(execution, five, (IDotNetInstance*)Instance(new Account(5m))));
            Assert.Equal(0, Module1.bgr(execution, five, three));
            // Binary +, binary - and unary - map to Account's operators: 5+3=8, 5-3=2 and -5.
            Assert.Equal(8m, ((Account)Module1.aym((CDotNetInstance*)Module1.bgs(execution, five, three, operation))).Balance);
            Assert.Equal(2m, ((Account)Module1.aym((CDotNetInstance*)Module1.bgt(execution, five, three, operation))).Balance);
            Assert.Equal(-5m, ((Account)Module1.aym((CDotNetInstance*)Module1.bgv(execution, five, operation))).Balance);
            int value = 0;
            // A boxed long of 42 converts into the int out-value.
            Assert.Equal(1, Module1.bgw(execution, (IDotNetInstance*)Instance(42L), &value, operation));
            Assert.Equal(42, value);
            CSLevel* pclNiveau = Stack(0);
            Assert.Equal(1, Module1.bgy(execution, (IDotNetInstance*)Instance("text"), pclNiveau, operation));
            Assert.Equal(16, Module1.bwl(pclNiveau));
        }

        [Fact]
        public void OperatorTheTypeLacks()
        {
            CDotNetExecution* execution = Module1.bgf((CDotNetExecution*)Module1.@new(8u));
            IDotNetInstance* five = (IDotNetInstance*)Instance(new Account(5m));
            // Account defines no multiplication operator, so the call returns null and the error
            // names op_Multiply.
            Assert.True(Module1.bgu(execution, five, five, operation) == null);
            Assert.Contains("op_Multiply", Error);
            int value = 0;
            // An Account has no conversion to int, so the result is 0 with error text. The store
            // into a level below fails the same way.
            Assert.Equal(0, Module1.bgw(execution, five, &value, operation));
            Assert.NotEqual("", Error);
            CSLevel* pclNiveau = Stack(0);
            Assert.Equal(0, Module1.bgy(execution, five, pclNiveau, operation));
            Assert.Equal(72, Module1.bwl(pclNiveau));
        }

        [Fact]
        public void StreamReadsSeeksAndTellsItsLength()
        {
            // Bytes 0 through 9 make each expected position easy to trace.
            var stream = new MemoryStream(new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            CDotNetStream* dotNetStream = Module1.bot((CDotNetStream*)Module1.@new(20u), stream);
            Assert.Equal("MemoryStream", new string(Module1.boq(dotNetStream)));
            byte* buffer = stackalloc byte[4];
            uint read = 0;
            // Reads 4 bytes, reports 4 in read and leaves the position at 4.
            Assert.Equal(1, Module1.bow(dotNetStream, buffer, 4, &read));
            Assert.Equal(new byte[] { 0, 1, 2, 3 }, new[] { buffer[0], buffer[1], buffer[2], buffer[3] });
            Assert.Equal(4u, read);
            Assert.Equal(10L, Module1.boz(dotNetStream));
            Assert.Equal(10L, Module1.bpa(dotNetStream));
            // The last argument follows SeekOrigin's values: 1 moves from the current position
            // (4+2=6), 0 from the start (1), and 2 from the end (10-3=7).
            Module1.box(dotNetStream, 2, 1);
            Assert.Equal(6L, Module1.boy(dotNetStream));
            Module1.box(dotNetStream, 1, 0);
            Assert.Equal(1L, Module1.boy(dotNetStream));
            Module1.box(dotNetStream, -3, 2);
            Assert.Equal(7L, Module1.boy(dotNetStream));
        }
    }
}
