using Model.login;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        public StartTests()
        {
            // Init clears state only on its first call in the process; later calls do nothing.
            TestEnv.Init();
        }

        [Fact]
        public void SignInAsAdministratorByDefaultAndRefuseUnknownCode()
        {
            LoginInfo info = new LoginInfo();
            // An empty code signs in as the administrator, 001.
            Assert.Equal("", Ecx.Main.Program.Login("", ref info));
            Assert.Equal("001", info.Nsr_Account);
            Assert.Equal("管理员", info.Nsr_BindName);
            Assert.Equal("重庆渝信商贸有限公司", info.Nsr_skfmc);
            Assert.True(info.JspIsOpen);

            LoginInfo other = new LoginInfo();
            Assert.Equal("开票员999不存在!", Ecx.Main.Program.Login("999", ref other));
            Assert.Null(other.Nsr_Account);
        }
    }
}
