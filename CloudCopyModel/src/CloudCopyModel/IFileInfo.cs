/*
 * Declares the contract for a file or folder entry that belongs to an account, and a receiver that
 * is notified when an action starts and when it completes.
 */
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Storage.Blob;

using Amazon.S3.Model;

namespace CloudCopyModel
{
    public interface IFileInfo
    {
	    string Name { get; }
        string newName {get; set;}
        long Size { get; set; }
        string LastModifyed { get; set; }
        bool IsFolder {get;}
        bool HasParents {get;}
        string ParentFolder { get; }
        string FullPath { get; set; }

        // Implementation
        IAccount Account {get;set;}
	};

    public interface IOnActionReceiver
    {
        void OnActionStarted();
        void OnActionCompleted();
    }
}
