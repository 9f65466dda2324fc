/*
 * Exercises the module's .NET loading layer from outside. A loader block is filled by three
 * different loading calls, then counted, indexed and released. One loaded assembly is asked for
 * its location, names, runtime version, types and modules, and a finder scans a temporary folder
 * for assemblies. Each test gets its native blocks zeroed from Module1.@new (44 bytes for a
 * loader, 16 for a finder, 8 for an error) and passes strings as pinned char pointers. A failed
 * load is expected to give a null result and put text in the error's message slot, not to throw.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace WLangage.Runtime.Tests
{
    public unsafe class AssemblyTests
    {
        /// <summary>
        /// The test assembly's own file serves as a known valid .NET assembly, so its names and
        /// types can be checked against reflection.
        /// </summary>
        private static readonly string TestAssembly = typeof(AssemblyTests).Assembly.Location;

        /// <summary>
        /// The 44 zeroed bytes from the allocator are handed to bjs, and its returned pointer is
        /// used as the loader.
        /// </summary>
        private static CDotNetLoader* NewLoader() => Module1.bjs((CDotNetLoader*)Module1.@new(44u));

        private static CXError* NewError() => (CXError*)Module1.@new(8u);

        /// <summary>
        /// Reads the zero-terminated UTF-16 buffer that a CTString slot points to into a managed
        /// string.
        /// </summary>
        private static string Text(char* psz) => new string(psz);

        [Fact]
        public void LoaderLoadsThreeWaysCountsAndReleases()
        {
            CDotNetLoader* loader = NewLoader();
            CXError* error = NewError();
            string runtime = typeof(CModuleInit).Assembly.Location;
            string xunit = typeof(FactAttribute).Assembly.Location;
            // Each of the three loading entry points loads one assembly, so the count and order
            // checks cover all three. Each path stays pinned only for its own call.
            IDotNetAssembly* first, second, third;
            fixed (char* path = TestAssembly) first = Module1.bjt(loader, path, error);
            fixed (char* path = runtime) second = Module1.bjv(loader, path, error);
            fixed (char* path = xunit) third = Module1.bjx(loader, path, error);
            Assert.Equal(3, Module1.bks(loader));
            // Load order is expected to be index order: index 0 is the first loaded, and so on.
            // The pointers are compared as long values because pointer types can't be generic type
            // arguments of Assert.Equal.
            Assert.Equal(new[] { (long)first, (long)second, (long)third }, new[] { (long)Module1.bkt(loader, 0), (long)Module1.bkt(loader, 1), (long)Module1.bkt(loader, 2) });
            // The third file is the assembly that declares FactAttribute, and only its simple name
            // is expected, without path or extension.
            Assert.Equal("xunit.core", Text(Module1.bjn((CDotNetAssembly*)third)));
            Module1.bjp(loader);
            // After bjp the loader is expected to hold no assemblies.
            Assert.Equal(0, Module1.bks(loader));
        }

        [Fact]
        public void MissingOrNonDotNetFileGivesNullAndTheMessage()
        {
            CDotNetLoader* loader = NewLoader();
            CXError* error = NewError();
            // A temporary file holding plain text exists but is not a .NET image, which separates
            // "not found" from "not an assembly".
            string notAssembly = Path.GetTempFileName();
            File.WriteAllText(notAssembly, "not an assembly");
            fixed (char* path = "/nowhere/missing.dll")
                Assert.True(Module1.bjt(loader, path, error) == null);
            Assert.NotEqual("", Text(Module1.bwa((CTString*)error)));
            fixed (char* path = notAssembly)
                Assert.True(Module1.bjx(loader, path, error) == null);
            Assert.NotEqual("", Text(Module1.bwa((CTString*)error)));
            // Neither failed load is expected to add an entry to the loader.
            Assert.Equal(0, Module1.bks(loader));
        }

        [Fact]
        public void AssemblyReadsItsNamesTypesAndModules()
        {
            CDotNetLoader* loader = NewLoader();
            CDotNetAssembly* assembly;
            // A fresh error block is passed inline because this test never reads it.
            fixed (char* path = TestAssembly) assembly = (CDotNetAssembly*)Module1.bjt(loader, path, NewError());
            Assembly expected = typeof(AssemblyTests).Assembly;
            Assert.Equal(expected.Location, Text(Module1.beo(assembly)));
            Assert.Equal(expected.FullName, Text(Module1.bep(assembly)));
            Assert.Equal(expected.ImageRuntimeVersion, Text(Module1.beq(assembly)));
            Assert.Equal("WLangage.Runtime.Tests", Text(Module1.bjn(assembly)));
            fixed (char* name = "WLangage.Runtime.Tests.AssemblyTests")
            {
                Assert.Equal(1, Module1.bey(assembly, name));
                CDotNetType* type = Module1.bew(assembly, name);
                Assert.Equal(typeof(AssemblyTests), Module1.bjo(type));
            }
            fixed (char* name = "WLangage.Runtime.Tests.Nothing")
            {
                Assert.Equal(0, Module1.bey(assembly, name));
                Assert.True(Module1.bew(assembly, name) == null);
            }
            // The test assembly has one module, so index 0 is the only valid index.
            Assert.Equal(1, Module1.bet(assembly));
            CDotNetModule* module = Module1.beu(assembly, 0);
            Assert.Equal("WLangage.Runtime.Tests.dll", Text(Module1.bna(module)));
            Module1.bmv(module);
            Module1.bjp(loader);
        }

        [Fact]
        public void FinderListsTheAssembliesOfAFolder()
        {
            // A GUID in the folder name keeps repeated or parallel runs from seeing each other's
            // files.
            string folder = Path.Combine(Path.GetTempPath(), "finder-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            // The folder holds a real assembly, a .dll that is not one, and a non-.dll file. Only
            // the first is expected to be counted.
            File.Copy(TestAssembly, Path.Combine(folder, "Tests.dll"));
            File.WriteAllText(Path.Combine(folder, "fake.dll"), "not an assembly");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "text");
            CDotNetFinder* finder = Module1.bif((CDotNetFinder*)Module1.@new(16u));
            fixed (char* dir = folder) Assert.Equal(1, Module1.bih(finder, dir));
            Assert.Equal(1, Module1.bhr(finder));
            Assert.Equal(Path.Combine(folder, "Tests.dll"), Text(Module1.bhs(finder, 0)));
            AssemblyName name = typeof(AssemblyTests).Assembly.GetName();
            Assert.Equal(name.FullName, Text(Module1.bht(finder, 0)));
            // The last argument of bhu picks a version part in System.Version order: 0 is Major
            // and 3 is Revision.
            Assert.Equal(name.Version.Major, Module1.bhu(finder, 0, 0));
            Assert.Equal(name.Version.Revision, Module1.bhu(finder, 0, 3));
            // After bid the finder is expected to list nothing.
            Module1.bid(finder);
            Assert.Equal(0, Module1.bhr(finder));
        }

        [Fact]
        public void FolderWithoutAssembliesCountsNone()
        {
            string folder = Path.Combine(Path.GetTempPath(), "finder-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "text");
            CDotNetFinder* finder = Module1.bif((CDotNetFinder*)Module1.@new(16u));
            // The scan's return value isn't checked here; only the count of zero matters.
            fixed (char* dir = folder) Module1.bih(finder, dir);
            Assert.Equal(0, Module1.bhr(finder));
        }
    }
}
