/*
 * Checks how the runtime describes .NET types to the VM. Shape is a subject with a known mix of
 * public, private, static and instance fields, a property, virtual, static, private and generic
 * methods, a nested type and an interface, and it has an extension class. Each test wraps a type,
 * takes the interface 8 bytes in, and asks it for names, counts and members, releasing member
 * wrappers once they are read. Method walks the methods by index, releases each one that does not
 * match, and returns the first match or null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace WLangage.Runtime.Tests.Sample
{
    public class Shape : IComparable
    {
        public int Sides;
        /// <summary>
        /// This initializer gives Shape a static constructor, which GetConstructors with All lists
        /// alongside the two declared ones.
        /// </summary>
        private static string s_name = "shape";
        private double m_scale = 1;

        public Shape() { }
        public Shape(int sides) { Sides = sides; }

        public double Scale { get { return m_scale; } set { m_scale = value; } }

        public virtual double Grow(double factor) => m_scale *= factor;
        public static string Name() => s_name;
        private void Hidden() { }
        public T Pick<T>(T value) => value;
        public int CompareTo(object other) => 0;

        public class Part { }
    }

    public static class ShapeExtensions
    {
        public static int Double(this Shape shape) => shape.Sides * 2;
    }
}

namespace WLangage.Runtime.Tests
{
    using Sample;

    public unsafe class TypeTests
    {
        /// <summary>
        /// Includes private, static and inherited static members, so reflection's method count
        /// covers all it can list on Shape.
        /// </summary>
        private const BindingFlags All = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

        // The type as the VM holds it: its second interface, 8 bytes in.
        private static CDotNetType* TypeInterface(Type type) => (CDotNetType*)((nint)Module1.bpj((CDotNetType*)Module1.@new(32u), type) + 8);

        private static string Text(char* psz) => new string(psz);

        private static CDotNetMethod* Method(CDotNetType* type, string name)
        {
            // Each non-matching method is released; the caller owns the returned one.
            for (int i = 0; i < Module1.bpy(type); i++)
            {
                CDotNetMethod* method = Module1.bpz(type, i);
                if (Text(Module1.blh(method)) == name)
                    return method;
                Module1.bla(method);
            }
            return null;
        }

        [Fact]
        public void TypeDescribesItself()
        {
            CDotNetType* type = TypeInterface(typeof(Shape));
            Assert.Equal("Shape", Text(Module1.bpo(type)));
            Assert.Equal("WLangage.Runtime.Tests.Sample", Text(Module1.bpr(type)));
            CWideString* name = (CWideString*)Module1.@new(4u);
            CWideString* fullName = (CWideString*)Module1.@new(4u);
            Assert.Equal(1, Module1.bps(type, name, fullName));
            Assert.Equal("WLangage.Runtime.Tests", Text(Module1.bue(name)));
            Assert.Equal(typeof(Shape).Assembly.FullName, Text(Module1.bue(fullName)));
            // Compared against reflection with every flag, including methods inherited from
            // object.
            Assert.Equal(typeof(Shape).GetMethods(All).Length, Module1.bpy(type));
            // Three fields: Sides, s_name and m_scale.
            Assert.Equal(3, Module1.bpu(type));
            Assert.Equal(1, Module1.bpw(type));
            Assert.Equal(3, Module1.bqa(type));
            Assert.Equal(1, Module1.bqd(type));
            Assert.Equal(1, Module1.bqg(type));
            Assert.Equal(1, Module1.bqc(type));
            Assert.Equal(0, Module1.bqi(type));
            // Gives 0 for Shape and 1 for the static ShapeExtensions.
            Assert.Equal(1, Module1.bqi(TypeInterface(typeof(ShapeExtensions))));
            // bph raises the word 4 bytes before the interface from 1 to 2, and bpi lowers it
            // back, so the two calls pair up.
            Module1.bph(type);
            Assert.Equal(2, *(int*)((nint)type - 4));
            Module1.bpi(type);
            Assert.Equal(1, *(int*)((nint)type - 4));
        }

        [Fact]
        public void TypeHandsOnItsMembersAndAMethodItsParameters()
        {
            CDotNetType* type = TypeInterface(typeof(Shape));
            CDotNetMethod* grow = Method(type, "Grow");
            // For Grow, bli gives the short return type name and blj the full one.
            Assert.Equal("Double", Text(Module1.bli(grow)));
            Assert.Equal("System.Double", Text(Module1.blj(grow)));
            Assert.Equal(1, Module1.blk(grow));
            CDotNetParameter* factor = Module1.blt(grow, 0);
            Assert.Equal(new[] { "factor", "Double", "System.Double" }, new[] { Text(Module1.bnq(factor)), Text(Module1.bnr(factor)), Text(Module1.bns(factor)) });
            Module1.bnl(factor);
            Module1.bla(grow);

            CDotNetConstructor* constructor = Module1.bqb(type, 1);
            Assert.Equal(typeof(Shape).GetConstructors(All)[1], Module1.bpg(constructor));
            Assert.Equal(1, Module1.bfr(constructor));
            Assert.Equal(1, Module1.bfx(constructor));
            Module1.bfl(constructor);

            var fields = new List<string>();
            for (int i = 0; i < Module1.bpu(type); i++)
            {
                CDotNetField* field = Module1.bpv(type, i);
                // Name, short type and full type, then three flags. The expected values show that
                // the first flag is set only for the static s_name, the second for both private
                // fields, and the third only for the public Sides.
                fields.Add(Text(Module1.bhe(field)) + ":" + Text(Module1.bhf(field)) + ":" + Text(Module1.bhg(field)) + ":" + Module1.bhi(field) + Module1.bhj(field) + Module1.bhk(field));
                Module1.bgz(field);
            }
            Assert.Equal(new[] { "Sides:Int32:System.Int32:001", "s_name:String:System.String:110", "m_scale:Double:System.Double:010" }, fields.ToArray());

            CDotNetProperty* scale = Module1.bpx(type, 0);
            Assert.Equal(new[] { "Scale", "Double", "System.Double" }, new[] { Text(Module1.bod(scale)), Text(Module1.boe(scale)), Text(Module1.bof(scale)) });
            // Scale has both a getter and a setter, and the two checks add up to 2.
            Assert.Equal(2, Module1.boh(scale) + Module1.boi(scale));
            Module1.bny(scale);
        }

        [Fact]
        public void GenericCountsMethodFlagsAndKeys()
        {
            CDotNetType* dictionary = TypeInterface(typeof(Dictionary<int, string>));
            // Generic arguments are rendered by their short names inside angle brackets.
            Assert.Equal("Dictionary<Int32, String>", Text(Module1.bpo(dictionary)));
            Assert.Equal(new[] { 1, 2 }, new[] { Module1.bpl(dictionary), Module1.bpm(dictionary) });
            CDotNetType* shape = TypeInterface(typeof(Shape));
            Assert.Equal(new[] { 0, 0 }, new[] { Module1.bpl(shape), Module1.bpm(shape) });

            // virtual, static, private, public, generic, generic arguments, extension
            int[] Flags(CDotNetMethod* m) => new[] { Module1.bln(m), Module1.blo(m), Module1.blp(m), Module1.blq(m), Module1.blr(m), Module1.bls(m), Module1.blu(m) };
            // Grow is public virtual, Name public static, Hidden only private, Pick public with
            // generic arguments, and Double static, public and an extension.
            Assert.Equal(new[] { 1, 0, 0, 1, 0, 0, 0 }, Flags(Method(shape, "Grow")));
            Assert.Equal(new[] { 0, 1, 0, 1, 0, 0, 0 }, Flags(Method(shape, "Name")));
            Assert.Equal(new[] { 0, 0, 1, 0, 0, 0, 0 }, Flags(Method(shape, "Hidden")));
            Assert.Equal(new[] { 0, 0, 0, 1, 1, 1, 0 }, Flags(Method(shape, "Pick")));
            Assert.Equal(new[] { 0, 1, 0, 1, 0, 0, 1 }, Flags(Method(TypeInterface(typeof(ShapeExtensions)), "Double")));

            CDotNetMethod* grow = Method(shape, "Grow");
            // Setting a key also stores, 24 bytes into the method, a pointer past the first "(":
            // "Grow(Double)" yields "Double)".
            fixed (char* key = "Grow(Double)") Module1.blg(grow, key);
            Assert.Equal("Grow(Double)", Text(Module1.bky(grow)));
            Assert.Equal("Double)", Text((char*)*(int*)((nint)grow + 24)));
            CDotNetConstructor* constructor = Module1.bqb(shape, 0);
            // Same for constructors at 12 bytes in: "Shape()" yields ")".
            fixed (char* key = "Shape()") Module1.bfq(constructor, key);
            Assert.Equal("Shape()", Text(Module1.bkz(constructor)));
            Assert.Equal(")", Text((char*)*(int*)((nint)constructor + 12)));
        }
    }
}
