// Stand-in for the Outlook and Access host programs: no registry serves their interop assemblies,
// and the programs themselves are not on this machine. Only the members Utilz.StartUp calls.
// Outlook finds no account (Accounts[1] throws as Outlook does for a profile without one) and
// Access reports no version (not installed), so StartUp's own fallback paths run.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public class Application
    {
        public NameSpace GetNamespace(string Type)
        {
            return new NameSpace();
        }
    }

    public class NameSpace
    {
        public Recipient CurrentUser { get; } = new Recipient();
        public Accounts Accounts { get; } = new Accounts();
    }

    public class Recipient
    {
        public string Name { get; } = "";
    }

    public class Account
    {
        public string SmtpAddress { get; } = "";
    }

    /// <summary>
    /// The profile's accounts (1-based, as in Outlook): none here
    /// </summary>
    public class Accounts
    {
        private readonly List<Account> accounts = new List<Account>();
        public Account this[object Index]
        {
            get
            {
                int i = Convert.ToInt32(Index);
                if (i < 1 || i > accounts.Count)
                    throw new IndexOutOfRangeException("Outlook: ingen konto nr. " + i);
                return accounts[i - 1];
            }
        }
    }
}

namespace Microsoft.Office.Interop.Access
{
    /// <summary>
    /// Access' own members (a type can't hold a member of its own name, so they are here as in Access' _Application)
    /// </summary>
    public class _Application
    {
        public Application Application { get { return (Application)this; } }

        /// <summary>
        /// Access is not installed: no version
        /// </summary>
        public string Version { get { return ""; } }
    }

    public class Application : _Application
    {
    }
}
