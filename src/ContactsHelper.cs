/*
 * Loads a Google account's contacts through the GData Contacts API and exposes them to COM callers
 * by index. InitContacts must succeed first: it stores the feed and count that the getters read,
 * and keeps failure text for GetLastError.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Google.GData.Client;
using Google.GData.Extensions;
using Google.Contacts;

namespace BririTor.GMailContacts
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ContactsHelper
    {
        private string m_strLastError;
        private Feed<Contact> m_Contacts;
        private int m_nContactsCount;

        
        
        /// <summary>
        /// Returns 0 on success, 1 for rejected credentials and 2 for any other failure; the count
        /// is reset first, so a failed call reports zero contacts.
        /// </summary>
        public int InitContacts(string userName, string password)
        {
            m_nContactsCount = 0;
            try
            {
                RequestSettings rs = new RequestSettings("", userName, password);
                ContactsRequest cr = new ContactsRequest(rs);

                m_Contacts = cr.GetContacts();
                m_nContactsCount = m_Contacts.Entries.Count();
            }

            catch (InvalidCredentialsException ce)
            {
                m_strLastError = ce.Message;
                return 1;
            }

            catch (Exception e)
            {
                m_strLastError = e.Message;
                return 2;
            }

            return 0;
        }

        public String GetLastError()
        {
            return m_strLastError;
        }

        public int GetContactsCount()
        {
            return m_nContactsCount;
        }

        public string GetFirstName(int Index)
        {
            // Index is zero-based, and ElementAt over the feed entries throws for out-of-range
            // indexes.
            Contact ct = m_Contacts.Entries.ElementAt(Index);
            return ct.Name.GivenName;
        }

        public string GetLastName(int Index)
        {
            Contact ct = m_Contacts.Entries.ElementAt(Index);
            return ct.Name.FamilyName;
        }

        public string GetEmail(int Index)
        {
            Contact ct = m_Contacts.Entries.ElementAt(Index);
            // Only the first address is returned; a contact without email yields an empty string.
            if (ct.Emails.Count > 0)
                return ct.Emails.ElementAt(0).Address;
            else
                return "";
        }

    } // end of class
} // end of namespace
