/*
 * Stores the display name, storage account name and storage account key of an Azure account as
 * freely settable properties, without checking any value.
 */
using CloudCopyModel;
using utils;
using Microsoft.WindowsAzure.Storage.Blob;

namespace CloudCopyModel{
	public class AzureAccount:IAccount{
		private string m_displayName;
		
		public string  DisplayName
		{
			get
			{
				return m_displayName;
			}
			set
			{
				m_displayName = value;
			}
		}
		private string m_storageAccountName;
		public string StorageAccountName{
			get{
				return m_storageAccountName;
			}
			set{
				m_storageAccountName = value;
			}
		}
		private string m_storageAccountKey;
		public string StorageAccountKey{
			get{
				return m_storageAccountKey;
			}
			set{
				m_storageAccountKey = value;
			}
		}
		/// <summary>
		/// Has no setter and is the same for every instance: always eWindowsAzure.
		/// </summary>
		public EAccountType AccountType {
			get {
				return EAccountType.eWindowsAzure;
			}
		}
	}
}
