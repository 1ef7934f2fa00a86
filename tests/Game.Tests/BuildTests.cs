using Xunit;

namespace Game.Tests
{
    public class BuildTests
    {
        [Fact]
        public void GameAssemblyLoads()
        {
            Assert.Equal("Game", typeof(FlatBuffers.FlatBufferConstants).Assembly.GetName().Name);
        }
    }
}
