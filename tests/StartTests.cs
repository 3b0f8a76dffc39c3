using Xunit;

namespace Struktograf2.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOpensNewProjectWithMainStructogram()
        {
            UI.Run(main =>
            {
                Assert.Single(main.getStructograms());
                Assert.Equal("main", UI.Main(main).Title);
                Assert.Same(main.getStructograms()[0], UI.Main(main));
            });
        }
    }
}
