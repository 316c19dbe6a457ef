using MailMergePlugin.classes;
using MailMergePlugin.MailMergeServiceReference;
using Xunit;

/// <summary>What the jobs rest on in the service, reached through SoapAccess as the add-in calls it.</summary>
public class SoapAccessTests
{
    [Fact]
    public void SignInStoresTheUserOnlyWhenTheServerAcceptsIt()
    {
        Host.Run(() => Host.SignIn());
        SoapAccess soap = new SoapAccess();
        LoginInfo wrong = soap.login("nobody", "x", "", "");
        Assert.False(wrong.loginSuccess);
        Assert.Equal("Unknown user", wrong.message);
        Assert.Equal(0, Properties.Instance.getUserId());
        LoginInfo right = soap.login("sales", "sales456", "", "");
        Assert.True(right.loginSuccess);
        Assert.Equal(2, Properties.Instance.getUserId());
        Assert.Equal(3, Properties.Instance.getFetchSize());
    }
}
