using System.Linq;
using System.Text;
using MailMergePlugin.classes;
using MailMergePlugin.MailMergeServiceReference;
using Xunit;

/// <summary>What the jobs rest on in the service, reached through SoapAccess as the add-in calls it.</summary>
public class SoapAccessTests
{
    private static SoapAccess signIn()
    {
        Host.Run(() => Host.SignIn());
        return new SoapAccess();
    }

    [Fact]
    public void SignInStoresTheUserOnlyWhenTheServerAcceptsIt()
    {
        SoapAccess soap = signIn();
        LoginInfo wrong = soap.login("nobody", "x", "", "");
        Assert.False(wrong.loginSuccess);
        Assert.Equal("Unknown user", wrong.message);
        Assert.Equal(0, Properties.Instance.getUserId());
        LoginInfo right = soap.login("sales", "sales456", "", "");
        Assert.True(right.loginSuccess);
        Assert.Equal(2, Properties.Instance.getUserId());
        Assert.Equal(3, Properties.Instance.getFetchSize());
    }

    [Fact]
    public void AForeignKeyPathLeadsToTheRelatedRecordsFields()
    {
        SoapAccess soap = signIn();
        WSModuleField account = soap.getModuleFields("Contacts", 1, "", null).Single(f => f.fieldLabel == "account");
        Assert.True(account.isForeign.Value);
        Assert.Equal(new[] { "name", "city", "phone" }, soap.getModuleFields("Contacts", 1, "", "account").Select(f => f.fieldLabel));
        Assert.Equal(new[] { "name" }, soap.getModuleFields("Invoices", 1, "", "contact➜account").Where(f => f.displayLabel.Contains("Name")).Select(f => f.fieldLabel));
    }

    [Fact]
    public void ListRecordsAreFilteredThenPaged()
    {
        SoapAccess soap = signIn();
        SourceListContent page = soap.getSourceListContent("Contacts", "Contact Views", 101, 1, new SourceListQuery { filter = "A", startIdx = "1", pageSize = "2" });
        Assert.Equal(new[] { "13|Clara Jones", "14|David Okafor" }, page.sourceListContent);
        Assert.Equal(3, page.totalRecords);
        SourceListContent unknown = soap.getSourceListContent("Contacts", "Contact Views", 999, 1, new SourceListQuery { pageSize = "-1" });
        Assert.Empty(unknown.sourceListContent ?? new string[0]);
        Assert.False(string.IsNullOrEmpty(unknown.message));
    }

    [Fact]
    public void ValuesComeForTheRecordsAskedInTheirOrder()
    {
        SoapAccess soap = signIn();
        SourceListContent values = soap.getModuleFieldsValues("Contacts", "Contact Views", 101, 1,
            new[] { "firstname", "account➜city" }, "template_Contacts-t.dot", true,
            new SourceListQuery { pageSize = "-1" }, new[] { "14", "11" });
        Assert.Equal(new[] { "David\t", "Anna\tBerlin" }, values.sourceListContent);
    }

    [Fact]
    public void TemplatesAreKeptPerUserAndAnUnknownUserGetsNothing()
    {
        SoapAccess soap = signIn();
        byte[] data = Encoding.UTF8.GetBytes("«firstname»");
        Assert.True(soap.saveMailMergeTemplate(data, "Contacts", "template_Contacts-kept.dot", null, 1));
        MailMergeTemplate kept = soap.getTemplateInfoByName("template_Contacts-kept.dot", 1);
        Assert.Equal("", kept.description);
        Assert.Equal(data, soap.getTemplateDocContentById(kept.id.Value, 1));
        Assert.Null(soap.getTemplateInfoByName("template_Contacts-kept.dot", 2));
        Assert.False(soap.saveMailMergeTemplate(data, "Nowhere", "template_Nowhere-x.dot", "", 1));

        Assert.Empty(soap.getModules(999) ?? new KeyValue[0]);
        Assert.False(soap.saveMailMergeTemplate(data, "Contacts", "template_Contacts-x.dot", "", 999));
        Assert.False(soap.sendFeedback(999, "hello"));
        Assert.True(soap.deleteTemplate("template_Contacts-kept.dot", 1));
        Assert.False(soap.deleteTemplate("template_Contacts-kept.dot", 1));
    }
}
