using RENNONOR.Core.Products;
using Xunit;

namespace RENNONOR.Tests
{
    public class VersionTests
    {
        static Version V(int major, int minor, int release) => new Version { Major = major, Minor = minor, Release = release };

        [Fact]
        public void OrdersByMajorThenMinorThenReleaseAndKeepsOldNamesAsAliases()
        {
            // A newer minor beats a larger release; a newer major beats a larger minor.
            Assert.True(V(1, 10, 0) > V(1, 9, 99));
            Assert.True(V(2, 0, 0) > V(1, 99, 99));
            Assert.True(V(1, 2, 3) < V(1, 2, 4));
            Assert.False(V(1, 2, 3) > V(1, 2, 3));
            Assert.False(V(1, 2, 3) < V(1, 2, 3));
            Assert.True(V(1, 2, 3) == V(1, 2, 3));

            // The older property names (used by the Air, Flagship and string-parsing code) read and
            // write the same numbers.
            var old = new Version { MajorVersion = 4, MinorVersion = 5, ReleaseVersion = 6, OptionalVersion = 7 };
            Assert.Equal((4, 5, 6, 7), (old.Major, old.Minor, old.Release, old.Optional));
            old.Major = 9;
            Assert.Equal(9, old.MajorVersion);
            Assert.True(old > V(4, 5, 6));
            Assert.Equal("9.5.6", old.ToString());
        }
    }
}
