using renrara.Revit.ObjectLite;
using Xunit;

namespace renrara.Libraries.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Smoke() { Assert.True(true); }
    }
}
