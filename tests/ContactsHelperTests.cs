/*
 * Tests ContactsHelper against the stubbed account files: the constructor points GDATA_ACCOUNTS at
 * the accounts folder beside the test binaries, and each test signs in before checking counts,
 * fields or error codes.
 */
using System;
using BririTor.GMailContacts;
using Xunit;

public class ContactsHelperTests
{
    private readonly ContactsHelper helper = new();

    public ContactsHelperTests()
    {
        // xUnit builds a new instance for each test, so this also restores the variable after a
        // test has cleared it.
        Environment.SetEnvironmentVariable("GDATA_ACCOUNTS", AppContext.BaseDirectory + "accounts");
    }

    [Fact]
    public void SignInLoadsContacts()
    {
        Assert.Equal(0, helper.InitContacts("ann@example.com", "secret"));
        Assert.Equal(3, helper.GetContactsCount());
    }

    [Fact]
    public void ReadsContactByIndex()
    {
        helper.InitContacts("ann@example.com", "secret");
        Assert.Equal("Carol", helper.GetFirstName(1));
        Assert.Equal("Jones", helper.GetLastName(1));
        Assert.Equal("bob@example.com", helper.GetEmail(0));
        // The third contact has no address, and the helper reports that as an empty string.
        Assert.Equal("", helper.GetEmail(2));
    }

    [Fact]
    public void FailedSignInReportsCodeAndClearsCount()
    {
        helper.InitContacts("ann@example.com", "secret");
        Assert.Equal(1, helper.InitContacts("ann@example.com", "wrong"));
        Assert.Equal("Invalid credentials", helper.GetLastError());
        // A failed sign-in clears the three contacts that the earlier successful sign-in loaded.
        Assert.Equal(0, helper.GetContactsCount());
        Environment.SetEnvironmentVariable("GDATA_ACCOUNTS", null);
        // With the variable unset, the stub's Path.Combine gets null and throws, which the helper
        // reports as code 2.
        Assert.Equal(2, helper.InitContacts("ann@example.com", "secret"));
    }
}
