// Stand-in for Google's GData .NET client and the Google accounts it signs in to: the folder
// GDATA_ACCOUNTS holds <userName>.txt, the password, then a line a contact: given;family;email...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.GData.Client;
using Google.GData.Extensions;

namespace Google.GData.Client
{
    public class RequestSettings
    {
        internal readonly string UserName, Password;

        /// <summary>
        /// This stub ignores the application name, while the real GData RequestSettings keeps it
        /// and sends it with its requests.
        /// </summary>
        public RequestSettings(string applicationName, string userName, string password)
        {
            UserName = userName;
            Password = password;
        }
    }

    public class Feed<T> { public IEnumerable<T> Entries; }

    public class InvalidCredentialsException : Exception
    {
        public InvalidCredentialsException(string message) : base(message) { }
    }
}

namespace Google.GData.Extensions
{
    public class Name { public string GivenName, FamilyName; }

    public class EMail { public string Address; }
}

namespace Google.Contacts
{
    public class Contact
    {
        public Name Name;
        public List<EMail> Emails;
    }

    public class ContactsRequest
    {
        private readonly RequestSettings m_Settings;

        public ContactsRequest(RequestSettings settings)
        {
            m_Settings = settings;
        }

        public Feed<Contact> GetContacts()
        {
            string file = Path.Combine(Environment.GetEnvironmentVariable("GDATA_ACCOUNTS"), m_Settings.UserName + ".txt");
            if (!File.Exists(file) || File.ReadLines(file).First() != m_Settings.Password)
                throw new InvalidCredentialsException("Invalid credentials");
            return new Feed<Contact> { Entries = File.ReadLines(file).Skip(1).Select(line => line.Split(';')).Select(f => new Contact
            {
                Name = new Name { GivenName = f[0], FamilyName = f[1] },
                Emails = f.Skip(2).Select(a => new EMail { Address = a }).ToList()
            }).ToList() };
        }
    }
}
