/*
 * Keeps a registry of storage accounts made of one fixed local-computer entry plus lists of Amazon
 * S3 and Azure accounts, all looked up by display name. Add rejects any name already held by an
 * entry, picks the list from AccountType and raises AccountsChanged. Remove also raises
 * AccountsChanged. Enumeration yields the local entry first, then the S3 accounts, then the Azure
 * accounts.
 */
using System;
using System.Collections.Generic;
using Amazon.S3;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure;


namespace CloudCopyModel
{
    public class MyDesktop : IAccount
    {
        /// <summary>
        /// The setter discards its value, so this name never changes, and GetAccount always
        /// compares against "My Computer".
        /// </summary>
        public string DisplayName { get { return "My Computer"; } set { } }
        public EAccountType AccountType { get { return EAccountType.eLocal; } }
    }

    public class AzureDevelopmentStorage : IAccount
    {
        public string DisplayName { get { return "AzureDevelopmentStorage"; } set { } }
        public EAccountType AccountType { get { return EAccountType.eWindowsAzure; } }
        public bool IsDevelopmentStorage() { return true; }
    }

    public class Accounts
    {
        public delegate void OnAccountsChanged();
        public event OnAccountsChanged AccountsChanged;

        public List<AmazonS3Account> AmazonS3accounts { get; set; }
        public List<AzureAccount> AzureAccounts { get; set; }
        public MyDesktop MyDesktop { get; set; }
        public AzureDevelopmentStorage AzureDevelopmentStorage { get; set; }


        public Accounts()
        {
            AmazonS3accounts = new List<AmazonS3Account>();
            AzureAccounts = new List<AzureAccount>();

            this.MyDesktop = new MyDesktop();
        }

        /// <summary>
        /// Searches the local entry, then the S3 list, then the Azure list, and returns the first
        /// match, or null if none matches.
        /// </summary>
        public IAccount GetAccount(string name)
        {
            if (name == this.MyDesktop.DisplayName)
                return MyDesktop;

            AmazonS3Account amc = AmazonS3accounts.Find((v) => v.DisplayName == name);
            if (amc != null)
                return amc;

            AzureAccount aac = AzureAccounts.Find((v) => v.DisplayName == name);
            if (aac != null)
                return aac;

            return null;
        }
        /// <summary>
        /// Only the S3 and Azure lists are searched, so the local entry's name, or any unknown
        /// name, ends in IndexOutOfRangeException.
        /// </summary>
        public void Remove(string name)
        {
            AmazonS3Account amc = AmazonS3accounts.Find((v) => v.DisplayName == name);
            if (amc != null)
            {
                AmazonS3accounts.Remove(amc);
                AccountsChangedRaise();
                return;
            }

            AzureAccount aac = AzureAccounts.Find((v) => v.DisplayName == name);
            if (aac != null)
            {
                AzureAccounts.Remove(aac);
                AccountsChangedRaise();
                return;
            }

            throw new IndexOutOfRangeException();
        }

        /// <summary>
        /// Having a public GetEnumerator lets foreach walk an Accounts object directly, without
        /// implementing IEnumerable.
        /// </summary>
        public IEnumerator<IAccount> GetEnumerator()
        {
            // My Desktop
            yield return MyDesktop;

            foreach (AmazonS3Account item in AmazonS3accounts)
            {
                yield return item;
            }
            foreach (AzureAccount item in AzureAccounts)
            {
                yield return item;
            }
        }

        public void AccountsChangedRaise()
        {
            // With no subscribers the event is null, and the check skips the call instead of
            // throwing.
            if (AccountsChanged != null)
                AccountsChanged();
        }

        public void Add(Object obj)
        {

            // A non-IAccount argument throws InvalidCastException here, and the later casts need
            // the concrete account classes.
            IAccount iaccount = (IAccount)obj;

            // The check runs before dispatch on type, so adding any account named "My Computer"
            // throws even though local accounts are otherwise ignored.
            if (this.GetAccount(iaccount.DisplayName) != null)
                throw new ApplicationException("Accounts with name " + iaccount.DisplayName + " already exists.");

            if (iaccount.AccountType == EAccountType.eAmazonS3)
            {
                AmazonS3Account amc = (AmazonS3Account)obj;
                AmazonS3accounts.Add(amc);
                AccountsChangedRaise();
            }
            else if (iaccount.AccountType == EAccountType.eWindowsAzure)
            {

                AzureAccount aac = (AzureAccount)obj;
                AzureAccounts.Add(aac);
                AccountsChangedRaise();
            }
            else if (iaccount.AccountType == EAccountType.eLocal)
            {
                // Ignore Local accounts
            }

        }
    }

    public enum EAccountType
    {
        eLocal,
        eAmazonS3,
        eWindowsAzure
    }

    public interface IAccount
    {
        string DisplayName { get; set; }
        EAccountType AccountType { get; }
    }
}
