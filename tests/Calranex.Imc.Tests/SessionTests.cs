using System.Collections.Generic;
using Calranex.Imc;
using Xunit;

namespace Calranex.Imc.Tests
{
    [Collection("controller")]
    public class SessionTests
    {
        private ControllerFixture fixture;

        public SessionTests(ControllerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ConnectImcNoSslKeepsTheHandleAsDefault()
        {
            ControllerFixture.Result result = fixture.Run(fixture.Connect + "$DefaultImc");
            Assert.Empty(result.Errors);
            ImcHandle handle = Assert.IsType<ImcHandle>(Assert.Single(result.Objects));
            Assert.Equal("127.0.0.1", handle.Name);
            Assert.Equal(fixture.Server.Port, (int)handle.Port);
            Assert.True(handle.NoSsl);
            Assert.Equal("2.0(13e)", handle.Version.ToString());
        }
    }
}
