/*
 * Signs in with the two command-line arguments, prints any nonzero code with its message, then
 * lists each loaded contact and returns the code.
 */
#:project ../src/ContactsHelper.csproj
using BririTor.GMailContacts;

var helper = new ContactsHelper();
int code = helper.InitContacts(args[0], args[1]);
if (code != 0)
    Console.WriteLine($"{code}: {helper.GetLastError()}");
for (int i = 0; i < helper.GetContactsCount(); i++)
    Console.WriteLine($"{helper.GetFirstName(i)} {helper.GetLastName(i)} <{helper.GetEmail(i)}>");
return code;
