/*
 * Tests the account operations of zp_UserBiz: registration with the duplicate-name check, login by
 * name, password and type, the login counter, and changes to password, email and the mail flag,
 * each read back through GetUserAllInfo.
 */
using System;
using Xunit;
using zp_Biz;
using zp_Model;

namespace zp_Tests
{
    /// <summary>
    /// Account, zp_UserBiz.
    /// </summary>
    public class UserTests : DbTest
    {
        private readonly zp_UserBiz biz = new zp_UserBiz();

        [Fact]
        public void RegisterLogInRecordAndReadBack()
        {
            zp_User user = Account("lisi", 0);
            // User_Repeat is false before registration and true after it, so it reports whether
            // the account already exists.
            Assert.False(biz.User_Repeat(user));
            Assert.True(biz.User_Register(user));
            Assert.True(biz.User_Repeat(user));

            zp_User login = biz.User_Login(user);
            Assert.NotEqual(0, login.User_ID);
            Assert.Equal("lisi", login.User_Name);

            // Each Update_ResumeNumAndTime call adds one to User_LoginNum and sets
            // User_LastLoginTime, so two calls give a count of 2.
            Assert.True(biz.Update_ResumeNumAndTime(login.User_ID.ToString()));
            Assert.True(biz.Update_ResumeNumAndTime(login.User_ID.ToString()));
            zp_User all = biz.GetUserAllInfo(login.User_ID.ToString());
            Assert.Equal("lisi@example.com", all.User_Email);
            Assert.Equal(2, all.User_LoginNum);
            Assert.Equal(0, all.User_IsOpen);
            Assert.False(string.IsNullOrEmpty(all.User_LastLoginTime));
        }

        [Fact]
        public void LogInNeedsNamePasswordAndType()
        {
            zp_User user = Account("wangwu", 1);
            biz.User_Register(user);
            user.User_Pwd = "wrong";
            // A failed login returns a user object whose User_ID is 0, not null; both a wrong
            // password and a wrong type fail this way.
            Assert.Equal(0, biz.User_Login(user).User_ID);
            user.User_Pwd = "pwd";
            user.User_Type = 0;
            Assert.Equal(0, biz.User_Login(user).User_ID);
            // GetUserType returns the stored type, or 0 for a name that is not registered.
            Assert.Equal(1, biz.GetUserType("wangwu"));
            Assert.Equal(0, biz.GetUserType("nobody"));
        }

        [Fact]
        public void ChangePasswordEmailAndMailOptIn()
        {
            biz.User_Register(Account("zhaoliu", 0));
            zp_User user = biz.User_Login(Account("zhaoliu", 0));
            user.User_Pwd = "newpwd";
            Assert.True(biz.User_UpdatePwd(user));
            user.User_Email = "new@example.com";
            user.User_IsOpen = 1;
            Assert.True(biz.User_UpdateEmail(user));
            zp_User all = biz.GetUserAllInfo(user.User_ID.ToString());
            // GetUserAllInfo returns the password exactly as it was passed to User_UpdatePwd.
            Assert.Equal("newpwd", all.User_Pwd);
            Assert.Equal("new@example.com", all.User_Email);
            Assert.Equal(1, all.User_IsOpen);
            user.User_IsOpen = 0;
            // User_UpdateEmailOpen changes only the flag, while User_UpdateEmail above wrote both
            // the email and the flag.
            Assert.True(biz.User_UpdateEmailOpen(user));
            Assert.Equal(0, biz.GetUserAllInfo(user.User_ID.ToString()).User_IsOpen);
        }
    }
}
